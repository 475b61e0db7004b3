/*
 * Holds the display name and e-mail address of a mobile sync user, read from the children of a
 * User element in the response schema namespace. Parsing runs inside the reader constructor. It
 * stops on the User end tag or on an empty User element, and leaves the reader there for the
 * caller.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class MobileSyncUser
    {
        private string displayName;
        private string emailAddress;

        public MobileSyncUser()
        {
        }

        internal MobileSyncUser(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // A do-while is used so the first test runs on the User start element the caller left.
            // Because of that, an empty User element ends parsing at once without reading past it.
            do
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.DisplayName && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.EmailAddress && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    emailAddress = reader.ReadString();
                }

                if (reader.LocalName == Constants.User && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

            } while (reader.Read());
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
        }

        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }
        }
    }
}
