/*
 * Models a table row holding a list of cells. Parse reads the row's attributes, then builds a Cell
 * or CoveredCell for each child cell element in document order, expanding small repeat counts into
 * separate cell objects. ToString writes the row and its cells back as a table:table-row element.
 * GetContentElements flattens the cells and their contents, and as a side effect sets each cell's
 * parent to this row. Clone deep-copies the cells. The Cells property and the indexer both work on
 * the same list, so edits through either show up in the output.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a row in a table.
    /// </summary>
    public class Row : IContentElement
    {
        /// <summary>
        /// Zero unless the attribute was parsed or set. ToString writes it only when it is greater
        /// than 1.
        /// </summary>
        private int numberOfRepeatedRows;
        private string style;
        private string defaultCellStyle;
        /// <summary>
        /// Keeps its default when the attribute is absent. It is written only when it is not
        /// Visibility.NotSet.
        /// </summary>
        private Visibility visibility;
        private bool isHeader;
        
        private IContentElement parent;
        /// <summary>
        /// Cells appear here in document order. Entries may be null, and null entries are skipped
        /// when writing.
        /// </summary>
        private IList<Cell> cells = new List<Cell>();

    	/// <summary>
        /// Creates new row.
        /// </summary>
    	public Row()
        {
        }

        internal Row(InternalXmlReader reader)
        {
           Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "table-row";
            string elementNs = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

            string tempRows = reader.XmlReader.GetAttribute("number-rows-repeated", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            defaultCellStyle = reader.XmlReader.GetAttribute("default-cell-style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string tempVisibility = reader.XmlReader.GetAttribute("visibility", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            // An absent or empty attribute leaves the count at 0.
            if(tempRows != null && tempRows.Length > 0)
            {
                numberOfRepeatedRows = Util.ParseInteger(tempRows);
            }

            if(tempVisibility != null && tempVisibility.Length > 0)
            {
                visibility = EnumUtil.ParseVisibility(tempVisibility);
            }

            while(true)
            {
                // Each table-cell start element becomes one Cell built from the reader and is
                // added in document order.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-cell" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    Cell cell = new Cell(reader);
                    int tempRepeatedCells = cell.NumberOfRepeatedCells;

                    // Counts from 2 to 31 are expanded. The original's count is reset to 0 and
                    // clones fill the rest, so a count of 3 yields the original plus 2 clones,
                    // three list entries in all. Counts of 0, 1, or 32 and above keep a single
                    // entry with its count unchanged.
                    if (tempRepeatedCells > 1 && tempRepeatedCells < 32)
                    {
                        // The reset happens before cloning, so any count the clones copy from the
                        // original is 0.
                        cell.NumberOfRepeatedCells = 0;
                        cells.Add(cell);

                        for (int j = 1; j < tempRepeatedCells; j++)
                        {
                            Cell tempCell = cell.Clone();
                            cells.Add(tempCell);
                        }
                    }
                    else
                    {
                        cells.Add(cell);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "covered-table-cell" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    // Covered cells follow the same expansion rule and go into the same list,
                    // keeping their document order among ordinary cells.
                    CoveredCell cell = new CoveredCell(reader);
                    int tempRepeatedCells = cell.NumberOfRepeatedCells;

                    if (tempRepeatedCells > 1 && tempRepeatedCells < 32)
                    {
                        cell.NumberOfRepeatedCells = 0;
                        cells.Add(cell);

                        for (int j = 1; j < tempRepeatedCells; j++)
                        {
                            Cell tempCell = cell.Clone();
                            cells.Add(tempCell);
                        }
                    }
                    else
                    {
                        cells.Add(cell);
                    }
                }

                // Ends the loop on this row's end tag. A self-closing row ends it at once and gets
                // no cells.
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNs && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets child elements.
        /// </summary>
        /// <returns>A list of IContentElement derived child element instances.</returns>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            // Each cell is followed in the result by the list its own GetContentElements returns,
            // giving a cell-then-contents order.
            foreach(IContentElement element in cells)
            {
                element.SetParent(this);
                contentElements.Add(element);

                foreach (IContentElement child in element.GetContentElements())
                {
                    contentElements.Add(child);
                }
            }

            return contentElements;
        }

     	/// <summary>
        /// Gets the parent element.
        /// </summary>
        /// <returns>A IContentElement derived element.</returns>
    	public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clones object instance.
        /// </summary>
        /// <returns>Cloned object instance.</returns>
        public Row Clone()
        {
            // Cells are cloned one by one, so the copy shares no Cell objects with this row. The
            // parent link is not copied.
            Row result = new Row();

            foreach (Cell cell in cells)
            {
                result.cells.Add(cell.Clone());
            }

            result.defaultCellStyle = defaultCellStyle;
            result.isHeader = isHeader;
            result.numberOfRepeatedRows = numberOfRepeatedRows;
            result.style = style;
            result.visibility = visibility;

            return result;
        }

        public override string ToString()
        {
            string attributes ="";

            // A count of 0 or 1 means no repetition, so the attribute is left out.
            if(numberOfRepeatedRows > 1)
            {
                attributes += " table:number-rows-repeated=\"" + numberOfRepeatedRows.ToString () + "\"";
            }

            if(style != null)
            {
                attributes += " table:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if(defaultCellStyle != null)
            {
                attributes += " table:default-cell-style-name=\"" + Util.EncodeEscapeCharacters(defaultCellStyle) + "\"";
            }

            if(visibility != Visibility.NotSet)
            {
                attributes += " table:visibility=\"" + EnumUtil.ParseVisibility(visibility) + "\"";
            }

            // The initial capacity is an estimate of 24 characters per cell plus 64 for the row
            // tags; the builder grows as needed.
            StringBuilder sb = new StringBuilder(cells.Count * 24 + 64);
            sb.Append("<table:table-row").Append(attributes).Append(">");
            
            int count = 0;
            for(int i = 0; i < cells.Count; i++)
            {
                // Null entries are skipped. The indexer never creates them, but callers can set
                // them.
                if(cells[i] != null)
                {
                    sb.Append(cells[i].ToString());
                    count++;
                }
            }

            // If the list is empty or every entry is null, a single empty table:table-cell is
            // written, so the row element always contains a cell.
            if(count == 0) 
            {
                sb.Append("<table:table-cell/>");
            }

            sb.Append("</table:table-row>");
            return sb.ToString();
        }

        /// <summary>
        /// Returns a list of cells instances.
        /// </summary>
        public IList<Cell> Cells
        {
            get
            {
                return cells;
            }
        }

        /// <summary>
        /// Gets or sets cell at a specific position.
        /// </summary>
        public Cell this[int index]
        {
            get
            {
                // Reading past the end does not pad the list; the underlying list throws.
                return cells[index];
            }
            set
            {
                // Setting past the end pads with new empty Cells first. With 2 cells, setting
                // index 4 adds cells at 2, 3 and 4, then replaces index 4, leaving 5 cells. A
                // negative index reaches the list's own indexer and throws.
                if(cells.Count <= index)
                {
                    for(int i = cells.Count; i <= index; i++)
                    {
                        Cell tempCell = new Cell();
                        cells.Add(tempCell);
                    }
                }
                    
                cells[index] = value;    
            }
        }

        /// <summary>
        /// Gets or sets header property.
        /// </summary>
        public bool IsHeader
        {
            get
            {
                return isHeader;
            }
            set
            {
                isHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets value od ODF's style attribute.
        /// </summary>
        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Gets or sets value od ODF's default-cell-style attribute.
        /// </summary>
        public string DefaultCellStyle
        {
            get
            {
                return defaultCellStyle;
            }
            set
            {
                defaultCellStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets value od ODF's visibility attribute.
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                visibility = value;
            }
        }

        /// <summary>
        /// Gets or sets value od ODF's number-rows-repeated attribute.
        /// </summary>
        public int NumberOfRepeatedRows
        {
            get
            {
                return numberOfRepeatedRows;
            }
            set
            {
                numberOfRepeatedRows = value;
            }
        }
    }
}
