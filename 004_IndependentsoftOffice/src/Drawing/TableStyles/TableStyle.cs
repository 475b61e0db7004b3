/*
 * Models one a:tblStyle definition: the styleId and styleName attributes plus up to fifteen
 * optional formatting parts, each held as an object that is null when absent. Parse reads the
 * attributes, then scans forward and hands each recognized child start element to that part's
 * reader-based constructor until the tblStyle end tag appears. Clone deep-copies each non-null
 * part through its own Clone. ToString writes the attributes and the non-null parts in a fixed
 * order that need not match the input. Every property exposes its field directly, with no checks.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents a a:tblStyle element (§5.1.15.28) that represents a single style definition to be used for a graphic frame containing a table.
    /// </summary>
    public class TableStyle
    {
        /// <summary>
        /// Written last, via ToXml with the a:extLst tag name, after every formatting part.
        /// </summary>
        private ExtensionList extensionList;

        /// <summary>
        /// Each part field stays null until Parse finds its element or a setter assigns it; null
        /// parts are skipped by Clone and ToString.
        /// </summary>
        private Band1Horizontal band1Horizontal;

        private Band1Vertical band1Vertical;

        private Band2Horizontal band2Horizontal;

        private Band2Vertical band2Vertical;

        private FirstColumn firstColumn;

        private FirstRow firstRow;

        private LastColumn lastColumn;

        private LastRow lastRow;

        /// <summary>
        /// The corner-cell parts are written in the order seCell, swCell, then neCell, nwCell, with
        /// firstRow between the two pairs.
        /// </summary>
        private NortheastCell northeastCell;

        private NorthwestCell northwestCell;

        private SoutheastCell southeastCell;

        private SouthwestCell southwestCell;

        /// <summary>
        /// Written first among the children, before wholeTable.
        /// </summary>
        private TableBackground tableBackground;

        private WholeTable wholeTable;

        /// <summary>
        /// Maps to the styleId attribute; null omits the attribute instead of writing an empty one.
        /// </summary>
        private string id;

        /// <summary>
        /// Maps to the styleName attribute, with the same null rule as id.
        /// </summary>
        private string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableStyle"/> class.
        /// <para />
        /// Represents a a:tblStyle element (§5.1.15.28) that represents a single style definition to be used for a graphic frame containing a table.
        /// </summary>
        public TableStyle()
        {
        }

        /// <summary>
        /// The reader must be on the tblStyle start element, because the attributes are read from
        /// the current node before the loop moves it.
        /// </summary>
        internal TableStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Matched together with Namespace.DrawingMain to find the end of this element.
            string localName = "tblStyle";

            // GetAttribute returns null for a missing attribute, which ToString then treats as
            // absent.
            id = reader.XmlReader.GetAttribute("styleId");
            name = reader.XmlReader.GetAttribute("styleName");

            // Each pass tests the current node for a known child, then checks for the end, then
            // advances one node with Read. Unrecognized children and their contents are stepped
            // over node by node and are not kept.
            while (true)
            {
                // Each child constructor is called while the reader is on the child's start tag.
                // WholeTable.Parse, for example, stops on its own end tag, so the later Read moves
                // past it. A repeated child replaces the object parsed before it.
                if (reader.XmlReader.LocalName == "band1H" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    band1Horizontal = new Band1Horizontal(reader);
                }
                else if (reader.XmlReader.LocalName == "band1V" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    band1Vertical = new Band1Vertical(reader);
                }
                else if (reader.XmlReader.LocalName == "band2H" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    band2Horizontal = new Band2Horizontal(reader);
                }
                else if (reader.XmlReader.LocalName == "band2V" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    band2Vertical = new Band2Vertical(reader);
                }
                else if (reader.XmlReader.LocalName == "firstCol" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    firstColumn = new FirstColumn(reader);
                }
                else if (reader.XmlReader.LocalName == "firstRow" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    firstRow = new FirstRow(reader);
                }
                else if (reader.XmlReader.LocalName == "lastCol" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    lastColumn = new LastColumn(reader);
                }
                else if (reader.XmlReader.LocalName == "lastRow" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    lastRow = new LastRow(reader);
                }
                else if (reader.XmlReader.LocalName == "neCell" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    northeastCell = new NortheastCell(reader);
                }
                else if (reader.XmlReader.LocalName == "nwCell" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    northwestCell = new NorthwestCell(reader);
                }
                else if (reader.XmlReader.LocalName == "seCell" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    southeastCell = new SoutheastCell(reader);
                }
                else if (reader.XmlReader.LocalName == "swCell" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    southwestCell = new SouthwestCell(reader);
                }
                else if (reader.XmlReader.LocalName == "tblBg" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    // tblBg is matched here but written first by ToString.
                    tableBackground = new TableBackground(reader);
                }
                else if (reader.XmlReader.LocalName == "wholeTbl" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    wholeTable = new WholeTable(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && reader.XmlReader.IsStartElement())
                {
                    // The extension list is read under the DrawingMain namespace, the same as the
                    // formatting parts.
                    extensionList = new ExtensionList(reader);
                }

                // Besides the end tag, the IsEmptyElement test ends the loop on the first pass for
                // a self-closing element. For <a:tblStyle styleId="X"/>, id becomes "X", no child
                // matches, and the loop breaks before any Read.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advancing happens only here, after the end test, so the reader is left on the
                // end tag for the caller.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this instance.
        /// </summary>
        /// <returns>A deep copy of this instance.</returns>
        public TableStyle Clone()
        {
            // Starts from an empty style and fills only the parts that are set, so null parts stay
            // null in the copy.
            TableStyle clone = new TableStyle();

            if (band1Horizontal != null)
            {
                // Each part is copied through its own Clone instead of sharing the reference.
                clone.band1Horizontal = band1Horizontal.Clone();
            }

            if (band1Vertical != null)
            {
                clone.band1Vertical = band1Vertical.Clone();
            }
            if (band2Horizontal != null)
            {
                clone.band2Horizontal = band2Horizontal.Clone();
            }

            if (band2Vertical != null)
            {
                clone.band2Vertical = band2Vertical.Clone();
            }

            if (firstColumn != null)
            {
                clone.firstColumn = firstColumn.Clone();
            }

            if (firstRow != null)
            {
                clone.firstRow = firstRow.Clone();
            }

            if (lastColumn != null)
            {
                clone.lastColumn = lastColumn.Clone();
            }

            if (lastRow != null)
            {
                clone.lastRow = lastRow.Clone();
            }

            if (northeastCell != null)
            {
                clone.northeastCell = northeastCell.Clone();
            }

            if (northwestCell != null)
            {
                clone.northwestCell = northwestCell.Clone();
            }

            if (southeastCell != null)
            {
                clone.southeastCell = southeastCell.Clone();
            }

            if (southwestCell != null)
            {
                clone.southwestCell = southwestCell.Clone();
            }

            if (tableBackground != null)
            {
                clone.tableBackground = tableBackground.Clone();
            }

            if (wholeTable != null)
            {
                clone.wholeTable = wholeTable.Clone();
            }

            // Strings are immutable, so id and name are shared by reference.
            clone.id = id;
            clone.name = name;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns the XML representation for the current instance.
        /// </summary>
        /// <returns>The XML representation for the current instance.</returns>
        public override string ToString()
        {
            // Attributes are collected first so each can be dropped independently when null.
            string attributes = "";

            if (id != null)
            {
                // Values pass through Util.EncodeEscapeCharacters before being quoted.
                attributes += " styleId=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (name != null)
            {
                attributes += " styleName=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // No namespace is declared here; the a prefix relies on an enclosing element, as
            // TableStyleList.ToString declares it on a:tblStyleLst.
            string xml = "<a:tblStyle" + attributes + ">";

            // Output order is fixed: tblBg, wholeTbl, the four bands with horizontal before
            // vertical, lastCol, firstCol, lastRow, seCell, swCell, firstRow, neCell, nwCell, then
            // extLst. Parse accepts any order, so a round trip may reorder children; keep this
            // sequence when adding parts.
            if (tableBackground != null)
            {
                xml += tableBackground.ToString();
            }

            if (wholeTable != null)
            {
                xml += wholeTable.ToString();
            }

            if (band1Horizontal != null)
            {
                xml += band1Horizontal.ToString();
            }

            // band2H comes before band1V, so the two horizontal bands stay together.
            if (band2Horizontal != null)
            {
                xml += band2Horizontal.ToString();
            }

            if (band1Vertical != null)
            {
                xml += band1Vertical.ToString();
            }

            if (band2Vertical != null)
            {
                xml += band2Vertical.ToString();
            }

            if (lastColumn != null)
            {
                xml += lastColumn.ToString();
            }

            // lastCol precedes firstCol here, the reverse of their field and property order.
            if (firstColumn != null)
            {
                xml += firstColumn.ToString();
            }

            if (lastRow != null)
            {
                xml += lastRow.ToString();
            }

            if (southeastCell != null)
            {
                xml += southeastCell.ToString();
            }

            if (southwestCell != null)
            {
                xml += southwestCell.ToString();
            }

            // firstRow sits between the southern and northern corner cells.
            if (firstRow != null)
            {
                xml += firstRow.ToString();
            }

            if (northeastCell != null)
            {
                xml += northeastCell.ToString();
            }

            if (northwestCell != null)
            {
                xml += northwestCell.ToString();
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("a:extLst");
            }

            // The closing tag is always written, so a style with no parts gives
            // <a:tblStyle></a:tblStyle>, or with id "X" and no name, <a:tblStyle
            // styleId="X"></a:tblStyle>.
            xml += "</a:tblStyle>";

            return xml;
        }

        /// <summary>
        /// Gets or sets extension list for this table style.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for odd number of horizontal bands.
        /// </summary>
        public Band1Horizontal Band1Horizontal
        {
            get
            {
                return band1Horizontal;
            }
            // Stores the reference without copying; later changes to the passed object show in
            // this style's ToString output, and null removes the part.
            set
            {
                band1Horizontal = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for odd number of vertical bands.
        /// </summary>
        public Band1Vertical Band1Vertical
        {
            get
            {
                return band1Vertical;
            }
            set
            {
                band1Vertical = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for even number of horizontal bands.
        /// </summary>
        public Band2Horizontal Band2Horizontal
        {
            get
            {
                return band2Horizontal;
            }
            set
            {
                band2Horizontal = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for even number of vertical bands.
        /// </summary>
        public Band2Vertical Band2Vertical
        {
            get
            {
                return band2Vertical;
            }
            set
            {
                band2Vertical = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for first column.
        /// </summary>
        public FirstColumn FirstColumn
        {
            get
            {
                return firstColumn;
            }
            set
            {
                firstColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for first row.
        /// </summary>
        public FirstRow FirstRow
        {
            get
            {
                return firstRow;
            }
            set
            {
                firstRow = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for last column.
        /// </summary>
        public LastColumn LastColumn
        {
            get
            {
                return lastColumn;
            }
            set
            {
                lastColumn = value;
            }
        }

        /// <summary>
        ///  Gets or sets formatting for last row.
        /// </summary>
        public LastRow LastRow
        {
            get
            {
                return lastRow;
            }
            set
            {
                lastRow = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for north east corner cell.
        /// </summary>
        public NortheastCell NortheastCell
        {
            get
            {
                return northeastCell;
            }
            // Like every part setter, this shares the caller's object; Clone the value first to
            // keep the two independent.
            set
            {
                northeastCell = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for north west corner cell.
        /// </summary>
        public NorthwestCell NorthwestCell
        {
            get
            {
                return northwestCell;
            }
            set
            {
                northwestCell = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for south east corner cell.
        /// </summary>
        public SoutheastCell SoutheastCell
        {
            get
            {
                return southeastCell;
            }
            set
            {
                southeastCell = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for south west corner cell.
        /// </summary>
        public SouthwestCell SouthwestCell
        {
            get
            {
                return southwestCell;
            }
            set
            {
                southwestCell = value;
            }
        }

        /// <summary>
        /// Gets or sets table background.
        /// </summary>
        public TableBackground TableBackground
        {
            get
            {
                return tableBackground;
            }
            set
            {
                tableBackground = value;
            }
        }

        /// <summary>
        /// Gets or sets formatting for the whole table.
        /// </summary>
        public WholeTable WholeTable
        {
            get
            {
                return wholeTable;
            }
            set
            {
                wholeTable = value;
            }
        }

        /// <summary>
        /// Gets or sets the table style identifier.
        /// <para />
        /// (Values should adhere to Registry of style identifiers § 5.1.21.2)
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
            // No check against the style identifier registry is made; any string, including null,
            // is stored as given.
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets the table style name. This name is displayed in the style gallery in the application's UI.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            // Stored as given and escaped only when ToString writes it.
            set
            {
                name = value;
            }
        }
    }
}
