/*
 * Builds a status event, either empty or by reading its Watermark from an XML reader positioned on
 * a StatusEvent element in the types namespace, leaving the reader on that element's closing tag.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
    public class StatusEvent : Event
    {
        public StatusEvent() : base()
        {
        }

        internal StatusEvent(XmlTextReader reader) : base()
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Watermark" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    Watermark = reader.ReadString();
                }

                if (reader.LocalName == "StatusEvent" && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // A self-closing StatusEvent has no end tag, so the loop would keep reading
                    // past it; returning here stops on that element instead.
                    if (reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }
    }
}
