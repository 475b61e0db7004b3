using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents a a:wholeTbl element (§5.1.15.30) that specifies the overall formatting for the entire table.
    /// </summary>
    public class WholeTable
    {
        private TableCellStyle tableCellStyle;

        private TableCellTextStyle tableCellTextStyle;

        /// <summary>
        /// Initializes a new instance of the <see cref="WholeTable"/> class.
        /// <para />
        /// Represents a a:wholeTbl element (§5.1.15.30) that specifies the overall formatting for the entire table.
        /// </summary>
        public WholeTable()
        {
        }

        internal WholeTable(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be on the a:wholeTbl start tag. The cell style and text style
        /// constructors each consume their own subtree.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "wholeTbl";

            while (true)
            {
                if (reader.XmlReader.LocalName == "tcStyle" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    tableCellStyle = new TableCellStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "tcTxStyle" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    tableCellTextStyle = new TableCellTextStyle(reader);
                }

                // An empty a:wholeTbl also ends the loop, leaving both styles null.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this instance.
        /// </summary>
        /// <returns>A deep copy of this instance.</returns>
        public WholeTable Clone()
        {
            // Both styles are deep-cloned, so the copy shares no objects with this instance.
            WholeTable clone = new WholeTable();

            if (tableCellStyle != null)
            {
                clone.tableCellStyle = tableCellStyle.Clone();
            }

            if (tableCellTextStyle != null)
            {
                clone.tableCellTextStyle = tableCellTextStyle.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns the XML representation for the current instance.
        /// </summary>
        /// <returns>The XML representation for the current instance.</returns>
        public override string ToString()
        {
            // The text style is written before the cell style, which is the opposite of the field
            // order. Keep this sequence when editing.
            string xml = "<a:wholeTbl>";

            if (tableCellTextStyle != null)
            {
                xml += tableCellTextStyle.ToString();
            }

            if (tableCellStyle != null)
            {
                xml += tableCellStyle.ToString();
            }

            xml += "</a:wholeTbl>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the table cell style.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the table cell text style.
        /// </summary>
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
    }
}
