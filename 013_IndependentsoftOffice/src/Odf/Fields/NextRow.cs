/*
 * Holds a next-row field: a row name, a table name, a table type, a condition and the field's
 * text. The reader constructor reads the four attributes before the content and then leaves the
 * reader on the element's end. Clone copies all five values, and ToString writes them back as a
 * text:next-row element, leaving out the ones that are unset.
 */
namespace Independentsoft.Office.Odf.Fields
{

    #region NextRow
    /// <summary>This field is not displayed and is only used internally.</summary>
    public class NextRow : Field
    {
        private  string  name ;

        private  string  tableName ;

        /// <summary>
        /// None marks the table type as unset: it stays None when the attribute is missing or
        /// empty, and ToString then writes no text:table-type.
        /// </summary>
        private  TableType  tableType = TableType.None;

        private  string  condition ;

        private  string  value ;

        /// <summary>Initializes a new instance of the <see cref="NextRow"/> class.</summary>
        public NextRow(  )
        {
        }

        /// <summary>Gets the name of the table row.</summary>
        public  string  Name  
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>Gets the name of the table.</summary>
        public  string  TableName  
        {
            get
            {
                return this.tableName;
            }

            set
            {
                this.tableName = value;
            }
        }

        /// <summary>Gets the type of the table for which this table-cell field specifies the name.</summary>
        public  TableType  TableType  
        {
            get
            {
                return this.tableType;
            }

            set
            {
                this.tableType = value;
            }
        }

        /// <summary>Gets the conditional expression that determines whether or not the text insert command is executed for the merged record.</summary>
        public  string  Condition  
        {
            get
            {
                return this.condition;
            }

            set
            {
                this.condition = value;
            }
        }

        /// <summary>Gets the value of the field.</summary>
        public  string  Value  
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

        /// <summary>
        /// Expects the reader on the next-row start tag; each attribute is fetched with
        /// GetAttribute in the text namespace, where a missing one yields null.
        /// </summary>
        internal NextRow( Father  reader )
        {
            {
                {
                    string elementName = "next-row";
                    this.name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    this.tableName = reader.XmlReader.GetAttribute("table-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    // The table type is parsed only when the attribute has text, so an empty
                    // table-type="" keeps the default None rather than being passed to EnumParser.
                    string attribute = reader.XmlReader.GetAttribute("table-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    if (attribute != null && attribute.Length > 0)
                    {
                        this.tableType = EnumParser.ParseTableType(attribute);
                    }
                    this.condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    // Content is read after all attributes, since GetAttribute works on the start
                    // tag and reading the content moves the reader past it.
                    this.value = reader.ReadElementContentAsString();
                    // With && binding tighter than ||, the loop ends only on a next-row node in
                    // the text namespace that is an end tag or an empty element; every other node
                    // is skipped by Read.
                    while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != "urn:oasis:names:tc:opendocument:xmlns:text:1.0" || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && (!reader.XmlReader.IsEmptyElement))
                    {
                        reader.XmlReader.Read();
                    }
                }
            }
        }
        public override System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> GetContentElements()
        {
            // Returns a fresh empty list on each call, because this field has no child content
            // elements to report.
            System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> contentElements = new System.Collections.Generic.List<Independentsoft.Office.Odf.IContentElement>();
            return contentElements;
        }

        /// <summary>Returns a copy of the NextRow element.</summary>
        public NextRow  Clone () 
        {
            NextRow clone = new NextRow();
            clone.condition = condition;
            clone.name = name;
            clone.tableName = tableName;
            // Every field is copied, so the clone gives the same ToString output as its source.
            clone.tableType = tableType;
            clone.value = value;
            return clone;
        }

        internal override Field CloneField()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string returnValue = "";
            {
                string tagProperties = "";
                {
                    // Name, table name, table-type and condition are written with the text:
                    // prefix. Null values are skipped.
                    if (name != null)
                    {
                        tagProperties += " text:name=\"" + Util.ConvertToString(name) + "\"";
                    }

                    if (tableName != null)
                    {
                        tagProperties += " text:table-name=\"" + Util.ConvertToString(tableName) + "\"";
                    }

                    if (tableType != TableType.None)
                    {
                        tagProperties += " text:table-type=\"" + EnumParser.ToString(tableType) + "\"";
                    }

                    if (condition != null)
                    {
                        tagProperties += " text:condition=\"" + Util.ConvertToString(condition) + "\"";
                    }
                }

                // Attribute order is fixed as name, table name, table type, condition. For
                // example, name "r", condition "c", tableType None and value "v" give
                // <text:next-row text:name="r" text:condition="c">v</text:next-row>.
                returnValue += "<text:next-row" + tagProperties + ">";

                if (value != null)
                {
                    returnValue += Util.ConvertToString(value);
                }

                returnValue += "</text:next-row>";
            }

            return returnValue;
        }
    }
    #endregion
}
