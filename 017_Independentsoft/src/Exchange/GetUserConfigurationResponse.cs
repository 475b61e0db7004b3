/*
 * Reads a GetUserConfiguration reply from a stream into this response when it is constructed. One
 * forward-only pass takes ServerVersionInfo wherever it appears. For each MessageId element in the
 * Webdav namespace, it reads the status fields, the inherited message fields and a
 * UserConfiguration object built from the same reader. UserConfiguration stays null if the reply
 * has no such element, and a later one replaces an earlier one.
 */
using System.IO;
using System.Xml;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a GetUserConfiguration operation response. 
    /// </summary>
    public class GetUserConfigurationResponse : Response
    {
        internal ResponseCode status;
        internal string statusLine;
        internal ResponseClass xmlns;

        UserConfiguration userConfiguration;

        /// <summary>
        /// Private, so instances come only from the stream constructor, which always parses.
        /// </summary>
        private GetUserConfigurationResponse ()
        {
        }

        internal GetUserConfigurationResponse (Stream stream)
        {
            Parse (stream);
        }

        private void Parse (Stream stream)
        {
            string encoding = null;
            XmlTextReader reader = new XmlTextReader (stream);
            // With no resolver, the reader does not fetch external resources such as DTDs that the
            // response refers to.
            reader.XmlResolver = null;

            while (reader.Read ())
            {
                if (reader.IsStartElement () && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Constants.MicrosoftExchangeNamespace721)
                {
                    serverVersionInfo = new ServerVersionInfo (reader);
                    continue;
                }

                if (reader.IsStartElement () && reader.LocalName == "MessageId" && reader.NamespaceURI == Constants.WebdavNamespace)
                {
                    string val = reader.GetAttribute ("xmlns");

                    if (val != null && val.Length > 0)
                    {
                        xmlns = Enums.GetResponseClass (val);
                    }

                    if (reader.IsEmptyElement)
                    {
                        continue;
                    }

                    while (reader.Read ())
                    {
                        if (reader.IsStartElement () && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Constants.WebdavNamespace)
                        {
                            statusLine = reader.ReadString ();
                            continue;
                        }

                        if (reader.IsStartElement () && reader.LocalName == "Description" && reader.NamespaceURI == Constants.WebdavNamespace)
                        {
                            // The Description text, not the ResponseCode text, is what becomes the
                            // parsed response code.
                            encoding = reader.ReadString ();
                            status = EnumUtil.ParseResponseCode (encoding);
                            continue;
                        }

                        if (reader.IsStartElement () && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Constants.WebdavNamespace)
                        {
                            descriptiveLinkKey = reader.ReadString ();
                            continue;
                        }

                        if (reader.IsStartElement () && reader.LocalName == "MessageXml" && reader.NamespaceURI == Constants.WebdavNamespace)
                        {
                            // ReadInnerXml leaves the reader on the node after the MessageXml end
                            // tag, so that node is tested here before the loop reads past it.
                            xmlMessage = reader.ReadInnerXml ();

                            if (reader.LocalName == "MessageId" && reader.NamespaceURI == Constants.WebdavNamespace && reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }

                            continue;
                        }

                        // No continue follows, so after UserConfiguration reads its element, the
                        // test below runs on wherever that constructor left the reader. This lets
                        // the loop stop if the reader is already on the closing MessageId.
                        if (reader.IsStartElement () && reader.LocalName == "UserConfiguration" && reader.NamespaceURI == Constants.WebdavNamespace)
                        {
                            userConfiguration = new UserConfiguration(reader);
                        }

                        // Ends this MessageId; the outer loop keeps reading in case more follow.
                        if (reader.LocalName == "MessageId" && reader.NamespaceURI == Constants.WebdavNamespace && reader.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
                    }

                    continue;
                }
            }
        }

        public UserConfiguration UserConfiguration
        {
            get
            {
                return userConfiguration;
            }
        }
    }
}
