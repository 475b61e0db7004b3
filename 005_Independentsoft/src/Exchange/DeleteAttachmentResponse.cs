/*
 * Reads a delete-attachment response from an XML stream and fills the inherited response fields
 * plus the root item id of the deleted attachment. The internal constructor runs Parse once.
 * Parse's outer loop scans the whole document: it picks up server version info wherever it
 * appears, and when it reaches the response message element it hands off to an inner loop. The
 * inner loop reads that element's children until the element closes. The fields assigned in Parse
 * but not declared here come from the base Response class.
 */
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class DeleteAttachmentResponse : Response
    {
        /// <summary>
        /// Stays null unless the stream contains a RootItemId element inside the response message.
        /// </summary>
        private ItemId itemId;

        /// <summary>
        /// Initializes a new instance of the DeleteAttachmentResponse class.
        /// </summary>
        private DeleteAttachmentResponse()
        {	
        }

        /// <summary>
        /// Initializes a new instance of the DeleteAttachmentResponse class.
        /// </summary>
        internal DeleteAttachmentResponse(Stream stream)
        {
            // The response is filled entirely during construction; nothing parses it again later.
            Parse(stream);
        }
           
        /// <summary>
        /// Gets the root item id of the deleted attachment.
        /// </summary>
        public ItemId ItemId
        {
            get{return itemId;}
        }
        
        private void Parse(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external resources that the document
            // references.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        serverVersionInfo = new ServerVersionInfo(reader);
                    }
                    else if (reader.LocalName == "DeleteAttachmentResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // The attribute is read while the reader still sits on the message
                        // element; a missing or empty value leaves responseClass unchanged.
                        string attribute = reader.GetAttribute("ResponseClass");

                        if (attribute != null && attribute.Length > 0)
                        {
                            responseClass = EnumUtil.ParseResponseClass(attribute);
                        }

                        // Starts on the message element itself and advances one node at the bottom
                        // of each pass, so each child start tag gets checked once.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    messageText = reader.ReadString();
                                }
                                else if (reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    string store = reader.ReadString();
                                    responseCode = EnumUtil.ParseResponseCode(store);
                                }
                                else if (reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    descriptiveLinkKey = reader.ReadString();
                                }
                                else if (reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    // Keeps the child markup as a raw string instead of
                                    // interpreting it.
                                    messageXml = reader.ReadInnerXml();
                                }
                                else if (reader.LocalName == "RootItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    itemId = new ItemId();

                                    // Both values come from attributes rather than child text; an
                                    // absent attribute yields null.
                                    itemId.Id = reader.GetAttribute("RootItemId");
                                    itemId.ChangeKey = reader.GetAttribute("RootItemChangeKey");
                                }
                            }

                            // Ends the inner loop either at the closing tag or at once when the
                            // message element is self-closing and has no children to read.
                            if (reader.LocalName == "DeleteAttachmentResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                if (reader.NodeType == XmlNodeType.EndElement)
                                {
                                    break;
                                }
                                else if (reader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.Read();
                        }
                    }
                }
            }
        }
    }
}
