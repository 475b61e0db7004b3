using Independentsoft.Office.Spreadsheet.QueryTables;
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Spreadsheet.Tables
{
/// <summary>
	/// A table in a SpreadsheetML document is an entity much like a table in Word, or a defined name that consists of a range of data.
 	/// </summary>
	public class Table
	{
		private long connectionId = -1;
		private string comment;
		private string dataCellStyle;
		private long dataFormatId = -1;
		private string displayName;
		private long headerRowBorderFormatId = -1;
		private string headerRowCellStyle;
		private long headerRowCount = -1;
		private long headerRowFormatId = -1;
		private long id = -1;
		private bool showInsertRow;
		private bool insertRowShift;
		private string name;
		private bool published;
		private string reference;
		private long tableBorderFormatId = -1;
		private TableType type = TableType.None;
		private long totalsRowBorderFormatId = -1;
		private string totalsRowCellStyle;
		private long totalsRowCount = -1;
		private long totalsRowDxfId = -1;
		private bool showTotals;
		private AutoFilter autoFilter;
		private SortState sortState;
		private IList<TableColumn> columns = new List<TableColumn>();
		private TableStyle tableStyle;
		private QueryTable queryTable;

		/// <summary>
		/// Constructs the Table.
 		/// </summary>
		public Table()
		{
		}

		/// <summary>
		/// Parses a table part from its raw bytes; the reader starts on the root element, so its
		/// attributes are read before any child is visited.
		/// </summary>
		internal Table(byte[] data, PackageParts parts)
		{
			MemoryStream stream = new MemoryStream(data);

			try
			{
				SpreadsheetXmlReader reader = new SpreadsheetXmlReader(stream, parts);

				comment = reader.XmlReader.GetAttribute("comment");
				dataCellStyle = reader.XmlReader.GetAttribute("dataCellStyle");
				displayName = reader.XmlReader.GetAttribute("displayName");
				headerRowCellStyle = reader.XmlReader.GetAttribute("headerRowCellStyle");
				name = reader.XmlReader.GetAttribute("name");
				reference = reader.XmlReader.GetAttribute("ref");
				totalsRowCellStyle = reader.XmlReader.GetAttribute("totalsRowCellStyle");

				string attributeConnectionId = reader.XmlReader.GetAttribute("connectionId");
				string attributeDataFormatId = reader.XmlReader.GetAttribute("dataDxfId");
				string attributeHeaderRowBorderDxfId = reader.XmlReader.GetAttribute("headerRowBorderDxfId");
				string attributeHeaderRowCount = reader.XmlReader.GetAttribute("headerRowCount");
				string attributeHeaderRowDxfId = reader.XmlReader.GetAttribute("headerRowDxfId");
				string attributeId = reader.XmlReader.GetAttribute("id");
				string attributePublished = reader.XmlReader.GetAttribute("published");
				string attributeInsertRowShift = reader.XmlReader.GetAttribute("insertRowShift");
				string attributeTableBorderDxfId = reader.XmlReader.GetAttribute("tableBorderDxfId");
				string attributeTableType = reader.XmlReader.GetAttribute("tableType");
				string attributeTotalsRowBorderDxfId = reader.XmlReader.GetAttribute("totalsRowBorderDxfId");
				string attributeTotalsRowCount = reader.XmlReader.GetAttribute("totalsRowCount");
				string attributeTotalsRowDxfId = reader.XmlReader.GetAttribute("totalsRowDxfId");
				string attributeShowTotals = reader.XmlReader.GetAttribute("totalsRowShown");

				// Numeric attributes that are absent or empty keep -1, which ToString treats as
				// "not set" and omits. A present but non-numeric value makes Int64.Parse throw,
				// and the stream is still disposed by the finally block.
				if(attributeConnectionId != null && attributeConnectionId.Length > 0)
				{
					connectionId = Int64.Parse(attributeConnectionId);
				}

				if(attributeDataFormatId != null && attributeDataFormatId.Length > 0)
				{
					dataFormatId = Int64.Parse(attributeDataFormatId);
				}

				if(attributeHeaderRowBorderDxfId != null && attributeHeaderRowBorderDxfId.Length > 0)
				{
					headerRowBorderFormatId = Int64.Parse(attributeHeaderRowBorderDxfId);
				}

				if(attributeHeaderRowCount != null && attributeHeaderRowCount.Length > 0)
				{
					headerRowCount = Int64.Parse(attributeHeaderRowCount);
				}

				if(attributeHeaderRowDxfId != null && attributeHeaderRowDxfId.Length > 0)
				{
					headerRowFormatId = Int64.Parse(attributeHeaderRowDxfId);
				}

				if(attributeId != null && attributeId.Length > 0)
				{
					id = Int64.Parse(attributeId);	
				}

				if(attributePublished != null && attributePublished.Length > 0)
				{
					published = ParserUtils.GetBoolean(attributePublished);
				}

				if(attributeInsertRowShift != null && attributeInsertRowShift.Length > 0)
				{
					insertRowShift = ParserUtils.GetBoolean(attributeInsertRowShift);
				}

				if(attributeTableBorderDxfId != null && attributeTableBorderDxfId.Length > 0)
				{
					tableBorderFormatId = Int64.Parse(attributeTableBorderDxfId);
				}

				if(attributeTableType != null && attributeTableType.Length > 0)
				{
					type = ParserUtils.GetTableType(attributeTableType);
				}

				if(attributeTotalsRowBorderDxfId != null && attributeTotalsRowBorderDxfId.Length > 0)
				{
					totalsRowBorderFormatId = Int64.Parse(attributeTotalsRowBorderDxfId);
				}

				if(attributeTotalsRowCount != null && attributeTotalsRowCount.Length > 0)
				{
					totalsRowCount = Int64.Parse(attributeTotalsRowCount);
				}

				if(attributeTotalsRowDxfId != null && attributeTotalsRowDxfId.Length > 0)
				{
					totalsRowDxfId = Int64.Parse(attributeTotalsRowDxfId);
				}

				if(attributeShowTotals != null && attributeShowTotals.Length > 0)
				{
					showTotals = ParserUtils.GetBoolean(attributeShowTotals);
				}

				// Links this table to a query table already loaded in the workbook by matching
				// part names; parts may be null, in which case no query table is attached.
				if (parts != null)
				{
					for (int i = 0; i < parts.Parts.Count; i++)
					{
						Part part = parts.Parts[i];

						if(part != null && part.Type == Constants.tablePartName)
						{
							string target = part.Target;
							// Leading and trailing dots are trimmed from the relative target, so
							// "../queryTables/queryTable1.xml" becomes
							// "/queryTables/queryTable1.xml" before the workbook's part directory
							// is prefixed.
							target = target.Trim(new char[] { '.' });

							ParserContext context = ParserContext.GetCurrent();
							string partName = context.Workbook.PartDirectory + target;

							// Only the first query table with a matching part name is taken for
							// each part; if several parts match, the last matching part wins.
							foreach (QueryTable currentQueryTable in context.Workbook.QueryTables)
							{
								if(currentQueryTable.PartName == partName)
								{
									queryTable = currentQueryTable;
									break;
								}
							}
						}
					}
				}

				// Child elements are recognised in any order; an element that is not recognised is
				// skipped node by node.
				while(reader.XmlReader.Read())
				{
					if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "autoFilter" && reader.XmlReader.NamespaceURI == Namespace.Main)
					{
						autoFilter = new AutoFilter(reader);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sortState" && reader.XmlReader.NamespaceURI == Namespace.Main)
					{
						sortState = new SortState(reader);
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableColumns" && reader.XmlReader.NamespaceURI == Namespace.Main)
					{
						// Starts on the tableColumns start tag itself, so the check for
						// tableColumn fires only after at least one Read. The loop stops on the
						// closing tag, or at once when tableColumns is empty, which prevents
						// reading past the collection.
						while(true)
						{
							if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableColumn" && reader.XmlReader.NamespaceURI == Namespace.Main)
							{
								// TableColumn is expected to leave the reader at its own end tag,
								// so the following Read moves on to the next sibling.
								TableColumn column = new TableColumn(reader);
								columns.Add(column);
							}

							if(reader.XmlReader.LocalName == "tableColumns" && reader.XmlReader.NamespaceURI == Namespace.Main && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}

							reader.XmlReader.Read();
						}
					}
					else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableStyleInfo" && reader.XmlReader.NamespaceURI == Namespace.Main)
					{
						tableStyle = new TableStyle(reader);
					}
				}
			}
			finally
			{
				if(stream != null)
				{
					stream.Dispose();
				}
			}
		}

		/// <summary>
		/// Creates a copy of the Table.
 		/// </summary>
		/// <returns>A copy of the Table.</returns>
		public Table Clone()
		{
			// Makes a deep copy: child objects and each column are cloned, so editing the copy
			// leaves this table unchanged. The id is not copied and stays -1, so the clone writes
			// no id attribute until one is assigned.
			Table table = new Table();
			
			table.comment = comment;
			table.connectionId = connectionId;
			table.dataCellStyle = dataCellStyle;
			table.dataFormatId = dataFormatId;
			table.displayName = displayName;
			table.headerRowBorderFormatId = headerRowBorderFormatId;
			table.headerRowCellStyle = headerRowCellStyle;
			table.headerRowCount = headerRowCount;
			table.headerRowFormatId = headerRowFormatId;
			table.showInsertRow = showInsertRow;
			table.insertRowShift = insertRowShift;
			table.name = name;
			table.published = published;
			table.reference = reference;
			table.tableBorderFormatId = tableBorderFormatId;
			table.type = type;
			table.totalsRowBorderFormatId = totalsRowBorderFormatId;
			table.totalsRowCellStyle = totalsRowCellStyle;
			table.totalsRowCount = totalsRowCount;
			table.totalsRowDxfId = totalsRowDxfId;
			table.showTotals = showTotals;

			if(autoFilter != null)
			{
				table.autoFilter = autoFilter.Clone();
			}

			if(sortState != null)
			{
				table.sortState = sortState.Clone();
			}

			foreach(TableColumn column in columns)
			{
				table.columns.Add(column.Clone());
			}

			if(tableStyle != null)
			{
				table.tableStyle = tableStyle.Clone();
			}

			if(queryTable != null)
			{
				table.queryTable = queryTable.Clone();
			}

			return table;
		}

		/// <summary>
		/// Serialises the whole table part as a standalone XML document. Attributes with -1, null,
		/// false or TableType.None are omitted, so a value parsed from the file round-trips only
		/// when it was set.
		/// </summary>
		public override string ToString()
		{
			string result = "";

			if(id > -1)
			{
				result += " id=\"" + id + "\"";
			}

			if(name != null)
			{
				result += " name=\"" + Namespace.EncodeSpecialCharacters(name) + "\"";
			}

			if(displayName!=null)
			{
				result += " displayName=\"" + Namespace.EncodeSpecialCharacters(displayName) + "\"";
			}

			if(comment != null)
			{
				result += " comment=\"" + Namespace.EncodeSpecialCharacters(comment) + "\"";
			}

			if(reference != null)
			{
				result += " ref=\"" + Namespace.EncodeSpecialCharacters(reference) + "\"";
			}

			if(type != TableType.None)
			{
				result += " tableType=\"" + ParserUtils.GetTableTypeString(type) + "\"";
			}

			if(headerRowCount > -1)
			{
				result += " headerRowCount=\"" + headerRowCount + "\"";
			}

			// insertRow is written from InsertRowShowing, but the parser never reads insertRow, so
			// this flag is not restored when a file is loaded.
			if(showInsertRow)
			{
				result += " insertRow=\"1\"";
			}

			if(insertRowShift)
			{
				result += " insertRowShift=\"1\"";
			}

			if(totalsRowCount > -1)
			{
				result += " totalsRowCount=\"" + totalsRowCount + "\"";
			}

			if(showTotals)
			{
				result += " totalsRowShown=\"1\"";
			}

			if(published)
			{
				result += " published=\"1\"";
			}

			if(headerRowFormatId > -1)
			{
				result += " headerRowDxfId=\"" + headerRowFormatId + "\"";
			}

			if(dataFormatId > -1)
			{
				result += " dataDxfId=\"" + dataFormatId + "\"";
			}

			if(totalsRowDxfId > -1)
			{
				result += " totalsRowDxfId=\"" + totalsRowDxfId + "\"";
			}

			if(headerRowBorderFormatId > -1)
			{
				result += " headerRowBorderDxfId=\"" + headerRowBorderFormatId + "\"";
			}

			if(tableBorderFormatId > -1)
			{
				result += " tableBorderDxfId=\"" + tableBorderFormatId + "\"";
			}

			if(totalsRowBorderFormatId > -1)
			{
				result += " totalsRowBorderDxfId=\"" + totalsRowBorderFormatId + "\"";
			}

			if(headerRowCellStyle != null)
			{
				result += " headerRowCellStyle=\"" + Namespace.EncodeSpecialCharacters(headerRowCellStyle) + "\"";
			}

			if(dataCellStyle != null)
			{
				result += " dataCellStyle=\"" + Namespace.EncodeSpecialCharacters(dataCellStyle) + "\"";
			}

			if(totalsRowCellStyle != null)
			{
				result += " totalsRowCellStyle=\"" + Namespace.EncodeSpecialCharacters(totalsRowCellStyle) + "\"";
			}

			if(connectionId > -1)
			{
				result += " connectionId=\"" + connectionId + "\"";
			}

			StringBuilder builder = new StringBuilder(512);
			builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
			builder.Append("<x:table xmlns:x=\"" + Namespace.Main + "\"" + result + ">");

			// Children are appended in the order autoFilter, sortState, tableColumns,
			// tableStyleInfo, matching the element order the table schema expects.
			if(autoFilter != null)
			{
				builder.Append(autoFilter.ToString()); 
			}

			if(sortState != null)
			{
				builder.Append(sortState.ToString());
			}

			// tableColumns is written only when at least one column exists; its count attribute
			// always equals the number of column elements written.
			if(columns.Count > 0)
			{
				builder.Append("<x:tableColumns count=\"" + columns.Count + "\">");

				for(int i = 0; i < columns.Count; i++)
				{
					builder.Append(columns[i].ToString());
				}

				builder.Append("</x:tableColumns>");
			}

			if(tableStyle != null)
			{
				builder.Append(tableStyle.ToString());
			}

			builder.Append("</x:table>");

			return builder.ToString();
		}

		/// <summary>
		/// Gets or sets the AutoFilter to apply to the data in this table. 
 		/// </summary>
		public AutoFilter AutoFilter
		{
			get{return autoFilter;}
			set{autoFilter = value;}
		}

		/// <summary>
		/// Gets or sets specifies stored information about how the data the table based on is sorted.
 		/// </summary>
		public SortState SortState
		{
			get{return sortState;}
			set{sortState = value;}
		}

		/// <summary>
		/// Gets the column definitions for this table. 
 		/// </summary>
		public IList<TableColumn> Columns
		{ 
			get{return columns;}
		}

		/// <summary>
		/// Gets or sets the table's formatting style. 
 		/// </summary>
		public TableStyle Style
		{
			get{return tableStyle;}
			set{tableStyle = value;}
		}

		/// <summary>
		/// Gets or sets an optional comment to annotate the table.
 		/// </summary>
		public string Comment
		{
			get{return comment;}
			set{comment = value;}
		}

		/// <summary>
		/// Gets or sets the data connection identifier.
 		/// </summary>
		public long ConnectionID
		{
			// -1 means no connection, and the connectionId attribute is left out when writing.
			get{return connectionId;}
			set{connectionId = value;}
		}

		/// <summary>
		/// Gets or sets the optional data cell style of the table.
 		/// </summary>
		public string DataCellStyle
		{
			get{return dataCellStyle;}
			set{dataCellStyle = value;}
		}

		/// <summary>
		/// Gets or sets the formatting to apply to the data area of the table. 
 		/// </summary>
		public long DataAreaFormatID
		{
			get{return dataFormatId;}
			set{dataFormatId = value;}
		}

		/// <summary>
		/// Gets or sets the name of the table, as it appears in the user interface.
 		/// </summary>
		public string DisplayName
		{
			get{return displayName;}
			set{displayName = value;}
		}

		/// <summary>
		/// Gets or sets the border formatting to apply to the header row. 
 		/// </summary>
		public long HeaderRowBorderFormatID
		{
			get{return headerRowBorderFormatId;}
			set{headerRowBorderFormatId = value;}
		}

		/// <summary>
		/// Gets or sets the optional header row cell style of the table.
 		/// </summary>
		public string HeaderRowCellStyle
		{
			get{return headerRowCellStyle;}
			set{headerRowCellStyle = value;}
		}

		/// <summary>
		/// Gets or sets the count of the header rows in the table.
 		/// </summary>
		public long HeaderRowCount
		{
			// -1 means unspecified, and the attribute is omitted; 0 is written and kept as an
			// explicit value.
			get{return headerRowCount;}
			set{headerRowCount = value;}
		}

		/// <summary>
		/// Gets or sets the formatting to apply to the header row. 
 		/// </summary>
		public long HeaderRowFormatID
		{
			get{return headerRowFormatId;}
			set{headerRowFormatId = value;}
		}

		/// <summary>
		/// Gets or sets the table identifier. 
 		/// </summary>
		public long ID
		{
			get{return id;}
			set{id = value;}
		}

		/// <summary>
		/// Gets or sets whether insert row should be shown.
 		/// </summary>
		public bool InsertRowShowing
		{
			get{return showInsertRow;}
			set{showInsertRow = value;}
		}

		/// <summary>
		/// Gets or sets whether rows should be shifted when inserting a row. 
 		/// </summary>
		public bool InsertRowShift
		{
			get{return insertRowShift;}
			set{insertRowShift = value;}
		}

		/// <summary>
		/// Gets or sets the string representing the table's name and the properties associated with that name.
 		/// </summary>
		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		/// <summary>
		/// Gets or sets whether the table is published and editable.
 		/// </summary>
		public bool Published
		{
			get{return published;}
			set{published = value;}
		}

		/// <summary>
		/// Gets or sets the range on the filterable data reference for the table. 
 		/// </summary>
		public string Reference
		{
			get{return reference;}
			set{reference = value;}
		}

		/// <summary>
		/// Gets or sets the border formatting to apply to the entire table. 
 		/// </summary>
		public long TableBorderFormatID
		{
			get{return tableBorderFormatId;}
			set{tableBorderFormatId = value;}
		}

		/// <summary>
		/// Gets or sets the type of the table. 
 		/// </summary>
		public TableType Type
		{
			get{return type;}
			set{type = value;}
		}

		/// <summary>
		/// Gets or sets the border formatting to apply to the totals row. 
 		/// </summary>
		public long TotalsRowBorderFormatID
		{
			get{return totalsRowBorderFormatId;}
			set{totalsRowBorderFormatId = value;}
		}

		/// <summary>
		/// Gets or sets the optional total row cell style of the table.
 		/// </summary>
		public string TotalsRowCellStyle
		{
			get{return totalsRowCellStyle;}
			set{totalsRowCellStyle = value;}
		}

		/// <summary>
		/// Gets or sets the count of the total rows in the table.
 		/// </summary>
		public long TotalsRowCount
		{
			get{return totalsRowCount;}
			set{totalsRowCount = value;}
		}

		/// <summary>
		/// Gets or sets the formatting to apply to the totals row. 
 		/// </summary>
		public long TotalsRowFormatID
		{
			get{return totalsRowDxfId;}
			// Stored in totalsRowDxfId and written as the totalsRowDxfId attribute; -1 leaves it
			// out.
			set{totalsRowDxfId = value;}
		}

		/// <summary>
		/// Gets or sets whether the total row is a shown.
 		/// </summary>
		public bool TotalsRowShown
		{
			get{return showTotals;}
			set{showTotals = value;}
		}

		/// <summary>
		/// Gets or sets QueryTable instance that represents a query table.
 		/// </summary>
		public QueryTable QueryTable
		{ 
			// Set during parsing only when a workbook query table's part name matches a table
			// part; otherwise it stays null. The table's own ToString never writes it.
			get{return queryTable;}
			set{queryTable = value;}
		}
	}
}
