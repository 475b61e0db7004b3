/*
 * Fills seven lists of extracted entities (addresses, meeting and task suggestions, email
 * addresses, contacts, URLs and phone numbers) by walking an XmlTextReader through an
 * ExtractedEntities element. The internal constructor hands the reader to Parse, which looks for
 * each known collection element in the types namespace and runs an inner loop over it, building
 * one entity object per matching child. Each child constructor receives the same reader and moves
 * it forward, so the result depends on the order in which the reader is advanced. The public
 * constructor and the read-only properties expose the lists directly.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the result of calling the ExtractEntities operation on a set of items.
	/// </summary>
	public class EntityExtractionResult
	{
		/// <summary>
		/// The lists are created at declaration, so every property returns an empty list, never
		/// null, when the XML had no matching collection or when the public constructor was used.
		/// </summary>
		private IList<AddressEntity>		addresses = new List<AddressEntity>();
		private IList<MeetingSuggestion>	meetingSuggestions = new List<MeetingSuggestion>();
		private IList<TaskSuggestion>		taskSuggestions = new List<TaskSuggestion>();
		private IList<EmailAddressEntity>	emailAddresses = new List<EmailAddressEntity>();
		private IList<ContactEntity>		contacts = new List<ContactEntity>();
		private IList<UrlEntity>			urls = new List<UrlEntity>();
		private IList<PhoneEntity>			phoneNumbers = new List<PhoneEntity>();

		/// <summary>
		/// Initializes a new instance of the EntityExtractionResult class.
		/// </summary>
		public EntityExtractionResult()
		{			
		}

		/// <summary>
		/// The reader is expected to be positioned on the ExtractedEntities element; Parse leaves
		/// it on that element's end tag, or on the element itself if it is empty.
		/// </summary>
		internal EntityExtractionResult(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Unrecognised elements are skipped one node at a time. If a collection element appears
		/// twice, the items from both are appended to the same list rather than replacing it.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{		    
			// Only one collection branch runs per pass; the inner loop leaves the reader on that
			// collection's end tag, and the shared Read at the bottom then steps past it.
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "Addresses" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// The loop runs until the reader reaches a non-start node named Addresses,
					// which is its closing tag. IsStartElement also calls MoveToContent, so
					// whitespace between children is skipped as part of the test.
					while(!(!reader.IsStartElement() && reader.LocalName == "Addresses" && reader.NamespaceURI == Constants.TypesNamespace))
					{
						if(reader.IsStartElement() && reader.LocalName == "AddressEntity" && reader.NamespaceURI == Constants.TypesNamespace)
						{							
							// The AddressEntity constructor reads its own subtree from the shared
							// reader, so the loop continues from wherever that constructor stops.
							addresses.Add(new AddressEntity(reader));
						}
						
						// An empty <Addresses/> element also counts as a start element, so it
						// never meets the while condition; this check is what ends the loop in
						// that case, leaving the list empty.
						if(reader.LocalName == "Addresses" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}						
						}
						
						// Without this Read, a node that is neither a matching child nor the
						// closing tag would keep the loop on the same node forever.
						reader.Read();
					}					
				}
				else if(reader.IsStartElement() && reader.LocalName == "MeetingSuggestions" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Same walk as for Addresses, but each MeetingSuggestion child becomes a
					// MeetingSuggestion built from the shared reader.
					while(!(!reader.IsStartElement() && reader.LocalName == "MeetingSuggestions" && reader.NamespaceURI == Constants.TypesNamespace))
					{
						if(reader.IsStartElement() && reader.LocalName == "MeetingSuggestion" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							MeetingSuggestion item = new MeetingSuggestion(reader);
							meetingSuggestions.Add(item);							
						}
						
						if(reader.LocalName == "MeetingSuggestions" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}						
						}
						
						reader.Read();
					}					
				}
				else if(reader.IsStartElement() && reader.LocalName == "TaskSuggestions" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while(!(!reader.IsStartElement() && reader.LocalName == "TaskSuggestions" && reader.NamespaceURI == Constants.TypesNamespace))
					{ 
						if(reader.IsStartElement() && reader.LocalName == "TaskSuggestion" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							TaskSuggestion item = new TaskSuggestion(reader);
							taskSuggestions.Add(item);							
						}
						
						if(reader.LocalName == "TaskSuggestions" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}						
						}
						
						reader.Read();
					}					
				}
				else if(reader.IsStartElement() && reader.LocalName == "EmailAddresses" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Here the child element is named EmailAddress, not EmailAddressEntity,
					// although it is stored as an EmailAddressEntity.
					while(!(!reader.IsStartElement() && reader.LocalName == "EmailAddresses" && reader.NamespaceURI == Constants.TypesNamespace))
					{ 
						if(reader.IsStartElement() && reader.LocalName == "EmailAddress" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							EmailAddressEntity item = new EmailAddressEntity(reader);
							emailAddresses.Add(item);							
						}
						
						if(reader.LocalName == "EmailAddresses" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}						
						}
						
						reader.Read();
					}					
				}
				else if(reader.IsStartElement() && reader.LocalName == "Contacts" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while(!(!reader.IsStartElement() && reader.LocalName == "Contacts" && reader.NamespaceURI == Constants.TypesNamespace))
					{
						if(reader.IsStartElement() && reader.LocalName == "ContactEntity" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							ContactEntity item = new ContactEntity(reader);
							contacts.Add(item);							
						}
						
						if(reader.LocalName == "Contacts" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}						
						}
						
						reader.Read();
					}					
				}
				else if(reader.IsStartElement() && reader.LocalName == "Urls" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while(!(!reader.IsStartElement() && reader.LocalName == "Urls" && reader.NamespaceURI == Constants.TypesNamespace))
					{
						if(reader.IsStartElement() && reader.LocalName == "UrlEntity" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							UrlEntity item = new UrlEntity(reader);
							urls.Add(item);							
						}
						
						if(reader.LocalName == "Urls" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}						
						}
						
						reader.Read();
					}					
				}
				else if(reader.IsStartElement() && reader.LocalName == "PhoneNumbers" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// The child element is PhoneNumber, matched separately from the PhoneNumbers
					// container name, so a child never ends the inner loop.
					while(!(!reader.IsStartElement() && reader.LocalName == "PhoneNumbers" && reader.NamespaceURI == Constants.TypesNamespace))
					{ 
						if(reader.IsStartElement() && reader.LocalName == "PhoneNumber" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							PhoneEntity item = new PhoneEntity(reader);
							phoneNumbers.Add(item);							
						}
						
						if(reader.LocalName == "PhoneNumbers" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}						
						}
						
						reader.Read();
					}					
				}
	            
				// This check also catches an empty <ExtractedEntities/> on the first pass, so
				// Parse returns at once with all seven lists empty.
				if(reader.LocalName == "ExtractedEntities" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}					
				}

				reader.Read();
			}         
		}
		
		/// <summary>
		/// Gets the list of extracted addresses.
		/// </summary>
		public IList<AddressEntity> Addresses
		{
			// The live list is returned, not a copy, so callers can add or remove entities in
			// place.
			get{return addresses;}		
		}

		/// <summary>
		/// Gets the list of extracted meeting suggestions.
		/// </summary>
		public IList<MeetingSuggestion> MeetingSuggestions
		{
			get{return meetingSuggestions;}		
		}

		/// <summary>
		/// Gets the list of extracted task suggestions.
		/// </summary>
		public IList<TaskSuggestion> TaskSuggestions
		{
			get{return taskSuggestions;}		
		}

		/// <summary>
		/// Gets the list of extracted email addresses.
		/// </summary>
		public IList<EmailAddressEntity> EmailAddresses
		{
			get{return emailAddresses;}		
		}

		/// <summary>
		/// Gets the list of extracted contacts.
		/// </summary>
		public IList<ContactEntity> Contacts
		{
			get{return contacts;}		
		}

		/// <summary>
		/// Gets the list of extracted Web references.
		/// </summary>
		public IList<UrlEntity> Urls
		{
			get{return urls;}		
		}

		/// <summary>
		/// Gets the list of extracted phone numbers.
		/// </summary>
		public IList<PhoneEntity> PhoneNumbers
		{
			get{return phoneNumbers;}		
		}
	}
}
