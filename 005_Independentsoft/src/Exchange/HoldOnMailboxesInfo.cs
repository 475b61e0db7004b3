/*
 * Builds a mailbox hold response straight from a response stream. A new XML reader visits every
 * node to the end of the stream. It fills the inherited response fields: server version, status,
 * message text, response code, link key and raw message XML. It also fills the hold result. The
 * element whose name equals the responseType argument supplies the status through its response
 * class attribute. Elements are matched by name and namespace only, not by position, so if one
 * appears twice the later value overwrites the earlier.
 */
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    ///   Represents a response code for hold on mailboxes request.
    /// </summary>
    public class HoldOnMailboxesInfo : Response
    {
        private MailboxHoldResult mailboxHoldResult;

        /// <summary>
        ///   Represents a response code for hold on mailboxes request.
        /// </summary>
        private HoldOnMailboxesInfo()
        {
        }

        /// <summary>
        /// Parsing happens inside the constructor, so the object is complete when returned.
        /// </summary>
        internal HoldOnMailboxesInfo(Stream stream, string responseType)
        {
            Parse(stream, responseType);
        }

        private void Parse(Stream stream, string responseType)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external resources such as DTDs named in
            // the stream.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == responseType && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string responseClass = reader.GetAttribute(Constants.ResponseClass);

                    // A missing or empty attribute leaves the inherited status as it was instead
                    // of passing nothing to the parser.
                    if (responseClass != null && responseClass.Length > 0)
                    {
                        responseStatus = Utilities.ParseResponseStatus(responseClass);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MessageText && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    messageText = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ResponseCode && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    string responseCodeString = reader.ReadString();
                    responseCode = Utilities.ParseMessageResponseCode(responseCodeString);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DescriptiveLinkKey && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MessageXml && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // ReadInnerXml keeps the children's raw markup as a string, where ReadString
                    // would keep only text.
                    messageXml = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MailboxHoldResult && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // The hold result parses its own subtree using this same reader. The outer
                    // loop then resumes reading from wherever that parser left it.
                    mailboxHoldResult = new MailboxHoldResult(reader);
                }
            }
        }

        /// <summary>
        ///   Gets mailbox hold result.
        /// </summary>
        public MailboxHoldResult MailboxHoldResult
        {
            get { return mailboxHoldResult; }
        }
    }
}
