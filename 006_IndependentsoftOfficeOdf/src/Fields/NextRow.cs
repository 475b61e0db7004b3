/*
 * Models the ODF text:database-next field, which names a database, a table and its type, and holds
 * a condition plus displayed text. The reader constructor reads these attributes from the start
 * tag, converting table-type through EnumUtil. It then takes the content with reader.ReadString
 * and moves to the closing database-next tag. ToString converts the enum back through EnumUtil and
 * writes the attributes in a fixed order. Clone copies all five fields.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents go to next row field.
    /// </summary>
    public class NextRow : Field
    {
        private string name;
        private string tableName;
        /// <summary>
        /// Left at the enum's default value when the table-type attribute is missing or empty.
        /// </summary>
        private TableType tableType;
        private string condition;
        /// <summary>
        /// Displayed text of the element, separate from the attribute values.
        /// </summary>
        private string val;

        /// <summary>
        /// Creates a new NextRow instance.
        /// </summary>
        public NextRow()
        {
        }

        /// <summary>
        /// The reader must sit on the opening database-next tag, since every attribute is read from
        /// the current node.
        /// </summary>
        internal NextRow(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "database-next";

            // All four attributes are looked up in the text namespace; a missing one leaves its
            // field null, or the enum at its default.
            name = reader.XmlReader.GetAttribute("database-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            tableName = reader.XmlReader.GetAttribute("table-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string attribute = reader.XmlReader.GetAttribute("table-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Only non-empty text is handed to EnumUtil.ParseTableType, which maps the string to a
            // TableType.
            if (attribute != null && attribute.Length > 0)
            {
                tableType = EnumUtil.ParseTableType(attribute);
            }

            // The content is read before the loop; the loop then only positions the reader at the
            // closing tag.
            val = reader.ReadString();

            while (true)
            {
                // Stops on the closing database-next tag, or at once when the element is
                // self-closing.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each call builds a fresh empty list; the field carries no child content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new NextRow Clone()
        {
            // The strings are immutable and the enum is a value, so the copy is independent of the
            // source.
            return new NextRow()
            {
                condition = condition,
                name = name,
                tableName = tableName,
                tableType = tableType,
                val = val,
            };
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Returns current object as XML.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Output order is database-name, table-name, table-type, then condition. A null name
            // or condition is left out.
            if (name != null)
            {
                attributes += " text:database-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // table-name is written even when tableName is null, as an empty attribute:
            // text:table-name="".
            attributes += " text:table-name=\"" + (tableName != null ? Util.EncodeEscapeCharacters(tableName) : "") + "\"";

            // Only a type other than TableType.None is written, converted back to text by the
            // EnumUtil.ParseTableType overload.
            if (tableType != TableType.None)
            {
                attributes += " text:table-type=\"" + EnumUtil.ParseTableType(tableType) + "\"";
            }

            // A null condition is omitted, while an empty one is written as text:condition="".
            if (condition != null)
            {
                attributes += " text:condition=\"" + Util.EncodeEscapeCharacters(condition) + "\"";
            }

            string element = "<text:database-next" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:database-next>";

            return element;
        }
        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets tableName.
        /// </summary>
        public string TableName
        {
            get
            {
                return tableName;
            }

            set
            {
                tableName = value;
            }
        }

        /// <summary>
        /// Gets or sets tableType.
        /// </summary>
        public TableType TableType
        {
            get
            {
                return tableType;
            }

            set
            {
                tableType = value;
            }
        }

        /// <summary>
        /// Gets or sets condition.
        /// </summary>
        public string Condition
        {
            get
            {
                return condition;
            }

            set
            {
                condition = value;
            }
        }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
    }
}
