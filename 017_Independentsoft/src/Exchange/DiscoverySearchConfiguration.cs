/*
 * Reads a DiscoverySearchConfiguration element into its search id, query, in-place hold identity,
 * managing organization and list of searchable mailboxes. Parse starts on the element's start tag
 * and walks forward until its end tag. The SearchableMailboxes container gets a nested loop of the
 * same shape, so each SearchableMailbox child is built by its own constructor from the shared
 * reader and appended in document order.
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
		/// Created empty at construction, so the property never returns null; it stays empty when
		/// the element has no mailboxes, and callers receive this list itself, not a copy.
		/// </summary>
		private IList<SearchableMailbox> searchableMailboxes = new List<SearchableMailbox>();
		private string inPlaceHoldIdentity;
		private string managedByOrganization;		

		public DiscoverySearchConfiguration()
		{
		}

		internal DiscoverySearchConfiguration(XmlTextReader reader)
		{
			Parse(reader);
		}		

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "SearchId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					searchId = reader.ReadString();
					
				}
				else if (reader.IsStartElement() && reader.LocalName == "SearchQuery" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					searchQuery = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "SearchableMailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// The inner loop exits on the container's end tag or empty tag, leaving the
					// reader there; the outer end check does not match that name, so the following
					// Read moves on to the next sibling.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "SearchableMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							SearchableMailbox searchableMailbox = new SearchableMailbox(reader);
							searchableMailboxes.Add(searchableMailbox);
						}

						if (reader.LocalName == "SearchableMailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}						
				}
				else if (reader.IsStartElement() && reader.LocalName == "InPlaceHoldIdentity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					inPlaceHoldIdentity = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ManagedByOrganization" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					managedByOrganization = reader.ReadString();
				}

				// Checked after every branch so that an empty DiscoverySearchConfiguration element
				// ends parsing on the first pass.
				if (reader.LocalName == "DiscoverySearchConfiguration" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public string SearchId
		{
			get{ return searchId; }
		}

		public string SearchQuery
		{
			get{ return searchQuery; }
		}

		public IList<SearchableMailbox> SearchableMailboxes
		{
			get{ return searchableMailboxes; }
		}

		public string InPlaceHoldIdentity
		{
			get{ return inPlaceHoldIdentity; }
		}

		public string ManagedByOrganization
		{
			get{ return managedByOrganization; }
		}
	}
}
