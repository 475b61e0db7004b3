using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Represents the area where a pivot table is located in an existing worksheet.
	/// </summary>
	/// <remarks>The Location element corresponds to CT_Location (complex type) in the open XML SpreadsheetML file format schema.</remarks>
	public class Location
	{
		private string reference;
		private int columnPageCount  = -1;
		private int firstDataColumn  = -1;
		private int firstDataRow     = -1;
		private int firstHeaderRow   = -1;
		/// <summary>
		/// -1 means "not set" for every count and offset here, and ToString then omits it.
		/// </summary>
		private int rowPageCount     = -1;

		/// <remarks>The Location element corresponds to CT_Location (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public Location()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Location class with specified values.
		/// </summary>
		/// <remarks>The Location element corresponds to CT_Location (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public Location(string reference, int firstHeaderRow, int firstDataRow , int firstDataColumn)
		{
			this.reference      = reference;
			this.firstHeaderRow = firstHeaderRow;
			this.firstDataRow   = firstDataRow;
			this.firstDataColumn = firstDataColumn;
		}

		internal Location(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the ref attribute and the five numeric attributes, then advances until the closing
		/// location tag, or stops at once if the element is self-closing. A non-numeric value makes
		/// int.Parse throw.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElementLocalName = "location";
			reference                    = reader.XmlReader.GetAttribute("ref");
			string columnPageCountString = reader.XmlReader.GetAttribute("colPageCount");
			string firstDataColumnString = reader.XmlReader.GetAttribute("firstDataCol");
			string firstDataRowString    = reader.XmlReader.GetAttribute("firstDataRow");
			string firstHeaderRowStr     = reader.XmlReader.GetAttribute("firstHeaderRow");
			string rowPageCountString    = reader.XmlReader.GetAttribute("rowPageCount");

			if (columnPageCountString != null && columnPageCountString.Length > 0)
			{
				columnPageCount = int.Parse(columnPageCountString);
			}
			   
			if (firstDataColumnString != null && firstDataColumnString.Length > 0)
			{
				firstDataColumn = int.Parse(firstDataColumnString);
			}  

			if (firstDataRowString != null && firstDataRowString.Length > 0)
			{
				firstDataRow = int.Parse(firstDataRowString);
			}  

			if (firstHeaderRowStr != null && firstHeaderRowStr.Length > 0)
			{
				firstHeaderRow = int.Parse(firstHeaderRowStr);
			}  

			if (rowPageCountString != null && rowPageCountString.Length > 0)
			{
				rowPageCount = int.Parse(rowPageCountString);
			}  

			while (true)
			{
				// Any child elements are passed over without being stored.
				if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == Util.mainNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

        /// <summary>
        /// Creates a copy of the entity.
        /// </summary>
        public Location Clone()
        {
            Location value = new Location();

            value.columnPageCount = columnPageCount;
            value.firstDataColumn = firstDataColumn;
            value.firstDataRow = firstDataRow;
            value.firstHeaderRow = firstHeaderRow;
            value.rowPageCount = rowPageCount;
            value.reference = reference;

            return value;
        }

		/// <summary>
		/// Returns a Sting that represents the current Location.
		/// </summary>
		public override String ToString()
		{
			// The reference is escaped and omitted when null. For example, ref "A3:C20" with
			// header row 1, data row 2 and data column 1 gives <location ref="A3:C20"
			// firstHeaderRow="1" firstDataRow="2" firstDataCol="1"/>.
			string attributes = "";

			if (reference != null)
			{
				attributes += " ref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
			}

			if (firstHeaderRow > -1)
			{
				attributes += " firstHeaderRow=\"" + firstHeaderRow.ToString() + "\"";
			}

			if (firstDataRow > -1)
			{
				attributes += " firstDataRow=\"" + firstDataRow.ToString() + "\"";
			}

			if (firstDataColumn > -1)
			{
				attributes += " firstDataCol=\"" + firstDataColumn.ToString() + "\"";
			}

			if (rowPageCount > -1)
			{
				attributes += " rowPageCount=\"" + rowPageCount.ToString() + "\"";
			}

			if (columnPageCount > -1)
			{
				attributes += " colPageCount=\"" + columnPageCount.ToString() + "\"";
			}

			return "<location" + attributes + "/>";
		}

		/// <summary>
		/// A reference to the complete area of the PivotTable. In the first row of this range are the header elements of the PivotTable.
		/// </summary>
		public string Reference
		{
			get { return reference; }
			set { this.reference = value; }
		}

		/// <summary>
		/// Number of columns per page of the pivot table.
		/// </summary>
		public int ColumnPageCount
		{
			get { return columnPageCount; }
			set { this.columnPageCount = value; }
		}

		/// <summary>
		/// Returns the first column of the data cells.
		/// </summary>
		public int FirstDataColumn
		{
			get { return firstDataColumn; }
			set { this.firstDataColumn = value; }
		}

		/// <summary>
		/// Returns the first row of the data cells.
		/// </summary>
		public int FirstDataRow
		{
			get { return firstDataRow; }
			set { this.firstDataRow = value; }
		}

		/// <summary>
		/// Returns the first row of the header cells.
		/// </summary>
		public int FirstHeaderRow
		{
			get { return firstHeaderRow; }
			set { this.firstHeaderRow = value; }
		}

		/// <summary>
		/// Number of rows per page of the pivot table.
		/// </summary>
		public int RowPageCount
		{
			get { return rowPageCount; }
			set { this.rowPageCount = value; }
		}
	}
}
