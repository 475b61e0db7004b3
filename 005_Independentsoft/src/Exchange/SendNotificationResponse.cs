/*
 * Reads one send-notification response message from a reader the caller has already positioned on
 * it. It fills the inherited status fields and the optional notification result. Parse shares the
 * caller's reader and consumes nodes only up to that message's end tag, so the caller can continue
 * reading after it.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class SendNotificationResponse : Response
	{
		private Notification notification;

		private SendNotificationResponse()
		{
		}

		internal SendNotificationResponse(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// The attribute is read from the element the reader is on when construction starts; if
			// it is absent or empty, the inherited value is left unchanged.
			string val = reader.GetAttribute("ResponseClass");
			
			if(val != null && val.Length > 0)
			{
				responseClass = Util.ParseResponseClass(val);
			}
			
			while (true)
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						messageText = reader.ReadString();
					}
					else if (reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						string responseCode = reader.ReadString();
						
						code = Util.ParseResponseCode(responseCode);
					}
					else if (reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						descriptiveLinkKey = reader.ReadString();
					}
					else if (reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						messageXml = reader.ReadInnerXml();
					}
					else if(reader.LocalName == "SendNotificationResult" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						notification = new Notification(reader);
					}
				}

				// Stops on the closing tag or on a self-closed message; Notification stays null
				// when no SendNotificationResult element appeared.
				if (reader.LocalName == "SendNotificationResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement)) break;
				}

				reader.Read();
			}
		}

		public Notification Notification
		{
			get
			{
				return notification;
			}
		}
	}
}
