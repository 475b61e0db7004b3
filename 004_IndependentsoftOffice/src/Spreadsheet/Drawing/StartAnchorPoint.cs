/*
 * Describes the from corner of a cell anchor: a column and a row index, each with an offset. Parse
 * reads the col, row, colOff and rowOff children. ToString writes them back as an xdr:from
 * element, and ToMainNamespaceString writes the same children under an unprefixed from tag that
 * declares the xdr prefix itself. An unset index is held as -1 and an unset offset as null.
 */
using Independentsoft.Office.Drawing;
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class StartAnchorPoint
	{
		/// <summary>
		/// -1 marks a column or row that was not read or set, and ToString writes 0 in its place.
		/// </summary>
		private int column = -1;
		private int row = -1;
		private Unit columnOffset;
		private Unit rowOffset;

		public StartAnchorPoint()
		{
		}

		internal StartAnchorPoint(InternalXmlReader reader) 
		{
			Parse(reader, Namespace.SpreadsheetDrawing);
		}

		/// <summary>
		/// startNamespace is used only to recognise the closing from tag. This lets the from
		/// element belong to another namespace while its col, row, colOff and rowOff children are
		/// still matched in the spreadsheet drawing namespace.
		/// </summary>
		internal StartAnchorPoint(InternalXmlReader reader, string startNamespace) 
		{
			Parse(reader, startNamespace);
		}

		private void Parse(InternalXmlReader reader, string startNamespace)
		{
			string elementName = "from";

			while (true)
			{
				if (reader.XmlReader.LocalName == "col" && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && reader.XmlReader.IsStartElement())
				{
					string columnValue = reader.ReadString();
					if (columnValue != null && columnValue.Length > 0)
					{
						// Int32.Parse throws on text that is not an integer or does not fit in
						// Int32, such as "12a" or "3000000000". An empty value leaves column at
						// -1.
						column = Int32.Parse(columnValue);
					}
				}
				else if (reader.XmlReader.LocalName == "row" && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && reader.XmlReader.IsStartElement())
				{
					string rowValue = reader.ReadString();
					if (rowValue != null && rowValue.Length > 0)
					{
						row = Int32.Parse(rowValue);
					}
				}
				else if (reader.XmlReader.LocalName == "colOff" && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && reader.XmlReader.IsStartElement())
				{
					string columnOffsetValue = reader.ReadString();
					if (columnOffsetValue != null && columnOffsetValue.Length > 0)
					{
						// Offsets are kept as Unit objects built from the raw text, and ToString
						// writes them back through ToEnglishMetricUnit.
						columnOffset = new Unit(columnOffsetValue);
					}
				}
				else if (reader.XmlReader.LocalName == "rowOff" && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && reader.XmlReader.IsStartElement())
				{
					string rowOffsetValue = reader.ReadString();
					if (rowOffsetValue != null && rowOffsetValue.Length > 0)
					{
						rowOffset = new Unit(rowOffsetValue);
					}
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == startNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}
		public StartAnchorPoint Clone()
		{
			StartAnchorPoint point = new StartAnchorPoint();
			
			point.column = column;
			point.row = row;

			if (columnOffset != null)
			{
				point.columnOffset = columnOffset.Clone();
			}

			if (rowOffset != null)
			{
				point.rowOffset = rowOffset.Clone();
			}

			return point;
		}

		public override string ToString()
		{
			return ToString("<xdr:from>", "</xdr:from>");
		}

		internal string ToMainNamespaceString()
		{
			// The from tag here has no prefix, so it takes the default namespace of the
			// surrounding XML. The xmlns:xdr declaration lets the xdr-prefixed children inside it
			// resolve.
			return ToString("<from xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\">", "</from>");
		}

		/// <summary>
		/// Always emits all four children, in the order col, colOff, row, rowOff. With nothing set,
		/// for example on a new StartAnchorPoint, ToString gives
		/// &lt;xdr:from&gt;&lt;xdr:col&gt;0&lt;/xdr:col&gt;&lt;xdr:colOff&gt;0&lt;/xdr:colOff&gt;&lt;xdr:row&gt;0&lt;/xdr:row&gt;&lt;xdr:rowOff&gt;0&lt;/xdr:rowOff&gt;&lt;/xdr:from&gt;.
		/// </summary>
		private string ToString(string openTag, string closeTag)
		{
			string nodeString = openTag;

			nodeString += "<xdr:col>" + (column > -1 ? column : 0).ToString() + "</xdr:col>";
			if (columnOffset != null)
			{
				nodeString += "<xdr:colOff>" + columnOffset.ToEnglishMetricUnit().ToString() + "</xdr:colOff>";
			}
			else
			{
				nodeString += "<xdr:colOff>" + "0" + "</xdr:colOff>";
			}

			nodeString += "<xdr:row>" + (row > -1 ? row : 0).ToString() + "</xdr:row>";
			if (rowOffset != null)
			{
				nodeString += "<xdr:rowOff>" + rowOffset.ToEnglishMetricUnit().ToString() + "</xdr:rowOff>";
			}
			else
			{
				nodeString += "<xdr:rowOff>" + "0" + "</xdr:rowOff>";
			}

			nodeString += closeTag;

			return nodeString;
		}

		public int Column
		{
			get
			{
				return column;
			}
			set
			{
				column = value;
			}
		}

		public int Row
		{
			get
			{
				return row;
			}
			set
			{
				row = value;
			}
		}

		public Unit ColumnOffset
		{
			get
			{
				return columnOffset;
			}
			set
			{
				columnOffset = value;
			}
		}

		public Unit RowOffset
		{
			get
			{
				return rowOffset;
			}
			set
			{
				rowOffset = value;
			}
		}
	}
}
