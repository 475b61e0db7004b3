/*
 * Builds the result of one UploadItems operation from an XML reader: the response class comes from
 * an attribute of the element the reader starts on. The code, message text, descriptive link key,
 * raw message XML and uploaded item identifier come from child elements in the messages namespace.
 * All parsing happens in the internal constructor.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents UploadItems synchronization operation response.
    /// </summary>
    public class UploadItemsResponse : Response
    {
        /// <summary>
        /// Stays null unless an ItemId element is met; if several appear, the last one wins.
        /// </summary>
        private ItemId itemId;

        private UploadItemsResponse()
        {
        }

        internal UploadItemsResponse(XmlTextReader reader)
        {
            Parse(reader);
        }

        internal void Parse(XmlTextReader reader)
        {
            // Read before the loop moves the reader, since the attribute sits on the starting
            // element; a missing or empty value leaves the inherited response class unchanged.
            string parentFolderKey = reader.GetAttribute(Constants.ResponseClass);

            if (parentFolderKey != null && parentFolderKey.Length > 0)
            {
                responseClass = Util.ParseResponseClass(parentFolderKey);
            }

            // Ends at the closing or empty UploadItemsResponse element, or when Read returns false
            // at end of input; ReadString and ReadInnerXml move the reader past each child they
            // consume.
            do
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ResponseCode && reader.NamespaceURI == Constants.NsMessages)
                {
                    code = Util.ParseResponseCode(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MessageText && reader.NamespaceURI == Constants.NsMessages)
                {
                    message = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DescriptiveLinkKey && reader.NamespaceURI == Constants.NsMessages)
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MessageXml && reader.NamespaceURI == Constants.NsMessages)
                {
                    messageXml = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.NsMessages)
                {
                    // Only the Id and ChangeKey attributes are taken, each null if absent.
                    itemId = new ItemId();
                    itemId.Id = reader.GetAttribute(Constants.Id);
                    itemId.ChangeKey = reader.GetAttribute(Constants.ChangeKey);
                }

            } while (!(reader.LocalName == Constants.UploadItemsResponse && reader.NamespaceURI == Constants.NsMessages && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)) && reader.Read());

        }

        /// <summary>
        /// Returns identifier of uploaded item.
        /// </summary>
        public ItemId ItemId
        {
            get { return itemId; }
        }
    }
}
