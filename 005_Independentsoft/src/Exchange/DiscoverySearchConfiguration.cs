/*
 * Reads one discovery search configuration from an Exchange Web Services XML response and exposes
 * its values as read-only properties. The internal constructor hands the reader to Parse, which
 * steps forward node by node. It keeps the text of known elements in the types namespace and
 * builds a SearchableMailbox for each nested entry. It stops on the end of the enclosing Search
 * element, or on a self-closing Search, and leaves the reader there for the caller.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class DiscoverySearchConfiguration
	{
		private string searchId;
		private string searchQuery;
		/// <summary>
		/// Created up front so SearchableMailboxes is an empty list, not null, when the XML has no
		/// mailboxes or the public constructor is used.
		/// </summary>
		private IList<SearchableMailbox> searchableMailboxes = new List<SearchableMailbox>();
		private string inPlaceHoldIdentity;
		private string managedByOrganization;		

		/// <summary>
		/// Leaves every string property null and the mailbox list empty.
		/// </summary>
		public DiscoverySearchConfiguration()
		{
		}

		internal DiscoverySearchConfiguration(XmlTextReader xmlTextReader)
		{
			Parse(xmlTextReader);
		}

		private void Parse(XmlTextReader xmlTextReader)
		{
			while (true)
			{
				if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "SearchId" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString takes the element's text content.
					searchId = xmlTextReader.ReadString();
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "SearchQuery" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					searchQuery = xmlTextReader.ReadString();
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "SearchableMailboxes" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Each SearchableMailbox constructor reads its own element from the reader.
					// The loop ends on the SearchableMailboxes end tag. For a self-closing
					// SearchableMailboxes, the IsEmptyElement test stops it at once.
					while (true)
					{
						if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "SearchableMailbox" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							SearchableMailbox searchableMailbox = new SearchableMailbox(xmlTextReader);
							this.searchableMailboxes.Add(searchableMailbox);
						}

						if (xmlTextReader.LocalName == "SearchableMailboxes" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
						{
							break;
						}                        
                        
						xmlTextReader.Read();
					}
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "InPlaceHoldIdentity" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					inPlaceHoldIdentity = xmlTextReader.ReadString();
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ManagedByOrganization" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					managedByOrganization = xmlTextReader.ReadString();
				}
                    
				// Checked after every branch, so the reader never moves past the Search element's
				// end.
				if (xmlTextReader.LocalName == "Search" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
				{
					break;
				}
                
				xmlTextReader.Read();
			}
		}

		public string SearchId 
		{ 
			get	{ return searchId; }
		}

		public string SearchQuery 
		{ 
			get	{ return searchQuery; }
		}

		public IList<SearchableMailbox> SearchableMailboxes 
		{ 
			get	{ return searchableMailboxes; }
		}

		public string InPlaceHoldIdentity 
		{ 
			get	{ return inPlaceHoldIdentity; }
		}

		public string ManagedByOrganization 
		{ 
			get	{ return managedByOrganization; }
		}
	}
}
