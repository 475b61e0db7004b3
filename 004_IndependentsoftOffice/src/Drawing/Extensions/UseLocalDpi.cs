/*
 * Round-trips a useLocalDpi extension element. Its val attribute is kept as an unconverted string,
 * and any nested elements are kept as raw markup. Clone copies both fields, and ToString writes
 * the element with the a14 prefix declared on itself.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class UseLocalDpi : IExtensionContent
    {
        /// <summary>
        /// Checked when parsing the element's own tags; the literal in ToString carries the same
        /// URI.
        /// </summary>
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2010/main";

        /// <summary>
        /// Stays a string: nothing parses it as a boolean, so whatever was read is written back
        /// escaped. Null leaves the attribute out.
        /// </summary>
        private string value;

        /// <summary>
        /// Null when nothing nested was captured, and the output is then self-closing.
        /// </summary>
        private string rawContentXml;

        public UseLocalDpi()
        {
        }

        internal UseLocalDpi(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Parsing returns right after the attribute read for a self-closing tag. For an open
        /// element, the reader moves past its own start tag, captures every nested element in full,
        /// skips other nodes, and stops at the element's end tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "useLocalDpi";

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
                        // ReadOuterXml leaves the reader after the captured element, so continuing
                        // without Read keeps the next node. Appending onto null starts an empty
                        // string.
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
            // Both fields are strings, so copying the references is enough.
            UseLocalDpi item = new UseLocalDpi();

            item.value = this.value;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            string str = "";

            if (value != null)
            {
                str += " val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            // Only captured nested elements select the open form; an element with only text inside
            // comes back self-closing.
            if (rawContentXml != null)
            {
                return "<a14:useLocalDpi xmlns:a14=\"http://schemas.microsoft.com/office/drawing/2010/main\"" + str + ">" + rawContentXml + "</a14:useLocalDpi>";
            }
            else
            {
                return "<a14:useLocalDpi xmlns:a14=\"http://schemas.microsoft.com/office/drawing/2010/main\"" + str + "/>";
            }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
