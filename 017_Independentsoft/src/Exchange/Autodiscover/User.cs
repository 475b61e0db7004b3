/*
 * Holds the display name, LegacyDN and deployment ID of an Outlook provider user. These come from
 * the children of a User element in the main schema namespace, not the response schema that
 * MobileSyncUser uses. Parsing happens in the reader constructor, and the public parameterless
 * constructor leaves all values null.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class User
    {
        private string displayName;
        private string legacyDN;
        private string deploymentId;

        public User()
        {
        }

        internal User(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // The current node is tested first, so parsing starts on the User start element handed
            // over by OutlookProvider. An empty User element ends parsing without reading further.
            do
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.DisplayName && reader.NamespaceURI == Constants.Schema)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LegacyDN && reader.NamespaceURI == Constants.Schema)
                {
                    legacyDN = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DeploymentId && reader.NamespaceURI == Constants.Schema)
                {
                    deploymentId = reader.ReadString();
                }

                // Parsing stops on the User end tag, and the caller's loop then picks up with the
                // next section.
                if (reader.LocalName == Constants.User && reader.NamespaceURI == Constants.Schema)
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

        public string LegacyDN
        {
            get
            {
                return legacyDN;
            }
        }

        public string DeploymentId
        {
            get
            {
                return deploymentId;
            }
        }
    }
}
