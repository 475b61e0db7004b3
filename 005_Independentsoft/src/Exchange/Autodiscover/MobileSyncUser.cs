/*
 * Holds the display name and email address read from a mobile-sync User element; the parsing
 * constructor consumes that element from a shared XmlTextReader and returns with the reader on its
 * end tag.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class MobileSyncUser
    {
        string displayName;
        string emailAddress;

        public MobileSyncUser()
        {
        }

        internal MobileSyncUser(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Unlike MobileSyncServer, this tests the current node before reading, so the caller
            // must leave the reader on the User start tag; an empty User element ends the loop at
            // once with both fields null.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "EmailAddress" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    emailAddress = reader.ReadString();
                }

                if (reader.LocalName == "User" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public string EmailAddress
        {
            get { return emailAddress; }
        }
    }
}
