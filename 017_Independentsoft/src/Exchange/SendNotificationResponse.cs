/*
 * Fills a response from an XML reader positioned on its element. A response class comes from an
 * attribute, and then the loop walks the nodes. The text of matched child elements goes into
 * fields, a response code is parsed, and a Notification is built from one child element. The loop
 * stops at the closing or empty element of a given name.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    public class SendNotificationResponse : Response
    {
        /// <summary>
        /// axg holds inner XML with its markup kept, while axh and axf hold plain text only.
        /// </summary>
        internal string axg;
        internal string axh;
        internal string axf;

        private Notification response;

        private SendNotificationResponse()
        {
        }

        internal SendNotificationResponse(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            string responseCode = string.Empty;

            // The attribute is read from the reader's current node, so the caller must position
            // the reader on the response element first.
            string id = reader.GetAttribute(ch.hgy(8037));

            // A missing or empty attribute leaves responseClass unchanged.
            if (id != null && id.Length > 0)
            {
                this.responseClass = Enums.GetResponseClass(id);
            }

            // Each pass tests the current node against the known element names in one namespace,
            // then tests for the end, then advances.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == ch.hgy(8027) &&
                    reader.NamespaceURI == ch.hgy(21193))
                {
                    axf = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(8015) &&
                    reader.NamespaceURI == ch.hgy(21193))
                {
                    responseCode = reader.ReadString();
                    // The raw text is kept in responseCode before EnumUtil.ParseResponseCode turns it into this.responseCode.
                    this.responseCode = EnumUtil.ParseResponseCode(responseCode);
                }
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(7996) &&
                    reader.NamespaceURI == ch.hgy(21193))
                {
                    axh = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(7983) &&
                    reader.NamespaceURI == ch.hgy(21193))
                {
                    axg = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == ch.hgy(34753) &&
                    reader.NamespaceURI == ch.hgy(21193))
                {
                    // The Notification constructor reads from the shared reader, and the end test
                    // then checks whichever node it stops on.
                    response = new Notification(reader);
                }

                // An empty element also ends the loop, because a self-closing element has no
                // separate end node.
                if (reader.LocalName == ch.hgy(86508) && reader.NamespaceURI == ch.hgy(21193) &&
                    (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        public Notification Notification
        {
            // Stays null when no matching element was read.
            get { return response; }
        }
    }
}
