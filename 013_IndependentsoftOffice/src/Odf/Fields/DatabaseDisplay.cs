/*
 * Models a database-display text field that names a database, table, table type, column and data
 * style, plus the displayed text. Parse fills these from the reader's current element, Clone
 * copies all six fields, and ToString writes a text:database-display element. String attributes
 * are written only when not null. The table type is written only when it differs from
 * TableType.None, which is also what an absent or empty table-type attribute leaves.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class DatabaseDisplay: Field
    {
        private string name;
        private string tableName;
        private string columnName;
        private string style;
        /// <summary>
        /// TableType.None means no table type. It is exposed through the TableType property and
        /// stops text:table-type from being written in ToString.
        /// </summary>
        private TableType displayType = TableType.None;
        private string value;

        public DatabaseDisplay()
        {

        }
              
        internal DatabaseDisplay(XmlTextReaderImpl reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReaderImpl reader)
        {
            string endElementName = "text:database-display";

            // Attributes are read before ReadString, because GetAttribute reads from the node the
            // reader currently sits on.
            name = reader.Reader.GetAttribute("database-name", OdfNamespace.TEXT);
            tableName = reader.Reader.GetAttribute("table-name", OdfNamespace.TEXT);
            columnName = reader.Reader.GetAttribute("column-name", OdfNamespace.TEXT);
            // The data style comes from the style namespace; the other names come from the text
            // namespace.
            style = reader.Reader.GetAttribute("data-style-name", OdfNamespace.STYLE);

            string typeAttribute = reader.Reader.GetAttribute("table-type", OdfNamespace.TEXT);

            // Only a non-empty attribute goes through OdfConvert.ToTableType.
            if (typeAttribute != null && typeAttribute.Length > 0)
            {
                displayType = OdfConvert.ToTableType(typeAttribute);
            }

            value = reader.ReadString();

            // Moves through nodes until it finds an end or empty element with local name
            // endElementName in the text namespace.
            while (true)
            {
                if (reader.Reader.LocalName == endElementName && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new deep copy on DatabaseDisplay.
        /// </summary>
        /// <returns>A deep copy of DatabaseDisplay.</returns>
        public DatabaseDisplay Clone()
        {
            DatabaseDisplay databaseDisplay = new DatabaseDisplay();
            databaseDisplay.columnName = columnName;
            databaseDisplay.name = name;
            databaseDisplay.style = style;
            databaseDisplay.tableName = tableName;
            databaseDisplay.displayType = displayType;
            databaseDisplay.value = value;

            return databaseDisplay;
        }

        internal override Field CloneOLD()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes are written in the order database-name, table-name, table-type, column-name,
        /// data-style-name, which is not the order Parse reads them. Example: Name "db", TableName
        /// "t", TableType None and ColumnName "c" give &lt;text:database-display
        /// text:database-name="db" text:table-name="t" text:column-name="c"&gt;, then the value and
        /// the closing tag.
        /// </summary>
        public override string ToString()
        {
            string xml = "<text:database-display";

            if (name != null)
            {
                xml = xml + " text:database-name=\"" + XmlHelper.ToXmlString(name) + "\"";
            }

            if (tableName != null)
            {
                xml = xml + " text:table-name=\"" + XmlHelper.ToXmlString(tableName) + "\"";
            }

            if (displayType != TableType.None)
            {
                xml = xml + " text:table-type=\"" + OdfConvert.ToString(displayType) + "\"";
            }

            if (columnName != null)
            {
                xml = xml + " text:column-name=\"" + XmlHelper.ToXmlString(columnName) + "\"";
            }

            if (style != null)
            {
                xml = xml + " style:data-style-name=\"" + XmlHelper.ToXmlString(style) + "\"";
            }

            xml = xml + ">";

            if (value != null)
            {
                xml = xml + XmlHelper.ToXmlString(value);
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
            get { return displayType; }
            set { displayType = value; }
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
            get { return value; }
            set { this.value = value; }
        }
    }
}
