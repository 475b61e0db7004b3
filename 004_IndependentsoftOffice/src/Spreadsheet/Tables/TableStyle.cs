/*
 * Holds a table's style reference: its style name and four display flags for first and last column
 * and row and column stripes. It reads them from a tableStyleInfo element and writes them back as
 * one self-closing element. Table creates it while parsing and places its ToString output after
 * the tableColumns element. Clone gives Table an independent copy.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Spreadsheet.Tables
{
    public class TableStyle
    {
        private string name;
		private bool showColumnStripes;
		private bool showFirstColumn;
		private bool showLastColumn;
		private bool showRowStripes;
		
		public string Name
        {
            get { return name; }
            set { name = value; }
        }

		public bool ShowColumnStripes
		{
			get { return showColumnStripes; }
			set { showColumnStripes = value; }
		}

		public bool ShowFirstColumn
		{
			get { return showFirstColumn; }
			set { showFirstColumn = value; }
		}

		public bool ShowLastColumn
		{
			get { return showLastColumn; }
			set { showLastColumn = value; }
		}

		public bool ShowRowStripes
		{
			get { return showRowStripes; }
			set { showRowStripes = value; }
		}

        public TableStyle()
        {
        }

        internal TableStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Flags whose attributes are absent or empty keep their false default.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string rootName = "tableStyleInfo";

            name = reader.XmlReader.GetAttribute("name");

            string showcolumnstripesString = reader.XmlReader.GetAttribute("showColumnStripes");
            string showfirstcolumnString = reader.XmlReader.GetAttribute("showFirstColumn");
            string showlastcolumnString = reader.XmlReader.GetAttribute("showLastColumn");
            string showrowstripesString = reader.XmlReader.GetAttribute("showRowStripes");

            if (showcolumnstripesString != null && showcolumnstripesString.Length > 0)
            {
                showColumnStripes = SpreadsheetEnumUtil.ParseBoolean(showcolumnstripesString);
            }

            if (showfirstcolumnString != null && showfirstcolumnString.Length > 0)
            {
                showFirstColumn = SpreadsheetEnumUtil.ParseBoolean(showfirstcolumnString);
            }

            if (showlastcolumnString != null && showlastcolumnString.Length > 0)
            {
                showLastColumn = SpreadsheetEnumUtil.ParseBoolean(showlastcolumnString);
            }

            if (showrowstripesString != null && showrowstripesString.Length > 0)
            {
                showRowStripes = SpreadsheetEnumUtil.ParseBoolean(showrowstripesString);
            }

            // tableStyleInfo is normally self-closing, so the loop ends at once. If the element
            // has content, the loop reads up to its end element, leaving the reader there for
            // Table's next Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == rootName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TableStyle Clone()
        {
            TableStyle clone = new TableStyle();
            clone.name = name;
            clone.showColumnStripes = showColumnStripes;
            clone.showFirstColumn = showFirstColumn;
            clone.showLastColumn = showLastColumn;
            clone.showRowStripes = showRowStripes;

            return clone;
        }

        /// <summary>
        /// All four flags are always written, as "1" or "0", so a flag missing from the source
        /// comes back as an explicit "0". For example, a style with only showRowStripes set writes
        /// showFirstColumn="0" showLastColumn="0" showRowStripes="1" showColumnStripes="0". The
        /// name is left out when it is null.
        /// </summary>
        public override string ToString()
        {
            string extraAttributes = "";

            if (name != null)
            {
                extraAttributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (showFirstColumn)
            {
                extraAttributes += " showFirstColumn=\"1\"";
            }
            else
            {
                extraAttributes += " showFirstColumn=\"0\"";
            }

            if (showLastColumn)
            {
                extraAttributes += " showLastColumn=\"1\"";
            }
            else
            {
                extraAttributes += " showLastColumn=\"0\"";
            }

            if (showRowStripes)
            {
                extraAttributes += " showRowStripes=\"1\"";
            }
            else
            {
                extraAttributes += " showRowStripes=\"0\"";
            }

            if (showColumnStripes)
            {
                extraAttributes += " showColumnStripes=\"1\"";
            }
            else
            {
                extraAttributes += " showColumnStripes=\"0\"";
            }

            return "<tableStyleInfo" + extraAttributes + "/>";
        }
    }
}
