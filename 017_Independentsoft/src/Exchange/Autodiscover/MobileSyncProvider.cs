/*
 * Builds mobile sync settings from an XML reader by walking its nodes and passing child elements
 * to their own parsers. Culture text is stored directly. A User element goes to MobileSyncUser,
 * and the Server and Error children of a Protocol element go to MobileSyncServer and
 * MobileSyncError. Each child parser leaves the reader on its own closing node, and this loop
 * carries on reading from there. A match needs both the local name and the response schema
 * namespace.
 */
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    public class MobileSyncProvider
    {
        private string culture;
        private MobileSyncUser user;
        private MobileSyncServer server;
        private MobileSyncError error;

        /// <summary>
        /// Private, so instances come only from the internal reader constructor.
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
            // This loop has no exit at the provider's own end tag; it keeps reading until the
            // reader has no more nodes.
            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.Culture && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    culture = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.User && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    user = new MobileSyncUser(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Protocol && reader.NamespaceURI == Constants.ResponseSchema)
                {
                    // The first pass tests the Protocol start element itself, so an empty Protocol
                    // element is caught by the check below before any further Read.
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.Server && reader.NamespaceURI == Constants.ResponseSchema)
                        {
                            // A later Server element, in this Protocol or another one, replaces
                            // the value stored earlier.
                            server = new MobileSyncServer(reader);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.Error && reader.NamespaceURI == Constants.ResponseSchema)
                        {
                            error = new MobileSyncError(reader);
                        }

                        if (reader.LocalName == Constants.Protocol && reader.NamespaceURI == Constants.ResponseSchema)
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
            }
        }

        public string Culture
        {
            get
            {
                return culture;
            }
        }

        public MobileSyncUser User
        {
            get
            {
                return user;
            }
        }

        public MobileSyncServer Server
        {
            get
            {
                return server;
            }
        }

        internal MobileSyncError Error
        {
            get
            {
                return error;
            }
        }
    }
}
