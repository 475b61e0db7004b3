/*
 * Holds a text:row-select field made of a database name, table name, table type, condition, row
 * number and the element's text. The internal constructor reads these from an InputStore,
 * converting the table type and row number through OdfConverter, and leaves the reader on the
 * element's end. ToString writes back only the attributes that differ from their unset defaults of
 * null, TableType.None and -1. Clone copies all six fields into a new instance that CloneInternal
 * returns to the base Field.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a row select field.
    /// </summary>
    public class SelectRow : Field
    {
        /// <summary>
        /// Holds the text:database-name attribute, both when parsing and in ToString.
        /// </summary>
        private string name;
        private string tableName;
        /// <summary>
        /// TableType.None marks an unset type. Parse replaces it only for a non-empty attribute,
        /// and ToString omits the attribute while the value is None.
        /// </summary>
        private TableType tableType = TableType.None;
        private string condition;
        /// <summary>
        /// -1 marks an unset row number. ToString writes text:row-number only when the value is
        /// above -1, so 0 is written as row-number="0", while -1 or any lower value leaves the
        /// attribute out.
        /// </summary>
        private int rowNumber = -1;
        private string value;

        /// <summary>
        /// Gets or sets column name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets table name.
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// Gets or sets table type.
        /// </summary>
        public TableType TableType
        {
            get { return tableType; }
            set { tableType = value; }
        }

        /// <summary>
        /// Gets or sets condition.
        /// </summary>
        public string Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        /// <summary>
        /// Gets or sets row number.
        /// </summary>
        public int RowNumber
        {
            get { return rowNumber; }
            set { rowNumber = value; }
        }

        /// <summary>
        /// Gets or sets row select field value.
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Initializes a new instance of the SelectRow class.
        /// </summary>
        public SelectRow()
        {
        }

        internal SelectRow(InputStore store)
        {
            Parse(store);
        }

        private void Parse(InputStore store)
        {
            name = store.reader.GetAttribute("database-name", OdfSchema.Text);
            tableName = store.reader.GetAttribute("table-name", OdfSchema.Text);
            string attribute = store.reader.GetAttribute("table-type", OdfSchema.Text);

            if (attribute != null && attribute.Length > 0)
            {
                tableType = OdfConverter.ToTableType(attribute);
            }

            condition = store.reader.GetAttribute("condition", OdfSchema.Text);

            // The same local is reused for the row-number attribute. An absent or empty value
            // keeps the -1 default instead of reaching OdfConverter.ToInt.
            attribute = store.reader.GetAttribute("row-number", OdfSchema.Text);

            if (attribute != null && attribute.Length > 0)
            {
                rowNumber = OdfConverter.ToInt(attribute);
            }

            value = store.GetString();

            // Steps the reader forward until it sits on a text:row-select end tag or a
            // self-closing text:row-select element, so the caller continues after this field.
            while (true)
            {
                if (store.reader.LocalName == "row-select" && store.reader.NamespaceURI == OdfSchema.Text)
                {
                    if (store.reader.NodeType == System.Xml.XmlNodeType.EndElement || store.reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                store.reader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SelectRow.
        /// </summary>
        public SelectRow Clone()
        {
            SelectRow selectRow = new SelectRow();

            selectRow.condition = condition;
            selectRow.name = name;
            selectRow.rowNumber = rowNumber;
            selectRow.tableName = tableName;
            selectRow.tableType = tableType;
            selectRow.value = value;

            return selectRow;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        public override string ToString()
        {
            string outerXml = "";

            if (name != null)
            {
                outerXml += " text:database-name=\"" + OdfConverter.ToXmlString(name) + "\"";
            }

            if (tableName != null)
            {
                outerXml += " text:table-name=\"" + OdfConverter.ToXmlString(tableName) + "\"";
            }

            if (tableType != TableType.None)
            {
                outerXml += " text:table-type =\"" + OdfConverter.ToString(tableType) + "\"";
            }

            if (condition != null)
            {
                outerXml += " text:condition=\"" + OdfConverter.ToXmlString(condition) + "\"";
            }

            if (rowNumber > -1)
            {
                outerXml += " text:row-number=\"" + rowNumber.ToString() + "\"";
            }

            // The opening tag wraps whatever attributes were collected. With database name "db",
            // row number 2 and value "x" the output is <text:row-select text:database-name="db"
            // text:row-number="2">x</text:row-select>.
            outerXml = "<text:row-select" + outerXml + ">";

            if (value != null)
            {
                outerXml += OdfConverter.ToXmlString(value);
            }

            outerXml += "</text:row-select>";

            return outerXml;
        }
    }
}
