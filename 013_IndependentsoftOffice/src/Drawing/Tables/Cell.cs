using System;
using System.Xml;

namespace Independentsoft.Office.Drawing.Tables
{
    /// Represents a cell of Table.
    public class Cell
    {
        private ShapeTextBody textBody;
        private CellProperties cellProperties = new CellProperties();
        /// <summary>
        /// int.MinValue marks "not set", and ToString omits the attribute while the value stays at
        /// this sentinel.
        /// </summary>
        private int gridSpan = int.MinValue;
        private bool horizontalMerge;
        /// <summary>
        /// Same sentinel as gridSpan: an unset row span is left out of the output rather than
        /// written as zero.
        /// </summary>
        private int rowSpan = int.MinValue;
        private bool verticalMerge;
        private string extensionListXml;

        /// Initializes a new instance of the Cell class.
        public Cell()
        {
        }

        internal Cell(OfficeXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(OfficeXmlReader reader)
        {
            string elementName = "tc";
            string rowSpanValue = reader.Reader.GetAttribute("rowSpan");
            string gridSpanValue = reader.Reader.GetAttribute("gridSpan");
            string horizontalMergeValue = reader.Reader.GetAttribute("hMerge");
            string verticalMergeValue = reader.Reader.GetAttribute("vMerge");

            if (gridSpanValue != null && gridSpanValue.Length > 0)
            {
                // Convert.ToInt32 throws on non-numeric text, so a malformed gridSpan or rowSpan
                // attribute makes the whole cell fail to parse.
                gridSpan = Convert.ToInt32(gridSpanValue);
            }

            if (horizontalMergeValue != null && horizontalMergeValue.Length > 0)
            {
                horizontalMerge = Utils.ParseBoolean(horizontalMergeValue);
            }

            if (rowSpanValue != null && rowSpanValue.Length > 0)
            {
                rowSpan = Convert.ToInt32(rowSpanValue);
            }

            if (verticalMergeValue != null && verticalMergeValue.Length > 0)
            {
                verticalMerge = Utils.ParseBoolean(verticalMergeValue);
            }

            // The attributes are read first because the loop moves the reader off the tc start
            // element.
            while (true)
            {
                if (reader.Reader.LocalName == "txBody" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    textBody = new ShapeTextBody(reader);
                }
                else if (reader.Reader.LocalName == "tcPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    cellProperties = new CellProperties(reader);
                }
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.Reader.IsStartElement())
                {
                    // An empty extLst is skipped and leaves extensionListXml null, so it is not
                    // written back out.
                    if (reader.Reader.IsEmptyElement)
                    {
                        reader.Reader.Skip();
                    }
                    else
                    {
                        // ReadInnerXml already advances past the end tag, which is why this branch
                        // continues without calling Read.
                        extensionListXml = reader.Reader.ReadInnerXml();
                    }
                    // Continuing here stops the end-tag check below from seeing the extLst end
                    // element, which would otherwise end the cell loop early.
                    continue;
                }

                // The loop stops only on the tc end tag, or at once for an empty tc element. Both
                // extLst forms skip past this check by continuing, so an extLst end tag never
                // ends the cell loop.
                if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }
                // Child parsers such as ShapeTextBody and CellProperties take over the reader, so
                // the loop depends on them leaving it where a Read moves on to the next sibling.
                reader.Reader.Read();
            }
        }

        /// Creates a copy of the Independentsoft.Office.Drawing.Tables.Cell.
        /// Specified as Independentsoft.Office.Drawing.Tables.Cell.</returns>
        public Cell Clone()
        {
            Cell copy = new Cell();

            if (textBody != null)
            {
                copy.textBody = textBody.Clone();
            }

            // cellProperties is never null after construction or parsing, so it is cloned without
            // a check, unlike textBody; a setter that stores null would break Clone and ToString.
            copy.cellProperties = cellProperties.Clone();
            copy.gridSpan = gridSpan;
            copy.horizontalMerge = horizontalMerge;
            copy.rowSpan = rowSpan;
            copy.verticalMerge = verticalMerge;
            // The extension list is raw XML text, so sharing the string is enough for an
            // independent copy.
            copy.extensionListXml = extensionListXml;
            return copy;
        }

