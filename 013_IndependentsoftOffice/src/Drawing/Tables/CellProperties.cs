/*
 * Holds the formatting of one DrawingML table cell, the a:tcPr element: four margins, text
 * anchoring, vertical text, overflow, six border lines, several fill kinds and raw extension XML.
 * The internal constructor fills it from a ReadXmlHelper positioned on a tcPr start tag.
 * Attributes are read first, then a loop walks the child nodes and hands each recognised child to
 * its own class's constructor until the matching end tag is reached. Unset state is marked by
 * sentinels: Int32.MinValue for margins, None for enums, false for the flag and null for objects.
 * ToString rebuilds the element as a string and writes only what differs from these sentinels, and
 * Clone produces a copy that shares no child objects.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing.Tables
{
	/// <summary>
	/// Represents cell properties.
	/// </summary>
	public class CellProperties
	{
        /// <summary>
        /// Inner XML of the a:extLst child, stored without its wrapper tag; null means the element
        /// is absent, and ToString writes the string back verbatim, so it must be well-formed
        /// markup.
        /// </summary>
        private string extensionListXml;
        /// <summary>
        /// Fill objects are independent of one another: setting one leaves the others as they are,
        /// and ToString writes every one that is non-null.
        /// </summary>
        private PictureFill pictureFill;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private NoFill noFill;
        private PatternFill patternFill;
        private SolidFill solidFill;
        /// <summary>
        /// Border lines; a null border is simply not written.
        /// </summary>
        private BottomBorderLine bottomBorderLine;
        private BottomLeftToTopRightBorderLine bottomLeftToTopRightBorderLine;
        private LeftBorderLine leftBorderLine;
        private RightBorderLine rightBorderLine;
        private TopBorderLine topBorderLine;
        private TopLeftToBottomRightBorderLine topLeftToBottomRightBorderLine;
        /// <summary>
        /// None stands for an absent anchor attribute; ToString skips the attribute while the field
        /// holds None.
        /// </summary>
        private TextAnchoringType anchor = TextAnchoringType.None;
        /// <summary>
        /// False both when anchorCtr is absent and when it parses to false; ToString writes
        /// anchorCtr="1" only when this is true, so an explicit false is not written back.
        /// </summary>
        private bool centerAnchor;
        private TextHorizontalOverflowType horizontalOverflow = TextHorizontalOverflowType.None;
        /// <summary>
        /// Int32.MinValue marks the margin as unset, and ToString writes a margin only when it is
        /// greater than this, so 0 and negative values are still emitted. For example, marL="91440"
        /// parses to 91440 and is written back as marL="91440".
        /// </summary>
        private int bottomMargin = Int32.MinValue;
        private int leftMargin = Int32.MinValue;
        private int rightMargin = Int32.MinValue;
        private int topMargin = Int32.MinValue;
        /// <summary>
        /// None means no vert attribute is read or written.
        /// </summary>
        private VerticalTextType verticalText = VerticalTextType.None;

        /// <summary>
        /// Initializes a new instance of the CellProperties class.
        /// </summary>
        public CellProperties()
        {
        }

        /// <summary>
        /// The reader must be on the a:tcPr start tag, because Parse takes attributes from the
        /// current node; the loop ends with the reader on the tcPr end tag, or on the tag itself
        /// when it is self-closing.
        /// </summary>
        internal CellProperties(ReadXmlHelper reader)
        {
            Parse(reader);
        }

        private void Parse(ReadXmlHelper reader)
		{
            // Only the local name is compared in the exit test; the namespace is checked
            // separately.
            string startElementName = "tcPr";

            // GetAttribute reads from the current element, so every attribute is taken here,
            // before the loop moves the reader off the tcPr start tag.
            string anchorValue = reader.Reader.GetAttribute("anchor");
            string centerAnchorValue = reader.Reader.GetAttribute("anchorCtr");
            string horizontalOverflowValue = reader.Reader.GetAttribute("horzOverflow");
            string bottomMarginValue = reader.Reader.GetAttribute("marB");
            string leftMarginValue = reader.Reader.GetAttribute("marL");
            string rightMarginValue = reader.Reader.GetAttribute("marR");
            string topMarginValue = reader.Reader.GetAttribute("marT");
            string verticalTextValue = reader.Reader.GetAttribute("vert");

            // Missing or empty attributes leave the field initializer defaults in place.
            if (anchorValue != null && anchorValue.Length > 0)
            {
                anchor = Util.ParseTextAnchoringType(anchorValue);
            }

            if (centerAnchorValue != null && centerAnchorValue.Length > 0)
            {
                centerAnchor = Util.ParseBoolean(centerAnchorValue);
            }

            if (horizontalOverflowValue != null && horizontalOverflowValue.Length > 0)
            {
                horizontalOverflow = Util.ParseTextHorizontalOverflowType(horizontalOverflowValue);
            }

            // Int32.Parse throws FormatException on non-numeric text and OverflowException outside
            // the int range, which aborts the whole parse.
            if (bottomMarginValue != null && bottomMarginValue.Length > 0)
            {
                bottomMargin = Int32.Parse(bottomMarginValue);
            }

            if (leftMarginValue != null && leftMarginValue.Length > 0)
            {
                leftMargin = Int32.Parse(leftMarginValue);
            }

            if (rightMarginValue != null && rightMarginValue.Length > 0)
            {
                rightMargin = Int32.Parse(rightMarginValue);
            }

            if (topMarginValue != null && topMarginValue.Length > 0)
            {
                topMargin = Int32.Parse(topMarginValue);
            }

            if (verticalTextValue != null && verticalTextValue.Length > 0)
            {
                verticalText = Util.ParseVerticalTextType(verticalTextValue);
            }

            // Walks the input node by node. After each matched branch other than extLst, the exit
            // test runs and Read() advances, so unknown elements, text and whitespace are stepped
            // over one node at a time. A child that appears twice overwrites the earlier value.
            while (true)
            {
                // Each test requires the DrawingML main namespace and a start tag, so an end tag
                // with the same local name never matches.
                if (reader.Reader.LocalName == "picFill" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.Reader.LocalName == "gradFill" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.Reader.LocalName == "grpFill" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    // grpFill and noFill are created without the reader; any content inside them
                    // is stepped over node by node by the loop.
                    groupFill = new GroupFill();
                }
                else if (reader.Reader.LocalName == "noFill" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.Reader.LocalName == "pattFill" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.Reader.LocalName == "solidFill" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.Reader.LocalName == "lnB" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    bottomBorderLine = new BottomBorderLine(reader);
                }
                else if (reader.Reader.LocalName == "lnBlToTr" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    bottomLeftToTopRightBorderLine = new BottomLeftToTopRightBorderLine(reader);
                }
                else if (reader.Reader.LocalName == "lnL" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    leftBorderLine = new LeftBorderLine(reader);
                }
                else if (reader.Reader.LocalName == "lnR" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    rightBorderLine = new RightBorderLine(reader);
                }
                else if (reader.Reader.LocalName == "lnT" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    topBorderLine = new TopBorderLine(reader);
                }
                else if (reader.Reader.LocalName == "lnTlToBr" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    topLeftToBottomRightBorderLine = new TopLeftToBottomRightBorderLine(reader);
                }
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == Namespace.DrawingMain && reader.Reader.IsStartElement())
                {
                    // A self-closing <a:extLst/> has no inner XML, so the field keeps its previous
                    // value. Skip moves to the next node, and continue re-tests that node instead
                    // of stepping over it with Read().
                    if (reader.Reader.IsEmptyElement)
                    {
                        reader.Reader.Skip();
                        continue;
                    }

                    // ReadInnerXml leaves the reader on the node after </a:extLst>. Falling
                    // through to Read() would skip that node, which could be the tcPr end tag.
                    extensionListXml = reader.Reader.ReadInnerXml();
                    continue;
                }

                // Stops on the tcPr end tag, or on the tcPr start tag itself when it is
                // self-closing, because IsEmptyElement is true only on an empty start tag.
                if (reader.Reader.LocalName == startElementName && reader.Reader.NamespaceURI == Namespace.DrawingMain && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Each non-null child object is copied through its own Clone, so changing a border or fill
        /// on the copy leaves the source unchanged. Value fields and the immutable extension string
        /// are assigned directly.
        /// </summary>
        public CellProperties Clone()
        {
            CellProperties copy = new CellProperties();

            if (pictureFill != null) 
            {
                copy.pictureFill = pictureFill.Clone();
            }

            if (gradientFill != null) 
            {
                copy.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null) 
            {
                copy.groupFill = groupFill.Clone();
            }

            if (noFill != null) 
            {
                copy.noFill = noFill.Clone();
            }

            if (patternFill != null) 
            {
                copy.patternFill = patternFill.Clone();
            }

            if (solidFill != null) 
            {
                copy.solidFill = solidFill.Clone();
            }

            if (bottomBorderLine != null) 
            {
                copy.bottomBorderLine = bottomBorderLine.Clone();
            }

            if (bottomLeftToTopRightBorderLine != null) 
            {
                copy.bottomLeftToTopRightBorderLine = bottomLeftToTopRightBorderLine.Clone();
            }

            if (leftBorderLine != null) 
            {
                copy.leftBorderLine = leftBorderLine.Clone();
            }

            if (rightBorderLine != null) 
            {
                copy.rightBorderLine = rightBorderLine.Clone();
            }

            if (topBorderLine != null) 
            {
                copy.topBorderLine = topBorderLine.Clone();
            }

            if (topLeftToBottomRightBorderLine != null) 
            {
                copy.topLeftToBottomRightBorderLine = topLeftToBottomRightBorderLine.Clone();
            }

            copy.anchor = anchor;
            copy.centerAnchor = centerAnchor;
            copy.horizontalOverflow = horizontalOverflow;
            copy.bottomMargin = bottomMargin;
            copy.leftMargin = leftMargin;
            copy.rightMargin = rightMargin;
            copy.topMargin = topMargin;
            copy.verticalText = verticalText;
            copy.extensionListXml = extensionListXml;

            return copy;
        }

        /// <summary>
        /// Builds the element with the fixed a: prefix. Attributes come in the order marL, marR,
        /// marT, marB, vert, anchor, anchorCtr, horzOverflow, each only when set. For example,
        /// leftMargin 91440 with everything else unset gives &lt;a:tcPr
        /// marL="91440"&gt;&lt;/a:tcPr&gt;. Children are written in a fixed order, whatever order
        /// they were parsed in.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (leftMargin > Int32.MinValue)
            {
                attributes = attributes + " marL=\"" + leftMargin.ToString() + "\"";
            }

            if (rightMargin > Int32.MinValue)
            {
                attributes = attributes + " marR=\"" + rightMargin.ToString() + "\"";
            }

            if (topMargin > Int32.MinValue)
            {
                attributes = attributes + " marT=\"" + topMargin.ToString() + "\"";
            }

            if (bottomMargin > Int32.MinValue)
            {
                attributes = attributes + " marB=\"" + bottomMargin.ToString() + "\"";
            }

            if (verticalText != VerticalTextType.None)
            {
                attributes = attributes + " vert=\"" + Util.GetVerticalTextTypeValue(verticalText) + "\"";
            }

            if (anchor != TextAnchoringType.None)
            {
                attributes = attributes + " anchor=\"" + Util.GetTextAnchoringTypeValue(anchor) + "\"";
            }

            if (centerAnchor)
            {
                attributes += " anchorCtr=\"1\"";
            }

            if (horizontalOverflow != TextHorizontalOverflowType.None)
            {
                attributes = attributes + " horzOverflow=\"" + Util.GetTextHorizontalOverflowTypeValue(horizontalOverflow) + "\"";
            }

            // A separate end tag is always written, so a cell with nothing set yields
            // <a:tcPr></a:tcPr> rather than a self-closing tag.
            string resultString = "<a:tcPr" + attributes + ">";
            
            // Borders are written left, right, top and bottom, followed by the two diagonals.
            if (leftBorderLine != null) 
            {
                resultString += leftBorderLine.ToString();
            }

            if (rightBorderLine != null) 
            {
                resultString += rightBorderLine.ToString();
            }

            if (topBorderLine != null) 
            {
                resultString += topBorderLine.ToString();
            }

            if (bottomBorderLine != null) 
            {
                resultString += bottomBorderLine.ToString();
            }

            if (topLeftToBottomRightBorderLine != null) 
            {
                resultString += topLeftToBottomRightBorderLine.ToString();
            }

            if (bottomLeftToTopRightBorderLine != null) 
            {
                resultString += bottomLeftToTopRightBorderLine.ToString();
            }

            // Every non-null fill is appended after the borders, in the order of these checks.
            if (noFill != null) 
            {
                resultString += noFill.ToString();
            }

            if (solidFill != null) 
            {
                resultString += solidFill.ToString();
            }

            if (gradientFill != null) 
            {
                resultString += gradientFill.ToString();
            }

            if (pictureFill != null) 
            {
                resultString += pictureFill.ToString();
            }

            if (patternFill != null) 
            {
                resultString += patternFill.ToString();
            }

            if (groupFill != null) 
            {
                resultString += groupFill.ToString();
            }

            if (extensionListXml != null)
            {
                // The wrapper tag is added back around the stored inner XML.
                resultString = resultString + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }
            
            resultString += "</a:tcPr>";

            return resultString;
        }

        /// <summary>
        /// Matches only the exact qualified name a:tcPr; the same element under another prefix, or
        /// with no prefix, returns false.
        /// </summary>
        internal static bool IsName(string text)
        {
            if (text == "a:tcPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets the extension list XML.
        /// </summary>
        public string ExtensionListXml
        {
            // Holds inner XML without the extLst wrapper, which ToString adds; null removes the
            // element from output.
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

        /// <summary>
        /// Gets or sets the picture fill.
        /// </summary>
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set { pictureFill = value; }
        }

        /// <summary>
        /// Gets or sets the gradient fill.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets the group fill.
        /// </summary>
        public GroupFill GroupFill
        {
            get { return groupFill; }
            set { groupFill = value; }
        }

        /// <summary>
        /// Gets or sets the no fill.
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        /// <summary>
        /// Gets or sets the pattern fill.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Gets or sets the solid fill.
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Gets or sets the bottom border line.
        /// </summary>
        public BottomBorderLine BottomBorderLine
        {
            get { return bottomBorderLine; }
            set { bottomBorderLine = value; }
        }

        /// <summary>
        /// Gets or sets the bottom-left-to-top-right border line.
        /// </summary>
        public BottomLeftToTopRightBorderLine BottomLeftToTopRightBorderLine
        {
            get { return bottomLeftToTopRightBorderLine; }
            set { bottomLeftToTopRightBorderLine = value; }
        }

        /// <summary>
        /// Gets or sets the left border line.
        /// </summary>
        public LeftBorderLine LeftBorderLine
        {
            get { return leftBorderLine; }
            set { leftBorderLine = value; }
        }

        /// <summary>
        /// Gets or sets the right border line.
        /// </summary>
        public RightBorderLine RightBorderLine
        {
            get { return rightBorderLine; }
            set { rightBorderLine = value; }
        }

        /// <summary>
        /// Gets or sets the top border line.
        /// </summary>
        public TopBorderLine TopBorderLine
        {
            get { return topBorderLine; }
            set { topBorderLine = value; }
        }

        /// <summary>
        /// Gets or sets the top-left-to-bottom-right border line.
        /// </summary>
        public TopLeftToBottomRightBorderLine TopLeftToBottomRightBorderLine
        {
            get { return topLeftToBottomRightBorderLine; }
            set { topLeftToBottomRightBorderLine = value; }
        }

        /// <summary>
        /// Gets or sets the anchor.
        /// </summary>
        public TextAnchoringType Anchor
        {
            // Setting None removes the anchor attribute from output.
            get { return anchor; }
            set { anchor = value; }
        }

        /// <summary>
        /// Gets or sets the center anchor.
        /// </summary>
        public bool CenterAnchor
        {
            // Only true produces an attribute in ToString.
            get { return centerAnchor; }
            set { centerAnchor = value; }
        }

        /// <summary>
        /// Gets or sets the horizontal overflow.
        /// </summary>
        public TextHorizontalOverflowType HorizontalOverflow
        {
            get { return horizontalOverflow; }
            set { horizontalOverflow = value; }
        }

        /// <summary>
        /// Gets or sets the bottom margin.
        /// </summary>
        public int BottomMargin
        {
            // Setting Int32.MinValue clears the margin, so ToString omits it; this applies to the
            // other three margins too.
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }

        /// <summary>
        /// Gets or sets the left margin.
        /// </summary>
        public int LeftMargin
        {
            get { return leftMargin; }
            set { leftMargin = value; }
        }

        /// <summary>
        /// Gets or sets the right margin.
        /// </summary>
        public int RightMargin
        {
            get { return rightMargin; }
            set { rightMargin = value; }
        }

        /// <summary>
        /// Gets or sets the top margin.
        /// </summary>
        public int TopMargin
        {
            get { return topMargin; }
            set { topMargin = value; }
        }

        /// <summary>
        /// Gets or sets the vertical text.
        /// </summary>
        public VerticalTextType VerticalText
        {
            // None removes the vert attribute from output.
            get { return verticalText; }
            set { verticalText = value; }
        }

    }
}
