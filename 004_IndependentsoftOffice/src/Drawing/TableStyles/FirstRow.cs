using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents the table cell style for first row stripe.
    /// </summary>
    public class FirstRow
    {
        private TableCellStyle tableCellStyle;
        private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// A parameter-less constructor that creates an empty first row.
        /// </summary>
        public FirstRow()
        {
        }

        internal FirstRow(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Stops at the firstRow end tag, or at a self-closing firstRow; unrecognised children are
        /// skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "firstRow";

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
        /// Returns a deep copy of the current first row.
        /// </summary>
        /// <returns>A deep copy of the current first row.</returns>		
        public FirstRow Clone()
        {
            // Non-null children are cloned; null children stay null in the copy.
            FirstRow firstRow = new FirstRow();

            if (tableCellStyle != null)
            {
                firstRow.tableCellStyle = tableCellStyle.Clone();
            }

            if (tableCellTextStyle != null)
            {
                firstRow.tableCellTextStyle = tableCellTextStyle.Clone();
            }

            return firstRow;
        }

        /// <summary>
        /// Returns a XML string of the current first row.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            // The text style comes before the cell style; with neither set, the result is an empty
            // firstRow pair.
            string firstRow = "<a:firstRow>";

            if (tableCellTextStyle != null)
            {
                firstRow += tableCellTextStyle.ToString();
            }
    
            if (tableCellStyle != null)
            {
                firstRow += tableCellStyle.ToString();
            }

            firstRow += "</a:firstRow>";

            return firstRow;
        }

        /// <summary>
        /// Gets or sets the table cell style associated with the current first row.
        /// </summary>		
        public TableCellStyle TableCellStyle
        {
            get { return tableCellStyle; }
            set { tableCellStyle = value; }
        }

        /// <summary>
        /// Gets or sets the table cell text style associated with the current first row.
        /// </summary>		
        public TableCellTextStyle TableCellTextStyle
        {
            get { return tableCellTextStyle; }
            set { tableCellTextStyle = value; }
        }
    }
}
