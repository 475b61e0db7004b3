/*
 * Holds the whole-table part of a table style: an optional cell style and an optional cell text
 * style. The internal constructor reads both from child elements of the reader's current element.
 * Clone copies whichever are set, and ToString writes them between fixed opening and closing
 * fragments. Either style may be left null, and a null style is skipped by both Clone and
 * ToString.
 */
namespace Independentsoft.Office.Drawing.TableStyles
{
    public class WholeTable
    {
        private TableCellStyle tableCellStyle;

        private TableCellTextStyle tableCellTextStyle;

        public TableCellStyle TableCellStyle
        {
            get
            {
                return tableCellStyle;
            }

            set
            {
                tableCellStyle = value;
            }
        }

        public TableCellTextStyle TableCellTextStyle
        {
            get
            {
                return tableCellTextStyle;
            }

            set
            {
                tableCellTextStyle = value;
            }
        }

        public WholeTable()
        {
        }

        internal WholeTable(af reader)
        {
            Parse(reader);
        }

        private void Parse(af reader)
        {
            string elementName = jv.vtr(189883);

            // Each pass checks the current node for one of the two child start elements in the
            // same namespace as the end test. A repeated child replaces the earlier one, and an
            // empty element ends the loop on its first pass with both styles null.
            while (true)
            {
                if (reader.wat.LocalName == jv.vtr(189969) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    tableCellStyle = new TableCellStyle(reader);
                }
                else if (reader.wat.LocalName == jv.vtr(190441) && reader.wat.NamespaceURI == jv.vtr(83999) && reader.wat.IsStartElement())
                {
                    tableCellTextStyle = new TableCellTextStyle(reader);
                }

                if (reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(83999) && (reader.wat.NodeType == System.Xml.XmlNodeType.EndElement || reader.wat.IsEmptyElement))
                {
                    break;
                }

                reader.wat.Read();
            }
        }

        public WholeTable Clone()
        {
            // The copy shares no style object with this instance, since each set style is copied
            // through its own Clone.
            WholeTable wholeTable = new WholeTable();

            if (tableCellStyle != null)
            {
                wholeTable.tableCellStyle = tableCellStyle.Clone();
            }

            if (tableCellTextStyle != null)
            {
                wholeTable.tableCellTextStyle = tableCellTextStyle.Clone();
            }

            return wholeTable;
        }

        public override string ToString()
        {
            // The text style is written before the cell style, the reverse of the order in which
            // the parse loop tests for them.
            string text = jv.vtr(189035);

            if (tableCellTextStyle != null)
            {
                text += tableCellTextStyle.ToString();
            }

            if (tableCellStyle != null)
            {
                text += tableCellStyle.ToString();
            }

            text += jv.vtr(189030);

            return text;
        }
    }
}
