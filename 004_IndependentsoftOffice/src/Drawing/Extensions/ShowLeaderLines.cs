/*
 * Round-trips a showLeaderLines chart extension element. Its val attribute is kept as an
 * unconverted string, and any nested elements are kept as raw markup so they are not lost.
 * ToString writes the element under a self-declared c15 prefix, and Clone copies both fields.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class ShowLeaderLines : IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2012/chart";

        /// <summary>
        /// Null when the attribute is missing, so ToString omits it; no check or conversion is
        /// applied.
        /// </summary>
        private string value;

        /// <summary>
        /// Null means no nested element was read, and ToString then writes the self-closing form.
        /// </summary>
        private string rawContentXml;

        public ShowLeaderLines()
        {
        }

        internal ShowLeaderLines(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// A self-closing element ends after the attribute read. For an open element, its own start
        /// tag is passed by Read, each nested start tag is captured together with its subtree, and
        /// text is skipped. The element's matching end tag ends the loop.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "showLeaderLines";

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
                        // ReadOuterXml moves the reader past the captured element, so the loop
                        // goes straight back to its checks. The first append treats null as empty.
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
            // Both fields are strings and cannot change, so copying the references is enough.
            ShowLeaderLines item = new ShowLeaderLines();

            item.value = this.value;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            string str = "";

            // The value is escaped; the captured markup is inserted without change.
            if (value != null)
            {
                str += " val=\"" + Util.EncodeEscapeCharacters(value) + "\"";
            }

            if (rawContentXml != null)
            {
                return "<c15:showLeaderLines xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\"" + str + ">" + rawContentXml + "</c15:showLeaderLines>";
            }
            else
            {
                return "<c15:showLeaderLines xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\"" + str + "/>";
            }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