        /// Returns a System.String that represents this Independentsoft.Office.Drawing.Tables.Cell.
        /// Representation of this  Independentsoft.Office.Drawing.Tables.Cell.</returns>
        public override string ToString()
        {
            string rowSpanText = "";

            // Any value above the sentinel is written, including zero and negatives.
            if (rowSpan > int.MinValue)
            {
                rowSpanText = rowSpanText + " rowSpan=\"" + rowSpan.ToString() + "\"";
            }

            string gridSpanText = "";

            if (gridSpan > int.MinValue)
            {
                gridSpanText = gridSpanText + " gridSpan=\"" + gridSpan.ToString() + "\"";
            }

            if (horizontalMerge)
            {
                // The merge flags are only written when true; a false value produces no attribute
                // instead of "0".
                gridSpanText += " hMerge=\"1\"";
            }

            if (verticalMerge)
            {
                gridSpanText += " vMerge=\"1\"";
            }

            // Attribute order is rowSpan, gridSpan, hMerge, vMerge, matching how the attribute
            // strings are built above.
            string output = "<a:tc" + rowSpanText + gridSpanText + ">";

            if (textBody != null)
            {
                // txBody is written before tcPr, and extLst after them; this matches the child
                // order the parser accepts.
                output += textBody.ToString();
            }

            string cellPropertiesString = cellProperties.ToString();
            output += cellPropertiesString;

            if (extensionListXml != null)
            {
                // The stored XML is inserted without escaping, so it must already be well-formed
                // inner content of a:extLst.
                output += "<a:extLst>" + extensionListXml + "</a:extLst>";
            }
            output += "</a:tc>";

            return output;
        }
        
