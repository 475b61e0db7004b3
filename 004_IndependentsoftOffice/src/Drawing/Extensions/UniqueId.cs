/*
 * Round-trips a uniqueId chart extension element. The val attribute is kept as a raw string, and
 * any nested elements are kept as markup. Clone copies both fields, and ToString rebuilds the
 * element under a c16 prefix that it declares itself.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class UniqueId : IExtensionContent
    {
        /// <summary>
        /// Matches the element's namespace during parsing; ToString writes the same URI as a
        /// literal.
        /// </summary>
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2014/chart";

        /// <summary>
        /// Null for a missing attribute, which ToString then leaves out; the value is never checked
        /// for format or uniqueness.
        /// </summary>
        private string value;

        /// <summary>
        /// Holds captured nested markup; it stays null, and the output stays self-closing, when
        /// there is none.
        /// </summary>
        private string rawContentXml;

        public UniqueId()
        {
        }

        internal UniqueId(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// A self-closing element ends right after the attribute. Otherwise the element's start tag
        /// is passed by Read, nested start tags are captured whole, other nodes are skipped, and
        /// the matching end tag ends the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "uniqueId";

            value = reader.XmlReader.GetAttribute("val");

            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace))
                    {
                        // ReadOuterXml consumes the subtree and moves to the next node, so the
                        // loop continues without reading again. Appending to null begins from an
                        // empty string.
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace &&
                    (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            // Copying the string references gives an independent copy, since strings cannot
            // change.
            UniqueId item = new UniqueId();

            item.value = this.value;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            string str = "";

            if (value != null)
            {
                // The value is escaped on output; the captured markup is inserted unchanged.
                str += " val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            if (rawContentXml != null)
            {
                return "<c16:uniqueId xmlns:c16=\"http://schemas.microsoft.com/office/drawing/2014/chart\"" + str + ">" + rawContentXml + "</c16:uniqueId>";
            }
            else
            {
                return "<c16:uniqueId xmlns:c16=\"http://schemas.microsoft.com/office/drawing/2014/chart\"" + str + "/>";
            }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
