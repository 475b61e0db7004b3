/*
 * Reads a GetSharingMetadata reply from a stream, collecting the encrypted shared folder data and
 * the invalid recipients it reports. The constructor runs one forward-only pass: ServerVersionInfo
 * is taken wherever it appears, and each MessageId element in the Webdav namespace has its
 * children read into the status fields, the inherited message fields and the two lists. Items
 * inside FolderDataArray and InvalidRecipientArray are built by their own classes from the shared
 * reader and appended. Both lists are therefore empty, not null, when the reply has none, and they
 * keep growing across several MessageId elements.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a GetSharingMetadata operation response. 
    /// </summary>
    public class GetSharingMetadataResponse : Response
    {
        internal ResponseCode status;
        internal string statusLine;
        internal ResponseClass xmlns;

        /// <summary>
        /// Created once here and only appended to by Parse; the properties hand out these same
        /// instances.
        /// </summary>
        private IList<EncryptedSharedFolderData> folders = new List<EncryptedSharedFolderData>();
        private IList<InvalidRecipient> invalidRecipients = new List<InvalidRecipient>();

        private GetSharingMetadataResponse ()
        {
        }

        /// <summary>
        /// Parsing happens here, so both lists are complete before any caller can read them.
        /// </summary>
        internal GetSharingMetadataResponse (Stream stream)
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
                            // tag, so that node is tested here. Otherwise the enclosing loop's
                            // Read would step over a closing MessageId.
                            xmlMessage = reader.ReadInnerXml ();

                            if (reader.LocalName == "MessageId" && reader.NamespaceURI == Constants.WebdavNamespace && reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }

                            continue;
                        }

                        if (reader.IsStartElement () && reader.LocalName == "FolderDataArray" && reader.NamespaceURI == Constants.WebdavNamespace)
                        {
                            // The loop starts on the FolderDataArray start tag itself, which is
                            // why the exit test also accepts IsEmptyElement. A self-closing
                            // FolderDataArray ends the loop at once with no items, while a normal
                            // one is read node by node until its end tag.
                            while (true)
                            {
                                if (reader.IsStartElement () && reader.LocalName == "EncryptedSharedFolderData" && reader.NamespaceURI == Constants.MicrosoftExchangeNamespace721)
                                {
                                    // EncryptedSharedFolderData reads its element from the same
                                    // reader, so where the reader stands after this call depends
                                    // on that class.
                                    EncryptedSharedFolderData folder = new EncryptedSharedFolderData(reader);
                                    folders.Add(folder);
                                }

                                if (reader.LocalName == "FolderDataArray" && reader.NamespaceURI == Constants.WebdavNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                                {
                                    break;
                                }

                                // The loop ends only at the matching end tag or at an empty start
                                // tag; nothing else stops it.
                                reader.Read();
                            }

                            continue;
                        }

                        if (reader.IsStartElement() && reader.LocalName == "InvalidRecipientArray" && reader.NamespaceURI == Constants.WebdavNamespace)
                        {
                            while (true)
                            {
                                if (reader.IsStartElement() && reader.LocalName == "InvalidRecipient" && reader.NamespaceURI == Constants.MicrosoftExchangeNamespace721)
                                {
                                    InvalidRecipient recipient = new InvalidRecipient(reader);
                                    invalidRecipients.Add(recipient);
                                }

                                // Same exit rule as the folder array, written as two nested tests:
                                // first the name and namespace, then an end tag or a self-closing
                                // start tag.
                                if (reader.LocalName == "InvalidRecipientArray" && reader.NamespaceURI == Constants.WebdavNamespace)
                                {
                                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                                    {
                                        break;
                                    }
                                }

                                reader.Read();
                            }

                            continue;
                        }

                        if (reader.LocalName == "MessageId" && reader.NamespaceURI == Constants.WebdavNamespace && reader.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
                    }

                    continue;
                }
            }
        }

        /// <summary>
        /// Returns the live list, so changes a caller makes show up in this response.
        /// </summary>
        public IList<EncryptedSharedFolderData> EncryptedSharedFolderDataList
        {
            get
            {
                return folders;
            }
        }

        public IList<InvalidRecipient> InvalidRecipients
        {
            get
            {
                return invalidRecipients;
            }
        }
    }
}
