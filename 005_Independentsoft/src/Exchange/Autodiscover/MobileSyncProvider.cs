/*
 * Reads the mobile-sync section of an Autodiscover response from an XmlTextReader into a culture
 * string, a user, a server and an error, all read-only after construction. Parse walks forward
 * until the reader runs out of nodes, matching elements by local name and namespace. Parsing of
 * the user, server and error is handed to MobileSyncUser, MobileSyncServer and MobileSyncError.
 * These share the same reader and advance it themselves, so control comes back here positioned
 * after the part they consumed.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class MobileSyncProvider
    {
        string culture;
        MobileSyncUser user;
        MobileSyncServer server;
        MobileSyncError error;

        /// <summary>
        /// Blocks construction without a reader, so instances are built by the internal
        /// constructor.
        /// </summary>
        private MobileSyncProvider()
        {
        }

        internal MobileSyncProvider(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "Culture" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    culture = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "User" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    user = new MobileSyncUser(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MobileSync" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                {
                    // Starts on the MobileSync start tag itself and reads inward until that
                    // element's end tag, or stops at once if it is written as an empty element; a
                    // repeated Server or Error child overwrites the earlier one.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Server" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                        {
                            server = new MobileSyncServer(reader);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Error" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                        {
                            error = new MobileSyncError(reader);
                        }

                        if (reader.LocalName == "MobileSync" && reader.NamespaceURI == Namespace.XmlnsAttribute)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
            }
        }

        public string Culture
        {
            get { return culture; }
        }

        public MobileSyncUser User
        {
            get { return user; }
        }

        public MobileSyncServer Server
        {
            get { return server; }
        }

        internal MobileSyncError Error
        {
            get { return error; }
        }
    }
}
