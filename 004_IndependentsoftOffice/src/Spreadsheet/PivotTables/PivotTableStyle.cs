/*
 * Holds the style settings of a pivot table: its name and five display flags for headers, stripes
 * and the last column. The reader constructor fills them from the attributes of a
 * pivotTableStyleInfo element and skips anything inside it. ToString writes them back as one
 * self-closing element, and Clone copies all six fields into a new instance.
 */
using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotTableStyle
    {
        private string name;
        /// <summary>
        /// Each flag stays false unless it is set, or read from an attribute that
        /// SpreadsheetEnumUtil.ParseBoolean turns true.
        /// </summary>
        private bool showColumnHeader;
        private bool showColumnStripes;
        private bool showLastColumn;
        private bool showRowHeader;
        private bool showRowStripes;

        public PivotTableStyle()
        {

        }

        internal PivotTableStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must sit on the pivotTableStyleInfo start tag, because the attributes are
        /// read before the reader moves. A missing or empty attribute leaves its flag unchanged,
        /// which is false in a new instance.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String endElement = "pivotTableStyleInfo";
            name = reader.XmlReader.GetAttribute("name");

            string colHeadersValue = reader.XmlReader.GetAttribute("showColHeaders");
            string colStripesValue = reader.XmlReader.GetAttribute("showColStripes");
            string lastColumnValue = reader.XmlReader.GetAttribute("showLastColumn");
            string rowHeadersValue = reader.XmlReader.GetAttribute("showRowHeaders");
            string rowStripesValue = reader.XmlReader.GetAttribute("showRowStripes");

            if (colHeadersValue != null && colHeadersValue.Length > 0)
            {
                showColumnHeader = SpreadsheetEnumUtil.ParseBoolean(colHeadersValue);
            }

            if (colStripesValue != null && colStripesValue.Length > 0)
            {
                showColumnStripes = SpreadsheetEnumUtil.ParseBoolean(colStripesValue);
            }

            if (lastColumnValue != null && lastColumnValue.Length > 0)
            {
                showLastColumn = SpreadsheetEnumUtil.ParseBoolean(lastColumnValue);
            }

            if (rowHeadersValue != null && rowHeadersValue.Length > 0)
            {
                showRowHeader = SpreadsheetEnumUtil.ParseBoolean(rowHeadersValue);
            }
            
            if (rowStripesValue != null && rowStripesValue.Length > 0)
            {
                showRowStripes = SpreadsheetEnumUtil.ParseBoolean(rowStripesValue);
            }

            // Nothing inside the element is kept. The loop only moves ahead to the matching end
            // tag, or stops at once when the element is empty.
            while (true)
            {
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of PivotTableStyle.
        /// <returns>Returns a new copy of PivotTableStyle.</returns>
        /// </summary>
        public PivotTableStyle Clone()
        {
            // Copies all six fields, so the copy writes the same XML as the original, and later
            // assignments to either one do not reach the other.
            return new PivotTableStyle { name = name, showColumnHeader = showColumnHeader, showColumnStripes = showColumnStripes, showLastColumn = showLastColumn, showRowHeader = showRowHeader, showRowStripes = showRowStripes };
        }

        public override string ToString()
        {
            string attributes = "";

            // A null name leaves the attribute out; a set name passes through
            // Util.EncodeEscapeCharacters before it goes inside the quotes.
            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // Row headers, column headers and last column are written only when true, so false and
            // absent read back the same. The two stripe flags are always written, as 1 or 0.
            if (showRowHeader)
            {
                attributes += " showRowHeaders=\"1\"";
            }

            if (showColumnHeader)
            {
                attributes += " showColHeaders=\"1\"";
            }

            if (showRowStripes)
            {
                attributes += " showRowStripes=\"1\"";
            }
            else
            {
                attributes += " showRowStripes=\"0\"";
            }

            if (showColumnStripes)
            {
                attributes += " showColStripes=\"1\"";
            }
            else
            {
                attributes += " showColStripes=\"0\"";
            }

            if (showLastColumn)
            {
                attributes += " showLastColumn=\"1\"";
            }

            // For example, a new instance with a null name writes <pivotTableStyleInfo
            // showRowStripes="0" showColStripes="0"/>.
            return "<pivotTableStyleInfo" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the name attribute. The name shows the current name of the theme.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets if the column header needs to be displayed. 
        /// </summary>
        public bool ShowColumnHeader
        {
            get { return showColumnHeader; }
            set { showColumnHeader = value; }
        }
        
        /// <summary>
        /// Gets or sets if the column stripe formats should be displayed.
        /// </summary>
        public bool ShowColumnStripes
        {
            get { return showColumnStripes; }
            set { showColumnStripes = value; }
        }
        
        /// <summary>
        /// Gets or sets if the last column should be visible.
        /// </summary>
        public bool ShowLastColumn
        {
            get { return showLastColumn; }
            set { showLastColumn = value; }
        }
        
        /// <summary>
        /// Gets or sets if the row header needs to be displayed.
        /// </summary>
        public bool ShowRowHeader
        {
            get { return showRowHeader; }
            set { showRowHeader = value; }
        }
        
        /// <summary>
        /// Gets or sets if the row stripe formats should be displayed.
        /// </summary>
        public bool ShowRowStripes
        {
            get { return showRowStripes; }
            set { showRowStripes = value; }
        }
    }
}
