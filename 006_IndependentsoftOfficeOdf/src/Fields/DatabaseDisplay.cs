/*
 * Models a text:database-display field, which names a database, table and column along with a data
 * style and the text shown for it. Parse copies the attributes and the element text, turning
 * table-type into a TableType through EnumUtil, then advances the reader to the element's end.
 * ToString writes the values back; table-name and column-name are written every time, with an
 * empty value when unset, while database-name, table-type and data style appear only when set.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class DatabaseDisplay : Field
    {			
        public DatabaseDisplay()
        {
        }

        /// <summary>
        /// Attributes come from the reader's current node, so it must be on the database-display
        /// start element.
        /// </summary>
        internal DatabaseDisplay(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "database-display";

			name = reader.XmlReader.GetAttribute("database-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			tableName = reader.XmlReader.GetAttribute("table-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			columnName = reader.XmlReader.GetAttribute("column-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			string tableTypeText = reader.XmlReader.GetAttribute("table-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// A missing or empty table-type leaves tableType at its field default instead of
			// calling the parser.
			if (tableTypeText != null && tableTypeText.Length > 0)
			{
				tableType = EnumUtil.ParseTableType(tableTypeText);
			}

			val = reader.ReadString();

			while (true)
			{
				// Advances until this element's end tag, or stops at once for a self-closing
				// element, so the caller resumes after the field.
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
		private string columnName;
		private string style;
		private string val;

		/// <summary>
		/// All six values are copied; the parent is not, so the copy starts detached.
		/// </summary>
		public DatabaseDisplay Clone()
        {
			return new DatabaseDisplay
			{
				columnName = columnName,
				name = name,
				style = style,
				tableName = tableName,
				tableType = tableType,
				val = val
			};
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Attribute order is database-name, table-name, table-type, column-name,
			// data-style-name; with only ColumnName "Price" set the start tag is
			// <text:database-display text:table-name="" text:column-name="Price">.
			string areaProperies = "";

			if (name!=null)
			{
				areaProperies = areaProperies + " text:database-name=\""+ Util.EncodeEscapeCharacters(name) +"\"";
			}

			// Written even when tableName is null, as an empty value, so the attribute is always
			// present in the output.
			areaProperies = areaProperies + " text:table-name=\"" + (tableName == null ? "" :Util.EncodeEscapeCharacters(tableName)) + "\"";

			// TableType.NotSet marks an unset type and suppresses the attribute; any other value
			// is turned back into text by EnumUtil.
			if (tableType != TableType.NotSet)
			{
				areaProperies = areaProperies + " text:table-type=\"" + EnumUtil.ParseTableType(tableType) + "\"";
			}

			// Like table-name, this attribute is always emitted, empty when columnName is null.
			areaProperies = areaProperies + " text:column-name=\"" + (columnName == null ? "" : Util.EncodeEscapeCharacters(columnName)) + "\"";
			
			if (style!=null)
			{
				areaProperies = areaProperies + " style:data-style-name=\""+ Util.EncodeEscapeCharacters(style) +"\"";
			}

			string
			xml = "<text:database-display" + areaProperies + ">";

			if (val != null)
			{
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:database-display>";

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

		public string ColumnName
		{
			get { return columnName; }
			set { columnName = value; }
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
