/*
 * Builds the result of an UploadItems call from an XmlTextReader positioned on the
 * UploadItemsResponse element. Parse first reads the ResponseClass attribute from that element. It
 * then steps node by node, copying Code, ResponseCode, MessageText and MessageXml into this object
 * and its inherited Response fields, and taking the change key and id from an ItemId element.
 * Reading stops at the closing UploadItemsResponse tag, or at once when that element is empty.
 */
using Independentsoft.Webdav;
using System.Xml;

namespace Independentsoft.Exchange
{
    ///<summary>
    /// Represents results from UploadItems method call.
    ///</summary>
    public class UploadItemsResponse : Response
    {
        /// <summary>
        /// Raw text of the messages-namespace Code element; stays null when the response has none.
        /// </summary>
        internal string code;

        /// <summary>
        /// Stays null unless an ItemId element is found; a later ItemId replaces an earlier one.
        /// </summary>
        private ItemId itemId;

        private UploadItemsResponse()
        {

        }

        /// <summary>
        /// The reader must already sit on the UploadItemsResponse start tag, because the
        /// ResponseClass attribute is read from the current node before the reader moves.
        /// </summary>
        internal UploadItemsResponse(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string id = "";
            string rootFolderId = reader.GetAttribute("ResponseClass");

            // A missing or empty attribute leaves responseClass at its inherited default.
            if(rootFolderId != null)
            {
                if (rootFolderId.Length > 0)
                {
                    responseClass = Enums.GetResponseClass(rootFolderId);
                }
            }

            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Code" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        code = reader.ReadString();
                    }
                    else if (reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        id = reader.ReadString();
                        responseCode = EnumUtil.ParseResponseCode(id);
                    }
                    else if(reader.LocalName =="MessageText" && reader.NamespaceURI =="http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        message = reader.ReadString();
                    }
                    else if (reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // Keeps the MessageXml child markup as an unparsed string.
                        xmlMessage = reader.ReadInnerXml();
                    }
                    else if (reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        // Only attributes are read here, so the reader stays on the ItemId element
                        // and the loop advances from it.
                        itemId = new ItemId();
                        itemId.changeKey = reader.GetAttribute("ChangeKey");
                        itemId.id = reader.GetAttribute("Id");
                    }
                }

                // This check runs after the start-element branch, so a self-closing
                // UploadItemsResponse ends the loop on its first pass instead of reading past it.
                if (reader.LocalName == "UploadItemsResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }  

        /// <summary>
        /// Gets the ItemId element of the returned object.
        /// </summary>
        public ItemId ItemId
        {
            get
            {
                return itemId;
            }
        }
    }
}
