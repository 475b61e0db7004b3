/*
 * Models a DrawingML table as a graphic object made of three parts: table properties, an optional
 * column grid and an ordered list of rows. The internal constructor walks an XmlReader and hands
 * each tblPr, tblGrid and tr child to that part's own parser. Clone and ToString visit the parts
 * in the same order: properties, then grid, then rows. The fill, style and flag properties on
 * Table hold no state of their own and forward to the TableProperties instance.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing.Tables
{
    public class Table : GraphicObject
    {
        /// <summary>
        /// Null until it is set or parsed, and Clone and ToString skip it while it is null.
        /// </summary>
        TableGrid grid;
        /// <summary>
        /// Rows returns this list itself, so callers add and remove rows on it directly, and
        /// ToString writes them in list order.
        /// </summary>
        IList<Row> rows = new List<Row>();
        /// <summary>
        /// Never null: it is created here and only replaced by a parsed instance, with no setter,
        /// so the forwarding properties below use it without checks.
        /// </summary>
        TableProperties properties = new TableProperties();

        public Table()
        {
        }

        /// <summary>
        /// Expects the reader on the tbl start element in the DrawingML main namespace, and stops
        /// on its end node or on the element itself when it is empty.
        /// </summary>
        internal Table(XmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// A later tblPr or tblGrid replaces the earlier one, while each tr appends a row. After a
        /// child parser returns, the end test runs on whatever node it left the reader on, and only
        /// then does Read move one node on.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            string endElement = "tbl";

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "tblPr" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    properties = new TableProperties(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "tblGrid" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    grid = new TableGrid(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "tr" && reader.NamespaceURI == Namespaces.DrawingMain)
                {
                    Row row = new Row(reader);
                    rows.Add(row);
                }

                // The IsEmptyElement case covers an empty tbl element, which has no separate end
                // node.
                if (reader.LocalName == endElement && reader.NamespaceURI == Namespaces.DrawingMain && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Builds a new, empty list on every call.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();
            return list;
        }

        /// <summary>
        /// The copy gets its own rows list filled with Row.Clone results. The grid is cloned only
        /// when present, and the properties are always cloned, since they are never null.
        /// </summary>
        public Table Clone()
        {
            Table clone = new Table();

            foreach (Row table in rows)
            {
                clone.rows.Add(table.Clone());
            }
            if (grid != null)
            {
                clone.grid = grid.Clone();
            }

            clone.properties = this.properties.Clone();

            return clone;
        }

        /// <summary>
        /// Lets GraphicObject callers copy a table without knowing its type.
        /// </summary>
        internal override GraphicObject InternalDeepCopy()
        {
            return Clone();
        }

        /// <summary>
        /// Writes the tbl tag with the DrawingML namespace bound to the a prefix, then tblPr unless
        /// TableProperties.IsEmpty reports it empty, then the grid if it is set, then each non-null
        /// row.
        /// </summary>
        public override string ToString()
        {
            string text = "<a:tbl xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">";

            string propertiesString = properties.ToString();

            if (!TableProperties.IsEmpty(propertiesString))
            {
                text += propertiesString;
            }

            if (grid != null)
            {
                text += grid.ToString();
            }

            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i] != null)
                {
                    text += rows[i].ToString();
                }
            }
            
            text += "</a:tbl>";

            return text;
        }

        public IList<Row> Rows
        {
            get { return rows; }
        }

        public TableGrid Grid
        {
            get { return grid; }
            set { grid = value; }
        }

        /// <summary>
        /// This property and those after it read or write the matching member of properties, so
        /// ToString and Clone pick their values up through it.
        /// </summary>
        public PictureFill PictureFill
        {
            get
            {
                return properties.PictureFill;
            }
            set
            {
                properties.PictureFill = value;
            }
        }

        public GradientFill GradientFill
        {
            get
            {
                return properties.GradientFill;
            }
            set
            {
                properties.GradientFill = value;
            }
        }

        public GroupFill GroupFill
        {
            get
            {
                return properties.GroupFill;
            }
            set
            {
                properties.GroupFill = value;
            }
        }

        public NoFill NoFill
        {
            get
            {
                return properties.NoFill;
            }
            set
            {
                properties.NoFill = value;
            }
        }

        public PatternFill PatternFill
        {
            get
            {
                return properties.PatternFill;
            }
            set
            {
                properties.PatternFill = value;
            }
        }

        public SolidFill SolidFill
        {
            get
            {
                return properties.SolidFill;
            }
            set
            {
                properties.SolidFill = value;
            }
        }

        /// <summary>
        /// When Style is non-null, TableProperties.ToString writes it and leaves out StyleID.
        /// </summary>
        public TableStyles.TableStyle Style
        {
            get
            {
                return properties.Style;
            }
            set
            {
                properties.Style = value;
            }
        }

        public string StyleID
        {
            get
            {
                return properties.StyleID;
            }
            set
            {
                properties.StyleID = value;
            }
        }

        /// <summary>
        /// The flags default to false, and TableProperties.ToString writes only those that are
        /// true.
        /// </summary>
        public bool BandedColumns
        {
            get
            {
                return properties.BandedColumns;
            }
            set
            {
                properties.BandedColumns = value;
            }
        }

        public bool BandedRows
        {
            get
            {
                return properties.BandedRows;
            }
            set
            {
                properties.BandedRows = value;
            }
        }

        public bool FirstColumn
        {
            get
            {
                return properties.FirstColumn;
            }
            set
            {
                properties.FirstColumn = value;
            }
        }

        public bool FirstRow
        {
            get
            {
                return properties.FirstRow;
            }
            set
            {
                properties.FirstRow = value;
            }
        }

        public bool LastColumn
        {
            get
            {
                return properties.LastColumn;
            }
            set
            {
                properties.LastColumn = value;
            }
        }

        public bool LastRow
        {
            get
            {
                return properties.LastRow;
            }
            set
            {
                properties.LastRow = value;
            }
        }

        public bool RightToLeft
        {
            get
            {
                return properties.RightToLeft;
            }
            set
            {
                properties.RightToLeft = value;
            }
        }
    }
}
