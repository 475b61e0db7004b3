/*
 * Holds one DrawingML table style: an id, a name, up to fourteen optional formatting parts (whole
 * table, background, banded rows and columns, first and last rows and columns, and the four corner
 * cells) and an extension list kept as raw XML. The internal constructor fills it by walking a
 * pull parser from a tblStyle start tag to its end tag. Each recognised child element is handed to
 * that part's own parser-taking constructor, and every other node is stepped over. Clone copies
 * each present part through its own Clone. ToString writes the style back as an a:tblStyle element
 * with the parts in a fixed order that does not depend on the order they were read in.
 */
using System.Xml;

using Independentsoft.Office.Drawing.Diagram;
using Independentsoft.Office.Drawing;
using Independentsoft.Office;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
	/// Every part field starts null and stays null unless its element is parsed or its property is
	/// set; a null part is left out of both Clone and ToString.
	/// </summary>
	public class TableStyle
    {
        /// <summary>
        /// Inner XML of the extLst element, stored as a string without its wrapping tags; ToString
        /// puts the a:extLst tags back around it and inserts the text unchanged.
        /// </summary>
        private string extensionListXml;
        /// <summary>
        /// One field per style part; if the same element appears twice in the input, Parse keeps
        /// the later one, because each match simply overwrites the field.
        /// </summary>
        private Band1Horizontal band1Horizontal;
        private Band1Vertical band1Vertical;
        private Band2Horizontal band2Horizontal;
        private Band2Vertical band2Vertical;
        private FirstColumn firstColumn;
        private FirstRow firstRow;
        private LastColumn lastColumn;
        private LastRow lastRow;
        private NortheastCell northeastCell;
        private NorthwestCell northwestCell;
        private SoutheastCell southeastCell;
        private SouthwestCell southwestCell;
        private TableBackground tableBackground;
        private WholeTable wholeTable;

        /// <summary>
        /// Filled from the styleId and styleName attributes; a null value drops that attribute on
        /// output.
        /// </summary>
        private string id;
        private string name;

        /// <summary>
        /// Creates an empty style; with nothing set, ToString returns just
        /// &lt;a:tblStyle&gt;&lt;/a:tblStyle&gt;.
        /// </summary>
        public TableStyle()
        {
        }

        /// <summary>
        /// The parser must be positioned on the tblStyle start tag, because Parse reads the two
        /// attributes from the current node before moving on.
        /// </summary>
        internal TableStyle(XmlPullParser parser)
        {
            Parse(parser);
        }

        private void Parse(XmlPullParser parser)
        { 
            // Attributes are read before the loop, while the parser still sits on the tblStyle
            // start tag.
            Id = parser.GetAttribute("styleId");
            Name = parser.GetAttribute("styleName");

            // Each pass inspects the current node and, unless a branch has already moved the
            // parser, advances one node at the bottom. The first pass sees the tblStyle start tag
            // itself, which falls through to the final else and is stepped over when it is not
            // empty.
            do
            {
                // Each match requires the DrawingML main namespace and a start tag, so an end tag
                // of the same name, or a same-named element from another namespace, is not taken
                // for a part.
                if(parser.LocalName == "band1H" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    band1Horizontal = new Band1Horizontal(parser);
                }
                else if(parser.LocalName == "band1V" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    band1Vertical = new Band1Vertical(parser);
                }
                else if(parser.LocalName == "band2H" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    band2Horizontal = new Band2Horizontal(parser);
                }
                else if(parser.LocalName == "band2V" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    band2Vertical = new Band2Vertical(parser);
                }
                else if(parser.LocalName == "firstCol" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    firstColumn = new FirstColumn(parser);
                }
                else if(parser.LocalName == "firstRow" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    firstRow = new FirstRow(parser);
                }
                else if(parser.LocalName == "lastCol" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    lastColumn = new LastColumn(parser);
                }
                else if(parser.LocalName == "lastRow" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    lastRow = new LastRow(parser);
                }
                else if(parser.LocalName == "neCell" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    northeastCell = new NortheastCell(parser);
                }
                else if(parser.LocalName == "nwCell" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    northwestCell = new NorthwestCell(parser);
                }
                else if(parser.LocalName == "seCell" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    southeastCell = new SoutheastCell(parser);
                }
                else if(parser.LocalName == "swCell" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    southwestCell = new SouthwestCell(parser);
                }
                else if(parser.LocalName == "tblBg" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    tableBackground = new TableBackground(parser);
                }
                else if(parser.LocalName == "wholeTbl" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    wholeTable = new WholeTable(parser);
                }
                else if(parser.LocalName == "extLst" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && parser.IsStartElement())
                {
                    // An empty <a:extLst/> is skipped and leaves extensionListXml unchanged, so a
                    // null value stays null and no extLst is written back.
                    if(parser.IsEmptyElement)
                    {
                        parser.Skip();
                    }
                    else
                    {
                        // Captures the element's content as text, without the extLst tags
                        // themselves.
                        extensionListXml = parser.ReadInnerXml();
                    }

                    // Continue goes straight to the always-true loop test and bypasses the Read at
                    // the bottom, so the next pass examines whatever node Skip or ReadInnerXml
                    // left the parser on.
                    continue;
                }
                else
                {
                    // The loop ends only here: on the tblStyle end tag, or on an empty
                    // <a:tblStyle/>, which has no end tag to wait for.
                    if(parser.LocalName == "tblStyle" && parser.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        if(parser.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
                        else if(parser.IsEmptyElement)
                        {
                            break;
                        }
                    }
                }

                // Reached after a part has been read and for every node no branch handled, such as
                // text, whitespace and unknown elements, which are passed over node by node.
                parser.Read();
            }
            while(true);
        }

        /// <summary>
        /// Deep-copies the style: each present part is copied through its own Clone, so editing the
        /// copy's parts leaves this instance untouched. The id, name and extension strings are
        /// shared, which is harmless because strings are immutable.
        /// </summary>
        public TableStyle Clone()
        {
            TableStyle clone = new TableStyle();

            if(band1Horizontal != null)
            {
                clone.band1Horizontal = band1Horizontal.Clone();
            }

            if(band1Vertical != null)
            {
                clone.band1Vertical = band1Vertical.Clone();
            }

            if(band2Horizontal != null)
            {
                clone.band2Horizontal = band2Horizontal.Clone();
            }

            if(band2Vertical != null)
            {
                clone.band2Vertical = band2Vertical.Clone();
            }

            if(firstColumn != null)
            {
                clone.firstColumn = firstColumn.Clone();
            }

            if(firstRow != null)
            {
                clone.firstRow = firstRow.Clone();
            }

            if(lastColumn != null)
            {
                clone.lastColumn = lastColumn.Clone();
            }

            if(lastRow != null)
            {
                clone.lastRow = lastRow.Clone();
            }

            if(northeastCell != null)
            {
                clone.northeastCell = northeastCell.Clone();
            }

            if(northwestCell != null)
            {
                clone.northwestCell = northwestCell.Clone();
            }

            if(southeastCell != null)
            {
                clone.southeastCell = southeastCell.Clone();
            }

            if(southwestCell != null)
            {
                clone.southwestCell = southwestCell.Clone();
            }

            if(tableBackground != null)
            {
                clone.tableBackground = tableBackground.Clone();
            }

            if(wholeTable != null)
            {
                clone.wholeTable = wholeTable.Clone();
            }

            clone.id = id;
            clone.name = name;
            clone.extensionListXml = extensionListXml;

            return clone;
        }

        /// <summary>
        /// Builds the XML by concatenation, emitting attributes only when set and each part only
        /// when not null. The part order is fixed here rather than taken from the input. For
        /// example, a style parsed with firstRow before tblBg is written with tblBg first, then
        /// wholeTbl, the four bands, lastCol, firstCol, lastRow, the se and sw cells, firstRow, the
        /// ne and nw cells, and extLst last. Reordering these blocks changes the produced XML.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            string styleAttributes = "";

            if(id != null)
            {
                // Values pass through XmlHelper.Encode before being placed inside the double
                // quotes.
                styleAttributes = styleAttributes + " styleId=\"" + XmlHelper.Encode(id) + "\"";
            }

            if(name != null)
            {
                styleAttributes = styleAttributes + " styleName=\"" + XmlHelper.Encode(name) + "\"";
            }

            xml = "<a:tblStyle" + styleAttributes +  ">";

            if(tableBackground != null)
            {
                xml += tableBackground.ToString();
            }

            if(wholeTable != null)
            {
                xml += wholeTable.ToString();
            }

            if(band1Horizontal != null)
            {
                xml += band1Horizontal.ToString();
            }

            if(band2Horizontal != null)
            {
                xml += band2Horizontal.ToString();
            }

            if(band1Vertical != null)
            {
                xml += band1Vertical.ToString();
            }

            if(band2Vertical != null)
            {
                xml += band2Vertical.ToString();
            }

            if(lastColumn != null)
            {
                xml += lastColumn.ToString();
            }

            if(firstColumn != null)
            {
                xml += firstColumn.ToString();
            }

            if(lastRow != null)
            {
                xml += lastRow.ToString();
            }

            if(southeastCell != null)
            {
                xml += southeastCell.ToString();
            }

            if(southwestCell != null)
            {
                xml += southwestCell.ToString();
            }

            if(firstRow != null)
            {
                xml += firstRow.ToString();
            }

            if(northeastCell != null)
            {
                xml += northeastCell.ToString();
            }

            if(northwestCell != null)
            {
                xml += northwestCell.ToString();
            }

            // Wraps the stored inner XML back in its tags; the text is inserted as-is, so it must
            // already be well-formed XML content.
            if(extensionListXml != null)
            {
                xml = xml + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            xml += "</a:tblStyle>";

            return xml;
        }

        /// <summary>
        /// No check on set: the string is written unescaped inside a:extLst, and null removes that
        /// element from the output.
        /// </summary>
        public string ExtensionListXml
        { 
	        get
            { 
		        return extensionListXml;
            }
	        set
            { 
		        extensionListXml = value;
            }
        }

        /// <summary>
        /// This and the other part properties store the given object directly, with no copy;
        /// assigning null removes that part from ToString and Clone.
        /// </summary>
        public Band1Horizontal Band1Horizontal
        { 
	        get
            { 
		        return band1Horizontal;
            }
	        set
            { 
		        band1Horizontal = value;
            }
        }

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

        public NortheastCell NortheastCell
        { 
	        get
            { 
		        return northeastCell;
            }
	        set
            { 
		        northeastCell = value;
            }
        }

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
        /// Written as the styleId attribute, and null omits it. Changing it does not update any def
        /// value held by a TableStyleList.
        /// </summary>
        public string Id
        { 
	        get
            { 
		        return id;
            }
	        set
            { 
		        id = value;
            }
        }

        /// <summary>
        /// Written as the styleName attribute; null omits it.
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
    }
}
