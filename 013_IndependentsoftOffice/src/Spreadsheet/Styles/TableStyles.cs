/*
 * Holds the style sheet's collection of table styles and the names of the default table and pivot
 * styles. Parse reads the two default names, then creates a TableStyle for each main-namespace
 * tableStyle child. The style sheet is passed down so that nested elements can resolve their
 * formats. Output writes count as the current list size and then every style in list order, and
 * Clone deep-copies each style.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    public class TableStyles
    {
        private string defaultPivotStyle;
        private string defaultTableStyle;
        /// <summary>
        /// Only a getter is exposed, so callers edit this list in place.
        /// </summary>
        private IList<TableStyle> styles = new List<TableStyle>();

		public TableStyles()
        {
            
        }

		internal TableStyles(EventReader reader, StyleSheet workbook)
        {
            Parse(reader, workbook);
        }

		private void Parse(EventReader reader, StyleSheet workbook)
		{
            string defaultPivotStyleString = reader.WpxlReader.GetAttribute("defaultPivotStyle");

            // An empty default name is kept as an empty string rather than treated as missing, so
            // it is written back as an empty attribute; the same holds for defaultTableStyle.
            if (defaultPivotStyleString != null)
            {
                defaultPivotStyle = defaultPivotStyleString;
            }

            string defaultTableStyleString = reader.WpxlReader.GetAttribute("defaultTableStyle");

            if (defaultTableStyleString != null)
            {
                defaultTableStyle = defaultTableStyleString;
            }

            // TableStyle parsing leaves the reader on the closing tableStyle tag; that name is not
            // tableStyles, so this loop reads past it and goes on to the next sibling.
            while (true)
            {
                if (reader.WpxlReader.IsStartElement() && reader.WpxlReader.LocalName == "tableStyle")
                {
                    if (reader.WpxlReader.NamespaceURI == Constants.schemaMain)
                    {
                        TableStyle style = new TableStyle(reader, workbook);
                        styles.Add(style);
                    }
                }

                // A self-closing <tableStyles/> stops here on the first pass and leaves the list
                // empty.
                if (reader.WpxlReader.LocalName == "tableStyles" && reader.WpxlReader.NamespaceURI == Constants.schemaMain && (reader.WpxlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.WpxlReader.IsEmptyElement))
                {
                    break;
                }

				reader.WpxlReader.Read();
			}
		}

		public TableStyles Clone()
        {
			TableStyles copy = new TableStyles();

            foreach (TableStyle item in styles)
            {
                copy.styles.Add(item.Clone());
            }

            copy.defaultPivotStyle = defaultPivotStyle;
            copy.defaultTableStyle = defaultTableStyle;

			return copy;
		}

		public override string ToString()
		{
			// count is derived from the list rather than stored, so it always matches the styles
			// written below; an empty list gives count="0".
			string attributes = " count=\"" + styles.Count + "\"";

			if (defaultPivotStyle != null)
			{
				attributes += " defaultPivotStyle=\"" + Util.EncodeToXmlAttributeValue(defaultPivotStyle) + "\"";
			}

			if (defaultTableStyle != null)
			{
				attributes += " defaultTableStyle=\"" + Util.EncodeToXmlAttributeValue(defaultTableStyle) + "\"";
			}				

            string xml = "<x:tableStyles" + attributes + ">";

            for (int i = 0; i < styles.Count; i++)
            {
                xml += styles[i].ToString();
            }

			xml += "</x:tableStyles>";

            return xml;
		}
     
        public IList<TableStyle> Styles
        {
            get
            {
                return styles;
            }
        }

        public string DefaultPivotStyle
        {
            get
            {
                return defaultPivotStyle;
            }
            set
            {
                defaultPivotStyle = value;
            }
        }

        public string DefaultTableStyle
        {
            get
            {
                return defaultTableStyle;
            }
            set
            {
                defaultTableStyle = value;
            }
        }
    }
}
