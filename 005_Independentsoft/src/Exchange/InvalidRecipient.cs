/*
 * Holds one recipient error taken from an XML response: the SMTP address, a response code and a
 * message text. The reader-based constructor parses forward from the current node. It fills the
 * fields from the SmtpAddress, ResponseCode and MessageText elements in the types namespace. It
 * stops on the closing tag, or the self-closing form, of the InvalidRecipient element. Values are
 * exposed read-only, and missing elements leave the address and text null.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents invalid recipient.
    /// </summary>            
    public class InvalidRecipient
    {
        private string smtpAddress;
        /// <summary>
        /// Keeps the enum's default value when ResponseCode is missing or empty, because the parser
        /// assigns it only from a non-empty string.
        /// </summary>
        private InvalidRecipientResponseCode responseCode;
        private string messageText;
                
        internal InvalidRecipient()
        {
        }

        internal InvalidRecipient(XmlTextReader reader)
        {
            ParseInvalidRecipient(reader);
        }

        /// <summary>
        /// Converts XML string to InvalidRecipient object.
        /// </summary>
        /// <param name="reader">string reader that contains XML</param>
        private void ParseInvalidRecipient(XmlTextReader reader)
        {
            // Each pass tests the current node against the three child elements, then runs the
            // container check, then advances one node. If a child element appears twice, the later
            // one overwrites the earlier value.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "SmtpAddress" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    smtpAddress = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string elementValue = reader.ReadString();

                    if (elementValue != null && elementValue.Length > 0)
                    {
                        responseCode = EnumParser.ParseInvalidRecipientResponseCode(elementValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    messageText = reader.ReadString();
                }

                // The closing-tag test ends parsing of a populated element. The empty-element test
                // covers a self-closing InvalidRecipient that has no children.
                if (reader.LocalName == "InvalidRecipient" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        return;
                    }

                    if (reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Gets the SMTP address that caused the error.
        /// </summary>
        public string SmtpAddress
        {
            get
            {
                return smtpAddress;
            }
        }

        /// <summary>
        /// Gets value that represents the error.
        /// </summary>
        public InvalidRecipientResponseCode ResponseCode
        {
            get
            {
                return responseCode;
            }
        }

        /// <summary>
        /// Gets a string that describes the error.
        /// </summary>
        public string MessageText
        {
            get
            {
                return messageText;
            }
        }
    }
}
