/*
 * Holds a table grid's ordered column widths: it parses them from a tblGrid element, deep-copies
 * them, and writes one gridCol per column back inside a:tblGrid.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing.Tables
{
    public class TableGrid
    {
        /// <summary>
        /// Columns returns this list itself, and its order is the output order.
        /// </summary>
        IList<TableGridColumn> columns = new List<TableGridColumn>();

        public TableGrid()
        {
        }

        internal TableGrid(XmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// gridCol needs no sub-parser because its only data is the w attribute. A gridCol with a
        /// missing or empty w keeps a null width.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            string endElement = "tblGrid";

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "gridCol" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    TableGridColumn column = new TableGridColumn();

                    string valString = reader.GetAttribute("w");
                    if (valString != null && valString.Length > 0)
                    {
                        column.Width = new Unit(valString);
                    }

                    columns.Add(column);
                }

                // Also stops on an empty tblGrid element, which leaves the list empty.
                if (reader.LocalName == endElement && reader.NamespaceURI == Namespaces.DrawingMain && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        public TableGrid Clone()
        {
            TableGrid clone = new TableGrid();

            foreach (TableGridColumn column in columns)
            {
                clone.columns.Add(column.Clone());
            }

            return clone;
        }

        /// <summary>
        /// An empty grid gives &lt;a:tblGrid&gt;&lt;/a:tblGrid&gt;.
        /// </summary>
        public override string ToString()
        {
            string text = "<a:tblGrid>";

            for (int i = 0; i < columns.Count; i++)
            {
                text += columns[i].ToString();
            }

            text += "</a:tblGrid>";

            return text;
        }

        public IList<TableGridColumn> Columns
        {
            get { return columns; }
        }
    }
}
