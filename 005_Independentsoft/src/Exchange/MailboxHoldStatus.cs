/*
 * Holds one mailbox's hold state read from a MailboxHoldStatus element: the mailbox, a status
 * converted to HoldStatusType, and optional extra text. The reader constructor expects the reader
 * on the element's start tag. It leaves the reader on the matching end tag, or on the start tag
 * itself if the element is self-closing, so the caller's next Read moves past it.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    public class MailboxHoldStatus
    {
        private string mailbox;
        private HoldStatusType status;
        private string additionalInfo;

        public MailboxHoldStatus()
        {
        }

        internal MailboxHoldStatus(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            do
            {
                if (reader.IsStartElement("Mailbox", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    mailbox = reader.ReadString();
                }
                else if (reader.IsStartElement("Status", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    string statusValue = reader.ReadString();
                    // Empty or missing Status text leaves status at its enum default instead of
                    // passing an empty string to the converter.
                    if (statusValue != null && statusValue.Length > 0)
                    {
                        status = TypeConverter.StringToHoldStatusType(statusValue);
                    }
                }
                else if (reader.IsStartElement("AdditionalInfo", "http://schemas.microsoft.com/exchange/services/2006/types"))
                {
                    additionalInfo = reader.ReadString();
                }

                // Stops on this element's end tag, or at once on a self-closing MailboxHoldStatus,
                // whose start tag has no end tag to wait for.
                if (reader.LocalName == "MailboxHoldStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();

            } while (true);
        }

        public string Mailbox
        {
            get
            {
                return mailbox;
            }
        }

        public HoldStatusType Status
        {
            get
            {
                return status;
            }
        }

        public string AdditionalInfo
        {
            get
            {
                return additionalInfo;
            }
        }
    }
}
