/*
 * Round-trips an xForSave chart extension element. The val attribute is kept as a raw string, and
 * any nested elements are kept as markup. Clone copies both fields, and ToString writes the
 * element under a c15 prefix that it declares itself.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class XForSave : IExtensionContent
    {
        /// <summary>
        /// Matches the element's namespace during parsing; the same URI appears as a literal in
        /// ToString.
        /// </summary>
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2012/chart";

        /// <summary>
        /// Null when the attribute is missing, and ToString then omits it; the text is never
        /// converted.
        /// </summary>
        private string value;

        /// <summary>
        /// Holds captured nested markup and stays null when there is none, which gives self-closing
        /// output.
        /// </summary>
        private string rawContentXml;

        public XForSave()
        {
        }

        internal XForSave(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// A self-closing element ends parsing after the attribute read. Otherwise the element's
        /// own start tag is passed by Read, nested start tags are captured whole, other nodes are
        /// skipped, and the matching end tag stops the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "xForSave";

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
                        // ReadOuterXml consumes the nested element and advances, so the loop
                        // re-tests the new position instead of reading again. The first append
                        // treats null as empty.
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
            // Both fields are strings, so the new object shares nothing that can change.
            XForSave item = new XForSave();

            item.value = this.value;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            string str = "";

            // The value is escaped; an empty string still produces val="".
            if (value != null)
            {
                str += " val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            if (rawContentXml != null)
            {
                return "<c15:xForSave xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\"" + str + ">" + rawContentXml + "</c15:xForSave>";
            }
            else
            {
                return "<c15:xForSave xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\"" + str + "/>";
            }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
