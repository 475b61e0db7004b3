/*
 * Reads the summary of an item attachment from EWS types-namespace XML. The internal reader
 * constructor calls Parse, which fills the inherited id, name and content fields from child
 * elements until the ItemAttachment element ends. No attached item is kept, so an Item or Message
 * child is simply stepped over.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Item attachment information object.
    /// </summary>
    public class ItemAttachmentInfo : AttachmentInfo
    {
        /// <summary>
        /// Creates a new item attachment information object.
        /// </summary>
        public ItemAttachmentInfo()
            : base()
        {
        }

        /// <summary>
        /// The reader must be positioned at or inside the ItemAttachment element, because Parse
        /// stops only on that element's end tag or self-closing tag.
        /// </summary>
        internal ItemAttachmentInfo(XmlTextReader reader)
            : base()
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "AttachmentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The id is stored as the raw Id attribute string of AttachmentId rather than
                    // as a parsed object, and it is null when that attribute is missing.
                    id = reader.GetAttribute("Id");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    name = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContentType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    contentType = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContentId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    contentId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContentLocation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    contentLocation = reader.ReadString();
                }

                // The loop ends at the closing ItemAttachment tag or a self-closing ItemAttachment; the
                // reader is left on that node for the caller.
                if (reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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
        /// Falls back to the base class text when no Name element was read.
        /// </summary>
        public override string ToString()
        {
            if (name != null)
            {
                return name;
            }

            return base.ToString();
        }
    }
}
