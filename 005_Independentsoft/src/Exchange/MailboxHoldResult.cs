/*
 * Reads one mailbox hold result from a response reader: the hold id, the query text and a list of
 * per-mailbox statuses, each parsed by MailboxHoldStatus on the same reader. The public
 * constructor leaves the id and query null and the list empty, and every property is read-only, so
 * only the reader path fills this object.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class MailboxHoldResult
    {
        private IList<MailboxHoldStatus> mailboxHoldStatuses  = new List<MailboxHoldStatus>();
        private string holdId;
        private string query;

        public MailboxHoldResult()
        {
        }

        internal MailboxHoldResult(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Scans forward node by node until the end of the SOAP Body, not just to the end of this
        /// result, so it consumes the rest of the body; a self-closing Body also ends the loop.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            do
            {
                if (reader.IsStartElement("HoldId", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    holdId = reader.ReadString();
                }
                else if (reader.IsStartElement("Query", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    query = reader.ReadString();
                }
                else if (reader.IsStartElement("MailboxHoldStatuses", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    // Runs until the closing MailboxHoldStatuses tag, or ends at once when that
                    // element is self-closing. It hands each MailboxHoldStatus start tag to that
                    // class's own parser, which stops on the status's end tag, and the Read below
                    // then moves past it.
                    while (!(reader.LocalName == "MailboxHoldStatuses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
                    {
                        if (reader.IsStartElement("MailboxHoldStatus", "http://schemas.microsoft.com/exchange/services/2006/types"))
                        {
                            MailboxHoldStatus status = new MailboxHoldStatus(reader);
                            mailboxHoldStatuses.Add(status);
                        }

                        reader.Read();
                    }
                }

                if (reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.xmlsoap.org/soap/envelope/" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
            while (true);
        }

        public string HoldId
        {
            get
            {
                return holdId;
            }
        }

        public string Query
        {
            get
            {
                return query;
            }
        }

        public IList<MailboxHoldStatus> MailboxHoldStatuses
        {
            get
            {
                return mailboxHoldStatuses;
            }
        }
    }
}
