/*
 * Reads the message-level result of a mail-tips request from an XML reader placed on the response
 * element. It fills the inherited class, code, message text, link key and raw XML fields, and
 * builds a MailTips object from its child element. The internal constructor runs Parse once, and
 * MailTips stays null when no such child element appears.
 */
using System.Xml;
using Independentsoft.Exchange;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a response that contains the mail tips of a recipient.
	/// </summary>
	public class MailTipsResponse : Response
	{
		private MailTips mailTips = null;

		private MailTipsResponse ()
		{
		}

		internal MailTipsResponse (XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse (XmlTextReader reader)
		{
            string xmlResponseCode = null;
            // The response class is an attribute, so it is read before the loop moves the reader
            // off the start element; a missing or empty attribute leaves the inherited value as it
            // was.
            string xmlResponseClass = (reader.GetAttribute(EwsConst.ResponseClass));

            if (xmlResponseClass != null && xmlResponseClass.Length > 0)
            {
                responseClass = Enums.GetResponseClass(xmlResponseClass);
            }

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == EwsConst.MessageText && reader.NamespaceURI == EwsConst.MessageUri)
                {
                    message = (reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.ResponseCode && reader.NamespaceURI == EwsConst.MessageUri)
                {
                    xmlResponseCode = (reader.ReadString());
                    responseCode = EnumUtil.ParseResponseCode(xmlResponseCode);
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.DescriptiveLinkKey && reader.NamespaceURI == EwsConst.MessageUri)
                {
                    descriptiveLinkKey = (reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.MessageXml && reader.NamespaceURI == EwsConst.MessageUri)
                {
                    // ReadInnerXml keeps the message XML as raw markup rather than as text.
                    xmlMessage = (reader.ReadInnerXml());
                }
                else if (reader.IsStartElement() && reader.LocalName == EwsConst.MailTips && reader.NamespaceURI == EwsConst.MessageUri)
                {
                    // MailTips parses its own subtree from the same reader.
                    mailTips = new MailTips(reader);
                }

                // This check runs after the branches, so an empty response element or its end tag
                // stops the loop before another Read.
                if (reader.LocalName == EwsConst.GetMailTipsResponse && reader.NamespaceURI == EwsConst.MessageUri)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
		}

		/// <summary>
		/// Gets the mail tips.
		/// </summary>
		public MailTips MailTips
		{
			get { return mailTips; }
		}
	}
}
