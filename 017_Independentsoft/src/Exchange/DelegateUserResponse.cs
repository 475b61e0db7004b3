/*
 * Reads one DelegateUserResponse message element from an Exchange Web Services reply into the
 * shared Response fields (class, code, message text, link key, raw message XML) and the delegate
 * it carries. The constructor expects the reader positioned on the DelegateUserResponse start tag
 * and leaves it on that element's end tag or its empty start tag.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class DelegateUserResponse : Response
	{
		internal Independentsoft.Exchange.ResponseType responseType;
		
		private DelegateUser delegateUser;

		private DelegateUserResponse()
		{
		}

		internal DelegateUserResponse(XmlTextReader reader) 
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// Holds the raw ResponseCode text only long enough to map it to the enum value.
			string errorCode = null;
			string responseClass = reader.GetAttribute("ResponseClass");

			if (responseClass != null && responseClass.Length > 0)
			{
				this.responseClass = Enums.GetResponseClass(responseClass);
			}

			// Walks child nodes until the reader reaches this element's closing tag; a
			// DelegateUser child is handed to its own constructor, which reads from the same
			// reader before the end check runs.
			while (true)
			{
				if (reader.IsStartElement("MessageText", "http://schemas.microsoft.com/exchange/services/2006/messages"))
				{
					message = reader.ReadString();
				}
				else if (reader.IsStartElement("ResponseCode", "http://schemas.microsoft.com/exchange/services/2006/messages"))
				{
					errorCode = reader.ReadString();
					responseCode = ResponseCodeMessages.ParseResponseCode(errorCode);
				}
				else if (reader.IsStartElement("DescriptiveLinkKey", "http://schemas.microsoft.com/exchange/services/2006/messages"))
				{
					descriptiveLinkKey = reader.ReadString();
				}
				else if (reader.IsStartElement("MessageXml", "http://schemas.microsoft.com/exchange/services/2006/messages"))
				{
					xmlMessage = reader.ReadInnerXml();
				}
				else if (reader.IsStartElement("DelegateUser", "http://schemas.microsoft.com/exchange/services/2006/messages"))
				{
					delegateUser = new DelegateUser(reader);
				}

				if (reader.LocalName == "DelegateUserResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public DelegateUser DelegateUser
		{
			get{ return delegateUser; }
		}
	}
}
