using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// The location element child of the pivotTableDefinition element.
    /// </summary>
	public class Location
    {
        /// <summary>
        /// Null means the ref attribute is left out of the written XML.
        /// </summary>
        private string reference;
        /// <summary>
        /// Each int field uses -1 to mean "not set": ToString writes an attribute only when its
        /// value is above -1, so 0 is written.
        /// </summary>
        private int columnPageCount = -1;
        private int firstDataColumn = -1;
        private int firstDataRow = -1;
        private int firstHeaderRow = -1;
        private int rowPageCount = -1;

        /// <summary>
        /// Construct new Location.
        /// </summary>
        public Location()
		{
		}

        /// <summary>
        /// Construct new Location.
        /// </summary>
        /// <param name="reference">Reference</param>
        /// <param name="firstHeaderRow">First header row</param>
        /// <param name="firstDataRow">First data row</param>
        /// <param name="firstDataColumn">First data column</param>
        public Location(string reference, int firstHeaderRow, int firstDataRow, int firstDataColumn)
        {
            // The page counts are not taken here and stay -1, so they are left out when written.
            this.reference = reference;
            this.firstHeaderRow = firstHeaderRow;
            this.firstDataRow = firstDataRow;
            this.firstDataColumn = firstDataColumn;
        }

        /// <summary>
        /// Expects the reader on the location start tag; reads the attributes first, because the
        /// loop below moves the reader off this element.
        /// </summary>
        internal Location(XmlReader reader)
        {
            reference = reader.GetAttribute("ref");

            string columnPageCountString = reader.GetAttribute("colPageCount");
            string firstDataColumnString = reader.GetAttribute("firstDataCol");
            string firstDataColumnRowString = reader.GetAttribute("firstDataRow");
            string firstHeaderRowString = reader.GetAttribute("firstHeaderRow");
            string rowPageCountString = reader.GetAttribute("rowPageCount");

            // Absent or empty attributes keep the -1 default; any other text must parse as an int,
            // or int.Parse throws.
            if (columnPageCountString != null && columnPageCountString.Length > 0)
            {
                columnPageCount = int.Parse(columnPageCountString);
            }
            if (firstDataColumnString != null && firstDataColumnString.Length > 0)
            {
                firstDataColumn = int.Parse(firstDataColumnString);
            }
            if (firstDataColumnRowString != null && firstDataColumnRowString.Length > 0)
            {
                firstDataRow = int.Parse(firstDataColumnRowString);
            }
            if (firstHeaderRowString != null && firstHeaderRowString.Length > 0)
            {
                firstHeaderRow = int.Parse(firstHeaderRowString);
            }
            if (rowPageCountString != null && rowPageCountString.Length > 0)
            {
                rowPageCount = int.Parse(rowPageCountString);
            }

            // Advances until the reader is on this element's end tag, or on the element itself
            // when it is self-closing, so the caller resumes right after location. Child content
            // is skipped, not read.
            while (true)
            {
                if (reader.LocalName == "location" && reader.NamespaceURI == SpreadsheetSchema.Main)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Create a new Location as copy of an existing one.
        /// </summary>
        /// <returns>A new Location</returns>
        public Location Clone()
        {
            // All fields are value types or immutable strings, so this copy shares no mutable
            // state with the source.
            return new Location() { columnPageCount = columnPageCount, firstDataColumn = firstDataColumn, firstDataRow = firstDataRow, firstHeaderRow = firstHeaderRow, rowPageCount = rowPageCount, reference = reference };
        }

        /// <summary>
        /// Writes a self-closing element. Attribute order here differs from the read order, which
        /// is harmless because XML attribute order carries no meaning.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Only the reference is encoded; the numeric values need no escaping.
            if (reference != null)
            {
                attributes = attributes + "ref=\"" + SpreadsheetUtil.EncodeXml(reference) + "\" ";
            }
            if (firstHeaderRow > -1)
            {
                attributes = attributes + "firstHeaderRow=\"" + firstHeaderRow.ToString() + "\" ";
            }
            if (firstDataRow > -1)
            {
                attributes = attributes + "firstDataRow=\"" + firstDataRow.ToString() + "\" ";
            }
            if (firstDataColumn > -1)
            {
                attributes = attributes + "firstDataCol=\"" + firstDataColumn.ToString() + "\" ";
            }
            if (rowPageCount > -1)
            {
                attributes = attributes + "rowPageCount=\"" + rowPageCount.ToString() + "\" ";
            }
            if (columnPageCount > -1)
            {
                attributes = attributes + "colPageCount=\"" + columnPageCount.ToString() + "\" ";
            }

            return "<location " + attributes + "/>";
        }

        /// <summary>
        /// A reference to the pivot table's location on the worksheet. This value must be a cell range.
        /// </summary>
        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        /// <summary>
        /// The maximum number of page item fields per column.
        /// </summary>
        public int ColumnPageCount
        {
            get { return columnPageCount; }
            set { columnPageCount = value; }
        }

        /// <summary>
        /// The first data col (zero-based).
        /// </summary>
        public int FirstDataColumn
        {
            get { return firstDataColumn; }
            set { firstDataColumn = value; }
        }
        /// <summary>
        /// The first row of data defined in the pivot table location range.
        /// </summary>
        public int FirstDataRow
        {
            get { return firstDataRow; }
            set { firstDataRow = value; }
        }

        /// <summary>
        /// The first header row defined in the pivot table location range.
        /// </summary>
        public int FirstHeaderRow
        {
            get { return firstHeaderRow; }
            set { firstHeaderRow = value; }
        }

        /// <summary>
        /// The maximum number of page item fields per row.
        /// </summary>
        public int RowPageCount
        {
            get { return rowPageCount; }
            set { rowPageCount = value; }
        }
    }
}
