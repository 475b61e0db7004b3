/*
 * Round-trips a showDataLabelsRange chart extension element. Parsing keeps the val attribute as a
 * string without converting it and keeps any nested elements as raw markup. ToString rebuilds the
 * element under the c15 prefix, which it declares on itself, and Clone copies both fields.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class ShowDataLabelsRange : IExtensionContent
    {
        /// <summary>
        /// Matches the namespace checked during parsing; ToString repeats the same URI as a
        /// literal.
        /// </summary>
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2012/chart";

        /// <summary>
        /// A missing attribute is null and is left out on output; the string is never checked or
        /// converted.
        /// </summary>
        private string value;

        /// <summary>
        /// Null until the first nested element is captured, which lets ToString choose between the
        /// self-closing and open forms.
        /// </summary>
        private string rawContentXml;

        public ShowDataLabelsRange()
        {
        }

        internal ShowDataLabelsRange(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reading starts on the element's own start tag. A self-closing tag returns right after
        /// the attribute. Otherwise each nested start tag is captured whole, other nodes are passed
        /// by Read, and the element's own end tag stops the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "showDataLabelsRange";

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
                        // ReadOuterXml advances past the captured subtree, so the loop re-tests
                        // the node it lands on instead of reading again. Appending to null begins
                        // with an empty string.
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
            // A shallow copy is enough here because both fields are strings.
            ShowDataLabelsRange item = new ShowDataLabelsRange();

            item.value = this.value;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            string str = "";

            if (value != null)
            {
                // The value is escaped before quoting; the raw markup below is written as
                // captured.
                str += " val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            if (rawContentXml != null)
            {
                return "<c15:showDataLabelsRange xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\"" + str + ">" + rawContentXml + "</c15:showDataLabelsRange>";
            }
            else
            {
                return "<c15:showDataLabelsRange xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\"" + str + "/>";
            }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
