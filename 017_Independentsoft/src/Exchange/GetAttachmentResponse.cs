/*
 * Reads a GetAttachment XML reply from a stream and builds a list of attachments. The internal
 * constructor runs Parse at once. The outer loop finds ServerVersionInfo and each
 * GetAttachmentResponseMessage, and for each message a nested loop walks its children. That loop
 * sets the inherited response class, code, link key and message fields and, inside Attachments,
 * constructs FileAttachment or ItemAttachment objects from the shared reader. The same fields are
 * overwritten for every response message, so they end up holding the last message's values, while
 * attachments from all messages accumulate in order.
 */
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents GetAttachment response.
    /// </summary>
    public class GetAttachmentResponse : Response
    {
        /// <summary>
        /// Holds both FileAttachment and ItemAttachment instances through the shared Attachment
        /// type. It is empty, not null, when the reply has none.
        /// </summary>
        private System.Collections.Generic.IList<Attachment> attachments = new System.Collections.Generic.List<Attachment>();
        
        private GetAttachmentResponse()
        {

        }

        internal GetAttachmentResponse(System.IO.Stream stream)
        {
            Parse(stream);
        }

        private void Parse(System.IO.Stream stream)
        {                
            // The reader is never closed here, so the stream stays open for the caller.
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    ServerVersionInfo = new Exchange.ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == "GetAttachmentResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string val = reader.GetAttribute("ResponseClass");

                    if (val != null && val.Length > 0)
                    {
                        responseClass = (Exchange.ResponseClass)System.Enum.Parse(typeof(Exchange.ResponseClass), val);
                    }

                    // Walks the message's subtree node by node until its end tag. IsStartElement
                    // calls MoveToContent, so whitespace between children is skipped before each
                    // test.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            string code = reader.ReadString();

                            if (code != null && code.Length > 0)
                            {
                                responseCode = (Exchange.ResponseCode)System.Enum.Parse(typeof(Exchange.ResponseCode), code);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            string text = reader.ReadString();

                            message = text;
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            xmlMessage = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                        {
                            // Attachment children other than FileAttachment and ItemAttachment are
                            // stepped over and not added.
                            while(true)
                            {
                                if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    // The attachment constructor reads from the same reader, so
                                    // where it leaves the reader decides what the following
                                    // end-tag test sees.
                                    FileAttachment item = new FileAttachment(reader);
                                    attachments.Add(item);
                                }
                                else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    ItemAttachment item = new ItemAttachment(reader);
                                    attachments.Add(item);
                                }

                                // Also exits on an empty <Attachments/> start tag, which has no
                                // separate end node.
                                if (reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Read();
                            }
                        }

                        // A self-closing response message stops here on its first pass, after only
                        // its ResponseClass attribute has been read.
                        if (reader.LocalName == "GetAttachmentResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        // Without this Read, the loop would test the same node forever.
                        reader.Read();
                    }
                }
            }
        }

        /// <summary>
        /// List of attachments.
        /// </summary>
        /// <value>
        /// List of attachments.
        /// </value>
        public System.Collections.Generic.IList<Attachment> Attachments
        {
            get { return attachments; }
        }
    }
}
