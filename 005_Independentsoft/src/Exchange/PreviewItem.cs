/*
 * Builds a read-only view of one preview search result by walking an XML reader forward from its
 * PreviewItem element to the matching end tag. The internal constructor is the only path that
 * fills the fields. Each recognised child element is matched by local name and namespace and
 * either read as text or handed to ItemId, PreviewItemMailbox or ExtendedProperty, which consume
 * their own subtree from the shared reader. Recipient lists and extended properties accumulate
 * across elements, and the public properties only return what parsing stored.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class PreviewItem
	{	
		private ItemId itemId;
		private PreviewItemMailbox mailbox;
		private ItemId parentItemId;
		private string itemClass;
		private string uniqueHash;
		private string sortValue;
		private string owaLink;
		private string sender;
		/// <summary>
		/// Recipient lists start empty rather than null, so an item whose XML lacks a recipient
		/// element still exposes an empty list; the getters hand out these same instances, so a
		/// caller's changes are seen by later reads.
		/// </summary>
		private IList<string> toRecipients = new List<string>();
		private IList<string> ccRecipients = new List<string>();
		private IList<string> bccRecipients = new List<string>();
		private DateTime createdTime;
		private DateTime receivedTime;
		private DateTime sentTime;
		private string subject;
		private int size;
		private string preview;
		/// <summary>
		/// Stays None when Importance is absent or its text is empty.
		/// </summary>
		private Importance importance = Importance.None;
		private bool isRead;
		private bool hasAttachment;
		private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();
					
		/// <summary>
		/// Parses nothing: strings and ItemIds stay null, dates stay DateTime.MinValue, numbers and
		/// flags stay 0 and false, and the lists stay empty.
		/// </summary>
		public PreviewItem()
		{
		
		}

		/// <summary>
		/// Expects the reader on the PreviewItem start element; on return the reader sits on that
		/// element's end tag, or on the element itself when it is empty, and the caller continues
		/// reading from there.
		/// </summary>
		internal PreviewItem(XmlTextReader reader)
		{            
            LoadFromXml(reader);
		}

		private void LoadFromXml(XmlTextReader reader)
		{
			// Each pass tests the current node against the known child names, then checks for the
			// PreviewItem end, then advances one node; unrecognised elements are stepped through
			// node by node without being stored.
			while(true)
			{			
				// Matching needs both local name and namespace, so an element with the same local
				// name in another namespace is ignored.
				if(reader.IsStartElement() && EwsUtilities.ItemIdQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					// ItemId receives the qualified name so it can find its own end element;
					// ParentItemId below reuses the same type with a different name.
					this.itemId = new ItemId(reader, EwsUtilities.ItemIdQName);
				}
				else if (reader.IsStartElement() && EwsUtilities.MailboxQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.mailbox = new PreviewItemMailbox(reader);
				}
				else if (reader.IsStartElement() && EwsUtilities.ParentItemIdQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.parentItemId = new ItemId(reader, EwsUtilities.ParentItemIdQName);
				}
				else if (reader.IsStartElement() && EwsUtilities.ItemClassQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					// ReadString consumes the element's text; an empty element yields an empty
					// string, not null.
					this.itemClass = reader.ReadString();
				}
				else if (reader.IsStartElement() && EwsUtilities.UniqueHashQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.uniqueHash = reader.ReadString();
				}
				else if (reader.IsStartElement() && EwsUtilities.SortValueQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.sortValue = reader.ReadString();
				}
				else if (reader.IsStartElement() && EwsUtilities.OwaLinkQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.owaLink = reader.ReadString();
				}
				else if (reader.IsStartElement() && EwsUtilities.SenderQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.sender = reader.ReadString();
				}
				else if (reader.IsStartElement() && EwsUtilities.ToRecipientsQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					// Walks forward until the reader reaches the ToRecipients end tag; an empty
					// ToRecipients element already meets the condition, so nothing is added. Each
					// String child adds its text in document order and duplicates are kept, so
					// children "a", "b", "a" give three entries.
					while (!(EwsUtilities.ToRecipientsQName.Equals(reader.LocalName, reader.NamespaceURI) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
					{
						reader.Read();

						if (reader.IsStartElement() && EwsUtilities.StringQName.Equals(reader.LocalName, reader.NamespaceURI))
						{
							string item = reader.ReadString();

							this.toRecipients.Add(item);
						}
					}
				}
				else if (reader.IsStartElement() && EwsUtilities.CcRecipientsQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					// Same walk as for ToRecipients, ending at the CcRecipients end tag.
					while (!(EwsUtilities.CcRecipientsQName.Equals(reader.LocalName, reader.NamespaceURI) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
					{
						reader.Read();

						if (reader.IsStartElement() && EwsUtilities.StringQName.Equals(reader.LocalName, reader.NamespaceURI))
						{
							string item = reader.ReadString();

							this.ccRecipients.Add(item);
						}
					}
				}
				else if (reader.IsStartElement() && EwsUtilities.BccRecipientsQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					// Same walk again, ending at the BccRecipients end tag.
					while (!(EwsUtilities.BccRecipientsQName.Equals(reader.LocalName, reader.NamespaceURI) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
					{
						reader.Read();

						if (reader.IsStartElement() && EwsUtilities.StringQName.Equals(reader.LocalName, reader.NamespaceURI))
						{
							string item = reader.ReadString();

							this.bccRecipients.Add(item);
						}
					}
				}
				else if (reader.IsStartElement() && EwsUtilities.DateTimeCreatedQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					// An absent date element leaves DateTime.MinValue; conversion of the text
					// follows EwsUtilities.ParseDateTime.
					this.createdTime = EwsUtilities.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && EwsUtilities.DateTimeReceivedQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.receivedTime = EwsUtilities.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && EwsUtilities.DateTimeSentQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.sentTime = EwsUtilities.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && EwsUtilities.SubjectQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.subject = reader.ReadString();
				}
				else if (reader.IsStartElement() && EwsUtilities.SizeQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					string item = reader.ReadString();

					// Empty text keeps size at 0; text that is not a valid Int32, such as "12KB",
					// makes Int32.Parse throw and ends parsing of the whole item.
					if(item != null && item.Length > 0)
					{
						this.size = Int32.Parse(item);
					}
				}
				else if (reader.IsStartElement() && EwsUtilities.PreviewQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					this.preview = reader.ReadString();
				}
				else if (reader.IsStartElement() && EwsUtilities.ImportanceQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					string item =  reader.ReadString();
					
					if(item != null && item.Length > 0)
					{
						// Only non-empty text reaches EnumUtilities.ParseImportance.
						this.importance = EnumUtilities.ParseImportance(item);
					}
				}
				else if (reader.IsStartElement() && EwsUtilities.IsReadQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					string item =  reader.ReadString();
					
					if(item != null && item.Length > 0)
					{
						// Boolean.Parse accepts "true" or "false" in any letter case and throws on
						// other text such as "1".
						this.isRead = Boolean.Parse(item);
					}
				}
				else if (reader.IsStartElement() && EwsUtilities.HasAttachmentsQName.Equals(reader.LocalName, reader.NamespaceURI))
				{					
					string item =  reader.ReadString();
					
					if(item != null && item.Length > 0)
					{
						this.hasAttachment = Boolean.Parse(item);
					}
				}
				else if (reader.IsStartElement() && EwsUtilities.ExtendedPropertyQName.Equals(reader.LocalName, reader.NamespaceURI))
				{
					// Every ExtendedProperty element is appended, so repeated properties all
					// appear in document order.
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);
					this.extendedProperties.Add(extendedProperty);
				}
				
				// The end test follows the dispatch so that an empty PreviewItem element stops the
				// loop on the first pass; end tags of children never match because their names
				// differ.
				if(EwsUtilities.PreviewItemQName.Equals(reader.LocalName, reader.NamespaceURI) && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}	
                reader.Read();	
            }
		}

        /// <summary>
        /// Returns the subject whenever one was parsed, even an empty one; otherwise the default
        /// Object text, which is the type's full name.
        /// </summary>
        public override string ToString()
		{
			if (this.subject != null)
			{
				return this.subject;
			}
			else
			{
				return base.ToString();
			}
		}		    									
					
		public ItemId ItemId
		{
			get{return itemId;}
		}
		
		public PreviewItemMailbox Mailbox
		{
			get{return mailbox;}
		}
		
		public ItemId ParentItemId
		{
			get{return parentItemId;}
		}
		
		public string ItemClass
		{
			get{return itemClass;}
		}
		
		public string UniqueHash
		{
			get{return uniqueHash;}
		}
		
		public string SortValue
		{
			get{return sortValue;}
		}
		
		public string OwaLink
		{
			get{return owaLink;}
		}
		
		public string Sender
		{
			get{return sender;}
		}
		
		public IList<string> ToRecipients
		{
			get{return toRecipients;}
		}
		
		public IList<string> CcRecipients
		{
			get{return ccRecipients;}
		}
		
		public IList<string> BccRecipients
		{
			get{return bccRecipients;}
		}
		
		public DateTime CreatedTime
		{
			get{return createdTime;}
		}
		
		public DateTime ReceivedTime
		{
			get{return receivedTime;}
		}
		
		public DateTime SentTime
		{
			get{return sentTime;}
		}

		public string Subject
		{
			get{return subject;}
		}
		
		public int Size
		{
			get{return size;}
		}
		
		public string Preview
		{
			get{return preview;}
		}
		
		public Importance Importance
		{
			get{return importance;}
		}
		
		public bool IsRead
		{
			get{return isRead;}
		}
		
		public bool HasAttachment
		{
			get{return hasAttachment;}
		}

		public ExtendedPropertyList ExtendedProperties
		{
			get{return extendedProperties;}
		}	
	}
}
