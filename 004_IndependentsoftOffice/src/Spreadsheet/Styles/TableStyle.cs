using System.Collections;
using System.Collections.Generic;
using System.Xml;

///NameSpace Independentsoft.Office.Spreadsheet.Styles
#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Defines custom table style object model.(SML)
    /// </summary>
    public class TableStyle
    {
        private string name;
        private bool pivot = true;
        private bool table = true;
        private IList<TableStyleElement> elements = new List<TableStyleElement>();

        /// <summary>
        /// Constructor
        /// </summary>
        public TableStyle()
        {

        }

        internal TableStyle(InternalXmlReader reader, StyleSheet styleSheet)
        {
            Parse(reader, styleSheet);
        }

        /// <summary>
        /// The reader is positioned on the tableStyle start tag. Reading stops at its end tag, or
        /// right away if the element is empty.
        /// </summary>
        private void Parse(InternalXmlReader reader, StyleSheet styleSheet)
        {
            string name1 = "tableStyle";

            string nameString = reader.XmlReader.GetAttribute("name");
            string pivotString = reader.XmlReader.GetAttribute("pivot");
            string tableString = reader.XmlReader.GetAttribute("table");

            if (nameString != null)
            {
                name = nameString;
            }
            
            // An attribute that is missing or empty leaves the flag true.
            if (pivotString != null && pivotString.Length > 0)
            {
                pivot = SpreadsheetEnumUtil.ParseBoolean(pivotString);
            }

            if (tableString != null && tableString.Length > 0)
            {
                table = SpreadsheetEnumUtil.ParseBoolean(tableString);
            }
            
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableStyleElement" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    TableStyleElement element = new TableStyleElement(reader, styleSheet);
                    elements.Add(element);
                }

                if (reader.XmlReader.LocalName == name1 && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates clone of custom table style object.
        /// </summary>
        /// <returns>A custom table style object that is a clone of the current instance.</returns>
        public TableStyle Clone()
        {
            TableStyle tableStyle = new TableStyle();
           
            foreach (TableStyleElement element in elements)
            {
                tableStyle.elements.Add(element.Clone());
            }

            tableStyle.name = name;
            tableStyle.pivot = pivot;
            tableStyle.table = table;
            return tableStyle;
        }

        /// <summary>
        /// Returns a XML string of the custom table style object.
        /// </summary>
        /// <returns>XML string of the custom table style object</returns>
        public override string ToString()
        {
            // The count attribute always matches the number of elements written.
            string count = " count=\"" + elements.Count.ToString() + "\"";
            string name1 = "";
            string pivot1 = "";
            string table1 = "";

            // Only the false flags are written, so a true flag and a missing attribute produce the
            // same output.
            if (name != null)
            {
                name1 = " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (!pivot)
            {
                pivot1 = " pivot=\"0\"";
            }

            if (!table)
            {
                table1 = " table=\"0\"";
            }

            string value = "<tableStyle" + count + name1 + pivot1 + table1 + ">";

            for (int i = 0; i < elements.Count; i++)
            {
                value += elements[i].ToString();
            }
            
            value += "</tableStyle>";
            return value;
        }

        /// <summary>
        /// Table style elements collection.
        /// </summary>
        public IList<TableStyleElement> Elements
        {
            get { return elements; }
        }

        /// <summary>
        /// Table style name.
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
        /// If this custom style may be used for a PivotTable.
        /// </summary>
        public bool Pivot
        {
            get
            {
                return pivot;
            }

            set
            {
                pivot = value;
            }
        }

        /// <summary>
        /// If this custom style may be used for a table.
        /// </summary>
        public bool Table
        {
            get
            {
                return table;
            }

            set
            {
                table = value;
            }
        }
    }
}
#pragma warning restore 1591
