/*
 * Builds a mark-as-junk result by reading one response message element from a forward-only XML
 * reader. It fills the inherited response class, response code, message text, link key and raw XML
 * fields, and keeps the moved item's identifier. The reader must already be on the message's start
 * element, because the ResponseClass attribute is read before the loop moves on.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    public class MarkAsJunkResponse : Response
    {
        private ItemId movedItemId;

        private MarkAsJunkResponse()
        {
        }

        internal MarkAsJunkResponse(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string responseCodeValue = null;
            string responseClassValue = reader.GetAttribute("ResponseClass");

            if (responseClassValue != null && responseClassValue.Length > 0)
                responseClass = Enums.GetResponseClass(responseClassValue);

            // Walks node by node and stops at the message's closing tag, or at once if the message
            // element is empty. MovedItemId stays null when that element is absent.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    message = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    responseCodeValue = reader.ReadString();
                    responseCode = EnumUtil.ParseResponseCode(responseCodeValue);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // Keeps the child markup as a string rather than parsing it.
                    xmlMessage = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MovedItemId" && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // Only the Id and ChangeKey attributes are copied. Any content inside
                    // MovedItemId is passed over by later reads.
                    movedItemId = new ItemId();
                    movedItemId.id = reader.GetAttribute("Id");
                    movedItemId.changeKey = reader.GetAttribute("ChangeKey");
                }

                if (reader.LocalName == "MarkAsJunkResponseMessage" && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                        break;

                    if (reader.IsEmptyElement)
                        break;
                }

                reader.Read();
            }
        }

        public ItemId MovedItemId
        {
            get { return movedItemId; }
        }
    }
}
