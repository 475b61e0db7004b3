/*
 * Holds Outlook-namespace user details (display name, LegacyDN and DeploymentId) read from a User
 * element through a shared XmlTextReader; fields not present stay null.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class User
    {
        string displayName;
        string legacyDN;
        string deploymentId;

        public User()
        {
        }

        internal User(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // The caller must leave the reader on the User start tag, since the loop tests the
            // current node before reading; it ends on the matching end tag, or right away for an
            // empty element.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "DisplayName" && reader.NamespaceURI == Namespace.Outlook)
                {
                    displayName = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "LegacyDN" && reader.NamespaceURI == Namespace.Outlook)
                {
                    legacyDN = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "DeploymentId" && reader.NamespaceURI == Namespace.Outlook)
                {
                    deploymentId = reader.ReadString();
                }

                // Only a User node in the Outlook namespace ends the loop; an element named User
                // in another namespace does not.
                if (reader.LocalName == "User" && reader.NamespaceURI == Namespace.Outlook)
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

        public string LegacyDN
        {
            get { return legacyDN; }
        }

        public string DeploymentId
        {
            get { return deploymentId; }
        }
    }
}
