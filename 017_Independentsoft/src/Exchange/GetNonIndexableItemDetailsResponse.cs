/*
 * Turns an XML response stream into a response object holding the server version, result status,
 * message details, a list of non-indexable item details and a list of failed mailboxes. The
 * internal constructor runs Parse once. Parse walks the reader forward through the whole document,
 * filling inherited status fields and the two lists as matching elements appear. Each repeating
 * section is consumed by an inner loop that stops at the section's closing tag, so entries are
 * only collected when they sit inside their section element.
 */
namespace Independentsoft.Exchange
{
	public class GetNonIndexableItemDetailsResponse : Response
	{
		/// <summary>
		/// Raw text of the MessageCode element, kept as a string; stays null when the response has
		/// none.
		/// </summary>
		internal string messageCode;

		/// <summary>
		/// Both lists start empty, so Items and FailedMailboxes never return null; they stay empty
		/// when the response holds no matching section.
		/// </summary>
		private System.Collections.Generic.IList<NonIndexableItemDetail> items = new System.Collections.Generic.List<NonIndexableItemDetail>();
		private System.Collections.Generic.IList<FailedMailbox> failedMailboxes = new System.Collections.Generic.List<FailedMailbox>();
		
		/// <summary>
		/// Private, so outside code cannot build an empty response; instances come only from the
		/// stream constructor.
		/// </summary>
		private GetNonIndexableItemDetailsResponse()
		{
		}
		
		internal GetNonIndexableItemDetailsResponse(System.IO.Stream stream)
		{
			Parse(stream);
		}
		
		private void Parse(System.IO.Stream stream)
		{
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
			// With no resolver set, the reader does not fetch external entities or DTDs named in
			// the document.
			reader.XmlResolver = null;
			
			while (reader.Read())
			{
				if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new ServerVersionInfo(reader);
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string localValue = reader.GetAttribute("ResponseClass");
					
					// A missing or empty ResponseClass attribute leaves the inherited value
					// unchanged instead of being parsed.
					if (localValue != null && localValue.Length > 0)
					{
						responseClass = Enums.GetResponseClass(localValue);
					}
					
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					responseCode = EnumUtil.ParseResponseCode(reader.ReadString());
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					message = reader.ReadString();
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string localValue = reader.ReadInnerXml();
					xmlMessage = localValue;
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "MessageCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					messageCode = reader.ReadString();
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "DetailsResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Steps node by node until the matching end tag; a self-closing
					// <DetailsResponseMessage/> breaks on the first pass, leaving Items empty.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "NonIndexableItemDetail" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							// Passes the shared reader to the detail's constructor, so the loop's
							// later checks see the reader in whatever position that constructor
							// leaves it.
							NonIndexableItemDetail element = new NonIndexableItemDetail(reader);
							items.Add(element);
						}
						
						if (reader.LocalName == "DetailsResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						
						reader.Read();
					}
					continue;
				}
				
				if (reader.IsStartElement() && reader.LocalName == "FailedMailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "FailedMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							FailedMailbox element = new FailedMailbox(reader);
							failedMailboxes.Add(element);
						}
						
						// Same stop rule as the details loop: the FailedMailboxes end tag, or a
						// self-closing <FailedMailboxes/>, ends the section.
						if (reader.LocalName == "FailedMailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						
						reader.Read();
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the list instance itself, not a copy, so changes by a caller show in later
		/// reads.
		/// </summary>
		public System.Collections.Generic.IList<NonIndexableItemDetail> Items
		{
			get
			{
				return items;
			}
		}
		
		public System.Collections.Generic.IList<FailedMailbox> FailedMailboxes
		{
			get
			{
				return failedMailboxes;
			}
		}
	}
}
