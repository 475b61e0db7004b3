using System.Xml;
using System;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Drawing.Tables
{
    /// <summary>
    /// Table cell.
    /// </summary>
    public class Cell
    {
        /// <summary>
        /// Never null after construction or parsing, so the property wrappers and ToString can use
        /// it without checks.
        /// </summary>
        private CellProperties cellProperties = new CellProperties();
        private ShapeTextBody shapeTextBody;        
        /// <summary>
        /// int.MinValue marks "not set". Only values above it are written, so any real span,
        /// including 0 or a negative number, is kept.
        /// </summary>
        private int gridSpan = int.MinValue;
        private Boolean horizontalMerge;
        private int rowSpan = int.MinValue;
        private Boolean verticalMerge;
        private ExtensionList extensionList;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Cell()
        {
        }

        internal Cell(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the tc attributes, then scans children up to the cell's end tag. A missing tcPr
        /// leaves the default empty properties in place.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {                   
            string end = "tc";

            // Attributes are read before any Read() call moves the reader off the tc element.
            string gridSpanString = reader.XmlReader.GetAttribute("gridSpan");
            string horizontalMergeString = reader.XmlReader.GetAttribute("hMerge");
            string rowSpanString = reader.XmlReader.GetAttribute("rowSpan");
            string verticalMergeString = reader.XmlReader.GetAttribute("vMerge");
            

            if (gridSpanString != null && gridSpanString.Length > 0)
            {
                // int.Parse throws on text that is not an integer, which aborts loading the cell.
                gridSpan = int.Parse(gridSpanString);
            }

            if (horizontalMergeString != null && horizontalMergeString.Length > 0)
            {
                horizontalMerge = DrawingEnumUtil.ParseBoolean(horizontalMergeString);
            }

            if (rowSpanString != null && rowSpanString.Length > 0)
            {
                rowSpan = int.Parse(rowSpanString);
            }

            if (verticalMergeString != null && verticalMergeString.Length > 0)
            {
                verticalMerge = DrawingEnumUtil.ParseBoolean(verticalMergeString);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "txBody" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shapeTextBody = new ShapeTextBody(reader);
                }                
                else if (reader.XmlReader.LocalName == "tcPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Replaces the default properties object, so a later tcPr in the same cell
                    // would overwrite this one.
                    cellProperties = new CellProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // An empty <a:tc/> ends the loop on its first pass, keeping only the attributes. A
                // nested element named tc in this namespace would also end it.
                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy. cellProperties is cloned without a null check because it is never null unless
        /// someone assigns it elsewhere.
        /// </summary>
        public Cell Clone()
        {
            Cell copy = new Cell();

            if (shapeTextBody != null)
            {
                copy.shapeTextBody = shapeTextBody.Clone();
            }

            copy.cellProperties = cellProperties.Clone();

            copy.gridSpan = gridSpan;
            copy.horizontalMerge = horizontalMerge;
            copy.rowSpan = rowSpan;
            copy.verticalMerge = verticalMerge;

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Writes txBody before tcPr, which is the child order the schema expects. Spans that were
        /// never set and merge flags that are false are omitted.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (rowSpan > int.MinValue)
            {
                attributes += " rowSpan=\"" + rowSpan.ToString() + "\"";
            }

            if (gridSpan > int.MinValue)
            {
                attributes += " gridSpan=\"" + gridSpan.ToString() + "\"";
            }

            if (horizontalMerge)
            {
                attributes += " hMerge=\"1\"";
            }

            if (verticalMerge)
            {
                attributes += " vMerge=\"1\"";
            }

            string xml = "<a:tc" + attributes + ">";

            if (shapeTextBody != null)
            {
                xml += shapeTextBody.ToString();
            }

            // Always written, even for default properties; what appears depends on
            // CellProperties.ToString.
            string cellPropertiesString = cellProperties.ToString();

            xml += cellPropertiesString;          

            if (extensionList != null)
            {
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:tc>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the list of extensions.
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
        /// Gets or sets the content of a table cell.
        /// </summary>
        public ShapeTextBody ShapeTextBody
        {
            get
            {
                return shapeTextBody;
            }
            set
            {
                shapeTextBody = value;
            }
        }

        /// <summary>
        /// Gets or sets the picture fill properties of a table cell.
        /// </summary>
        public PictureFill PictureFill
        {
            // The fill, border, margin and text properties below all pass through to
            // cellProperties and hold no state of their own in Cell.
            get
            {
                return cellProperties.PictureFill;
            }
            set
            {
                cellProperties.PictureFill = value;
            }
        }

        /// <summary>
        /// Gets or sets the gradient fill properties of a table cell.
        /// </summary>
        public GradientFill GradientFill
        {
            get
            {
                return cellProperties.GradientFill;
            }
            set
            {
                cellProperties.GradientFill = value;
            }
        }

        /// <summary>
        /// Gets or sets the group fill properties of a table cell.
        /// </summary>
        public GroupFill GroupFill
        {
            get
            {
                return cellProperties.GroupFill;
            }
            set
            {
                cellProperties.GroupFill = value;
            }
        }

        /// <summary>
        /// Gets or sets no fill of a table cell.
        /// </summary>
        public NoFill NoFill
        {
            get
            {
                return cellProperties.NoFill;
            }
            set
            {
                cellProperties.NoFill = value;
            }
        }

        /// <summary>
        /// Gets or sets the pattern fill properties of a table cell.
        /// </summary>
        public PatternFill PatternFill
        {
            get
            {
                return cellProperties.PatternFill;
            }
            set
            {
                cellProperties.PatternFill = value;
            }
        }

        /// <summary>
        /// Gets or sets the solid fill properties of a table cell.
        /// </summary>
        public SolidFill SolidFill
        {
            get
            {
                return cellProperties.SolidFill;
            }
            set
            {
                cellProperties.SolidFill = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the bottom border line of a table cell.
        /// </summary>
        public BottomBorderLine BottomBorderLine
        {
            get
            {
                return cellProperties.BottomBorderLine;
            }
            set
            {
                cellProperties.BottomBorderLine = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom left to top right border line of a table cell.
        /// </summary>
        public BottomLeftToTopRightBorderLine BottomLeftToTopRightBorderLine
        {
            get
            {
                return cellProperties.BottomLeftToTopRightBorderLine;
            }
            set
            {
                cellProperties.BottomLeftToTopRightBorderLine = value;
            }
        }

        /// <summary>
        /// Gets or sets the left border line of a table cell.
        /// </summary>
        public LeftBorderLine LeftBorderLine
        {
            get
            {
                return cellProperties.LeftBorderLine;
            }
            set
            {
                cellProperties.LeftBorderLine = value;
            }
        }

        /// <summary>
        /// Gets or sets the right border line of a table cell.
        /// </summary>
        public RightBorderLine RightBorderLine
        {
            get
            {
                return cellProperties.RightBorderLine;
            }
            set
            {
                cellProperties.RightBorderLine = value;
            }
        }

        /// <summary>
        /// Gets or sets the top border line of a table cell.
        /// </summary>
        public TopBorderLine TopBorderLine
        {
            get
            {
                return cellProperties.TopBorderLine;
            }
            set
            {
                cellProperties.TopBorderLine = value;
            }
        }

        /// <summary>
        /// Gets or sets the top left to bottom right border line of a table cell.
        /// </summary>
        public TopLeftToBottomRightBorderLine TopLeftToBottomRightBorderLine
        {
            get
            {
                return cellProperties.TopLeftToBottomRightBorderLine;
            }
            set
            {
                cellProperties.TopLeftToBottomRightBorderLine = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the text anchoring of a table cell.
        /// </summary>
        public TextAnchoringType Anchor
        {
            get
            {
                return cellProperties.Anchor;
            }
            set
            {
                cellProperties.Anchor = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indictaing whether text is anchored to the center of a table cell or not (i.e. the anchor point is taken relative to the center of the cell).
        /// </summary>
        public Boolean CenterAnchor
        {
            get
            {
                return cellProperties.CenterAnchor;
            }
            set
            {
                cellProperties.CenterAnchor = value;
            }
        }

        /// <summary>
        /// Gets or sets the text horizontal overflow behavior.
        /// </summary>
        public TextHorizontalOverflowType HorizontalOverflow
        {
            get
            {
                return cellProperties.HorizontalOverflow;
            }
            set
            {
                cellProperties.HorizontalOverflow = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom margin of a table cell.
        /// </summary>
        public int BottomMargin
        {
            get
            {
                return cellProperties.BottomMargin;
            }
            set
            {
                cellProperties.BottomMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets the left margin of a table cell.
        /// </summary>
        public int LeftMargin
        {
            get
            {
                return cellProperties.LeftMargin;
            }
            set
            {
                cellProperties.LeftMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets the right margin of a table cell.
        /// </summary>
        public int RightMargin
        {
            get
            {
                return cellProperties.RightMargin;
            }
            set
            {
                cellProperties.RightMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets the top margin of a table cell.
        /// </summary>
        public int TopMargin
        {
            get
            {
                return cellProperties.TopMargin;
            }
            set
            {
                cellProperties.TopMargin = value;
            }
        }

        /// <summary>
        /// Gets or sets the vertical text type.
        /// </summary>
        public VerticalTextType VerticalText
        {
            get
            {
                return cellProperties.VerticalText;
            }
            set
            {
                cellProperties.VerticalText = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of grid columns a table cell spans.
        /// </summary>
        public int GridSpan
        {
            get
            {
                // Returns int.MinValue when no span was set.
                return gridSpan;
            }
            set
            {
                gridSpan = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cell was originally part of a larger horizontal merge.
        /// </summary>
        public Boolean HorizontalMerge
        {
            get
            {
                return horizontalMerge;
            }
            set
            {
                horizontalMerge = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of grid rows a table cell spans.
        /// </summary>
        public int RowSpan
        {
            get
            {
                // Returns int.MinValue when no span was set.
                return rowSpan;
            }
            set
            {
                rowSpan = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the cell was originally part of a larger vertical merge.
        /// </summary>
        public Boolean VerticalMerge
        {
            get
            {
                return verticalMerge;
            }
            set
            {
                verticalMerge = value;
            }
        }
    }
}
