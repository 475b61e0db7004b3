/*
 * Models a text:database-name field carrying a database name, table name, table type and displayed
 * text. Parse reads these from the current element, converts table-type to a TableType only when
 * the attribute is non-empty, then moves the reader to the element's end. ToString rebuilds the
 * element, always including table-name and including the other attributes only when set.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Fields;

namespace Independentsoft.Office.Odf.Fields
{
	public class DatabaseName : Field
    {			
        public DatabaseName()
        {
        }

        /// <summary>
        /// Expects the reader on the database-name start element, since GetAttribute reads the
        /// current node.
        /// </summary>
        internal DatabaseName(InternalXmlReader reader)
        {            
            Parse(reader);        
        }

        private void Parse(InternalXmlReader reader)
        {
			string endElementName = "database-name";

			name = reader.XmlReader.GetAttribute("database-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			tableName = reader.XmlReader.GetAttribute("table-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string tableTypeText = reader.XmlReader.GetAttribute("table-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (tableTypeText != null && tableTypeText.Length > 0)
			{
				tableType = EnumUtil.ParseTableType(tableTypeText);
			}

			val = reader.ReadString();

			while (true)
			{
				// Ends on the element's own end tag, or on the element itself when it is
				// self-closing, so following content is not consumed.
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
		private string val;

		/// <summary>
		/// Produces an independent field with the same four values and no parent.
		/// </summary>
		public DatabaseName Clone()
        {
			return new DatabaseName
			{
				name = name,
				tableName = tableName,
				tableType= tableType,
				val=val
			};
		}

		internal override Field CloneField()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Database name is written only when non-null; table-name follows and is always
			// present; table-type is last and skipped for NotSet.
			string areaProperies = "";

			if (name != null)
			{
				areaProperies = areaProperies + " text:database-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// A null tableName becomes an empty attribute value, so Name "Sales" alone yields
			// text:database-name="Sales" text:table-name="".
			areaProperies = areaProperies + " text:table-name=\"" + (tableName == null ? "" : Util.EncodeEscapeCharacters(tableName)) + "\"";

			if (tableType!=TableType.NotSet)
			{
				areaProperies = areaProperies + " text:table-type=\"" + EnumUtil.ParseTableType(tableType) + "\"";
			}

			string
			xml = "<text:database-name" + areaProperies + ">";

			if (val != null)
			{
				// The displayed text is escaped before being placed between the tags.
				xml = xml + Util.EncodeEscapeCharacters(val);
			}

			xml = xml + "</text:database-name>";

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

		public string Value
		{
			get { return val; }
			set { val = value; }
		}
	}
}
