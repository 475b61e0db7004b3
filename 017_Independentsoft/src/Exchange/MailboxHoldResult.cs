/*
 * Reads one hold result from an Exchange Web Services response through a forward-only
 * XmlTextReader, capturing the hold id, the query text and one MailboxHoldStatus per
 * MailboxHoldStatus element nested in Mailboxes. The internal constructor starts parsing. Each
 * nested status is parsed by MailboxHoldStatus's own constructor, which moves the shared reader to
 * that element's end before control returns here. All three properties are read-only views of what
 * was parsed.
 */
using System.Collections.Generic;
using System.Collections;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Contains mailbox hold result.
    /// </summary>
    public class MailboxHoldResult
    {
        private string holdId;
        private string query;
        /// <summary>
        /// Created at declaration, so the list is empty rather than null when the response has no
        /// Mailboxes element.
        /// </summary>
        private IList<MailboxHoldStatus> mailboxHoldStatuses = new List<MailboxHoldStatus>();

        /// <summary>
        /// Empty constructor of MailboxHoldResult class.
        /// </summary>
        public MailboxHoldResult()
        {
                
        }

        internal MailboxHoldResult(XmlTextReader reader)
        {
            FromXmlInternal(reader);
        }

        /// <summary>
        /// Walks node by node until it reaches the end tag, or a self-closing tag, of
        /// MailboxHoldResult in the messages namespace, so the reader must already be at or inside
        /// that element.
        /// </summary>
        private void FromXmlInternal(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "HoldId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString takes the element's text and leaves the reader on its end tag,
                    // which the Read below then passes.
                    holdId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Query" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    query = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Mailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Loops until the end of Mailboxes; for a self-closing Mailboxes the exit
                    // check matches at once and the list stays empty.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "MailboxHoldStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            MailboxHoldStatus mailboxHoldStatus = new MailboxHoldStatus(reader);
                            mailboxHoldStatuses.Add(mailboxHoldStatus);
                        }

                        // Tested after a status is built, because that constructor leaves the
                        // reader on the status end tag, not on Mailboxes.
                        if (reader.LocalName == "Mailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // The closing MailboxHoldResult is matched in the messages namespace, while its
                // children use the types namespace.
                if (reader.LocalName == "MailboxHoldResult" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Gets the hold id.
        /// </summary>
        public string HoldId
        {
            get { return holdId; }
        }

        /// <summary>
        /// Gets the query.
        /// </summary>
        public string Query
        {
            get { return query; }
        }

        /// <summary>
        /// Gets a list of MailboxHoldStatus objects.
        /// </summary>
        public IList<MailboxHoldStatus> MailboxHoldStatuses
        {
            get { return mailboxHoldStatuses; }
        }
    }
}
