/*
 * Reads one MailTips response entry from an XML reader that must already be positioned on its
 * Response element. This matters because the ResponseClass attribute is read before the reader
 * moves. The status fields inherited from Response are filled from the ErrorCode, ResponseCode,
 * Message and MessageXml children, and a MailTips child is handed to the MailTips constructor.
 * Parsing ends at the Response end tag, or at once if Response is self-closing.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class MailTipsResponse : Response
	{
		private MailTips mailTips;

		private MailTipsResponse()
		{
		}

		internal MailTipsResponse(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{		
			string result = reader.GetAttribute("ResponseClass");

			// An absent or empty attribute leaves responseClass untouched.
			if (result != null && result.Length > 0)
			{
				responseClass = EnumUtil.ParseResponseClass(result);
			}
            
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
					code = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
					string val = reader.ReadString();
					responseCode = EnumUtil.ParseResponseCode(val);
                }
				else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
					messageText = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
					// Keeps the child markup as a raw string instead of parsing it into objects.
					messageXml = reader.ReadInnerXml();
                }
				else if (reader.IsStartElement() && reader.LocalName == "MailTips" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
					mailTips = new MailTips(reader);
                }

				// Checked after every branch, so the loop stops on the closing Response tag; the
				// Read below moves on only while still inside it.
				if (reader.LocalName == "Response" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}            
		}

		/// <summary>
		/// Null when no MailTips element appeared in the response.
		/// </summary>
		public MailTips MailTips
		{
			 get{return mailTips;}
		}
	}
}
