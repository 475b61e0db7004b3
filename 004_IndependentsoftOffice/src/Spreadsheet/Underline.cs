/*
 * Holds an underline style and reads or writes it as a u element whose val attribute is converted
 * through SpreadsheetEnumUtil. NotDefined stands for a missing attribute in both directions.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class Underline
    {
        private Independentsoft.Office.Spreadsheet.UnderlineType type = Independentsoft.Office.Spreadsheet.UnderlineType.NotDefined;

        public Underline()
        {
        }

        public Underline(Independentsoft.Office.Spreadsheet.UnderlineType type)
        {
            this.type = type;
        }

        internal Underline(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "u";

            // A missing or empty val leaves the type as NotDefined.
            string tmpUnderline = reader.XmlReader.GetAttribute("val");

            if (tmpUnderline != null && tmpUnderline.Length > 0)
            {
                type = Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseUnderlineType(tmpUnderline);
            }

            // Skips everything up to the end of the u element, or stops at once if the element is
            // empty, and leaves the reader on that node for the caller.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Independentsoft.Office.Spreadsheet.UnderlineType Type
        {
            get { return type; }
            set { this.type = value; }
        }

        public Independentsoft.Office.Spreadsheet.Underline Clone()
        {
            return new Independentsoft.Office.Spreadsheet.Underline()
            {
                type = this.type
            };
        }

        public override string ToString()
        {
            string tmpStr = "";

            // NotDefined gives a bare <u/>, and parsing that back yields NotDefined again.
            if (type != Independentsoft.Office.Spreadsheet.UnderlineType.NotDefined)
            {
                tmpStr += " val=\"" + Independentsoft.Office.Spreadsheet.SpreadsheetEnumUtil.ParseUnderlineType(type) + "\"";
            }

            return "<u" + tmpStr + "/>";
        }
    }
}
