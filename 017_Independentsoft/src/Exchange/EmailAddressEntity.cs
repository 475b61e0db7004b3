/*
 * Builds a read-only pair of a Position and an address from an Entry element of an XML response.
 * The internal constructor hands the reader to Parse. Parse moves forward node by node, picks up
 * the Position and EmailAddress children in the types namespace, and stops on the closing or empty
 * Entry element.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies the email address elements.
    /// </summary>
    public class EmailAddressEntity
    {
        /// <summary>
        /// Stays Other when the Position child is missing or has empty text, since only non-empty
        /// text is passed to EnumUtil.ParsePosition.
        /// </summary>
        private Position position = Position.Other;
        private string emailAddress;

        /// <summary>
        /// Initializes a new instance of the EmailAddressEntity class.
        /// </summary>
        public EmailAddressEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the EmailAddressEntity class.
        /// </summary>
        /// <param name="reader">XmlTextReader to read email address from</param>
        internal EmailAddressEntity(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Position" && reader.NamespaceURI == Namespace.t)
                {
                    string val = reader.ReadString();

                    if (val != null && val.Length > 0)
                    {
                        position = EnumUtil.ParsePosition(val);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "EmailAddress" && reader.NamespaceURI == Namespace.t)
                {
                    emailAddress = reader.ReadString();
                }

                // The loop ends on Entry, not on a name matching this class, so the reader must be
                // positioned within an Entry element.
                if (reader.LocalName == "Entry" && reader.NamespaceURI == Namespace.t)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public override string ToString()
        {
            // Falls back to base.ToString, the type name, when no EmailAddress child was read.
            if (emailAddress != null)
            {
                return emailAddress;
            }

            return base.ToString();
        }

        /// <summary>
        /// Position.
        /// </summary>
        public Position Position
        {
            get
            {
                return position;
            }
        }

        /// <summary>
        /// Email address.
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }
        }
    }
}
