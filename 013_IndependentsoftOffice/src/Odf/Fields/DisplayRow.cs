/*
 * Models an ODF text:display-row field. Parse copies the name, table name, table type, condition,
 * row number and character content of a text:display-row element into fields, and ToString writes
 * the same set back as a text:display-row element. Table type uses TableType.None and row number
 * uses -1 to mean "not set", and in that state ToString leaves the attribute out. Clone copies all
 * six fields into a new instance, which CloneField returns through the Field base type.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    public class DisplayRow : Field
    {
        private string name;
        private string tableName;
        /// <summary>
        /// None marks an unset table type; Parse changes it only when text:table-type is present
        /// and non-empty, and ToString skips the attribute while it stays None.
        /// </summary>
        private TableType tableType = TableType.None;
        private string condition;
        /// <summary>
        /// -1 means no row number; any value of 0 or more is written as text:value, so a row number
        /// of 0 is kept.
        /// </summary>
        private int rowNumber = -1;
        /// <summary>
        /// Character content of the element, kept apart from the numeric row number stored in the
        /// text:value attribute.
        /// </summary>
        private string value;

        public DisplayRow()
        { 
        
        }

        /// <summary>
        /// The reader must be on the text:display-row start element; Parse leaves it at that
        /// element's end.
        /// </summary>
        internal DisplayRow(XmlReader reader)
        {
           Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string elementName = "display-row";

            this.name = reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            this.tableName = reader.GetAttribute("table-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            this.condition = reader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string tableTypeAttribute = reader.GetAttribute("table-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            // Parse reads the row number from text:value, the same attribute that ToString
            // writes, so a written number reads back.
            string rowNumberAttribute = reader.GetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Empty strings are skipped, so the converter only sees real text and the default None
            // stays otherwise.
            if (tableTypeAttribute != null && tableTypeAttribute.Length > 0)
            {
                tableType = OdfConverter.ToTableType(tableTypeAttribute);
            }

            // Without a usable attribute, rowNumber remains -1, which ToString treats as absent.
            if (rowNumberAttribute != null && rowNumberAttribute.Length > 0)
            {
                this.rowNumber = Converter.ToInt(rowNumberAttribute);
            }

            // Reads the character content only after every attribute, since ReadString moves the
            // reader off the start tag.
            this.value = reader.ReadString();

            // Advances until the reader is on this element's end tag, or on an empty display-row
            // element, so reading resumes just past the field.
            while (true)
            {
                if (reader.LocalName == elementName && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }
       

        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public DisplayRow Clone()
        {
            DisplayRow displayRow = new DisplayRow();

            displayRow.condition = condition;
            displayRow.name = name;
            displayRow.rowNumber = rowNumber;
            displayRow.tableName = tableName;
            displayRow.tableType = tableType;
            displayRow.value = value;

            return displayRow;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes are appended in a fixed order, each only when set. String attributes go
        /// through Converter.ToXmlStringValue, while the table type goes through
        /// OdfConverter.ToString.
        /// </summary>
        public override string ToString()
        {
            string text = "";

            string tag = "<text:display-row";

            if (name != null)
            {
                tag = tag + " text:name=\"" + Converter.ToXmlStringValue(name) + "\"";
            }
            if (tableName != null)
            {
                tag = tag + " text:table-name=\"" + Converter.ToXmlStringValue(tableName) + "\"";
            }
            if (tableType != TableType.None)
            {
                tag = tag + " text:table-type=\"" + OdfConverter.ToString(tableType) + "\"";
            }
            if (condition != null)
            {
                tag = tag + " text:condition=\"" + Converter.ToXmlStringValue(condition) + "\"";
            }
            // Example: a RowNumber of 3 adds text:value="3", while -1 adds nothing, and reading
            // that output back leaves rowNumber at -1.
            if (rowNumber > -1)
            {
                tag = tag + " text:value=\"" + rowNumber.ToString() + "\"";
            }

            // An explicit end tag follows even when value is null, so an empty field is written in
            // long form.
            text = tag + ">";

            if (value != null)
            {
                text += Converter.ToXmlStringValue(value);
            }
          
            text += "</text:display-row>";
            return text;
        }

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

        public int RowNumber
        {
            get
            {
                return rowNumber;
            }
            set
            {
                rowNumber = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