        /// Gets or sets cell extension list.
        /// Specified as System.String.
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { this.extensionListXml = value; }
        }

        /// Gets or sets advanced/complex form of text properties.
        /// Specified as Independentsoft.Office.Drawing.ShapeTextBody.
        public ShapeTextBody ShapeTextBody
        {
            get { return textBody; }
            set { this.textBody = value; }
        }

        /// Gets or sets fill image to cell. 
        /// Specified as Independentsoft.Office.Drawing.PictureFill.
        public PictureFill PictureFill
        {
            // The fill, border, anchor, margin and text settings below all pass through to the
            // shared CellProperties instance, so replacing it through parsing or cloning changes
            // what they return.
            get { return cellProperties.PictureFill; }
            set { this.cellProperties.PictureFill = value; }
        }

        /// Gets or sets gradient fill to cell. 
        /// Specified as Independentsoft.Office.Drawing.GradientFill.
        public GradientFill GradientFill
        {
            get { return cellProperties.GradientFill; }
            set { this.cellProperties.GradientFill = value; }
        }

        /// Gets or sets group fill to cell. 
        /// Specified as Independentsoft.Office.Drawing.GroupFill.
        public GroupFill GroupFill
        {
            get { return cellProperties.GroupFill; }
            set { this.cellProperties.GroupFill = value; }
        }

        /// Gets or sets lack of fill. 
        /// Specified as Independentsoft.Office.Drawing.NoFill.
        public NoFill NoFill
        {
            get { return cellProperties.NoFill; }
            set { this.cellProperties.NoFill = value; }
        }

        /// Gets or sets pattern fill to cell. 
        /// Specified as Independentsoft.Office.Drawing.PatternFill.
        public PatternFill PatternFill
        {
            get { return cellProperties.PatternFill; }
            set { this.cellProperties.PatternFill = value; }
        }

        /// Gets or sets solid color fill to cell.
        /// Specified as Independentsoft.Office.Drawing.SolidFill.
        public SolidFill SolidFill
        {
            get { return cellProperties.SolidFill; }
            set { this.cellProperties.SolidFill = value; }
        }

        /// Gets or sets cell's bottom border line.
        /// Specified as Independentsoft.Office.Drawing.Tables.BottomBorderLine.
        public BottomBorderLine BottomBorderLine
        {
            get { return cellProperties.BottomBorderLine; }
            set { this.cellProperties.BottomBorderLine = value; }
        }

        /// Gets or sets cell's bottom-left to top-right border line.
        /// Specified as Independentsoft.Office.Drawing.Tables.BottomLeftToTopRightBorderLine.
        public BottomLeftToTopRightBorderLine BottomLeftToTopRightBorderLine
        {
            get { return cellProperties.BottomLeftToTopRightBorderLine; }
            set { this.cellProperties.BottomLeftToTopRightBorderLine = value; }
        }

        /// Gets or sets cell's left border line.
        /// Specified as Independentsoft.Office.Drawing.Tables.LeftBorderLine.
        public LeftBorderLine LeftBorderLine
        {
            get { return cellProperties.LeftBorderLine; }
            set { this.cellProperties.LeftBorderLine = value; }
        }

        /// Gets or sets cell's right border line.
        /// Specified as Independentsoft.Office.Drawing.Tables.RightBorderLine.
        public RightBorderLine RightBorderLine
        {
            get { return cellProperties.RightBorderLine; }
            set { this.cellProperties.RightBorderLine = value; }
        }

        /// Gets or sets cell's top border line.
        /// Specified as Independentsoft.Office.Drawing.Tables.TopBorderLine.
        public TopBorderLine TopBorderLine
        {
            get { return cellProperties.TopBorderLine; }
            set { this.cellProperties.TopBorderLine = value; }
        }

        /// Gets or sets cell's top-left to bottom-right border line.
        /// Specified as Independentsoft.Office.Drawing.Tables.TopLeftToBottomRightBorderLine.
        public TopLeftToBottomRightBorderLine TopLeftToBottomRightBorderLine
        {
            get { return cellProperties.TopLeftToBottomRightBorderLine; }
            set { this.cellProperties.TopLeftToBottomRightBorderLine = value; }
        }

        /// Gets or sets anchor.
        /// Specified as Independentsoft.Office.Drawing.TextAnchoringType.
        public TextAnchoringType Anchor
        {
            get { return cellProperties.Anchor; }
            set { this.cellProperties.Anchor = value; }
        }

        /// Gets or sets wheter center text is anchored.        
        /// Specified as System.Boolean.
        public bool CenterAnchor
        {
            get { return cellProperties.CenterAnchor; }
            set { this.cellProperties.CenterAnchor = value; }
        }

        /// Gets or sets horizontal overflow.        
        /// Specified as Independentsoft.Office.Drawing.TextHorizontalOverflowType.
        public TextHorizontalOverflowType HorizontalOverflow
        {
            get { return cellProperties.HorizontalOverflow; }
            set { this.cellProperties.HorizontalOverflow = value; }
        }

        /// Gets or sets bottom margin.
        /// Specified as System.Int32.
        public int BottomMargin
        {
            get { return cellProperties.BottomMargin; }
            set { this.cellProperties.BottomMargin = value; }
        }

        /// Gets or sets left margin.
        /// Specified as System.Int32.
        public int LeftMargin
        {
            get { return cellProperties.LeftMargin; }
            set { this.cellProperties.LeftMargin = value; }
        }

        /// Gets or sets right margin.
        /// Specified as System.Int32.
        public int RightMargin
        {
            get { return cellProperties.RightMargin; }
            set { this.cellProperties.RightMargin = value; }
        }

        /// Gets or sets top margin.
        /// Specified as System.Int32.
        public int TopMargin
        {
            get { return cellProperties.TopMargin; }
            set { this.cellProperties.TopMargin = value; }
        }

        /// Gets or sets specifying rotation of all text in a cell or text in a cell should be horizontal.
        /// Specified as Independentsoft.Office.Drawing.VerticalTextType.
        public VerticalTextType VerticalText
        {
            get { return cellProperties.VerticalText; }
            set { this.cellProperties.VerticalText = value; }
        }

        /// Gets or sets a numerical value which specifies the number of columns in the table grid which should for part of an individual cell’s area. 
        /// Specified as System.Int32.
        public int GridSpan
        {
            get { return gridSpan; }
            set { this.gridSpan = value; }
        }

        /// Gets or sets a boolean value which specifies whether the cell's contents should be horizontally merged.
        /// Specified as System.Boolean.
        public bool HorizontalMerge
        {
            get { return horizontalMerge; }
            set { this.horizontalMerge = value; }
        }

        /// Gets or sets a numerical value which specifies the number of rows in the table which should form part of an individual cell’s area.
        /// Specified as System.Int32.
        public int RowSpan
        {
            get { return rowSpan; }
            set { this.rowSpan = value; }
        }

        /// Gets or sets value which specifies whether this cell should be vertically merged with the adjacent cells. 
        /// Specified as System.Boolean.
        public bool VerticalMerge
        {
            get { return verticalMerge; }
            set { this.verticalMerge = value; }
        }
    }
}
