using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents the table cell style for first column stripe.
    /// </summary>
    public class FirstColumn
    {
        private TableCellStyle tableCellStyle;
        private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// A parameter-less constructor that creates an empty first column.
        /// </summary>
        public FirstColumn()
        {
        }

        internal FirstColumn(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Stops at the firstCol end tag, or at a self-closing firstCol. A repeated child replaces
        /// the earlier one.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "firstCol";

            while (true)
            {
                if (reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    tableCellStyle = new TableCellStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())  
                {
                    tableCellTextStyle = new TableCellTextStyle(reader);
                }

                if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Util.drawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the current first column.
        /// </summary>
        /// <returns>A deep copy of the current first column.</returns>		
        public FirstColumn Clone()
        {
            // Each non-null child is cloned so the copy and the source do not share a cell style
            // or text style.
            FirstColumn firstColumn = new FirstColumn();

            if (tableCellStyle != null)
            {
                firstColumn.tableCellStyle = tableCellStyle.Clone();
            }

            if (tableCellTextStyle != null)
            {
                firstColumn.tableCellTextStyle = tableCellTextStyle.Clone();
            }

            return firstColumn;
        }

        /// <summary>
        /// Returns a XML string of the current first column.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            // The text style is written before the cell style, and an empty firstCol pair is
            // produced when both are null.
            string firstColumn = "<a:firstCol>";

            if (tableCellTextStyle != null)
            {
                firstColumn += tableCellTextStyle.ToString();
            }
    
            if (tableCellStyle != null)
            {
                firstColumn += tableCellStyle.ToString();
            }

            firstColumn += "</a:firstCol>";

            return firstColumn;
        }

        /// <summary>
        /// Gets or sets the table cell style associated with the current first column.
        /// </summary>		
        public TableCellStyle TableCellStyle
        {
            get { return tableCellStyle; }
            set { tableCellStyle = value; }
        }

        /// <summary>
        /// Gets or sets the table cell text style associated with the current first column.
        /// </summary>		
        public TableCellTextStyle TableCellTextStyle
        {
            get { return tableCellTextStyle; }
            set { tableCellTextStyle = value; }
        }
    }
}
