/*
 * Holds the table-level formatting of a WordprocessingML table and converts it to and from a
 * w:tblPr element. The internal constructor walks an XmlReader from the tblPr start element. It
 * dispatches on each child's local name in the W namespace, uses nested loops for tblBorders and
 * tblCellMar, and stops at the tblPr end element or an empty tblPr. ToString rebuilds the element
 * as a string in a fixed order and skips every member that still holds its unset marker (null,
 * None, ExtendedBoolean.False or -1). Because of that, a fresh instance writes only an empty tblPr
 * pair, which is what IsEmpty compares against. Clone makes a deep copy, and the properties store
 * values without checks.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Tables
{
    /// <summary>
    /// Setters store the given reference, so a Width, Shading or border object assigned to two
    /// instances is shared between them; Clone is the way to get independent copies.
    /// </summary>
    public class TableProperties
    {
        /// <summary>
        /// True when the markup is what an instance with no settings writes, so callers can leave it out.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            // With every field at its default, ToString yields "<w:tblPr></w:tblPr>", so only
            // null, "" or that exact string count as empty; a self-closing "<w:tblPr/>" or the
            // same markup with extra whitespace does not match and is treated as non-empty.
            return xml == null || xml.Length == 0 || xml == new TableProperties().ToString();
        }

        /// <summary>
        /// Null in any border field means that edge is not written; the tblBorders group is emitted
        /// only when at least one of these six is non-null.
        /// </summary>
        private TopBorder topBorder;
        private BottomBorder bottomBorder;
        private RightBorder rightBorder;
        private LeftBorder leftBorder;
        private VerticalInsideBorder verticalInsideBorder;
        private HorizontalInsideBorder horizontalInsideBorder;
        /// <summary>
        /// Null means no margin for that side; tblCellMar is written only when at least one of the
        /// four is set. The left and right fields also hold start and end margins read from the
        /// file.
        /// </summary>
        private Width cellBottomMargin;
        private Width cellTopMargin;
        private Width cellRightMargin;
        private Width cellLeftMargin;
        /// <summary>
        /// Set by Read when a start or end margin is seen, and used by ToString to choose between
        /// start/end and left/right element names for both side margins together.
        /// </summary>
        private bool cellMarginUsesStartEnd;
        /// <summary>
        /// Three states: False means the element is absent and is never written, True is written as
        /// a bare element, and Off is written with val="0". The same scheme applies to cantSplit.
        /// </summary>
        private ExtendedBoolean rightToLeft = ExtendedBoolean.False;
        private ExtendedBoolean cantSplit = ExtendedBoolean.False;
        /// <summary>
        /// -1 marks divId as unset; ToString writes any value above -1, so 0 is a real id that gets
        /// written.
        /// </summary>
        private int divId = -1;

        /// <summary>
        /// None means no jc element is written.
        /// </summary>
        private HorizontalAlignmentType alignment = HorizontalAlignmentType.None;
        private Shading shading;
        private Width width;
        private Width cellSpacing;
        private Width indent;
        /// <summary>
        /// None keeps tblLayout and tblOverlap out of the output.
        /// </summary>
        private TableLayout layout = TableLayout.None;
        private TableOverlap overlap = TableOverlap.None;
        /// <summary>
        /// Null means no tblLook element; Read creates it only when tblLook carries a val or at
        /// least one of the six flag attributes.
        /// </summary>
        private TableStyleConditionalFormatting tableStyleConditionalFormatting;
        private FloatingTablePositioning floatingTablePositioning;
        /// <summary>
        /// Null keeps tblStyle, tblCaption and tblDescription out of the output, but an empty
        /// string is still written as an empty val attribute.
        /// </summary>
        private string styleName;
        private string title;
        private string description;
        /// <summary>
        /// -1 marks the band sizes as unset, like divId; any value from 0 up is written.
        /// </summary>
        private int columnBandColumnCount = -1;
        private int rowBandRowCount = -1;

        /// <summary>
        /// Leaves every field at its unset marker, which is what makes IsEmpty's comparison string.
        /// </summary>
        public TableProperties()
        {            
        }

        /// <summary>
        /// Fills the instance from the reader; see Read for where the reader must be positioned.
        /// </summary>
        internal TableProperties(InternalXmlReader b)
        {
            Read(b);
        }

        /// <summary>
        /// Expects the reader on the tblPr start element. Each pass checks the current node against
        /// the known child names, handles at most one of them, then tests for the tblPr end and
        /// otherwise advances one node. Children with other names are stepped over without being
        /// stored. A child that appears twice overwrites the earlier value.
        /// </summary>
        private void Read(InternalXmlReader b)
        {
            // On an empty <w:tblPr/> no branch matches on the first pass and the end test below
            // breaks at once, leaving all fields at their defaults.
            while (true)
            {
                // bidiVisual follows the on/off element rule: a missing val means on, and a
                // present val is parsed as a boolean.
                if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "bidiVisual" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attributeValue = b.XmlReader.GetAttribute("val", Namespace.W);

                    if (attributeValue != null)
                    {
                        // For example, val="0" parses as false and stores Off, which ToString
                        // writes back as val="0"; it does not store False, which would drop the
                        // element.
                        if (Util.ParseBoolean(attributeValue))
                        {
                            rightToLeft = ExtendedBoolean.True;
                        }
                        else
                        {
                            rightToLeft = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        // A bare <w:bidiVisual/> with no val attribute switches the setting on.
                        rightToLeft = ExtendedBoolean.True;
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "cantSplit" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    // cantSplit uses the same three-state reading as bidiVisual above.
                    string attributeValue = b.XmlReader.GetAttribute("val", Namespace.W);

                    if (attributeValue != null)
                    {
                        if (Util.ParseBoolean(attributeValue))
                        {
                            cantSplit = ExtendedBoolean.True;
                        }
                        else
                        {
                            cantSplit = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        cantSplit = ExtendedBoolean.True;
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "divId" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attributeValue = b.XmlReader.GetAttribute("val", Namespace.W);

                    // A missing or empty val leaves divId unchanged, which is -1 unless an earlier
                    // divId element set it.
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        divId = Util.ParseInt(attributeValue);
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblStyleColBandSize" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attributeValue = b.XmlReader.GetAttribute("val", Namespace.W);

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        // Same rule as divId: without a non-empty val, the band size keeps its
                        // previous value.
                        columnBandColumnCount = Util.ParseInt(attributeValue);
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblStyleRowBandSize" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attributeValue = b.XmlReader.GetAttribute("val", Namespace.W);

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        rowBandRowCount = Util.ParseInt(attributeValue);
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "jc" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attributeValue = b.XmlReader.GetAttribute("val", Namespace.W);

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        // The text value is mapped to HorizontalAlignmentType through
                        // JavaConversions; ToString uses the reverse mapping of the same helper.
                        alignment = JavaConversions.toAlignment(attributeValue);
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblW" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The Width constructor gets the element name; ToString passes the same name
                    // back when writing it.
                    width = new Width(b, "tblW");
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblCellSpacing" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    cellSpacing = new Width(b, "tblCellSpacing");
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblInd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    indent = new Width(b, "tblInd");
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblLook" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    // All seven attributes are fetched up front, because the object is created
                    // from val but the individual flags are applied afterwards.
                    string attributeValue = b.XmlReader.GetAttribute("val", Namespace.W);
                    string attributeValue1 = b.XmlReader.GetAttribute("firstRow", Namespace.W);
                    string attributeValue2 = b.XmlReader.GetAttribute("lastRow", Namespace.W);
                    string attributeValue3 = b.XmlReader.GetAttribute("firstColumn", Namespace.W);
                    string attributeValue4 = b.XmlReader.GetAttribute("lastColumn", Namespace.W);
                    string attributeValue5 = b.XmlReader.GetAttribute("noHBand", Namespace.W);
                    string attributeValue6 = b.XmlReader.GetAttribute("noVBand", Namespace.W);

                    // A non-empty val is passed to the TableStyleConditionalFormatting string
                    // constructor; otherwise a default instance is made only if some flag
                    // attribute exists.
                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        tableStyleConditionalFormatting = new TableStyleConditionalFormatting(attributeValue);
                    }
                    else if (attributeValue1 != null || attributeValue2 != null || attributeValue3 != null || attributeValue4 != null 
                        || attributeValue5 != null || attributeValue6 != null)
                    {
                        // With no val and no flag attributes, the field is left as it was, so a
                        // bare <w:tblLook/> creates nothing.
                        tableStyleConditionalFormatting = new TableStyleConditionalFormatting();
                    }

                    // Flags are applied after the object is built, so when val and a named
                    // attribute both appear, the named attribute's parsed value is the last one
                    // the setter receives.
                    if (tableStyleConditionalFormatting != null)
                    {
                        if (attributeValue1 != null)
                        {
                            tableStyleConditionalFormatting.ApplyFirstRow = Util.ParseBoolean(attributeValue1);
                        }

                        if (attributeValue2 != null)
                        {
                            tableStyleConditionalFormatting.ApplyLastRow = Util.ParseBoolean(attributeValue2);
                        }

                        if (attributeValue3 != null)
                        {
                            tableStyleConditionalFormatting.ApplyFirstColumn = Util.ParseBoolean(attributeValue3);
                        }

                        if (attributeValue4 != null)
                        {
                            tableStyleConditionalFormatting.ApplyLastColumn = Util.ParseBoolean(attributeValue4);
                        }

                        if (attributeValue5 != null)
                        {
                            tableStyleConditionalFormatting.DoNotApplyRowBanding = Util.ParseBoolean(attributeValue5);
                        }

                        if (attributeValue6 != null)
                        {
                            tableStyleConditionalFormatting.DoNotApplyColumnBanding = Util.ParseBoolean(attributeValue6);
                        }
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblLayout" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    // tblLayout carries its value in a type attribute, not in val like the other
                    // simple children.
                    string attributeValue = b.XmlReader.GetAttribute("type", Namespace.W);

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        layout = global::WordEnumConverter.ParseTableLayout(attributeValue);
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblOverlap" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attributeValue = b.XmlReader.GetAttribute("val", Namespace.W);

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        // Overlap text is converted by WordEnumConverter, which ToString uses in
                        // reverse for writing.
                        overlap = global::WordEnumConverter.ParseTableOverlap(attributeValue);
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblStyle" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The attribute is stored as read; if it is absent the field becomes null and
                    // tblStyle is dropped on write. tblCaption and tblDescription follow the same
                    // rule.
                    styleName = b.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblCaption" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    title = b.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblDescription" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    description = b.XmlReader.GetAttribute("val", Namespace.W);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblpPr" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    string attributeValue = b.XmlReader.GetAttribute("bottomFromText", Namespace.W);
                    string attributeValue1 = b.XmlReader.GetAttribute("horzAnchor", Namespace.W);
                    string attributeValue2 = b.XmlReader.GetAttribute("leftFromText", Namespace.W);
                    string attributeValue3 = b.XmlReader.GetAttribute("rightFromText", Namespace.W);
                    string attributeValue4 = b.XmlReader.GetAttribute("tblpX", Namespace.W);
                    string attributeValue5 = b.XmlReader.GetAttribute("tblpXSpec", Namespace.W);
                    string attributeValue6 = b.XmlReader.GetAttribute("tblpY", Namespace.W);
                    string attributeValue7 = b.XmlReader.GetAttribute("tblpYSpec", Namespace.W);
                    string attributeValue8 = b.XmlReader.GetAttribute("topFromText", Namespace.W);
                    string attributeValue9 = b.XmlReader.GetAttribute("vertAnchor", Namespace.W);

                    // Created whenever tblpPr is present, even with no usable attributes, so an
                    // empty tblpPr still round-trips through floatingTablePositioning.ToString.
                    floatingTablePositioning = new FloatingTablePositioning();

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        // Each distance or position attribute is parsed as an int only when
                        // present and non-empty; the others keep the object's defaults.
                        floatingTablePositioning.BottomFromText = Util.ParseInt(attributeValue);
                    }

                    if (attributeValue1 != null && attributeValue1.Length > 0)
                    {
                        // Anchor attributes use WordEnumConverter, while the tblpXSpec and
                        // tblpYSpec alignment attributes below go through WordEnumUtil.
                        floatingTablePositioning.HorizontalAnchor = global::WordEnumConverter.ParseAnchorLocation(attributeValue1);
                    }

                    if (attributeValue2 != null && attributeValue2.Length > 0)
                    {
                        floatingTablePositioning.LeftFromText = Util.ParseInt(attributeValue2);
                    }

                    if (attributeValue3 != null && attributeValue3.Length > 0)
                    {
                        floatingTablePositioning.RightFromText = Util.ParseInt(attributeValue3);
                    }

                    if (attributeValue4 != null && attributeValue4.Length > 0)
                    {
                        floatingTablePositioning.AbsoluteHorizontalPosition = Util.ParseInt(attributeValue4);
                    }

                    if (attributeValue5 != null && attributeValue5.Length > 0)
                    {
                        // tblpXSpec is stored as the relative horizontal position and tblpYSpec
                        // below as the relative vertical one; tblpX and tblpY give the absolute
                        // values.
                        floatingTablePositioning.RelativeHorizontalPosition = WordEnumUtil.ParseHorizontalAlignment(attributeValue5);
                    }

                    if (attributeValue6 != null && attributeValue6.Length > 0)
                    {
                        floatingTablePositioning.AbsoluteVerticalPosition = Util.ParseInt(attributeValue6);
                    }

                    if (attributeValue7 != null && attributeValue7.Length > 0)
                    {
                        floatingTablePositioning.RelativeVerticalPosition = WordEnumUtil.ParseVerticalAlignment(attributeValue7);
                    }

                    if (attributeValue8 != null && attributeValue8.Length > 0)
                    {
                        floatingTablePositioning.TopFromText = Util.ParseInt(attributeValue8);
                    }

                    if (attributeValue9 != null && attributeValue9.Length > 0)
                    {
                        floatingTablePositioning.VerticalAnchor = global::WordEnumConverter.ParseAnchorLocation(attributeValue9);
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "shd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Shading reads its own attributes from the current shd element.
                    shading = new Shading(b);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblBorders" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The inner loop starts on the tblBorders start element itself, so its first
                    // pass matches no edge and only checks whether the group is empty.
                    while (true)
                    {
                        // Only top, bottom, left, right, insideH and insideV are recognized; any
                        // other child of tblBorders is stepped over.
                        if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "top" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            topBorder = new TopBorder(b);
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "bottom" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            bottomBorder = new BottomBorder(b);
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "right" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            rightBorder = new RightBorder(b);
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "left" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            leftBorder = new LeftBorder(b);
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "insideH" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            horizontalInsideBorder = new HorizontalInsideBorder(b);
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "insideV" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            verticalInsideBorder = new VerticalInsideBorder(b);
                        }

                        // The inner loop stops on the tblBorders end element or on a self-closing
                        // tblBorders. The outer end test then fails because the name is not tblPr,
                        // and the outer Read moves past the group.
                        if (b.XmlReader.LocalName == "tblBorders" && b.XmlReader.NamespaceURI == Namespace.W
                            && (b.XmlReader.NodeType == XmlNodeType.EndElement || b.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        b.XmlReader.Read();
                    }
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "tblCellMar" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Same pattern as tblBorders: it starts on tblCellMar itself and ends on its
                    // end element or when it is self-closing.
                    while (true)
                    {
                        if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "top" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            cellTopMargin = new Width(b, "top");
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "bottom" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            cellBottomMargin = new Width(b, "bottom");
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "right" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            cellRightMargin = new Width(b, "right");
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "left" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            cellLeftMargin = new Width(b, "left");
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "start" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            // A start margin is kept in the left slot and an end margin in the
                            // right slot. Setting the flag makes ToString write both sides back as
                            // start/end.
                            cellLeftMargin = new Width(b, "start");
                            cellMarginUsesStartEnd = true;
                        }
                        else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "end" && b.XmlReader.NamespaceURI == Namespace.W)
                        {
                            cellRightMargin = new Width(b, "end");
                            // If a file mixes left with end, the flag is still set, and ToString
                            // then writes the left value under start.
                            cellMarginUsesStartEnd = true;
                        }

                        if (b.XmlReader.LocalName == "tblCellMar" && b.XmlReader.NamespaceURI == Namespace.W
                            && (b.XmlReader.NodeType == XmlNodeType.EndElement || b.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        b.XmlReader.Read();
                    }
                }

                // Only the tblPr end element, or a self-closing tblPr, ends the loop; end elements
                // of nested groups and children do not match this name.
                if (b.XmlReader.LocalName == "tblPr" && b.XmlReader.NamespaceURI == Namespace.W
                    && (b.XmlReader.NodeType == XmlNodeType.EndElement || b.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves to the next node; the matched branches above do not advance past their own
                // element here.
                b.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a new default instance and copies every field into it. Nested objects are copied
        /// through their own Clone, so changing the copy's borders, widths or positioning leaves
        /// the source unchanged.
        /// </summary>
        public TableProperties Clone()
        {
            TableProperties tableProperties = new TableProperties();

            // ints and enums are value types and are copied directly.
            tableProperties.divId = divId;
            tableProperties.columnBandColumnCount = columnBandColumnCount;
            tableProperties.rowBandRowCount = rowBandRowCount;                       
            tableProperties.rightToLeft = rightToLeft;
            tableProperties.cantSplit = cantSplit;
            // Strings are immutable, so sharing the same string objects is enough.
            tableProperties.styleName = styleName;
            tableProperties.title = title;
            tableProperties.description = description;

            // Each nested object is cloned only when set; a null stays null and keeps the same
            // element out of the copy's output.
            if (tableStyleConditionalFormatting != null)
            {
                tableProperties.tableStyleConditionalFormatting = tableStyleConditionalFormatting.Clone();
            }

            if (floatingTablePositioning != null)
            {
                tableProperties.floatingTablePositioning = floatingTablePositioning.Clone();
            }

            tableProperties.alignment = alignment;

            if (width != null)
            {
                tableProperties.width = width.Clone();
            }

            if (cellSpacing != null)
            {
                tableProperties.cellSpacing = cellSpacing.Clone();
            }

            if (indent != null)
            {
                tableProperties.indent = indent.Clone();
            }

            tableProperties.layout = layout;
            tableProperties.overlap = overlap;

            if (shading != null)
            {
                tableProperties.shading = shading.Clone();
            }

            if (topBorder != null)
            {
                tableProperties.topBorder = topBorder.Clone();
            }

            if (bottomBorder != null)
            {
                tableProperties.bottomBorder = bottomBorder.Clone();
            }

            if (rightBorder != null)
            {
                tableProperties.rightBorder = rightBorder.Clone();
            }

            if (leftBorder != null)
            {
                tableProperties.leftBorder = leftBorder.Clone();
            }

            if (verticalInsideBorder != null)
            {
                tableProperties.verticalInsideBorder = verticalInsideBorder.Clone();
            }

            if (horizontalInsideBorder != null)
            {
                tableProperties.horizontalInsideBorder = horizontalInsideBorder.Clone();
            }

            // The flag is copied so the clone writes the same margin element names as the source.
            tableProperties.cellMarginUsesStartEnd = cellMarginUsesStartEnd;

            if (cellBottomMargin != null)
            {
                tableProperties.cellBottomMargin = cellBottomMargin.Clone();
            }

            if (cellLeftMargin != null)
            {
                tableProperties.cellLeftMargin = cellLeftMargin.Clone();
            }

            if (cellTopMargin != null)
            {
                tableProperties.cellTopMargin = cellTopMargin.Clone();
            }

            if (cellRightMargin != null)
            {
                tableProperties.cellRightMargin = cellRightMargin.Clone();
            }

            return tableProperties;
        }

        /// <summary>
        /// Builds the markup by concatenation, writing each child only when its field differs from
        /// the unset marker. The order is fixed here, whatever order the elements were read or set
        /// in, so moving a block changes the element order in the output.
        /// </summary>
        public override string ToString()
        {
            string xml = "<w:tblPr>";

            if (styleName != null)
            {
                // The style name, caption and description are the only free-text values, and they
                // go through Util.EncodeEscapeCharacters before being placed inside the quoted
                // attribute.
                xml = xml + "<w:tblStyle w:val=" + "\"" + Util.EncodeEscapeCharacters(styleName) + "\"" + "/>";
            }

            if (floatingTablePositioning != null)
            {
                // FloatingTablePositioning writes its own tblpPr element.
                xml = xml + floatingTablePositioning.ToString();
            }

            if (overlap != TableOverlap.None)
            {
                xml = xml + "<w:tblOverlap w:val=" + "\"" + global::WordEnumConverter.FormatTableOverlap(overlap) + "\"" + "/>";
            }

            // For example, True yields <w:bidiVisual/>, Off yields <w:bidiVisual w:val="0"/>, and
            // False writes nothing.
            if (rightToLeft != ExtendedBoolean.False)
            {
                if (rightToLeft == ExtendedBoolean.True)
                {
                    xml = xml + "<w:bidiVisual/>";
                }
                else
                {
                    xml = xml + "<w:bidiVisual w:val=" + "\"" + 0 + "\"" + "/>";
                }
            }

            // The row band size is written before the column band size; for example, a row band
            // count of 1 gives <w:tblStyleRowBandSize w:val="1"/>.
            if (rowBandRowCount > -1)
            {
                xml = xml + "<w:tblStyleRowBandSize w:val=" + "\"" + rowBandRowCount.ToString() + "\"" + "/>";
            }

            if (columnBandColumnCount > -1)
            {
                xml = xml + "<w:tblStyleColBandSize w:val=" + "\"" + columnBandColumnCount.ToString() + "\"" + "/>";
            }

            if (width != null)
            {
                // Width objects get the element name to write, the same one used when they were
                // read.
                xml = xml + width.ToString("tblW");
            }

            if (alignment != HorizontalAlignmentType.None)
            {
                // The alignment is turned back into its text form by JavaConversions.toString, the
                // reverse of the mapping used in Read.
                xml = xml + "<w:jc w:val=" + "\"" + JavaConversions.toString(alignment) + "\"" + "/>";
            }

            if (cellSpacing != null)
            {
                xml = xml + cellSpacing.ToString("tblCellSpacing");
            }

            if (indent != null)
            {
                xml = xml + indent.ToString("tblInd");
            }

            // The group wrapper is emitted only when at least one border is set, so an instance
            // with no borders produces no empty tblBorders.
            if (!(topBorder == null && bottomBorder == null && rightBorder == null && leftBorder == null && horizontalInsideBorder == null && verticalInsideBorder == null))
            {
                xml = xml + "<w:tblBorders>";

                // Edges are written top, left, bottom, right, then insideH and insideV; this is
                // not the order of the fields or of the reading branches.
                if (topBorder != null)
                {
                    xml = xml + topBorder.ToString();
                }

                if (leftBorder != null)
                {
                    xml = xml + leftBorder.ToString();
                }

                if (bottomBorder != null)
                {
                    xml = xml + bottomBorder.ToString();
                }

                if (rightBorder != null)
                {
                    xml = xml + rightBorder.ToString();
                }

                if (horizontalInsideBorder != null)
                {
                    xml = xml + horizontalInsideBorder.ToString();
                }

                if (verticalInsideBorder != null)
                {
                    xml = xml + verticalInsideBorder.ToString();
                }

                xml = xml + "</w:tblBorders>";
            }

            if (shading != null)
            {
                xml = xml + shading.ToString();
            }

            if (layout != TableLayout.None)
            {
                xml = xml + "<w:tblLayout w:type=" + "\"" + global::WordEnumConverter.FormatTableLayout(layout) + "\"" + "/>";
            }

            // As with borders, tblCellMar appears only when at least one of the four margins is
            // set.
            if (!(cellRightMargin == null && cellTopMargin == null && cellLeftMargin == null && cellBottomMargin == null))
            {
                xml = xml + "<w:tblCellMar>";

                if (cellTopMargin != null)
                {
                    xml = xml + cellTopMargin.ToString("top");
                }

                if (cellLeftMargin != null)
                {
                    // The single flag picks the names for both sides: with the flag set, the left
                    // margin is written as start and the right margin as end.
                    xml = xml + cellLeftMargin.ToString(cellMarginUsesStartEnd ? "start" : "left");
                }

                if (cellBottomMargin != null)
                {
                    xml = xml + cellBottomMargin.ToString("bottom");
                }

                if (cellRightMargin != null)
                {
                    xml = xml + cellRightMargin.ToString(cellMarginUsesStartEnd ? "end" : "right");
                }

                xml = xml + "</w:tblCellMar>";
            }

            // Same three states as bidiVisual: True writes a bare cantSplit, Off writes val="0",
            // and False writes nothing.
            if (cantSplit != ExtendedBoolean.False)
            {
                if (cantSplit == ExtendedBoolean.True)
                {
                    xml = xml + "<w:cantSplit/>";
                }
                else
                {
                    xml = xml + "<w:cantSplit  w:val=" + "\"" + 0 + "\"" + "/>";
                }
            }

            // -1 suppresses the element, while 0 and above are written; for example, divId 5 gives
            // <w:divId w:val="5"/>.
            if (divId > -1)
            {
                xml = xml + "<w:divId w:val=" + "\"" + divId.ToString() + "\"" + "/>";
            }

            if (tableStyleConditionalFormatting != null)
            {
                // TableStyleConditionalFormatting writes its own tblLook element.
                xml = xml + tableStyleConditionalFormatting.ToString();
            }

            if (title != null)
            {
                // The caption and description come last, after tblLook.
                xml = xml + "<w:tblCaption w:val=" + "\"" + Util.EncodeEscapeCharacters(title) + "\"" + "/>";
            }

            if (description != null)
            {
                xml = xml + "<w:tblDescription w:val=" + "\"" + Util.EncodeEscapeCharacters(description) + "\"" + "/>";
            }

            // The closing tag is always appended, so the result is never shorter than the empty
            // pair that IsEmpty checks for.
            xml = xml + "</w:tblPr>";

            return xml;
        }

        /// <summary>
        /// Matches only the exact lowercase text "true"; values such as "True", "1" or "on" and
        /// null all return false, unlike the Util.ParseBoolean calls in Read.
        /// </summary>
        internal static bool IsTrue(string val)
        {
            if (val == "true")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets a value that specifies the border along the top edge of a graphical object.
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

        /// <summary>
        /// Gets or sets a value that specifies the border along the bottom edge of a graphical object.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value that specifies the border along the right edge of a graphical object.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value that specifies the border along the left edge of a graphical object.
        /// </summary>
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

        /// <summary>
        /// Gets or sets a value that specifies the border between each inside row of a graphical object.
        /// </summary>
        public HorizontalInsideBorder HorizontalInsideBorder
        {
            get
            {
                return horizontalInsideBorder;
            }
            set
            {
                horizontalInsideBorder = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies a border between each inside column of a graphical object.
        /// </summary>
        public VerticalInsideBorder VerticalInsideBorder
        {
            get
            {
                return verticalInsideBorder;
            }
            set
            {
                verticalInsideBorder = value;
            }
        }

        /// <summary>
        /// Holds the three-state bidiVisual value described at the field: False omits the element,
        /// and Off writes val="0".
        /// </summary>
        public ExtendedBoolean RightToLeft
        {
            get
            {
                return rightToLeft;
            }
            set
            {
                rightToLeft = value;
            }
        }

        /// <summary>
        /// This element specifies whether a table row is allowed to break across a page boundary or column.
        /// </summary>
        public ExtendedBoolean CantSplit
        {
            get
            {
                return cantSplit;
            }
            set
            {
                cantSplit = value;
            }
        }

        /// <summary>
        /// Gets or sets the associated float div ID to use when WML content is displayed in a web browser.
        /// </summary>
        public int DivID
        {
            // Setting -1 or any lower value stops divId from being written.
            get
            {
                return divId;
            }
            set
            {
                divId = value;
            }
        }

        /// <summary>
        /// The number of columns within the band.
        /// </summary>
        public int ColumnBandColumnCount
        {
            get
            {
                // Values of -1 or lower keep tblStyleColBandSize out of the output.
                return columnBandColumnCount;
            }
            set
            {
                columnBandColumnCount = value;
            }
        }

        /// <summary>
        /// The number of rows within the band.
        /// </summary>
        public int RowBandRowCount
        {
            get
            {
                // Values of -1 or lower keep tblStyleRowBandSize out of the output.
                return rowBandRowCount;
            }
            set
            {
                rowBandRowCount = value;
            }
        }

        /// <summary>
        /// Null removes this side from tblCellMar; when all four margins are null, the group is not
        /// written at all.
        /// </summary>
        public Width CellTopMargin
        {
            get
            {
                return cellTopMargin;
            }
            set
            {
                cellTopMargin = value;
            }
        }

        public Width CellBottomMargin
        {
            get
            {
                return cellBottomMargin;
            }
            set
            {
                cellBottomMargin = value;
            }
        }

        /// <summary>
        /// Also holds the end margin; whether it is written as right or end depends on
        /// CellMarginUsesStartEnd.
        /// </summary>
        public Width CellRightMargin
        {
            get
            {
                return cellRightMargin;
            }
            set
            {
                cellRightMargin = value;
            }
        }

        /// <summary>
        /// Also holds the start margin; whether it is written as left or start depends on
        /// CellMarginUsesStartEnd.
        /// </summary>
        public Width CellLeftMargin
        {
            get
            {
                return cellLeftMargin;
            }
            set
            {
                cellLeftMargin = value;
            }
        }

        /// <summary>
        /// Changing this renames both side margins on the next ToString without moving any values
        /// between the left and right fields.
        /// </summary>
        public bool CellMarginUsesStartEnd
        {
            get
            {
                return cellMarginUsesStartEnd;
            }
            set
            {
                cellMarginUsesStartEnd = value;
            }
        }

        /// <summary>
        /// HorizontalAlignmentType.None means no jc element.
        /// </summary>
        public HorizontalAlignmentType Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }

        /// <summary>
        /// Null means no shd element.
        /// </summary>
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
        /// Null means no tblW element.
        /// </summary>
        public Width Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Gets or sets the default spacing between cells on each row of a table.
        /// </summary>        
        public Width CellSpacing
        {
            get
            {
                return cellSpacing;
            }
            set
            {
                cellSpacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the indent of the table.
        /// </summary>
        public Width Indent
        {
            get
            {
                return indent;
            }
            set
            {
                indent = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of table layout for specifying whether an application shall use fixed or auto-fit table layout when displaying a table. 
        /// </summary>
        public TableLayout Layout
        {
            get
            {
                return layout;
            }
            set
            {
                layout = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of table overlap for specifying how a table shall be placed with regards to other floating tables in the document.
        /// </summary>
        public TableOverlap Overlap
        {
            get
            {
                return overlap;
            }
            set
            {
                overlap = value;
            }
        }

        /// <summary>
        /// Gets or sets the conditional formatting of the table.
        /// </summary>
        public TableStyleConditionalFormatting TableStyleConditionalFormatting
        {
            get
            {
                return tableStyleConditionalFormatting;
            }
            set
            {
                tableStyleConditionalFormatting = value;
            }
        }

        /// <summary>
        /// Read sets this whenever tblpPr is present; assigning null removes tblpPr from the
        /// output.
        /// </summary>
        public FloatingTablePositioning FloatingTablePositioning
        {
            get
            {
                return floatingTablePositioning;
            }
            set
            {
                floatingTablePositioning = value;
            }
        }

        /// <summary>
        /// Null omits tblStyle; the value is escaped when written.
        /// </summary>
        public string StyleName
        {
            get
            {
                return styleName;
            }
            set
            {
                styleName = value;
            }
        }

        /// <summary>
        /// Written as tblCaption when non-null, with escaping.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Written as tblDescription when non-null, with escaping; an empty string still produces
        /// the element.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
    }
}
