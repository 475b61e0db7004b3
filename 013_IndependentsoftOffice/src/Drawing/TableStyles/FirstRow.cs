/*
 * Stores the cell style and cell text style for a table's first row. The internal constructor
 * parses them from a firstRow element, Clone deep-copies them through their own Clone methods, and
 * ToString writes them as an a:firstRow string. Either part may be absent and is then simply left
 * out of the copy and the output.
 */
using System;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Style object for the first row of a table.
    /// </summary>
    public class FirstRow
    {
        /// <summary>
        /// Filled from a tcStyle child and reached through the TableCellStyle property; it stays
        /// null when nothing supplied it.
        /// </summary>
        private TableCellStyle fill;
        private TableCellTextStyle tableCellTextStyle;

        public FirstRow()
        {
        }

        internal FirstRow(XmlReaderWrapper reader)
        {
            ParseFirstRow(reader);
        }

        private void ParseFirstRow(XmlReaderWrapper reader)
        {
            // The loop stops at an empty firstRow start tag, so the body does not run for it, or
            // at the closing firstRow tag. Each pass handles at most one recognised child and then
            // advances one node, and a later duplicate child replaces an earlier one.
            while (!(reader.IsStartElement("firstRow", Namespace.Drawing) && reader.IsEmptyElement) && !reader.IsEndElement("firstRow", Namespace.Drawing))
            {
                if (reader.IsStartElement("tcStyle", Namespace.Drawing))
                {
                    fill = new TableCellStyle(reader);
                }
                else if (reader.IsStartElement("tcTxStyle", Namespace.Drawing))
                {
                    tableCellTextStyle = new TableCellTextStyle(reader);
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public FirstRow Clone()
        {
            FirstRow clone = new FirstRow();

            if (fill != null)
            {                
                clone.fill = fill.Clone();
            }

            if (tableCellTextStyle != null)
            {
                clone.tableCellTextStyle = tableCellTextStyle.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Converts this object to it's equivalent string representation.
        /// </summary>
        /// <returns>String representation for this object.</returns>
        public override string ToString()
        {
            string outString = "<a:firstRow>";

            // The output order is fixed, text style then cell style, so it need not match the
            // input order.
            if (tableCellTextStyle != null)
            {
                outString += tableCellTextStyle.ToString();
            }

            if (fill != null)
            {                
                outString += fill.ToString();
            }

            outString += "</a:firstRow>";

            return outString;
        }

        public TableCellStyle TableCellStyle
        {
            get { return fill; }
            set { fill = value; }
        }

        public TableCellTextStyle TableCellTextStyle
        {
            get { return tableCellTextStyle; }
            set { tableCellTextStyle = value; }
        }
    }
}
