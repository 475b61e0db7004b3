/*
 * Models a text:database-row-select element with a database name, table name, table type,
 * condition, row number and text content. Parsing reads each attribute from the text namespace,
 * converts table type and row number only when they are non-empty, stores the text, and then moves
 * the shared reader to the element's end. ToString rebuilds the element. Table-name is written on
 * every call, while the other attributes are written only when set.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class SelectRow : Field
	{
		private string name;
		private string tableName;
		private TableType tableType;
		private string condition;
		/// <summary>
		/// -1 marks a missing row-number attribute. ToString writes the attribute only above -1, so
		/// row 0 is written.
		/// </summary>
		private int rowNumber = -1;
		private string val;

		public SelectRow()
		{
		}
		
		internal SelectRow(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startElementName = "database-row-select";
			
			name = reader.XmlReader.GetAttribute("database-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			tableName = reader.XmlReader.GetAttribute("table-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string tableTypeValue = reader.XmlReader.GetAttribute("table-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string rowNumberString = reader.XmlReader.GetAttribute("row-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// When the attribute is empty or absent, tableType keeps the enum's default value.
			if (tableTypeValue != null && tableTypeValue.Length > 0)
			{
				tableType = EnumUtil.ParseTableType(tableTypeValue);
			}

			// A missing or empty row-number leaves rowNumber at -1.
			if (rowNumberString != null && rowNumberString.Length > 0)
			{
				rowNumber = Util.ParseInteger(rowNumberString);
			}

			val = reader.ReadString();

			// Tests the current node before each Read and stops on this element's end tag, or on
			// the element itself when it is empty.
			while (true)
			{
				if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}

		public override IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public SelectRow Clone()
		{
			SelectRow clone = new SelectRow();
			clone.condition = condition;
			clone.name = name;
			clone.rowNumber = rowNumber;
			clone.tableName = tableName;
			clone.tableType = tableType;
			clone.val = val;

			return clone;
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string values = "";
			if (name != null)
			{
				values += " text:database-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
			// Written even when tableName is null, giving table-name="" in that case.
			values += " text:table-name=\"" + (tableName != null ? Util.EncodeEscapeCharacters(tableName) : "") + "\"";
			// TableType.None omits the attribute; other values are converted back to text by
			// EnumUtil.ParseTableType.
			if (tableType != TableType.None)
			{
				values += " text:table-type=\"" + EnumUtil.ParseTableType(tableType) + "\"";
			}
			if (condition != null)
			{
				values += " text:condition=\"" + Util.EncodeEscapeCharacters(condition) + "\"";
			}
			// Example: the default -1 writes nothing, while 0 writes row-number="0".
			if (rowNumber > -1)
			{
				values += " text:row-number=\"" + rowNumber.ToString() + "\"";
			}

			string xml = "<text:database-row-select" + values + ">";
			if (val != null)
			{
				xml += Util.EncodeEscapeCharacters(val);
			}
			xml += "</text:database-row-select>";

			return xml;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string TableName
		{
			get { return tableName; }
			set { tableName = value; }
		}

		public TableType TableType
		{
			get { return tableType; }
			set { tableType = value; }
		}

		public string Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		public int RowNumber
		{
			get { return rowNumber; }
			set { rowNumber = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
