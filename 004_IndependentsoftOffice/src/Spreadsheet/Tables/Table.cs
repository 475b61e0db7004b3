/*
 * Turns a table part's XML bytes into an editable object, deep-copies it, and writes it back as
 * XML. Parse reads the root attributes. It keeps the root's extra namespace text and links a query
 * table from the shared workbook through the relationship. It then walks the child elements,
 * handing autoFilter, sortState, tableColumn and tableStyleInfo to their own classes and keeping
 * extLst as raw XML. ToString writes only attributes that differ from their unset markers (-1,
 * null, None, false), then the children in a fixed order. When a column has a totals function or
 * label but the totals row count is below 1, only the output gets totalsRowCount 1 and a reference
 * one row longer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Spreadsheet.Tables
{
	public class Table
    {
        private string comment;
		/// <summary>
		/// For this and every other long field here, -1 means unset: Parse leaves -1 when the
		/// attribute is missing or empty, and ToString writes the attribute only when the value is
		/// above -1.
		/// </summary>
		private long connectionID=-1;
		private string dataCellStyle;
		private long dataAreaFormatID=-1;
		private string displayName;
		private long headerRowBorderFormatID=-1;
		private string headerRowCellStyle;
		private long headerRowCount=-1;
		private long headerRowFormatID=-1;
		private long id=-1;
		/// <summary>
		/// Boolean fields start false, and ToString writes them only when true, so false and a
		/// missing attribute give the same output.
		/// </summary>
		private bool insertRowShowing;
		private bool insertRowShift;
		private string name;
		private bool published;
		private string reference;
		private long tableBorderFormatID=-1;
		private TableType type = TableType.None;
		private string totalsRowCellStyle;
		private long totalsRowCount=-1;
		private long totalsRowBorderFormatID=-1;
		private long totalsRowFormatID=-1;
		/// <summary>
		/// Nullable so that a missing totalsRowShown attribute stays missing on output; null is not
		/// the same as false here.
		/// </summary>
		private bool? totalsRowShown;
		/// <summary>
		/// Raw outer XML of the extLst element, stored as read and appended unchanged at the end of
		/// the output.
		/// </summary>
		private string extensionList;
		internal string referenceId;

		private AutoFilter autoFilter;
		private SortState sortState;
		/// <summary>
		/// Created once and exposed without a setter, so callers add or remove columns through the
		/// same list instance.
		/// </summary>
		private IList<TableColumn> columns = new List<TableColumn>();
		private TableStyle style;
		/// <summary>
		/// Set by Parse to the matching entry from the shared workbook's query tables; Clone gives
		/// the copy its own cloned instance.
		/// </summary>
		private Independentsoft.Office.Spreadsheet.QueryTables.QueryTable queryTable;
		/// <summary>
		/// Starts empty so the root-tag concatenation in ToString adds nothing for a table that was
		/// built in code rather than parsed.
		/// </summary>
		private string rootExtraAttributes = "";

		public AutoFilter AutoFilter
		{
			get { return autoFilter; }
			set { autoFilter = value; }
		}

		public SortState SortState
		{
			get { return sortState; }
			set { sortState = value; }
		}

		/// <summary>
		/// Read-only: there is no way to swap the list, only to change its contents.
		/// </summary>
		public IList<TableColumn> Columns
		{
			get { return columns; }
		}

		public TableStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		public long ConnectionID
		{
			get { return connectionID; }
			set { connectionID = value; }
		}

		public string DataCellStyle
		{
			get { return dataCellStyle; }
			set { dataCellStyle = value; }
		}

		public long DataAreaFormatID
		{
			get { return dataAreaFormatID; }
			set { dataAreaFormatID = value; }
		}

		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		public long HeaderRowBorderFormatID
		{
			get { return headerRowBorderFormatID; }
			set { headerRowBorderFormatID = value; }
		}

		public string HeaderRowCellStyle
		{
			get { return headerRowCellStyle; }
			set { headerRowCellStyle = value; }
		}

		public long HeaderRowCount
		{
			get { return headerRowCount; }
			set { headerRowCount = value; }
		}

		public long HeaderRowFormatID
		{
			get { return headerRowFormatID; }
			set { headerRowFormatID = value; }
		}

		public long ID
		{
			get { return id; }
			set { id = value; }
		}

		public bool InsertRowShowing
		{
			get { return insertRowShowing; }
			set { insertRowShowing = value; }
		}

		public bool InsertRowShift
		{
			get { return insertRowShift; }
			set { insertRowShift = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public bool Published
		{
			get { return published; }
			set { published = value; }
		}

		public string Reference
		{
			get { return reference; }
			set { reference = value; }
		}

		public long TableBorderFormatID
		{
			get { return tableBorderFormatID; }
			set { tableBorderFormatID = value; }
		}

		public TableType Type
		{
			get { return type; }
			set { type = value; }
		}

		public string TotalsRowCellStyle
		{
			get { return totalsRowCellStyle; }
			set { totalsRowCellStyle = value; }
		}

		public long TotalsRowCount
		{
			get { return totalsRowCount; }
			set { totalsRowCount = value; }
		}

		public long TotalsRowBorderFormatID
		{
			get { return totalsRowBorderFormatID; }
			set { totalsRowBorderFormatID = value; }
		}

		public long TotalsRowFormatID
		{
			get { return totalsRowFormatID; }
			set { totalsRowFormatID = value; }
		}

		/// <summary>
		/// An unset value reads as true, but ToString writes nothing for it; assigning any value,
		/// even true, makes ToString emit the attribute.
		/// </summary>
		public bool TotalsRowShown
		{
			get { return totalsRowShown.GetValueOrDefault(true); }
			set { totalsRowShown = value; }
		}

		public Independentsoft.Office.Spreadsheet.QueryTables.QueryTable QueryTable
		{
			get { return queryTable; }
			set { queryTable = value; }
		}

		public Table()
        {
        }

        /// <summary>
        /// The buffer holds a whole table part; relationship may be null, in which case no query
        /// table is linked.
        /// </summary>
        internal Table(byte[] buffer, Relationship relationship)
        {
            Parse(buffer, relationship);
        }

        /// <summary>
        /// The attribute reads come straight after the reader is created, so they depend on the
        /// reader already standing on the root table element. Any numeric attribute that long.Parse
        /// rejects throws, and the exception leaves the constructor.
        /// </summary>
        private void Parse(byte[] buffer, Relationship relationship)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream, relationship);

                comment = reader.XmlReader.GetAttribute("comment");
                dataCellStyle = reader.XmlReader.GetAttribute("dataCellStyle");
                displayName = reader.XmlReader.GetAttribute("displayName");
                headerRowCellStyle = reader.XmlReader.GetAttribute("headerRowCellStyle");
                name = reader.XmlReader.GetAttribute("name");
                reference = reader.XmlReader.GetAttribute("ref");
                totalsRowCellStyle = reader.XmlReader.GetAttribute("totalsRowCellStyle");

                // Takes the root's extra namespace declarations and ignorable markers, with the
                // prefix list { "r" } passed through, so ToString can put them back on the root
                // tag.
                rootExtraAttributes = Util.GetRootExtraNamespacesAndIgnorable(reader.XmlReader, new string[] { "r" });

                string connectionidString = reader.XmlReader.GetAttribute("connectionId");
                string dataareaformatidString = reader.XmlReader.GetAttribute("dataDxfId");
                string headerrowborderformatidString = reader.XmlReader.GetAttribute("headerRowBorderDxfId");
                string headerrowcountString = reader.XmlReader.GetAttribute("headerRowCount");
                string headerrowformatidString = reader.XmlReader.GetAttribute("headerRowDxfId");
                string idString = reader.XmlReader.GetAttribute("id");
                string publishedString = reader.XmlReader.GetAttribute("published");
                string insertrowString = reader.XmlReader.GetAttribute("insertRow");
                string insertrowshiftString = reader.XmlReader.GetAttribute("insertRowShift");
                string tableborderformatidString = reader.XmlReader.GetAttribute("tableBorderDxfId");
                string tabletypeString = reader.XmlReader.GetAttribute("tableType");
                string totalsrowborderformatidString = reader.XmlReader.GetAttribute("totalsRowBorderDxfId");
                string totalsrowcountString = reader.XmlReader.GetAttribute("totalsRowCount");
                string totalsrowformatidString = reader.XmlReader.GetAttribute("totalsRowDxfId");
                string totalsrowshownString = reader.XmlReader.GetAttribute("totalsRowShown");

                // This pattern repeats for each optional attribute: parse only when present and
                // non-empty, otherwise keep the -1, false or None default.
                if (connectionidString != null && connectionidString.Length > 0)
                {
                    connectionID = long.Parse(connectionidString);
                }

                if (dataareaformatidString != null && dataareaformatidString.Length > 0)
                {
                    dataAreaFormatID = long.Parse(dataareaformatidString);
                }

                if (headerrowborderformatidString != null && headerrowborderformatidString.Length > 0)
                {
                    headerRowBorderFormatID = long.Parse(headerrowborderformatidString);
                }

                if (headerrowcountString != null && headerrowcountString.Length > 0)
                {
                    headerRowCount = long.Parse(headerrowcountString);
                }

                if (headerrowformatidString != null && headerrowformatidString.Length > 0)
                {
                    headerRowFormatID = long.Parse(headerrowformatidString);
                }

                if (idString != null && idString.Length > 0)
                {
                    id = long.Parse(idString);
                }

                if (publishedString != null && publishedString.Length > 0)
                {
                    published = SpreadsheetEnumUtil.ParseBoolean(publishedString);
                }

                if (insertrowString != null && insertrowString.Length > 0)
                {
                    insertRowShowing = SpreadsheetEnumUtil.ParseBoolean(insertrowString);
                }

                if (insertrowshiftString != null && insertrowshiftString.Length > 0)
                {
                    insertRowShift = SpreadsheetEnumUtil.ParseBoolean(insertrowshiftString);
                }

                if (tableborderformatidString != null && tableborderformatidString.Length > 0)
                {
                    tableBorderFormatID = long.Parse(tableborderformatidString);
                }

                if (tabletypeString != null && tabletypeString.Length > 0)
                {
                    type = SpreadsheetEnumUtil.ParseTableType(tabletypeString);
                }

                if (totalsrowborderformatidString != null && totalsrowborderformatidString.Length > 0)
                {
                    totalsRowBorderFormatID = long.Parse(totalsrowborderformatidString);
                }

                if (totalsrowcountString != null && totalsrowcountString.Length > 0)
                {
                    totalsRowCount = long.Parse(totalsrowcountString);
                }

                if (totalsrowformatidString != null && totalsrowformatidString.Length > 0)
                {
                    totalsRowFormatID = long.Parse(totalsrowformatidString);
                }

                if (totalsrowshownString != null && totalsrowshownString.Length > 0)
                {
                    totalsRowShown = SpreadsheetEnumUtil.ParseBoolean(totalsrowshownString);
                }

                // For each queryTable relationship, the target is resolved against the workbook
                // folder and matched against the workbook's already loaded query tables. If none
                // has been loaded or none matches, queryTable stays null. A later matching
                // relationship overwrites an earlier one.
                if (relationship != null)
                {
					for (int i = 0; i < relationship.Items.Count; i++)
					{
						RelationshipItem item = relationship.Items[i];

						if (item != null && item.Type == "http://schemas.openxmlformats.org/officeDocument/2006/relationships/queryTable")
						{
							string path = item.Target;
							// Trim removes dots at both ends only. For example,
							// "../queryTables/queryTable1.xml" becomes
							// "/queryTables/queryTable1.xml", and the trailing "l" stops any
							// trimming at the end.
							path = path.Trim(new char[] { '.' });

							SharedSpreadsheet shared = SharedSpreadsheet.GetInstance();
							// The key is the main document folder name joined to the trimmed
							// target, compared as an exact string with each query table's
							// internalPath.
							string internalPath = shared.Workbook.mainDocumentFolderName + path;

							foreach (QueryTables.QueryTable tempQueryTable in shared.Workbook.QueryTables)
							{
								if (tempQueryTable.internalPath == internalPath)
								{
									queryTable = tempQueryTable;
									break;
								}
							}
						}
					}
                }

                // Reads node by node to the end of the part. Each child constructor consumes its
                // element from the same reader, so this loop resumes after whatever the child
                // read.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "autoFilter" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        autoFilter = new AutoFilter(reader);
                        continue;
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sortState" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        sortState = new SortState(reader);
                        continue;
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableColumns" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // The inner loop starts on tableColumns itself. Each tableColumn is passed
                        // to TableColumn, which leaves the reader on that column's end. The loop
                        // stops at the closing tableColumns tag, or at once for an empty
                        // <tableColumns/>.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableColumn" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                TableColumn column = new TableColumn(reader);
                                columns.Add(column);
                            }

                            if (reader.XmlReader.LocalName == "tableColumns" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableStyleInfo" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        style = new TableStyle(reader);
                        continue;
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // ReadOuterXml returns the whole element as a string and moves the reader
                        // past it.
                        extensionList = reader.XmlReader.ReadOuterXml();
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a copy whose child objects (auto filter, sort state, each column, style, query
        /// table) are new clones, so editing the copy's children leaves this table untouched.
        /// Strings are shared because they cannot be changed.
        /// </summary>
        public Table Clone()
        {
            Table clone = new Table();
            clone.comment = comment;
            clone.connectionID = connectionID;
            clone.dataCellStyle = dataCellStyle;
            clone.dataAreaFormatID = dataAreaFormatID;
            clone.displayName = displayName;
            clone.headerRowBorderFormatID = headerRowBorderFormatID;
            clone.headerRowCellStyle = headerRowCellStyle;
            clone.headerRowCount = headerRowCount;
            clone.headerRowFormatID = headerRowFormatID;
            clone.insertRowShowing = insertRowShowing;
            clone.insertRowShift = insertRowShift;
            clone.name = name;
            clone.published = published;
            clone.reference = reference;
            clone.tableBorderFormatID = tableBorderFormatID;
            clone.type = type;
            clone.totalsRowBorderFormatID = totalsRowBorderFormatID;
            clone.totalsRowCellStyle = totalsRowCellStyle;
            clone.totalsRowCount = totalsRowCount;
            clone.totalsRowFormatID = totalsRowFormatID;
            clone.totalsRowShown = totalsRowShown;
            clone.rootExtraAttributes = rootExtraAttributes;
            clone.extensionList = extensionList;

            if (autoFilter != null)
            {
                clone.autoFilter = autoFilter.Clone();
            }

            if (sortState != null)
            {
                clone.sortState = sortState.Clone();
            }

            foreach (TableColumn column in columns)
            {
                clone.columns.Add(column.Clone());
            }

            if (style != null)
            {
                clone.style = style.Clone();
            }

            if (queryTable != null)
            {
                clone.queryTable = queryTable.Clone();
            }

            return clone;
        }

		/// <summary>
		/// Adds one to the row number of the last cell in a range. "A1:C5" gives "A1:C6", and
		/// "$C$5" as the last cell gives "$C$6" because the digits start after the "$C$" prefix. A
		/// value with no colon uses itself as both ends, so "B3" gives "B3:B4".
		/// </summary>
		private static string ExtendReferenceByOneRow(string value)
		{
			// Null or empty goes back as given, so ToString still skips the ref attribute when
			// reference is null.
			if (value == null || value.Length == 0)
			{
				return value;
			}

			// LastIndexOf splits at the final colon, so only the part after it is treated as the
			// end cell.
			int colonIndex = value.LastIndexOf(':');
			string firstCell = colonIndex > -1 ? value.Substring(0, colonIndex) : value;
			string secondCell = colonIndex > -1 ? value.Substring(colonIndex + 1) : value;

			int numberStart = -1;
			for (int i = 0; i < secondCell.Length; i++)
			{
				if (secondCell[i] >= '0' && secondCell[i] <= '9')
				{
					numberStart = i;
					break;
				}
			}

			// A value of -1 means no digit was found, and 0 means the cell starts with a digit
			// with no column letters. In both cases the reference is returned unchanged.
			if (numberStart < 1)
			{
				return value;
			}

			long rowNumber;
			// Fails when anything other than digits follows the first digit, or when the number is
			// too large for a long; the input then comes back unchanged.
			if (!long.TryParse(secondCell.Substring(numberStart), out rowNumber))
			{
				return value;
			}

			return firstCell + ":" + secondCell.Substring(0, numberStart) + (rowNumber + 1).ToString();
		}

		/// <summary>
		/// Builds the whole table part, including the XML declaration. Attributes follow a fixed
		/// order and are added only when set. No field is changed, so calling ToString again gives
		/// the same text.
		/// </summary>
		public override string ToString()
        {
            string extraAttributes = "";
			bool hasTotalsFormula = false;

			// The scan stops at the first non-null column that has a totals function or a totals
			// label; null entries are skipped.
			for (int i = 0; i < columns.Count; i++)
			{
				TableColumn column = columns[i];

				if (column != null)
				{
					if (column.TotalsRowFunction != TotalsRowFunction.None || column.TotalsRowLabel != null)
					{
						hasTotalsFormula = true;
						break;
					}
				}
			}

			// These local copies carry the totals adjustment into the output only. Example:
			// totalsRowCount -1, ref "A1:C5" and a column with a totals function produce
			// totalsRowCount="1" and ref="A1:C6". The stored fields keep -1 and "A1:C5", so the
			// reference does not grow on each call.
			long?    serializedTotalsRowCount = totalsRowCount;
			string   serializedReference      = reference;

			// Both the unset -1 and an explicit 0 count as below 1 and are raised to 1; a count of
			// 1 or more is written as is.
			if (hasTotalsFormula && serializedTotalsRowCount < 1)
			{
				serializedTotalsRowCount = 1;
				serializedReference      = ExtendReferenceByOneRow(reference);
			}
			if (id > -1)
            {
                extraAttributes += " id=\"" + id.ToString() + "\"";
            }

            if (name != null)
            {
                // Text attributes go through Util.EncodeEscapeCharacters, while numeric ones are
                // written with plain ToString.
                extraAttributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (displayName != null)
            {
                extraAttributes += " displayName=\"" + Util.EncodeEscapeCharacters(displayName) + "\"";
            }

            if (comment != null)
            {
                extraAttributes += " comment=\"" + Util.EncodeEscapeCharacters(comment) + "\"";
            }

            if (serializedReference != null)
            {
                extraAttributes += " ref=\"" + Util.EncodeEscapeCharacters(serializedReference) + "\"";
            }

            if (type != TableType.None)
            {
                extraAttributes += " tableType=\"" + SpreadsheetEnumUtil.ParseTableType(type) + "\"";
            }

            if (headerRowCount > -1)
            {
                extraAttributes += " headerRowCount=\"" + headerRowCount.ToString() + "\"";
            }

            if (insertRowShowing)
            {
                extraAttributes += " insertRow=\"1\"";
            }

            if (insertRowShift)
            {
                extraAttributes += " insertRowShift=\"1\"";
            }

            if (serializedTotalsRowCount > -1)
            {
                extraAttributes += " totalsRowCount=\"" + serializedTotalsRowCount.ToString() + "\"";
            }

            // Writes 1 or 0 only when the value was set or parsed, which keeps the difference
            // between a missing attribute and an explicit false.
            if (totalsRowShown != null)
            {
                extraAttributes += " totalsRowShown=\"" + (totalsRowShown.Value ? "1" : "0") + "\"";
            }

            if (published)
            {
                extraAttributes += " published=\"1\"";
            }

            if (headerRowFormatID > -1)
            {
                extraAttributes += " headerRowDxfId=\"" + headerRowFormatID.ToString() + "\"";
            }

            if (dataAreaFormatID > -1)
            {
                extraAttributes += " dataDxfId=\"" + dataAreaFormatID.ToString() + "\"";
            }

            if (totalsRowFormatID > -1)
            {
                extraAttributes += " totalsRowDxfId=\"" + totalsRowFormatID.ToString() + "\"";
            }

            if (headerRowBorderFormatID > -1)
            {
                extraAttributes += " headerRowBorderDxfId=\"" + headerRowBorderFormatID.ToString() + "\"";
            }

            if (tableBorderFormatID > -1)
            {
                extraAttributes += " tableBorderDxfId=\"" + tableBorderFormatID.ToString() + "\"";
            }

            if (totalsRowBorderFormatID > -1)
            {
                extraAttributes += " totalsRowBorderDxfId=\"" + totalsRowBorderFormatID.ToString() + "\"";
            }

            if (headerRowCellStyle != null)
            {
                extraAttributes += " headerRowCellStyle=\"" + Util.EncodeEscapeCharacters(headerRowCellStyle) + "\"";
            }

            if (dataCellStyle != null)
            {
                extraAttributes += " dataCellStyle=\"" + Util.EncodeEscapeCharacters(dataCellStyle) + "\"";
            }

            if (totalsRowCellStyle != null)
            {
                extraAttributes += " totalsRowCellStyle=\"" + Util.EncodeEscapeCharacters(totalsRowCellStyle) + "\"";
            }

            if (connectionID > -1)
            {
                extraAttributes += " connectionId=\"" + connectionID.ToString() + "\"";
            }

            StringBuilder builder = new StringBuilder(512);
            builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>");
            // The default namespace is fixed, and the kept root namespaces come before the table's
            // own attributes.
            builder.Append("<table xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"" + rootExtraAttributes + extraAttributes + ">");

            if (autoFilter != null)
            {
                builder.Append(autoFilter.ToString());
            }

            if (sortState != null)
            {
                builder.Append(sortState.ToString());
            }

            // The count attribute is the list size. A table with no columns gets no tableColumns
            // element at all.
            if (columns.Count > 0)
            {
                builder.Append("<tableColumns count=\"" + columns.Count.ToString() + "\">");

                for (int i = 0; i < columns.Count; i++)
                {
                    builder.Append(columns[i].ToString());
                }

                builder.Append("</tableColumns>");
            }

            if (style != null)
            {
                builder.Append(style.ToString());
            }

            // The extension list comes last, just before the closing tag, in the text it was read
            // as.
            if (extensionList != null && extensionList.Length > 0)
            {
                builder.Append(extensionList);
            }

            builder.Append("</table>");

            return builder.ToString();
        }
    }
}
