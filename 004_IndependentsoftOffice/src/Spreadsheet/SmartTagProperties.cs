/*
 * Reads and writes the smartTagPr element, which holds an embed flag and a display type. The
 * internal constructor reads both attributes from a reader on the start tag and moves the reader
 * to the element's end. ToString leaves out any attribute still at its default, and IsEmpty
 * recognises the result when no attribute is written.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents smart tag properties.
    /// </summary>
    public class SmartTagProperties
    {
        /// <summary>
        /// ToString writes embed only when this is true, so a false value and a missing attribute
        /// both come back as no attribute.
        /// </summary>
        private bool embedSmartTags;
        private SmartTagDisplayType smartTagDisplayType = SmartTagDisplayType.None;

        /// <summary>
        /// Initializes a new instance of the SmartTagProperties class.
        /// </summary>
        public SmartTagProperties()
        {
        }

        internal SmartTagProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first because GetAttribute only sees them while the reader is on the
        /// start tag. The loop then advances to the smartTagPr end tag, or stays put on a
        /// self-closing tag, so the caller continues after this element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "smartTagPr";
            string embed = reader.XmlReader.GetAttribute("embed");
            string show = reader.XmlReader.GetAttribute("show");

            if (embed != null && embed.Length > 0)
            {
                embedSmartTags = SpreadsheetEnumUtil.ParseBoolean(embed);
            }

            if (show != null && show.Length > 0)
            {
                smartTagDisplayType = SpreadsheetEnumUtil.ParseSmartTagDisplayType(show);
            }

            while (true)
            {
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S) &&
                    (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new cloned instance of the SmartTagProperties object.
        /// </summary>
        public SmartTagProperties Clone()
        {
            return new SmartTagProperties { embedSmartTags = embedSmartTags, smartTagDisplayType = smartTagDisplayType };
        }

        public override string ToString()
        {
            string attributes = "";

            if (embedSmartTags)
            {
                attributes += " embed=\"1\"";
            }

            if (smartTagDisplayType != SmartTagDisplayType.None)
            {
                attributes += " show=\"" + SpreadsheetEnumUtil.ParseSmartTagDisplayType(smartTagDisplayType) + "\"";
            }

            // With defaults this yields exactly "<smartTagPr/>". With embed true and display None
            // it yields "<smartTagPr embed=\"1\"/>".
            return "<smartTagPr" + attributes + "/>";
        }

        /// <summary>
        /// Only an exact match counts, so any attribute, extra space or different spelling returns
        /// false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<smartTagPr/>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets whether smart tags are embedded or not.
        /// </summary>
        public bool EmbedSmartTags
        {
            get { return embedSmartTags; }
            set { embedSmartTags = value; }
        }

        /// <summary>
        /// Gets or sets smart tags display type.
        /// </summary>
        public SmartTagDisplayType SmartTagDisplayType
        {
            get { return smartTagDisplayType; }
            set { smartTagDisplayType = value; }
        }
    }
}
