/*
 * Reads a GetSharingFolder reply from a stream into this response as soon as it is constructed.
 * One forward-only pass takes ServerVersionInfo wherever it appears. For each MessageId element in
 * the Webdav namespace, it reads the child elements into the status fields, the inherited message
 * fields and the shared folder id. FolderId is ready once the object exists, and stays null if no
 * SharedFolderId was found.
 */
using System.Xml;
using System.IO;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a GetSharingFolder operation response. 
    /// </summary>
    public class GetSharingFolderResponse : Response
    {
        /// <summary>
        /// Set from the Description element, not from ResponseCode; statusLine is the field that
        /// holds the ResponseCode text.
        /// </summary>
        internal ResponseCode status;
        internal string statusLine;
        internal ResponseClass xmlns;

        FolderId id;

        /// <summary>
        /// Private, so instances come only from the stream constructor, which always parses.
        /// </summary>
        private GetSharingFolderResponse ()
        {
        }

        internal GetSharingFolderResponse (Stream stream)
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

                    // A self-closing MessageId has no children, so the fields it would fill keep
                    // their default values.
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
                            // tag, so that node is tested here. Otherwise the enclosing loop's
                            // Read would step over a closing MessageId.
                            xmlMessage = reader.ReadInnerXml ();

                            if (reader.LocalName == "MessageId" && reader.NamespaceURI == Constants.WebdavNamespace && reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }

                            continue;
                        }

                        if (reader.IsStartElement () && reader.LocalName == "SharedFolderId" && reader.NamespaceURI == Constants.WebdavNamespace)
                        {
                            // A missing attribute comes back as null and is passed on as is; a
                            // later SharedFolderId replaces an earlier one.
                            string idVal = reader.GetAttribute ("Id");
                            string changeKeyVal = reader.GetAttribute ("ChangeKey");
                            id = new FolderId (idVal, changeKeyVal);

                            continue;
                        }

                        // Ends this MessageId. The outer loop then goes on, so a second MessageId
                        // overwrites the values taken from the first.
                        if (reader.LocalName == "MessageId" && reader.NamespaceURI == Constants.WebdavNamespace && reader.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
                    }

                    continue;
                }
            }
        }

        public FolderId FolderId
        {
            get
            {
                return id;
            }
        }
    }
}
