/*
 * Reads the refresh record of a SpreadsheetML query table, and its field and deleted-field
 * entries, from an XmlReader, and writes them back as XML text. QueryTableRefresh's reader
 * constructor takes its own attributes first. It then walks the shared reader forward and hands it
 * to the QueryTableField, QueryTableDeletedField and SortState constructors as their start
 * elements appear. The two field parsers leave the reader on their own closing or self-closing
 * node, so the outer loop resumes from there. ToString leaves out attributes still at their
 * defaults (-1, false or null), and Clone copies the children as well.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace Independentsoft.Office.Spreadsheet.QueryTables
{
public	class QueryTableDeletedField
	{
		/// <summary>
		/// Stays null when the attribute is missing, and ToString then writes no name attribute.
		/// </summary>
		string name;
			public  QueryTableDeletedField()
			{

			}
			/// <summary>
			/// The reader must be positioned on the queryTableDeletedField element itself, because
			/// attributes are read before any call to Read.
			/// </summary>
			internal QueryTableDeletedField(XmlReader reader)
			{
				Parse(reader);
			}private void Parse(XmlReader reader)
{
// GetAttribute only sees the attributes of the current node, so this has to run before the loop
// below moves the reader.
name = reader.GetAttribute("name");

// Moves forward until the reader is on this element's end tag, or on the element itself if it is
// self-closing, as in <queryTableDeletedField name="x"/>. In that case the loop breaks without
// reading, and the caller's own Read moves past the element.
while (true)
{
if (reader.LocalName == "queryTableDeletedField" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
{break;
}
}
reader.Read();}
}

		/// <summary>
		/// Setting null removes the name attribute from the ToString output. An empty string is
		/// written as name="".
		/// </summary>
		public string Name
		{
			set
			{
				name = value;
			}
			get
			{
				return name;
			}

		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance</returns>
		public QueryTableDeletedField Clone()
		{
			// No other state is held, so the copy shares nothing with this instance except the
			// immutable name string.
			return new QueryTableDeletedField() {name = name};
		}

		/// <summary>
		/// Returns a string that represents the current object.
            /// </summary>
		public override string ToString()
		{
			string xml = "";

			if(name != null)
			{
				xml += " name=\"" + OpenXmlUtils.Encode(name) + "\"";
			}
			
			// There are no child elements, so the output is always a self-closing tag.
			return "<queryTableDeletedField" + xml + "/>";
		}
	}
}
namespace Independentsoft.Office.Spreadsheet.QueryTables
{
/// <summary>
    /// Represents a query table field.
    /// </summary>
public	class QueryTableField
	{
		bool isClippedColumn;
		bool isDataBoundColumn;
		bool fillFormulaOnRefresh;
		/// <summary>
		/// -1 marks "not set". ToString writes fieldId only for values above -1, so 0 is kept and
		/// any negative value is dropped.
		/// </summary>
		int id = -1;
		string name;
		bool containsRowNumbers;
		/// <summary>
		/// Uses the same -1 convention as id.
		/// </summary>
		int tableColumnId = -1;
			public  QueryTableField()
			{

			}

			internal QueryTableField(XmlReader reader)
			{
				Parse(reader);
			}private void Parse(XmlReader reader)
{
name = reader.GetAttribute("name");
string clippedColumnsText = reader.GetAttribute("clipped");
string dataBoundColumnText = reader.GetAttribute("dataBound");
string fillFormulaOnRefreshText = reader.GetAttribute("fillFormulaOnRefresh");
string fieldIdText = reader.GetAttribute("fieldId");
string containsRowNumbersText = reader.GetAttribute("rowNumbers");
string tableColumnIdText = reader.GetAttribute("tableColumnId");
// A missing or empty attribute leaves the field's default (false or -1) untouched.
if (clippedColumnsText != null && clippedColumnsText.Length > 0)
{
isClippedColumn = OpenXmlUtils.ParseBool(clippedColumnsText);
}
if (dataBoundColumnText != null && dataBoundColumnText.Length > 0)
{
isDataBoundColumn = OpenXmlUtils.ParseBool(dataBoundColumnText);
}
if (fillFormulaOnRefreshText != null && fillFormulaOnRefreshText.Length > 0)
{
fillFormulaOnRefresh = OpenXmlUtils.ParseBool(fillFormulaOnRefreshText);
}
if (fieldIdText != null && fieldIdText.Length > 0)
{
// Int32.Parse throws on text that is not an integer or is out of Int32 range, such as "abc" or
// "3000000000", and this aborts the whole parse.
id = Int32.Parse(fieldIdText);
}
if (containsRowNumbersText != null && containsRowNumbersText.Length > 0)
{
				containsRowNumbers = OpenXmlUtils.ParseBool(containsRowNumbersText);
}
if (tableColumnIdText != null && tableColumnIdText.Length > 0)
{
				tableColumnId = Int32.Parse(tableColumnIdText);
}

// Uses the same scan as the deleted-field parser: it stops on this element's end tag or on a
// self-closing element, leaving the reader there for the caller.
while (true)
{
if (reader.LocalName == "queryTableField" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
{break;
}
}
reader.Read();}
}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance</returns>
		public QueryTableField Clone()
		{
			// Every field is a value type or a string, so the object initializer yields an
			// independent copy.
			return new QueryTableField(){isClippedColumn = isClippedColumn, isDataBoundColumn = isDataBoundColumn, fillFormulaOnRefresh = fillFormulaOnRefresh, id = id, name = name, containsRowNumbers = containsRowNumbers, tableColumnId = tableColumnId};
		}

		 /// <summary>
		/// Returns a string that represents the current object.
            /// </summary>
		public override string ToString()
		{
			string xml = "";

			// Attributes are written in a fixed order. For example, id 3, name "A" and dataBound
			// true give <queryTableField fieldId="3" name="A" dataBound="1"/>.
			if(id > -1)
			{
				xml += " fieldId=\"" + id + "\"";
			}
			if(name != null)
			{
				xml += " name=\"" + OpenXmlUtils.Encode(name) + "\"";
			}
			// Booleans are written only when true, so false is expressed by leaving the attribute
			// out.
			if(isDataBoundColumn)
			{
				xml += " dataBound=\"1\"";
			}
if(containsRowNumbers)
{
				xml += " rowNumbers=\"1\"";
			}
			if(fillFormulaOnRefresh)
			{
				xml += " fillFormulaOnRefresh=\"1\"";
			}
			if(isClippedColumn)
			{
				xml += " clipped=\"1\"";
			}
			if(tableColumnId > -1)
			{
				xml += " tableColumnId=\"" + tableColumnId + "\"";
			}

			return "<queryTableField" + xml + "/>";
		}

		/// <summary>
		/// Specifies whether a data field is clipped.
		/// </summary>
		public bool IsClippedColumn
		{
			get
			{
				return isClippedColumn;
			}
			set
			{
				isClippedColumn = value;
			}
		}

		///<summary>
		/// Specifies whether the query table field is bound to a particular column in an external data source.
		/// True if the field is data bound.
		/// </summary>
		public bool IsDataBoundColumn
		{
			get
			{
				return isDataBoundColumn;
			}
			set
			{
				isDataBoundColumn = value;
			}
		}

		/// <summary>
		/// Specifies whether the formula in this cell should be refilled whenever the table is refreshed.
		/// </summary>
		public bool FillFormulaOnRefresh
		{
			get
			{
				return fillFormulaOnRefresh;
			}
			set
			{
				fillFormulaOnRefresh = value;
			}
		}

		/// <summary>
		/// A value of -1 or less means ToString writes no fieldId.
		/// </summary>
		public int ID
		{
			set
			{
				id = value;
			}
			get
			{
				return id;
			}

		}

		public string Name
		{
			set
			{
				name = value;
			}
			get
			{
				return name;
			}

		}

		/// <summary>
		/// Specifies whether the source data contains row number information.
		/// </summary>
		public bool ContainsRowNumbers
		{
			get
			{
				return containsRowNumbers;
			}
			set
			{
				containsRowNumbers = value;
			}
		}

		/// <summary>
		/// Specifies the connected table column.
		/// </summary>
		public int TableColumnID
		{
			// A value of -1 or less means ToString writes no tableColumnId.
			get
			{
				return tableColumnId;
			}
			set
			{
				tableColumnId = value;
			}
		}
	}
}
namespace Independentsoft.Office.Spreadsheet.QueryTables
{
/// <summary>
	/// Represents a record of refresh information of a query table.
	/// </summary>
public	class QueryTableRefresh
	{
		/// <summary>
		/// All four integers use -1 as "absent". ToString skips any of them that are -1 or lower.
		/// </summary>
		int minimumRefreshVersion = -1;
		int nextFieldId = -1;
		int unboundColumnsLeft = -1;
		int unboundColumnsRight = -1;
		bool nextFieldIdWrapped;
		bool headersInLastRefresh;
		bool preserveSortFilterLayout;
		/// <summary>
		/// Both lists are created in each constructor and have no setter, so they are never null.
		/// </summary>
		IList<QueryTableDeletedField> queryTableDeletedFields;
		IList<QueryTableField> queryTableFields;
		/// <summary>
		/// Stays null unless a sortState element is parsed or the property is set.
		/// </summary>
		SortState sortState;
		/// <summary>
		/// Creates query table refresh.
		/// </summary>
		public QueryTableRefresh()
		{
			queryTableFields = new List<QueryTableField>();
			queryTableDeletedFields = new List<QueryTableDeletedField>();
		}

		internal QueryTableRefresh(XmlReader reader)
		{
			// The lists must exist before Parse runs, because Parse adds to them.
			queryTableFields = new List<QueryTableField>();
			queryTableDeletedFields = new List<QueryTableDeletedField>();

			Parse(reader);
		}private void Parse(XmlReader reader)
{
string nextFieldIdWrappedText = reader.GetAttribute("fieldIdWrapped");
string headersInLastRefreshText = reader.GetAttribute("headers");
string minimumRefreshVersionText = reader.GetAttribute("minimumVersion");
string nextFieldIdText = reader.GetAttribute("nextId");
string preserveSortFilterLayoutText = reader.GetAttribute("preserveSortFilterLayout");
string unboundColumnsLeftText = reader.GetAttribute("unboundColumnsLeft");
string unboundColumnsRightText = reader.GetAttribute("unboundColumnsRight");
if (nextFieldIdWrappedText != null && nextFieldIdWrappedText.Length > 0)
{
nextFieldIdWrapped = OpenXmlUtils.ParseBool(nextFieldIdWrappedText);
}
if (headersInLastRefreshText != null && headersInLastRefreshText.Length > 0)
{
headersInLastRefresh = OpenXmlUtils.ParseBool(headersInLastRefreshText);
}
if (minimumRefreshVersionText != null && minimumRefreshVersionText.Length > 0)
{
minimumRefreshVersion = Int32.Parse(minimumRefreshVersionText);
}
if (nextFieldIdText != null && nextFieldIdText.Length > 0)
{
nextFieldId = Int32.Parse(nextFieldIdText);
}
if (preserveSortFilterLayoutText != null && preserveSortFilterLayoutText.Length > 0)
{
preserveSortFilterLayout = OpenXmlUtils.ParseBool(preserveSortFilterLayoutText);
}
if (unboundColumnsLeftText != null && unboundColumnsLeftText.Length > 0)
{
unboundColumnsLeft = Int32.Parse(unboundColumnsLeftText);
}
if (unboundColumnsRightText != null && unboundColumnsRightText.Length > 0)
{
unboundColumnsRight = Int32.Parse(unboundColumnsRightText);
}

// Each pass checks the current node against each child kind in turn. After a child block finishes,
// the reader sits on that block's end tag, which is not a start element, so the later checks fall
// through and Read moves on.
while (true)
{
if (reader.IsStartElement())
{
if (reader.LocalName == "queryTableFields" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
// The wrapper's count attribute is ignored. The list grows by one for each queryTableField element
// actually found, and it stops at </queryTableFields> or on a self-closing <queryTableFields/>.
while (true)
{
if (reader.IsStartElement())
{
if (reader.LocalName == "queryTableField" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
// The field constructor leaves the reader on that field's closing node. The check below does not
// match that name, so Read continues to the next sibling.
QueryTableField item = new QueryTableField(reader);
queryTableFields.Add(item);
}
}

if (reader.LocalName == "queryTableFields" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
{break;
}
}
reader.Read();}
}
}if (reader.IsStartElement())
{
if (reader.LocalName == "queryTableDeletedFields" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
while (true)
{
if (reader.IsStartElement())
{
if (reader.LocalName == "queryTableDeletedField" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
// Works the same way as the queryTableField loop above, for deleted-field entries.
QueryTableDeletedField item = new QueryTableDeletedField(reader);
queryTableDeletedFields.Add(item);
}
}

if (reader.LocalName == "queryTableDeletedFields" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
{break;
}
}
reader.Read();}
}
}if (reader.IsStartElement())
{
if (reader.LocalName == "sortState" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
                    // A second sortState element would replace the first, because this is a plain
                    // assignment.
                    sortState = new SortState(reader);
}
}
// A self-closing <queryTableRefresh .../> stops on the first pass, leaving both lists empty and
// sortState null.
if (reader.LocalName == "queryTableRefresh" && reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetML)
{
if (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement))
{break;
}
}
reader.Read();}
}

		/// <summary>
		/// There is no setter; callers add or remove entries on the returned list itself.
		/// </summary>
		public IList<QueryTableDeletedField> QueryTableDeletedFields
		{
			get
			{
				return queryTableDeletedFields;
			}
		}
    /// <summary>
		/// Gets the collection of query table fields.
		/// </summary>
		public IList<QueryTableField> QueryTableFields
		{
			get
			{
				return queryTableFields;
			}
		}
    public SortState SortState
		{
			get
			{
				return sortState;
			}
			set
			{
				sortState = value;
			}
		}

		public bool IsNextFieldIDWrapped
		{
			get
			{
				return nextFieldIdWrapped;
			}
			set
			{
				nextFieldIdWrapped = value;
			}
		}

		public bool HeadersInLastRefresh
		{
			get
			{
				return headersInLastRefresh;
			}
			set
			{
				headersInLastRefresh = value;
			}
		}

		public int MinimumRefreshVersion
		{
			get
			{
				return minimumRefreshVersion;
			}
			set
			{
				minimumRefreshVersion = value;
			}
		}

		public int NextFieldID
		{
			get
			{
				return nextFieldId;
			}
			set
			{
				nextFieldId = value;
			}
		}

		public bool PreserveSortFilterLayout
		{
			get
			{
				return preserveSortFilterLayout;
			}
			set
			{
				preserveSortFilterLayout = value;
			}
		}

		public int UnboundColumnsLeft
		{
			get
			{
				return unboundColumnsLeft;
			}
			set
			{
				unboundColumnsLeft = value;
			}
		}

		public int UnboundColumnsRight
		{
			get
			{
				return unboundColumnsRight;
			}
			set
			{
				unboundColumnsRight = value;
			}
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance</returns>
		public QueryTableRefresh Clone()
		{
// The public constructor gives the copy its own empty lists, which are filled below.
QueryTableRefresh queryTableRefresh = new QueryTableRefresh();
queryTableRefresh.nextFieldIdWrapped = nextFieldIdWrapped;
queryTableRefresh.headersInLastRefresh = headersInLastRefresh;
queryTableRefresh.minimumRefreshVersion = minimumRefreshVersion;
queryTableRefresh.nextFieldId = nextFieldId;
queryTableRefresh.preserveSortFilterLayout = preserveSortFilterLayout;
queryTableRefresh.unboundColumnsLeft = unboundColumnsLeft;
queryTableRefresh.unboundColumnsRight = unboundColumnsRight;
// Each entry is cloned, so editing a field in the copy does not change the original.
foreach (QueryTableDeletedField item in queryTableDeletedFields)
{
				queryTableRefresh.queryTableDeletedFields.Add(item.Clone());
}
foreach (QueryTableField item in queryTableFields)
{
				queryTableRefresh.queryTableFields.Add(item.Clone());
}
if (sortState != null)
{
				// The copy holds its own SortState, so a change made through either object does
				// not show in the other.
				queryTableRefresh.sortState = sortState.Clone();
}
			return queryTableRefresh;
		}

		/// <summary>
		/// Returns a string that represents the current object.
            /// </summary>
		public override string ToString()
		{
			string xml = "";

			// Boolean flags appear only when true, before the numeric attributes.
			if (preserveSortFilterLayout)
			{
				xml += " preserveSortFilterLayout=\"1\"";
			}
			if (nextFieldIdWrapped)
			{
				xml += " fieldIdWrapped=\"1\"";
			}
			if (headersInLastRefresh)
			{
				xml += " headers=\"1\"";
			}

			// 0 is a valid value here and is written as minimumVersion="0". Only -1 and below are
			// omitted.
			if(minimumRefreshVersion > -1)
			{
				xml += " minimumVersion=\"" + minimumRefreshVersion + "\"";
			}
			if(nextFieldId > -1)
			{
				xml += " nextId=\"" + nextFieldId + "\"";
			}
			if(unboundColumnsLeft > -1)
			{
				xml += " unboundColumnsLeft=\"" + unboundColumnsLeft + "\"";
			}
			if(unboundColumnsRight > -1)
			{
				xml += " unboundColumnsRight=\"" + unboundColumnsRight + "\"";
			}

			string childXml = "";

			// Count is taken from the list size. For example, two fields give <queryTableFields
			// count="2"> followed by the two tags. An empty list writes no wrapper at all.
			if (queryTableFields.Count > 0)
			{
				childXml += "<queryTableFields count=\"" + queryTableFields.Count + "\">";
				for(int i = 0; i < queryTableFields.Count; i++)
				{
					childXml += queryTableFields[i].ToString();
				}
				childXml += "</queryTableFields>";
			}
			// Children are always emitted in the order fields, deleted fields, sortState, even
			// though Parse accepts them in any order.
			if (queryTableDeletedFields.Count > 0)
			{
				childXml += "<queryTableDeletedFields count=\"" + queryTableDeletedFields.Count + "\">";
				for(int i = 0; i < queryTableDeletedFields.Count; i++)
				{
					childXml += queryTableDeletedFields[i].ToString();
				}
				childXml += "</queryTableDeletedFields>";
			}if(sortState != null)
			{
				childXml += sortState.ToString();
			}

			// Unlike the field classes, this always writes a separate end tag, even when childXml
			// is empty.
			return "<queryTableRefresh" + xml + ">" + childXml + "</queryTableRefresh>";
		}
	}
}
