/*
 * Builds a mark-as-junk response from an XML reader positioned on a MarkAsJunkResponseMessage
 * element. The constructor runs Parse, which reads the ResponseClass attribute and then walks the
 * reader forward one node at a time. As it goes, it fills the inherited message, code, link key
 * and inner XML fields, plus an optional moved item ID. It stops at the closing or self-closing
 * MarkAsJunkResponseMessage element, so callers must position the reader on that element first.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// The response of the Mark as junk operation, which marks or unmarks items as junk in an Exchange mailbox.
    /// </summary>
    public class MarkAsJunkResponse : Response
    {
        private const string MessagesNamespace = "http://schemas.microsoft.com/exchange/services/2006/messages";

        /// <summary>
        /// Stays null unless a MovedItemId element appears in the messages namespace.
        /// </summary>
        private ItemId movedItemId;
        private MarkAsJunkResponse()
        {
        }

        internal MarkAsJunkResponse(XmlTextReader xmlTextReader) 
        {
            Parse(xmlTextReader);
        }

        private void Parse(XmlTextReader xmlTextReader)
        {
            string messageXmlString = xmlTextReader.GetAttribute("ResponseClass");

            // A missing or empty attribute leaves responseClass at whatever value the base class
            // holds.
            if(messageXmlString != null && messageXmlString.Length > 0)
            {
                this.responseClass=ParserUtil.ParseResponseClass(messageXmlString);
            }

            while(true)
            {
                // Each branch also checks the namespace, so same-named elements from other
                // namespaces fall through untouched.
                if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName=="MessageText" && xmlTextReader.NamespaceURI==MessagesNamespace)
                {
                    this.message=xmlTextReader.ReadString();
                }

                else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName=="ResponseCode" && xmlTextReader.NamespaceURI==MessagesNamespace)
                {
                    string responseCodeString=xmlTextReader.ReadString();
                    this.code=ParserUtil.ParseResponseCode(responseCodeString);
                }

                else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName=="DescriptiveLinkKey" && xmlTextReader.NamespaceURI==MessagesNamespace)
                {
                    this.descriptiveLinkKey=xmlTextReader.ReadString();
                }

                else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName=="MessageXml" && xmlTextReader.NamespaceURI==MessagesNamespace)
                {
                    // ReadInnerXml keeps the MessageXml content as a raw markup string rather than
                    // parsing it.
                    this.inner=xmlTextReader.ReadInnerXml();
                }

                else if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName=="MovedItemId" && xmlTextReader.NamespaceURI==MessagesNamespace)
                {
                    // Only the Id and ChangeKey attributes are taken, and any content inside the
                    // element is not read.
                    movedItemId=new ItemId();
                    movedItemId.id=xmlTextReader.GetAttribute("Id");
                    movedItemId.changeKey=xmlTextReader.GetAttribute("ChangeKey");
                }

                // A self-closing start tag counts as the end, since it has no children and no
                // separate end element follows.
                if(xmlTextReader.LocalName=="MarkAsJunkResponseMessage" && xmlTextReader.NamespaceURI==MessagesNamespace
                    && (xmlTextReader.NodeType==XmlNodeType.EndElement || xmlTextReader.IsEmptyElement))
                {
                    break;
                }

                xmlTextReader.Read();
            }
        }

        /// <summary>
        /// The ID of the item moved to the Junk E-mail folder.
        /// </summary>
        public ItemId MovedItemId 
        {
            // Returns null when the response carried no MovedItemId element.
            get{ return movedItemId; }
        }
    }
}
