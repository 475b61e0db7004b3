/*
 * Builds a DeleteAttachmentResponse from a whole SOAP reply stream: it reads the server version
 * header and the DeleteAttachmentResponse message, filling the inherited Response fields and the
 * item that owned the deleted attachment. Parse creates its own XmlTextReader and scans every node
 * of the document. Once the response element starts, it switches to an inner loop, which hands
 * control back to the outer scan at that element's end tag.
 */
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class DeleteAttachmentResponse : Response
	{
		internal Independentsoft.Exchange.ResponseType responseType;
	
		private ItemId itemId;

		private DeleteAttachmentResponse()
		{
		}

		internal DeleteAttachmentResponse(Stream stream )
		{
			Parse(stream);
		}

		private void Parse(Stream stream)
		{
			string errorCode = null;
			XmlTextReader reader = new XmlTextReader(stream); 
			// With no resolver, external entities and DTD references in the reply are not fetched.
			reader.XmlResolver = null;

			while(reader.Read())
			{
				if(reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					serverVersionInfo = new ServerVersionInfo(reader);
					// Skips the response-element check below, since this node was already handled.
					continue;
				}
				else if (reader.IsStartElement() && reader.LocalName == "DeleteAttachmentResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string responseClass = reader.GetAttribute("ResponseClass");

					if(responseClass != null && responseClass.Length > 0)
					{
						this.responseClass = Enums.GetResponseClass(responseClass);
					}
					
					while(true)
					{
						if(reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							message = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							errorCode = reader.ReadString();
							responseCode = ResponseCodeMessages.ParseResponseCode(errorCode);
						}
						else if(reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							descriptiveLinkKey = reader.ReadString();
						}
						else if(reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							xmlMessage = reader.ReadInnerXml();
						}
						else if(reader.IsStartElement() && reader.LocalName == "RootItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							// The root item's id and change key come from attributes of the
							// RootItemId element, not from child text; a later RootItemId replaces
							// an earlier one.
							itemId = new ItemId();
							itemId.Id = reader.GetAttribute("RootItemId");
							itemId.ChangeKey = reader.GetAttribute("RootItemChangeKey");
						}

						// Breaking here on an empty or closed DeleteAttachmentResponse element
						// returns to the outer while, whose Read continues past it.
						if(reader.LocalName == "DeleteAttachmentResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
						{
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
								break;
							}
						}

						reader.Read();
					}
				}
			}	
		}

		public ItemId ItemId
		{
			get{ return itemId; }
		}	
	}
}
