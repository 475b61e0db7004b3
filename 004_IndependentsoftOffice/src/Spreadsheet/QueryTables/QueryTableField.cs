/*
 * Holds one field of a query table's field list, read from and written as a "queryTableField"
 * element whose attributes map onto the fields. The internal constructor parses from a reader
 * shared with QueryTableRefresh and leaves it on this element's end so that the parent's loop can
 * go on. ToString writes a self-closing element carrying only the attributes that differ from the
 * initial values. Clone copies all seven values.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.QueryTables
{
    public class QueryTableField
    {
        /// <summary>
        /// -1 means the id attribute was not present, and ToString writes the id only when it is 0
        /// or greater. tableColumnID follows the same rule.
        /// </summary>
        private int id = -1;
        private int tableColumnID = -1;
        private bool isClippedColumn;
        private bool isDataBoundColumn;
        private bool fillFormulaOnRefresh;
        private string name;
        private bool containsRowNumbers;

        public QueryTableField()
        {
        }

        internal QueryTableField(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// All attributes are read while the reader is still on the start element. Absent or empty
        /// ones leave the initial values in place, and a non-integer id or tableColumnId throws
        /// from int.Parse.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "queryTableField";
            this.name = reader.XmlReader.GetAttribute("name");

            string clipped = reader.XmlReader.GetAttribute("clipped");
            string dataBound = reader.XmlReader.GetAttribute("dataBound");
            string fillFormulas = reader.XmlReader.GetAttribute("fillFormulas");
            string id = reader.XmlReader.GetAttribute("id");
            string rowNumbers = reader.XmlReader.GetAttribute("rowNumbers");
            string tableColumnId = reader.XmlReader.GetAttribute("tableColumnId");

            if (clipped != null && clipped.Length > 0)
            {
                this.isClippedColumn = SpreadsheetEnumUtil.ParseBoolean(clipped);
            }

            if (dataBound != null && dataBound.Length > 0)
            {
                this.isDataBoundColumn = SpreadsheetEnumUtil.ParseBoolean(dataBound);
            }

            if (fillFormulas != null && fillFormulas.Length > 0)
            {
                this.fillFormulaOnRefresh = SpreadsheetEnumUtil.ParseBoolean(fillFormulas);
            }

            if (id != null && id.Length > 0)
            {
                this.id = int.Parse(id);
            }

            if (rowNumbers != null && rowNumbers.Length > 0)
            {
                this.containsRowNumbers = SpreadsheetEnumUtil.ParseBoolean(rowNumbers);
            }

            if (tableColumnId != null && tableColumnId.Length > 0)
            {
                this.tableColumnID = int.Parse(tableColumnId);
            }

            // A self-closing element ends the loop at once. Otherwise the reader advances to the
            // queryTableField end tag, passing over any children, so the caller resumes right
            // after this field.
            while (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public QueryTableField Clone()
        {
            QueryTableField clone = new QueryTableField();
            clone.isClippedColumn = this.isClippedColumn;
            clone.isDataBoundColumn = this.isDataBoundColumn;
            clone.fillFormulaOnRefresh = this.fillFormulaOnRefresh;
            clone.id = id;
            clone.name = this.name;
            clone.containsRowNumbers = this.containsRowNumbers;
            clone.tableColumnID = this.tableColumnID;

            return clone;
        }

        /// <summary>
        /// Writes the attributes in the order id, name, dataBound, rowNumbers, fillFormulas,
        /// clipped, tableColumnId. Example: id 2, name "Amount", dataBound true and tableColumnID 2
        /// gives &lt;queryTableField id="2" name="Amount" dataBound="1" tableColumnId="2"/&gt;.
        /// False flags are left out, so an explicit "0" read from input is not written back.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (this.id > -1)
            {
                attributes += " id=\"" + this.id.ToString() + "\"";
            }

            // The name is escaped by Util.EncodeEscapeCharacters, and a null name leaves the
            // attribute out.
            if (this.name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(this.name) + "\"";
            }

            if (this.isDataBoundColumn)
            {
                attributes += " dataBound=\"1\"";
            }

            if (this.containsRowNumbers)
            {
                attributes += " rowNumbers=\"1\"";
            }

            if (this.fillFormulaOnRefresh)
            {
                attributes += " fillFormulas=\"1\"";
            }

            if (this.isClippedColumn)
            {
                attributes += " clipped=\"1\"";
            }

            if (this.tableColumnID > -1)
            {
                attributes += " tableColumnId=\"" + this.tableColumnID.ToString() + "\"";
            }

            return "<queryTableField" + attributes + "/>";
        }

        /// <summary>
        /// Read from and written to the clipped attribute.
        /// </summary>
        public bool IsClippedColumn
        {
            get
            {
                return this.isClippedColumn;
            }

            set
            {
                this.isClippedColumn = value;
            }
        }

        /// <summary>
        /// Read from and written to the dataBound attribute.
        /// </summary>
        public bool IsDataBoundColumn
        {
            get
            {
                return this.isDataBoundColumn;
            }

            set
            {
                this.isDataBoundColumn = value;
            }
        }

        /// <summary>
        /// Read from and written to the fillFormulas attribute.
        /// </summary>
        public bool FillFormulaOnRefresh
        {
            get
            {
                return this.fillFormulaOnRefresh;
            }

            set
            {
                this.fillFormulaOnRefresh = value;
            }
        }

        public int ID
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        public string Name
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

        /// <summary>
        /// Read from and written to the rowNumbers attribute.
        /// </summary>
        public bool ContainsRowNumbers
        {
            get
            {
                return this.containsRowNumbers;
            }

            set
            {
                this.containsRowNumbers = value;
            }
        }

        public int TableColumnID
        {
            get
            {
                return this.tableColumnID;
            }

            set
            {
                this.tableColumnID = value;
            }
        }
    }
}
