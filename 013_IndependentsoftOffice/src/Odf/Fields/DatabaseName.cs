/*
 * Models a database-name field that names a database, a table in it, that table's type and the
 * displayed text. Parse copies text:database-name and text:table-name as they are, and converts
 * text:table-type through OdfConvert only when it is non-empty. It then reads the text and leaves
 * the reader on the closing node. ToString writes back only the attributes that are set, and
 * TableType.None means no table-type attribute.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class DatabaseName: Field
    {
        private string name;
        private string tableName;
        /// <summary>
        /// Exposed through the TableType property. None means the text:table-type attribute was
        /// missing or empty, or was never set.
        /// </summary>
        private TableType displayType = TableType.None;
        private string value;

        public DatabaseName()
        {

        }

        internal DatabaseName(XmlTextReaderImpl reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReaderImpl reader)
        {
            string endElementName = "database-name";

            // Both names are kept exactly as returned. A null result is later skipped by ToString,
            // while an empty string is written as an empty attribute.
            name = reader.Reader.GetAttribute("database-name", OdfNamespace.TEXT);
            tableName = reader.Reader.GetAttribute("table-name", OdfNamespace.TEXT);

            string typeAttribute = reader.Reader.GetAttribute("table-type", OdfNamespace.TEXT);

            if (typeAttribute != null && typeAttribute.Length > 0)
            {
                displayType = OdfConvert.ToTableType(typeAttribute);
            }

            value = reader.ReadString();

            // Stop on the database-name end tag in the text namespace, or on the start tag when it
            // is self-closing, so the caller continues after this field.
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
            // A new empty list on each call, because the field has no child content elements.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new deep copy on DatabaseName.
        /// </summary>
        /// <returns>A deep copy of DatabaseName.</returns>
        public DatabaseName Clone()
        {
            // All four fields are strings or an enum, so copying the values gives a fully
            // independent field.
            DatabaseName databaseName = new DatabaseName();
            databaseName.name = name;
            databaseName.tableName = tableName;
            databaseName.displayType = displayType;
            databaseName.value = value;

            return databaseName;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "<text:database-name";

            // Attributes always come in the order database-name, table-name, table-type. Example:
            // tableName null, TableType.None and value null give only the text:database-name
            // attribute, then ></text:database-name>.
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

            xml = xml + ">";

            if (value != null)
            {
                xml = xml + XmlHelper.ToXmlString(value);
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

        /// <summary>
        /// Reads and writes the displayType field. This is the same value that Parse takes from
        /// text:table-type and ToString writes back to it.
        /// </summary>
        public TableType TableType
        {
            get { return displayType; }
            set { displayType = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
