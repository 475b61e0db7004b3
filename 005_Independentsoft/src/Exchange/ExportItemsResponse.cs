/*
 * Builds an ExportItems response from an XmlTextReader that the caller has already positioned on
 * an ExportItemsResponseMessage element. Parse reads that element's xmlns attribute first, then
 * walks its children to fill the status fields, the item id and the exported data. It returns with
 * the reader on the element's end tag, or on the element itself when it is empty.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Net.Mail;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a response to a ExportItems operation.
    /// </summary>
    public class ExportItemsResponse : Response
    {
        private ItemId itemId;
        private string data;

        /// <summary>
        /// Gets the item id.
        /// </summary>
        public ItemId ItemId
        {
            get { return itemId; }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        public string Data
        {
            get { return data; }
        }

        private ExportItemsResponse()
        {
        }

        /// <summary>
        /// Parses immediately; the reader's current node must be the response message element,
        /// because its attributes are read before any Read call.
        /// </summary>
        internal ExportItemsResponse(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string xmlns = reader.GetAttribute("xmlns");

            if (xmlns != null && xmlns.Length > 0)
            {
                serverVersionInfo = new ServerVersionInfo(xmlns);
            }

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Code" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    code = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    string message = reader.ReadString();
                    error = new AutodiscoverError(message);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DebugData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    debugData = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ErrorData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    errorData = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // ItemId carries its values as the Id and ChangeKey attributes, so the reader
                    // is not advanced; either value is null when its attribute is missing.
                    itemId = new ItemId();
                    itemId.uniqueId = reader.GetAttribute("Id");
                    itemId.changeKey = reader.GetAttribute("ChangeKey");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Data" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    // Data is taken as the element's text content and stays null when no Data
                    // element appears.
                    data = reader.ReadString();
                }

                // Stops on the closing tag, or at once if the message was written as an empty
                // element, leaving the reader on that node for the caller to continue from.
                if (reader.LocalName == "ExportItemsResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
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
