/*
 * Models a table row. The internal reader constructor reads the row's style, default cell style,
 * repeat count and visibility, then collects table-cell and covered-table-cell children into one
 * cell list, expanding small repeat counts into separate cell objects. GetContentElements flattens
 * the cells and their descendants and sets each cell's parent to the row, Clone deep-copies the
 * cells, and ToString writes the row back as a table:table-row element. The indexer setter grows
 * the list with empty cells so any non-negative index can be assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a table row.
    /// </summary>
    public class Row : IContentElement
    {
        /// <summary>
        /// Zero or one means a single row; ToString writes the value only when it is above one.
        /// </summary>
        private int numberOfRepeatedRows;
        private string style;
        private string defaultCellStyle;
        private bool isHeader;
        /// <summary>
        /// Holds both ordinary and covered cells in document order; a repeated cell may appear here
        /// as several separate copies.
        /// </summary>
        private IList<Cell> cells = new List<Cell>();
        private Visibility visibility = Visibility.None;
        private IContentElement parent;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Row()
        {
        }

        internal Row(OdfDocumentReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfDocumentReader reader)
        {
            this.style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            this.defaultCellStyle = reader.XmlReader.GetAttribute("default-cell-style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            String attributeValue = reader.XmlReader.GetAttribute("number-rows-repeated", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            // Int32.Parse throws FormatException or OverflowException on a non-numeric or
            // out-of-range value, which stops parsing of the row.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                this.numberOfRepeatedRows = Int32.Parse(attributeValue);
            }

            String stringVisibility = reader.XmlReader.GetAttribute("visibility", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            if (stringVisibility != null && stringVisibility.Length > 0)
            {
                this.visibility = Ops.ToVisibility(stringVisibility);
            }
            
            // Each pass looks for a cell start tag, then checks for the row's end before reading
            // on. Because the check comes before the read, a self-closing table-row stops at once
            // instead of reading past it.
            while (true)
            {
                if (reader.XmlReader.IsStartElement("table-cell", "urn:oasis:names:tc:opendocument:xmlns:table:1.0"))
                {
                    Cell cell = new Cell(reader);
                    int repeated = cell.NumberOfRepeatedCells;

                    // Counts from 2 to 31 are expanded: the parsed cell is stored with its count
                    // cleared to 0, followed by count minus one clones, so 3 gives the cell plus 2
                    // copies. Counts of 0, 1, or 32 and above add the cell once with its count
                    // left as read.
                    if (repeated > 1 && repeated < 32)
                    {
                        cell.NumberOfRepeatedCells = 0;
                        cells.Add(cell);

                        for (int i = 1; i < repeated; i++)
                        {
                            Cell copy = cell.Clone();
                            cells.Add(copy);
                        }
                    }
                    else
                    {
                        cells.Add(cell);
                    }
                }
                else if (reader.XmlReader.IsStartElement("covered-table-cell", "urn:oasis:names:tc:opendocument:xmlns:table:1.0"))
                {
                    CoveredCell cell = new CoveredCell(reader);
                    int repeated = cell.NumberOfRepeatedCells;

                    // Covered cells get the same expansion as ordinary cells and go into the same
                    // list.
                    if (repeated > 1 && repeated < 32)
                    {
                        cell.NumberOfRepeatedCells = 0;
                        cells.Add(cell);

                        for (int i = 1; i < repeated; i++)
                        {
                            Cell copy = cell.Clone();
                            cells.Add(copy);
                        }
                    }
                    else
                    {
                        cells.Add(cell);
                    }
                }

                if (reader.XmlReader.LocalName == "table-row" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves past whatever node the cell parser or the previous check left the reader
                // on.
                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            // Produces a depth-first list, with each cell followed by all of its descendants, and
            // assigns the row as each cell's parent along the way.
            foreach (Cell cell in cells)
            {
                ((IContentElement)cell).SetParent(this);
                contentElements.Add(cell);

                foreach (IContentElement element in cell.GetContentElements())
                {
                    contentElements.Add(element);
                }
            }

            return contentElements;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public Row Clone()
        {
            // Cells are cloned one by one so the copy shares no Cell objects with this row; the
            // parent is not copied.
            Row row = new Row();

            foreach (Cell cell in cells)
            {
                row.cells.Add(cell.Clone());
            }

            row.defaultCellStyle = defaultCellStyle;
            row.isHeader = isHeader;
            row.numberOfRepeatedRows = numberOfRepeatedRows;
            row.style = style;
            row.visibility = visibility;

            return row;
        }

        public override string ToString()
        {
            string str = "";

            str += "<table:table-row";

            if (numberOfRepeatedRows > 1)
            {
                str += " table:number-rows-repeated=\"" + numberOfRepeatedRows.ToString() + "\"";
            }

            if (style != null)
            {
                str += " table:style-name=\"" + Ops.EncodeXml(style) + "\"";
            }

            if (defaultCellStyle != null)
            {
                str += " table:default-cell-style-name=\"" + Ops.EncodeXml(defaultCellStyle) + "\"";
            }

            if (visibility != Visibility.None)
            {
                str += " table:visibility=\"" + Ops.ParseVisibility(visibility) + "\"";
            }

            str += ">";

            for (int i = 0; i < cells.Count; i++)
            {
                // Null entries, which the indexer setter can store, are skipped rather than
                // written.
                if (cells[i] != null)
                {
                    str += cells[i].ToString();
                }
            }
            str += "</table:table-row>";

            return str;
        }

        /// <summary>
        /// Gets table cells.
        /// </summary>
        public IList<Cell> Cells
        {
            get { return cells; }
        }

        /// <summary>
        /// Gets or sets a cell by index.
        /// </summary>
        /// <param name="index">The index of the cell to get or to set.</param>
        /// <returns></returns>
        public Cell this[int index]
        {
            get
            {
                return cells[index];
            }
            set 
            {
                // Pads the list with new empty cells up to the index. With 2 cells and index 4,
                // cells 2, 3 and 4 are added and then cell 4 is replaced, leaving 2 and 3 blank. A
                // negative index adds nothing, and the list assignment then throws.
                for (int i = cells.Count; i <= index; i++)
                {
                    cells.Add(new Cell());
                }

                cells[index] = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether row is in header.
        /// </summary>
        public bool IsHeader
        {
            get { return isHeader; }
            set { isHeader = value; }
        }

        /// <summary>
        /// Gets or sets style name.
        /// </summary>
        public string Style
        {
            get { return style; }
            set { this.style = value; }
        }

        /// <summary>
        /// Gets or sets default cell style name.
        /// </summary>
        public string DefaultCellStyle
        {
            get { return defaultCellStyle; }
            set { this.defaultCellStyle = value; }
        }

        /// <summary>
        /// Gets or sets visibility.
        /// </summary>
        public Visibility Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        /// <summary>
        /// Gets or sets the number of repeated rows. Repeating applies to adjacent rows with the same properties.
        /// </summary>
        public int NumberOfRepeatedRows
        {
            get { return numberOfRepeatedRows; }
            set { numberOfRepeatedRows = value; }
        }
    }
}
