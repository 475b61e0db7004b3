/*
 * Builds a hold-on-mailboxes response object by reading an XML response stream once, node by node.
 * The private Parse loop matches elements by local name and namespace: ServerVersionInfo from the
 * types namespace, and the response wrapper, ResponseCode, MessageText, DescriptiveLinkKey,
 * MessageXml and MailboxHoldResult from the messages namespace. Each match fills an inherited
 * Response field or the local hold result. If an element appears more than once, the last one read
 * wins.
 */
using System;
using System.Xml;
using System.IO;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies the result of the operation on multiple mailboxes.
    /// </summary>
    public class HoldOnMailboxesInfo : Response
    {
        /// <summary>
        /// Stays null unless the stream contains a MailboxHoldResult element in the messages
        /// namespace.
        /// </summary>
        MailboxHoldResult mailboxHoldResult;

        private HoldOnMailboxesInfo() : base()
        { 
        }

	    /// <summary>
	    /// Parsing runs inside the constructor, so callers get a fully populated object;
	    /// responseElementName names the wrapper element whose ResponseClass attribute is read.
	    /// </summary>
	    internal HoldOnMailboxesInfo(Stream stream, string responseElementName) : base()
	    {
            Parse(stream, responseElementName);
	    }

        private void Parse(Stream stream, string responseElementName)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, no external entities or DTDs referenced by the stream are fetched.
            reader.XmlResolver = null;

            // Elements with a matching name but another namespace are skipped.
            do 
	        {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == responseElementName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    String result = reader.GetAttribute("ResponseClass");

                    // A missing or empty attribute leaves responseClass at whatever the base
                    // constructor set.
                    if (result != null && result.Length > 0)
                    {
                        responseClass = Enums.GetResponseClass(result);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    String result = reader.ReadString();
                    responseCode = ResponseCodeMessages.ParseResponseCode(result);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    message = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // The child markup is kept as a raw string rather than parsed.
                    xmlMessage = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MailboxHoldResult" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // The reader is passed in while positioned on the MailboxHoldResult element.
                    mailboxHoldResult = new MailboxHoldResult(reader);
                }
            }
            while (reader.Read());
	 
        }

        /// <summary>
        /// Gets the result of the operation on the mailboxes.
        /// </summary>
        public MailboxHoldResult MailboxHoldResult
        {
            get { return mailboxHoldResult; }
        }

    }
}
