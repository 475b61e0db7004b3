/*
 * Holds the property set of one Word table cell, read from and written back as a w:tcPr element.
 * The internal constructor walks an InternalXmlReader forward and acts on each element by its
 * local name in the W namespace, with nested loops for tcBorders and tcMar, until it reaches the
 * tcPr end tag or an empty tcPr. ToString rebuilds the markup in a fixed child order and leaves
 * out members still at their unset value (null, -1, False or None), and IsEmpty relies on this.
 * Clone builds a detached copy, and the public properties read and replace the same fields that
 * parsing fills and serialisation reads.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Tables
{
	public class CellProperties
	{
	/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
	/// </summary>
		internal static bool IsEmpty(string xml)
		{
			// A default instance has every reference field null, gridSpan -1, the flags false and
			// the tri-state and enum fields unset, so it renders as "<w:tcPr></w:tcPr>". Null or
			// empty input also counts as empty. The comparison is an exact string match, so a
			// self-closing "<w:tcPr/>" or added whitespace does not count as empty.
			return xml == null || xml.Length == 0 || xml == new CellProperties().ToString();
		}

        private TopBorder topBorder;
        private BottomBorder bottomBorder;
        private RightBorder rightBorder;
        private LeftBorder leftBorder;
        private VerticalInsideBorder insideVerticalBorder;
        private HorizontalInsideBorder insideHorizontalBorder;
        private TopRightBottomLeftDiagonalBorder topRightBottomLeftDiagonalBorder;
        private TopLeftBottomRightDiagonalBorder topLeftBottomRightDiagonlBorder;
        /// <summary>
        /// -1 marks gridSpan as absent. ToString writes any value above -1, so 0 is written as an
        /// explicit w:val="0".
        /// </summary>
        private int gridSpan = -1;
        private HorizontallyMergedCell horizontallyMergedCell;
        private VerticallyMergedCell verticallyMergedCell;
        /// <summary>
        /// Tri-state: False means the element is absent and is not written, True writes the bare
        /// element, and Off writes it with w:val="0". fitText and hideMark use the same scheme.
        /// </summary>
        private ExtendedBoolean noWrap = ExtendedBoolean.False;
        private Shading shading;
        /// <summary>
        /// None leaves vAlign out of the output, and TextDirection.None does the same for
        /// textDirection.
        /// </summary>
        private VerticalAlignmentType verticalAalignment = VerticalAlignmentType.None;
        private TextDirection textDirection = TextDirection.None;
        private ExtendedBoolean fitText = ExtendedBoolean.False;
        private ExtendedBoolean hideMark = ExtendedBoolean.False;
        /// <summary>
        /// The margin overrides are written inside tcMar. The left and right slots also hold values
        /// read from start and end elements; see marginUsesStartEnd.
        /// </summary>
        private Width bottomMarginException;
        private Width cellWidth;
        private Width topMarginException;
        private Width rightMarginException;
        private Width leftMarginException;
        /// <summary>
        /// Set when a tcMar start element is read, even an empty one, so ToString can write
        /// &lt;w:tcMar /&gt; back when no margin value was captured.
        /// </summary>
        private bool hasCellMargin;
        /// <summary>
        /// When true, the left and right margins are written as start and end. One flag covers both
        /// sides, so reading either start or end renames both sides on output.
        /// </summary>
        private bool marginUsesStartEnd;
        /// <summary>
        /// Does for tcBorders what hasCellMargin does for tcMar: an empty border container is kept
        /// on output.
        /// </summary>
        private bool hasBorders;
        /// <summary>
        /// Raw outer XML of the start and end border children, stored unparsed and written back
        /// verbatim. beginBordersXml goes right after the left border and endBordersXml right after
        /// the right border.
        /// </summary>
        private string beginBordersXml;
        private string endBordersXml;
        private ConditionalFormatting conditionalFormatting;
        private CellMerge cellMarger;

        public CellProperties()
        {
        }

        /// <summary>
        /// Expects the reader on or inside the w:tcPr element. Each pass tests the current node and
        /// then calls Read once. The loop ends with the reader on the tcPr end tag, or on tcPr
        /// itself if it is empty, and does not read past it. Nodes that match no branch, such as
        /// text, whitespace and the end tags of children, are passed over by that Read.
        /// </summary>
        internal CellProperties(InternalXmlReader reader)
        {
            while (true)
            {
                // Each branch checks IsStartElement, so reaching an end tag with the same name
                // does not parse the element a second time.
                if(reader.XmlReader.LocalName == "gridSpan" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        // An absent or empty val leaves gridSpan at -1, so the element is dropped
                        // on output.
                        if(val != null && val.Length > 0)
                        {
                            gridSpan = Util.ParseInt(val);
                        }
                    }
                }
                else if(reader.XmlReader.LocalName == "cnfStyle" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (val != null && val.Length > 0)
                        {
                            // The whole val string is handed to ConditionalFormatting. An empty or
                            // missing val leaves the field null, and then cnfStyle is not written
                            // back.
                            conditionalFormatting = new ConditionalFormatting(val);
                        }
                    }
                }
                else if(reader.XmlReader.LocalName == "hMerge" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        // The reader-based constructors receive the same reader, so this loop
                        // resumes from whatever node they leave it on. That node then goes through
                        // the end check and the Read at the bottom.
                        horizontallyMergedCell = new HorizontallyMergedCell(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "vMerge" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        verticallyMergedCell = new VerticallyMergedCell(reader);
                    }
                }
                else if(reader.XmlReader.LocalName == "vAlign" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (val != null && val.Length > 0)
                        {
                            verticalAalignment = Independentsoft.Office.Enumeration.LoadVerticalAlignmentType(val);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "textDirection" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (val != null && val.Length > 0)
                        {
                            // ParseTextDirection maps the attribute text to the enum, and
                            // FormatTextDirection in ToString maps the enum back to text.
                            textDirection = WordEnumUtil.ParseTextDirection(val);
                        }
                    }
                }
                else if(reader.XmlReader.LocalName == "cellWidth" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        // The same element name is passed to Width.ToString when writing, so
                        // reading and writing use one element name.
                        cellWidth = new Width(reader, "cellWidth");
                    }
                }
                else if(reader.XmlReader.LocalName == "noWrap" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        // Tri-state parse: an element with no val means on (True). A present val
                        // is decided by Util.ParseBool, and a false result is stored as Off rather
                        // than False so the explicit off setting is written back. For example,
                        // <w:noWrap/> yields True and is written back as <w:noWrap />.
                        if(val != null)
                        {
                            if(Util.ParseBool(val))
                            {
                                noWrap = ExtendedBoolean.True;
                            }
                            else
                            {
                                noWrap = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            noWrap = ExtendedBoolean.True;
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "fitText" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Same tri-state handling as noWrap: no val means True, and a val that
                        // parses false becomes Off.
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (val != null)
                        {
                            if (Util.ParseBool(val))
                            {
                                fitText = ExtendedBoolean.True;
                            }
                            else
                            {
                                fitText = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            fitText = ExtendedBoolean.True;
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "hideMark" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Same tri-state handling as noWrap, stored in hideMark.
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (val != null)
                        {
                            if (Util.ParseBool(val))
                            {
                                hideMark = ExtendedBoolean.True;
                            }
                            else
                            {
                                hideMark = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            hideMark = ExtendedBoolean.True;
                        }
                    }
                }
                else if(reader.XmlReader.LocalName == "shd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.IsStartElement())
                    {
                        shading = new Shading(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "cellMerge" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        cellMarger = new CellMerge(reader);
                    }
                }
                else if(reader.XmlReader.LocalName == "tcBorders" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The flag is set on any tcBorders node without an IsStartElement check. The
                    // inner loop then starts on that same node and ends on the tcBorders end tag,
                    // or on the element itself when it is self-closing.
                    hasBorders = true;

                    // The inner loop shares the reader with the outer loop. After it breaks, the
                    // outer loop's tcPr check and Read run on the tcBorders node.
                    while(true)
                    {
                        if (reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                topBorder = new TopBorder(reader);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                bottomBorder = new BottomBorder(reader);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "right" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                rightBorder = new RightBorder(reader);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "left" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                leftBorder = new LeftBorder(reader);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "start" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                // ReadOuterXml already moves the reader past the whole element, so
                                // continue skips the Read below. Without it, the node right after
                                // start would be skipped unexamined; if that node is the tcBorders
                                // end tag, the loop would miss its exit.
                                beginBordersXml = reader.XmlReader.ReadOuterXml();
                                continue;
                            }
                        }
                        else if (reader.XmlReader.LocalName == "end" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                // Same reasoning as for start: the reader is already past the
                                // element, so the trailing Read must not run.
                                endBordersXml = reader.XmlReader.ReadOuterXml();
                                continue;
                            }
                        }
                        else if (reader.XmlReader.LocalName == "insideH" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                insideHorizontalBorder = new HorizontalInsideBorder(reader);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "insideV" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                insideVerticalBorder = new VerticalInsideBorder(reader);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "tr2bl" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                topRightBottomLeftDiagonalBorder = new TopRightBottomLeftDiagonalBorder(reader);
                            }
                        }
                        else if (reader.XmlReader.LocalName == "tl2br" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            if(reader.XmlReader.IsStartElement())
                            {
                                topLeftBottomRightDiagonlBorder = new TopLeftBottomRightDiagonalBorder(reader);
                            }
                        }

                        // Exit on the tcBorders end tag, or on tcBorders itself when it is
                        // self-closing, because an empty element has no separate end tag.
                        if(reader.XmlReader.LocalName == "tcBorders" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if(reader.XmlReader.LocalName == "tcMar" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Unlike tcBorders, this branch requires a start element, so the tcMar end tag
                    // is ignored when the outer loop reaches it.
                    if(reader.XmlReader.IsStartElement())
                    {
                        hasCellMargin = true;

                        while(true)
                        {
                            if (reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == Namespace.W)
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    topMarginException = new Width(reader, "top");
                                }
                            }
                            else if (reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == Namespace.W)
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    bottomMarginException = new Width(reader, "bottom");
                                }
                            }
                            else if (reader.XmlReader.LocalName == "right" && reader.XmlReader.NamespaceURI == Namespace.W)
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    rightMarginException = new Width(reader, "right");
                                }
                            }
                            else if (reader.XmlReader.LocalName == "left" && reader.XmlReader.NamespaceURI == Namespace.W)
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    leftMarginException = new Width(reader, "left");
                                }
                            }
                            else if (reader.XmlReader.LocalName == "end" && reader.XmlReader.NamespaceURI == Namespace.W)
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    // The end value is stored in the right-margin slot and start
                                    // in the left slot. The flag records that these names were
                                    // used, so ToString writes them back the same way.
                                    rightMarginException = new Width(reader, "end");
                                    marginUsesStartEnd = true;
                                }
                            }
                            else if (reader.XmlReader.LocalName == "start" && reader.XmlReader.NamespaceURI == Namespace.W)
                            {
                                if(reader.XmlReader.IsStartElement())
                                {
                                    leftMarginException = new Width(reader, "start");
                                    marginUsesStartEnd = true;
                                }
                            }

                            // Same exit rule as the tcBorders loop, applied to tcMar.
                            if(reader.XmlReader.LocalName == "tcMar" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                }

                // Outer exit: the tcPr end tag, or an empty tcPr, whose single node is both start
                // and end.
                if (reader.XmlReader.LocalName == "tcPr" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a detached copy. Value-type and string fields are copied directly, since strings
        /// are immutable. Most reference members are cloned only when non-null, so null members
        /// stay null in the copy.
        /// </summary>
        public CellProperties Clone()
        {
            CellProperties cellProperties = new CellProperties();

            if (bottomBorder != null)
            {
                cellProperties.bottomBorder = bottomBorder.Clone();
            }

            if (bottomMarginException != null)
            {
                cellProperties.bottomMarginException = bottomMarginException.Clone();
            }

            if (conditionalFormatting != null)
            {
                cellProperties.conditionalFormatting = conditionalFormatting.Clone();
            }

            cellProperties.fitText = fitText;

            cellProperties.gridSpan = gridSpan;

            cellProperties.hideMark = hideMark;

            if (insideHorizontalBorder != null)
            {
                cellProperties.insideHorizontalBorder = insideHorizontalBorder.Clone();
            }

            cellProperties.horizontallyMergedCell = horizontallyMergedCell;

            if (leftBorder != null)
            {
                cellProperties.leftBorder = leftBorder.Clone();
            }

            if (leftMarginException != null)
            {
                cellProperties.leftMarginException = leftMarginException.Clone();
            }

            cellProperties.hasCellMargin = hasCellMargin;

            cellProperties.marginUsesStartEnd = marginUsesStartEnd;

            cellProperties.hasBorders = hasBorders;

            cellProperties.beginBordersXml = beginBordersXml;

            cellProperties.endBordersXml = endBordersXml;

            if (cellMarger != null)
            {
                cellProperties.cellMarger = cellMarger.Clone();
            }

            cellProperties.noWrap = noWrap;

            if (rightBorder != null)
            {
                cellProperties.rightBorder = rightBorder.Clone();
            }

            if (rightMarginException != null)
            {
                cellProperties.rightMarginException = rightMarginException.Clone();
            }

            if (shading != null)
            {
                cellProperties.shading = shading.Clone();
            }

            cellProperties.textDirection = textDirection;

            if (topBorder != null)
            {
                cellProperties.topBorder = topBorder.Clone();
            }            
            
            if (topLeftBottomRightDiagonlBorder != null)
            {
                cellProperties.topLeftBottomRightDiagonlBorder = topLeftBottomRightDiagonlBorder.Clone();
            }

            if (topMarginException != null)
            {
                cellProperties.topMarginException = topMarginException.Clone();
            }

            if (topRightBottomLeftDiagonalBorder != null)
            {
                cellProperties.topRightBottomLeftDiagonalBorder = topRightBottomLeftDiagonalBorder.Clone();
            }

            cellProperties.verticalAalignment = verticalAalignment;

            if (insideVerticalBorder != null)
            {
                cellProperties.insideVerticalBorder = insideVerticalBorder.Clone();
            }

            if (verticallyMergedCell != null)
            {
                cellProperties.verticallyMergedCell = verticallyMergedCell.Clone();
            }

            if (cellWidth != null)
            {
                cellProperties.cellWidth = cellWidth.Clone();
            }

            return cellProperties;
        }

        public override string ToString()
        {
            // Builds the markup by concatenation in a fixed child order: cnfStyle, cellWidth,
            // gridSpan, hMerge, vMerge, tcBorders, shd, noWrap, tcMar, textDirection, tcFitText,
            // vAlign, hideMark, cellMerge. Each child is written only if set, so a default
            // instance yields just the opening and closing wrapper.
            string str = "<w:tcPr>";

            if (conditionalFormatting != null)
            {
                str += conditionalFormatting.ToString();
            }

            if (cellWidth != null)
            {
                str += cellWidth.ToString("cellWidth");
            }

            // Example: GridSpan 3 gives <w:gridSpan w:val="3" />, while the default -1 writes
            // nothing.
            if (gridSpan > -1)
            {
                str += "<w:gridSpan w:val=\"" + gridSpan + "\" />";
            }

            if (horizontallyMergedCell != null)
            {
                str += horizontallyMergedCell.ToString();
            }

            if (verticallyMergedCell != null)
            {
                str += verticallyMergedCell.ToString();
            }

            // The container is written with children whenever any border object or raw start or
            // end XML is present. Inside it the order is top, left, start, bottom, right, end,
            // insideH, insideV, tl2br, tr2bl.
            if (topBorder != null || bottomBorder != null || rightBorder != null || leftBorder != null ||
                insideHorizontalBorder != null || insideVerticalBorder != null || topRightBottomLeftDiagonalBorder != null || topLeftBottomRightDiagonlBorder != null ||
                beginBordersXml != null || endBordersXml != null)
            {
                str += "<w:tcBorders>";

                if (topBorder != null)
                {
                    str += topBorder.ToString();
                }

                if (leftBorder != null)
                {
                    str += leftBorder.ToString();
                }

                if (beginBordersXml != null)
                {
                    str += beginBordersXml;
                }

                if (bottomBorder != null)
                {
                    str += bottomBorder.ToString();
                }

                if (rightBorder != null)
                {
                    str += rightBorder.ToString();
                }

                if (endBordersXml != null)
                {
                    str += endBordersXml;
                }

                if (insideHorizontalBorder != null)
                {
                    str += insideHorizontalBorder.ToString();
                }

                if (insideVerticalBorder != null)
                {
                    str += insideVerticalBorder.ToString();
                }

                if (topLeftBottomRightDiagonlBorder != null)
                {
                    str += topLeftBottomRightDiagonlBorder.ToString();
                }

                if (topRightBottomLeftDiagonalBorder != null)
                {
                    str += topRightBottomLeftDiagonalBorder.ToString();
                }

                str += "</w:tcBorders>";
            }
            else if (hasBorders)
            {
                // With no border content, hasBorders still produces an empty container, so an
                // empty tcBorders that was read survives a round trip.
                str += "<w:tcBorders />";
            }

            if (shading != null)
            {
                str += shading.ToString();
            }

            // False writes nothing. True writes the bare element, which means on. Any other value,
            // such as Off, writes w:val="0".
            if (noWrap != ExtendedBoolean.False)
            {
                if (noWrap == ExtendedBoolean.True)
                {
                    str += "<w:noWrap />";
                }
                else
                {
                    str += "<w:noWrap w:val=\"0\" />";
                }
            }

            // The margin container follows the same pattern as the borders. Its children are
            // written as top, left or start, bottom, then right or end.
            if (topMarginException != null || bottomMarginException != null || rightMarginException != null || leftMarginException != null)
            {
                str += "<w:tcMar>";

                if (topMarginException != null)
                {
                    str += topMarginException.ToString("top");
                }

                if (leftMarginException != null)
                {
                    // Example: a margin read from <w:start .../> sets marginUsesStartEnd, so this
                    // slot is written through Width.ToString("start") instead of "left".
                    str += leftMarginException.ToString(marginUsesStartEnd ? "start" : "left");
                }

                if (bottomMarginException != null)
                {
                    str += bottomMarginException.ToString("bottom");
                }

                if (rightMarginException != null)
                {
                    str += rightMarginException.ToString(marginUsesStartEnd ? "end" : "right");
                }

                str += "</w:tcMar>";
            }
            else if (hasCellMargin)
            {
                // The empty container is kept when hasCellMargin is set but every margin is null.
                str += "<w:tcMar />";
            }

            if (textDirection != TextDirection.None)
            {
                str += "<w:textDirection w:val=\"" + WordEnumUtil.FormatTextDirection(textDirection) + "\" />";
            }

            // Same tri-state output as noWrap, under the element name tcFitText.
            if (fitText != ExtendedBoolean.False)
            {
                if (fitText == ExtendedBoolean.True)
                {
                    str += "<w:tcFitText />";
                }
                else
                {
                    str += "<w:tcFitText w:val=\"0\" />";
                }
            }

            if (verticalAalignment != VerticalAlignmentType.None)
            {
                // Enumeration.ToString supplies the attribute text for the stored alignment value.
                str += "<w:vAlign w:val=\"" + Independentsoft.Office.Enumeration.ToString(verticalAalignment) + "\" />";
            }

            // Same tri-state output as noWrap.
            if (hideMark != ExtendedBoolean.False)
            {
                if (hideMark == ExtendedBoolean.True)
                {
                    str += "<w:hideMark />";
                }
                else
                {
                    str += "<w:hideMark w:val=\"0\" />";
                }
            }

            if (cellMarger != null)
            {
                str += cellMarger.ToString();
            }

            str += "</w:tcPr>";

            return str;
        }
        
        /// <summary>
        /// Setters store the reference without copying or validation, and getters return the stored
        /// object, so changes made through it affect this instance. Assigning null removes that
        /// border from the output.
        /// </summary>
        public TopBorder TopBorder
        {
            get
            {
                return topBorder;
            }
            set
            {
                topBorder = value;
            }
        }

        public BottomBorder BottomBorder
        {
            get
            {
                return bottomBorder;
            }
            set
            {
                bottomBorder = value;
            }
        }

        public RightBorder RightBorder
        {
            get
            {
                return rightBorder;
            }
            set
            {
                rightBorder = value;
            }
        }

        public LeftBorder LeftBorder
        {
            get
            {
                return leftBorder;
            }
            set
            {
                leftBorder = value;
            }
        }

        public HorizontalInsideBorder HorizontalInsideBorder
        {
            get
            {
                return insideHorizontalBorder;
            }
            set
            {
                insideHorizontalBorder = value;
            }
        }

        public VerticalInsideBorder VerticalInsideBorder
        {
            get
            {
                return insideVerticalBorder;
            }
            set
            {
                insideVerticalBorder = value;
            }
        }

        public TopRightBottomLeftDiagonalBorder TopRightBottomLeftDiagonalBorder
        {
            get
            {
                return topRightBottomLeftDiagonalBorder;
            }
            set
            {
                topRightBottomLeftDiagonalBorder = value;
            }
        }

        public TopLeftBottomRightDiagonalBorder TopLeftBottomRightDiagonalBorder
        {
            get
            {
                return topLeftBottomRightDiagonlBorder;
            }
            set
            {
                topLeftBottomRightDiagonlBorder = value;
            }
        }

        /// <summary>
        /// Written as the top child of tcMar. Null leaves it out.
        /// </summary>
        public Width TopMarginException
        {
            get
            {
                return topMarginException;
            }
            set
            {
                topMarginException = value;
            }
        }

        public Width BottomMarginException
        {
            get
            {
                return bottomMarginException;
            }
            set
            {
                bottomMarginException = value;
            }
        }

        public Width RightMarginException
        {
            get
            {
                return rightMarginException;
            }
            set
            {
                rightMarginException = value;
            }
        }

        public Width LeftMarginException
        {
            get
            {
                return leftMarginException;
            }
            set
            {
                leftMarginException = value;
            }
        }

        /// <summary>
        /// Setting this with all margins null makes ToString write an empty &lt;w:tcMar /&gt;. It
        /// has no effect on output once any margin is set.
        /// </summary>
        public bool HasCellMargin
        {
            get
            {
                return hasCellMargin;
            }
            set
            {
                hasCellMargin = value;
            }
        }

        /// <summary>
        /// Only changes the element names used for the left and right margins on output. It does
        /// not move values between slots.
        /// </summary>
        public bool MarginUsesStartEnd
        {
            get
            {
                return marginUsesStartEnd;
            }
            set
            {
                marginUsesStartEnd = value;
            }
        }

        /// <summary>
        /// Setting this with no border objects and no raw border XML makes ToString write an empty
        /// &lt;w:tcBorders /&gt;.
        /// </summary>
        public bool HasBorders
        {
            get
            {
                return hasBorders;
            }
            set
            {
                hasBorders = value;
            }
        }

        /// <summary>
        /// Raw markup written verbatim inside tcBorders after the left border. It is not parsed or
        /// checked, so it must be a well-formed element for the result to be valid XML.
        /// </summary>
        public string StartBorderXml
        {
            get
            {
                return beginBordersXml;
            }
            set
            {
                beginBordersXml = value;
            }
        }

        /// <summary>
        /// Raw markup written verbatim inside tcBorders after the right border, with the same
        /// well-formedness requirement as StartBorderXml.
        /// </summary>
        public string EndBorderXml
        {
            get
            {
                return endBordersXml;
            }
            set
            {
                endBordersXml = value;
            }
        }

        /// <summary>
        /// Values of -1 or lower are left out of the output. 0 and above are written as given.
        /// </summary>
        public int GridSpan
        {
            get
            {
                return gridSpan;
            }
            set
            {
                gridSpan = value;
            }
        }

        public HorizontallyMergedCell HorizontallyMergedCell
        {
            get
            {
                return horizontallyMergedCell;
            }
            set
            {
                horizontallyMergedCell = value;
            }
        }

        public VerticallyMergedCell VerticallyMergedCell
        {
            get
            {
                return verticallyMergedCell;
            }
            set
            {
                verticallyMergedCell = value;
            }
        }
       
        /// <summary>
        /// Use False to omit the element, True for on and Off for an explicit off. FitText and
        /// HideMark follow the same rule.
        /// </summary>
        public ExtendedBoolean NoWrap
        {
            get
            {
                return noWrap;
            }
            set
            {
                noWrap = value;
            }
        }

        public ExtendedBoolean FitText
        {
            get
            {
                return fitText;
            }
            set
            {
                fitText = value;
            }
        }

        public ExtendedBoolean HideMark
        {
            get
            {
                return hideMark;
            }
            set
            {
                hideMark = value;
            }
        }

        /// <summary>
        /// None leaves vAlign out of the output.
        /// </summary>
        public VerticalAlignmentType VerticalAlignment
        {
            get
            {
                return verticalAalignment;
            }
            set
            {
                verticalAalignment = value;
            }
        }
       
        public Shading Shading
        {
            get
            {
                return shading;
            }
            set
            {
                shading = value;
            }
        }

        /// <summary>
        /// Matches only the exact, case-sensitive local name cnfStyle. No namespace is checked
        /// here.
        /// </summary>
        internal static bool IsConditionalFormattingElement(string s)
        {
            if (s == "cnfStyle")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// None leaves textDirection out of the output.
        /// </summary>
        public TextDirection TextDirection
        {
            get
            {
                return textDirection;
            }
            set
            {
                textDirection = value;
            }
        }

        /// <summary>
        /// Backed by the cellWidth field and written as the cellWidth element, second in tcPr after
        /// cnfStyle.
        /// </summary>
        public Width Width
        {
            get
            {
                return cellWidth;
            }
            set
            {
                cellWidth = value;
            }
        }

        public ConditionalFormatting ConditionalFormatting
        {
            get
            {
                return conditionalFormatting;
            }
            set
            {
                conditionalFormatting = value;
            }
        }

        /// <summary>
        /// Backed by the cellMarger field and written as the last child of tcPr.
        /// </summary>
        public CellMerge Merge
        {
            get
            {
                return cellMarger;
            }
            set
            {
                cellMarger = value;
            }
        }
    }
}
