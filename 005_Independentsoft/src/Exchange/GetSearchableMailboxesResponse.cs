/*
 * Reads a searchable-mailboxes response from a stream, once, at construction, with a forward-only
 * XmlTextReader. One flat loop tests every node against each expected element, so response code,
 * message text, message XML and descriptive link key are taken wherever they occur in the message
 * namespace, not only inside the response message, and a later occurrence overwrites an earlier
 * one. Each SearchableMailbox element inside the mailbox list becomes one SearchableMailbox
 * object, added in document order.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the response of a GetSearchableMailboxes web method.
	/// </summary>
	public class GetSearchableMailboxesResponse : Response
	{		
		/// <summary>
		/// Starts empty, so SearchableMailboxes is never null, even when the response has no
		/// mailbox list.
		/// </summary>
		private IList<SearchableMailbox> searchableMailboxes = new List<SearchableMailbox>();

		private GetSearchableMailboxesResponse(){

		}
		
		internal GetSearchableMailboxesResponse(Stream stream)
		{
			Parse(stream);
		}

		private void Parse(Stream stream)
		{
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			// Turning off the resolver keeps the reader from fetching external references such as
			// DTDs.
			xmlTextReader.XmlResolver = null;

			while (true)
			{
				if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.SERVER_VERSION_INFO && xmlTextReader.NamespaceURI == EwsUri.typesUriString)
				{
					serverVersionInfo = new ServerVersionInfo(xmlTextReader);
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.GET_SEARCHABLE_MAILBOXES_RESPONSE_MESSAGE && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
				{
					// Only the ResponseClass attribute is read at this element; its children are
					// matched by the same loop on later passes.
					string attribute = xmlTextReader.GetAttribute(EwsConst.RESPONSE_CLASS);
					if (attribute != null && attribute.Length > 0)
					{
						responseClass = XmlUtil.Parse(attribute);
					}
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.RESPONSE_CODE && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
				{
					string responseCodeString = xmlTextReader.ReadString();
					responseCode = XmlUtil.ParseResponseCode(responseCodeString);
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.DESCRIPTIVE_LINK_KEY && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
				{
					descriptiveLinkKey = xmlTextReader.ReadString();
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.MESSAGE_STRING && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
				{
					messageText = xmlTextReader.ReadString();
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.MESSAGE_XML && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
				{
					messageXml = xmlTextReader.ReadInnerXml();
				}
				else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.SEARCHABLE_MAILBOXES && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
				{								
					// Steps node by node until the list's end element, or stops at once when the
					// list element is empty, leaving the collection empty.
					while(true){
						if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.SEARCHABLE_MAILBOX && xmlTextReader.NamespaceURI == EwsUri.typesUriString)
						{
							SearchableMailbox searchableMailbox = new SearchableMailbox(xmlTextReader);
							searchableMailboxes.Add(searchableMailbox);
						}
						
						if(xmlTextReader.LocalName == EwsConst.SEARCHABLE_MAILBOXES && xmlTextReader.NamespaceURI == EwsUri.messageUriString && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement == true))
						{
							break;
						}

						xmlTextReader.Read();
					}
				}

				// The loop ends only when the reader reaches end of input.
				if (!xmlTextReader.Read())
					break;
			}
		}

		/// <summary>
		/// Gets the collection of searchable mailboxes.
		/// </summary>
		public IList<SearchableMailbox> SearchableMailboxes
		{
			get
			{
				// The stored list is handed out directly, so caller changes affect this response.
				return searchableMailboxes;
			}
		}
	}
}
