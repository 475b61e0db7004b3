/*
 * Holds the cell style and cell text style for a table's first column. The internal constructor
 * reads them from a firstCol element in the drawing namespace, and ToString writes them back as an
 * a:firstCol string. Clone and ToString work only from the two fields, and either field may stay
 * null.
 */
using System;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Style object for the first column of a table.
    /// </summary>
    public class FirstColumn
    {
        /// <summary>
        /// Set from a tcStyle child and exposed through the TableCellStyle property; it stays null
        /// when no such child is read or set.
        /// </summary>
        private TableCellStyle fill;
        private TableCellTextStyle tableCellTextStyle;

        public FirstColumn()
        {
        }

        internal FirstColumn(XmlReaderWrapper reader)
        {
            ParseFirstColumn(reader);
        }

        private void ParseFirstColumn(XmlReaderWrapper reader)
        {            
            // The loop ends on an empty firstCol start tag, so the body never runs for one, or on
            // the matching end tag. On a non-empty element, the first pass sees the start tag
            // itself, which matches neither branch, and Read only steps past it. A repeated child
            // overwrites the earlier one.
            while (!(reader.IsStartElement("firstCol", Namespace.Drawing) && reader.IsEmptyElement) && !reader.IsEndElement("firstCol", Namespace.Drawing))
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
        public FirstColumn Clone()
        {
            FirstColumn clone = new FirstColumn();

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
            string outString = "<a:firstCol>";

            // The text style is written before the cell style, whatever order they were read in.
            // With both fields null, the result is an empty a:firstCol pair.
            if (tableCellTextStyle != null)
            {
                outString += tableCellTextStyle.ToString();
            }

            if (fill != null)
            {                
                outString += fill.ToString();
            }

            outString += "</a:firstCol>";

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
