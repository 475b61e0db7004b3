/*
 * Reads a GetAttachment reply from a stream into a list of attachments plus the status fields
 * inherited from Response. Parse scans the document with a forward-only reader. At each
 * ResponseMessage start it reads the ResponseClass attribute, then walks that message's children
 * until its end tag. Along the way it fills the status text, code and XML, and inside Attachments
 * it builds a FileAttachment or ItemAttachment for each child of those two kinds. Attachments from
 * every ResponseMessage go into one list, while the status fields are overwritten, so the last
 * message read decides them.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class GetAttachmentResponse : Response
    {
        /// <summary>
        /// Holds both attachment kinds through the shared Attachment type, in document order. A
        /// message with one FileAttachment followed by one ItemAttachment yields two entries in
        /// that order. The list is empty, not null, when none are present.
        /// </summary>
        private IList<Attachment> attachments = new List<Attachment>();

        /// <summary>
        /// Private, so instances come only from the internal stream constructor.
        /// </summary>
        private GetAttachmentResponse()
        { }

        internal GetAttachmentResponse(Stream stream)
        {
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // Keeps the reader from resolving external DTDs or entities in the reply.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string responseClassString = reader.GetAttribute("ResponseClass");

                    // Without a non-empty attribute, the earlier responseClass value stays.
                    if (responseClassString != null && responseClassString.Length > 0)
                    {
                        responseClass = Util.ParseResponseClass(responseClassString);
                    }

                    // Loops over the nodes inside this ResponseMessage. The if-else chain handles
                    // at most one known element per pass, then the end checks below decide whether
                    // to stop or read on.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            messageText = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            string responseCodeString = reader.ReadString();
                            responseCode = Util.ParseResponseCode(responseCodeString);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            // Keeps the content as raw markup text.
                            messageXml = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            // Walks the children of Attachments. Elements other than
                            // FileAttachment and ItemAttachment in the types namespace are stepped
                            // over without being read.
                            while (true)
                            {
                                if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    // The attachment is built from the reader while it sits on the
                                    // FileAttachment start tag.
                                    FileAttachment attachment = new FileAttachment(reader);
                                    attachments.Add(attachment);
                                }
                                else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    ItemAttachment attachment = new ItemAttachment(reader);
                                    attachments.Add(attachment);
                                }

                                // Stops at the Attachments end tag. Control then returns to the
                                // message loop, which keeps reading toward the ResponseMessage end
                                // tag.
                                if (reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                                {
                                    break;
                                }

                                // Covers a self-closing Attachments element, which has no separate
                                // end tag to stop on.
                                if (reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Read();
                            }
                        }

                        // Leaves the message loop at the ResponseMessage end tag, so the outer
                        // loop resumes with the next node and can pick up a further
                        // ResponseMessage.
                        if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }

                        // Covers a self-closing ResponseMessage, which carries only attributes and
                        // no children.
                        if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
            }
        }

        public IList<Attachment> Attachments
        {
            get
            {
                // Returns the live list, so changes a caller makes are seen by this object.
                return attachments;
            }
        }
    }
}
