/*
 * Models the field read from and written as text:database-row-number, holding a database name,
 * table name, table type, condition, row number and displayed text. Parse reads the attributes
 * from the current element, converting table-type through EnumUtil and value through
 * Util.ParseInteger only when they are non-empty, then advances the reader to the element's end.
 * The row number uses -1 to mean unset, so ToString writes text:value only for zero or above. As
 * in the other database fields, table-name is always written, empty when unset.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class DisplayRow : Field
    {			
        public DisplayRow()
        {
        }

        /// <summary>
        /// Reads attributes from the current node, so the reader must be on the database-row-number
        /// start element.
        /// </summary>
        internal DisplayRow(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "database-row-number";

			name = reader.XmlReader.GetAttribute("database-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			tableName = reader.XmlReader.GetAttribute("table-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string tableTypeText = reader.XmlReader.GetAttribute("table-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string valueText = reader.XmlReader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (tableTypeText != null && tableTypeText.Length > 0)
			{
				tableType = EnumUtil.ParseTableType(tableTypeText);
			}

			// An absent or empty value attribute leaves rowNumber at -1, the unset marker.
			if (valueText != null && valueText.Length > 0)
			{
				rowNumber = Util.ParseInteger(valueText);
			}

			val = reader.ReadString();

			while (true)
			{
				// Halts on the database-row-number end tag, or at once for a self-closing element.
				if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

		private string name;
		private string tableName;
		private TableType tableType;
		private string condition;
		/// <summary>
		/// -1 means no row number; ToString treats any negative value as unset.
		/// </summary>
		private int rowNumber = -1;
		private string val;

		/// <summary>
		/// All six values are copied; the parent is not.
		/// </summary>
		public DisplayRow Clone()
        {
			return new DisplayRow
			{
				condition = condition,
				name = name,
				rowNumber = rowNumber,
				tableName = tableName,
				tableType = tableType,
				val=val
			};
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			string areaProperies = "";

			if (name != null)
			{
				areaProperies = areaProperies + " text:database-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// Always emitted, as an empty value when tableName is null.
			areaProperies = areaProperies + " text:table-name=\"" + (tableName == null ? "" : Util.EncodeEscapeCharacters(tableName)) + "\"";

			// NotSet keeps table-type out of the output.
			if (tableType != TableType.NotSet)
			{
				areaProperies = areaProperies + " text:table-type=\"" + EnumUtil.ParseTableType(tableType) + "\"";
			}

			if (condition!=null)
			{
				areaProperies = areaProperies + " text:condition=\"" + Util.EncodeEscapeCharacters(condition) + "\"";
			}

			// RowNumber 0 gives text:value="0", while -1 or -5 writes no attribute, so a negative
			// row number cannot be written.
			if (rowNumber > -1)
			{
				areaProperies = areaProperies + " text:value=\"" + rowNumber.ToString() + "\"";
			}

			// Attribute order is database-name, table-name, table-type, condition, value.
			string
			xml = "<text:database-row-number" + areaProperies + ">";

			if (val != null)
			{
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:database-row-number>";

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
			// No range check; a negative value is stored and later behaves as unset.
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
