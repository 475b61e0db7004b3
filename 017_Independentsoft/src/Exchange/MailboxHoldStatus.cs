/*
 * Parses one MailboxHoldStatus element into a mailbox name, a hold status and additional info
 * text. Because the reader is shared with MailboxHoldResult, parsing must stop exactly at this
 * element's end tag or self-closing tag, so the caller's loop can continue from there.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Contains mailbox hold status.
    /// </summary>
    public class MailboxHoldStatus
    {
        private string sourceMailbox;
        /// <summary>
        /// Keeps the default HoldStatusType value when Status is missing or has no text.
        /// </summary>
        private HoldStatusType type;
        private string additionalInfo;

        /// <summary>
        /// Empty constructor of MailboxHoldStatus class.
        /// </summary>
        public MailboxHoldStatus()
        {
                
        }

        internal MailboxHoldStatus(XmlTextReader reader)
        {
            FromXmlInternal(reader);
        }

        private void FromXmlInternal(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    sourceMailbox = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Status" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string typeString = reader.ReadString();

                    // Only non-empty text is passed to ParseHoldStatusType; an empty Status leaves
                    // type unchanged.
                    if (typeString != null && typeString.Length > 0)
                    {
                        type = EnumUtil.ParseHoldStatusType(typeString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "AdditionalInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    additionalInfo = reader.ReadString();
                }

                // Ends the loop at this element's close, leaving the reader there for the caller's
                // next Read.
                if (reader.LocalName == "MailboxHoldStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Gets the name of the mailbox that the hold operation was performed on.
        /// </summary>
        public string Mailbox
        {
            get { return sourceMailbox; }
        }

        /// <summary>
        /// Gets the status of the hold operation.
        /// </summary>
        public HoldStatusType Status
        {
            get { return type; }
        }

        /// <summary>
        /// Gets additional information about the hold status.
        /// </summary>
        public string AdditionalInfo
        {
            get { return additionalInfo; }
        }
    }
}
