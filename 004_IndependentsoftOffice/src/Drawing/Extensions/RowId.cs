/*
 * Round-trips a rowId extension element. Parse keeps its val attribute as a raw string and stores
 * any nested elements verbatim as markup. Clone copies both, and ToString rebuilds the element
 * with its own prefix declaration, so the output can stand inside any parent.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class RowId : IExtensionContent
    {
        /// <summary>
        /// Used to match the element when parsing; ToString writes the same URI literally.
        /// </summary>
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2014/main";

        /// <summary>
        /// Null when the attribute is missing, and ToString then leaves it out; an empty string is
        /// written back as val="".
        /// </summary>
        private string value;

        /// <summary>
        /// Stays null unless at least one nested element is captured; ToString uses null to choose
        /// the self-closing form.
        /// </summary>
        private string rawContentXml;

        public RowId()
        {
        }

        internal RowId(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// A self-closing tag ends parsing right after the attribute read. Otherwise the element's
        /// own start tag is passed by a plain Read, nested elements are captured, text is stepped
        /// over, and the loop stops at the element's own end tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "rowId";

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
                        // ReadOuterXml already moves the reader past the captured element, so the
                        // loop continues without another Read. Appending to null starts from an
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
            // Strings are immutable, so sharing them keeps the copy independent.
            RowId item = new RowId();

            item.value = this.value;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            string str = "";

            if (value != null)
            {
                // The attribute value is escaped; the captured markup is inserted unchanged.
                str += " val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            if (rawContentXml != null)
            {
                return "<a16:rowId xmlns:a16=\"http://schemas.microsoft.com/office/drawing/2014/main\"" + str + ">" + rawContentXml + "</a16:rowId>";
            }
            else
            {
                return "<a16:rowId xmlns:a16=\"http://schemas.microsoft.com/office/drawing/2014/main\"" + str + "/>";
            }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
