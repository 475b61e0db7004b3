/*
 * Holds the page layout settings of a style: it reads them from one XML element and writes them
 * back out as XML text. The internal constructor passes a Parser, positioned on that element, to
 * Parse. Parse copies the element's attributes into the private fields, then walks the child nodes
 * to pick up a footnote separator, a background image, and a column section with its columns and
 * separator, stopping at the element's end. Clone builds a new instance field by field. ToString
 * rebuilds the element from whichever fields are set, leaving out values still at their unset
 * marker (null, None, -1 or 0, or a false Exist flag). The public properties read and write the
 * same fields that Parse, Clone and ToString use.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Each optional value keeps a marker for "not given": null for objects and strings, None for
    /// enums, -1 or 0 for numbers, and a separate Exist flag for booleans and the grid mode.
    /// ToString relies on these markers to decide which attributes to emit.
    /// </summary>
    public class PageLayoutProperties
    {
        /// <summary>
        /// Page size fields. Parse fills them only when the attribute is present and non-empty;
        /// otherwise they stay null, and null keeps them out of ToString output.
        /// </summary>
        private Size pageWidth;
        private Size pageHeight;
        /// <summary>
        /// These string fields are copied straight from attributes. A missing attribute gives null,
        /// but an empty attribute is stored as an empty string and ToString writes it back. The
        /// Size and Border fields behave differently: they stay null on empty input.
        /// </summary>
        private string numberFormat;
        private string numberPrefix;
        private string numberSuffix;
        private string paperTray;
        /// <summary>
        /// None marks an unset orientation. Parse replaces it only for a non-empty attribute, and
        /// ToString skips the attribute while it is None.
        /// </summary>
        private PrintOrientation printOrientation = PrintOrientation.None;
        /// <summary>
        /// margin is the shorthand value. The four side margins are kept and written independently
        /// of it; ToString writes the shorthand and any side values side by side.
        /// </summary>
        private Size margin;
        private Size leftMargin;
        private Size rightMargin;
        private Size topMargin;
        private Size bottomMargin;
        /// <summary>
        /// When border is non-null, ToString writes only it and ignores the four side borders
        /// below.
        /// </summary>
        private Border border;
        private Border leftBorder;
        private Border rightBorder;
        private Border topBorder;
        private Border bottomBorder;
        /// <summary>
        /// Border line widths are not duplicated by Clone; the clone holds the same BorderLineWidth
        /// instances.
        /// </summary>
        private BorderLineWidth borderLineWidth;
        private BorderLineWidth leftBorderLineWidth;
        private BorderLineWidth rightBorderLineWidth;
        private BorderLineWidth topBorderLineWidth;
        private BorderLineWidth bottomBorderLineWidth;
        private Size padding;
        private Size leftPadding;
        private Size rightPadding;
        private Size topPadding;
        private Size bottomPadding;
        /// <summary>
        /// Stays null for an empty background color attribute, because Parse checks length before
        /// assigning.
        /// </summary>
        private string backgroundColor;
        private string shadow;
        /// <summary>
        /// separator and columns come from child elements of the column section, not from
        /// attributes of the properties element.
        /// </summary>
        private ColumnSeparator separator;
        /// <summary>
        /// Set when Parse meets a column section element. It makes ToString write a section even
        /// when the columns list is empty, in which case the count written falls back to 1 if
        /// columnCount is not positive.
        /// </summary>
        private bool columnSectionExist;
        /// <summary>
        /// Starts as an empty list and is only appended to by Parse. Clone hands the same list
        /// instance to the copy.
        /// </summary>
        private IList<SectionColumn> columns = new List<SectionColumn>();
        /// <summary>
        /// -1 means no count attribute was read. ToString then uses the number of columns, or 1
        /// when there are none.
        /// </summary>
        private int columnCount = -1;
        private Size columnGap;
        private string registerTruth;
        private Print print;
        /// <summary>
        /// None marks an unset page order; only other values are written.
        /// </summary>
        private PrintPageOrder printPageOrder = PrintPageOrder.None;
        /// <summary>
        /// -1 marks an unset scale. ToString writes any value above -1, so 0 is written while -1 is
        /// not.
        /// </summary>
        private int scaleTo = -1;
        /// <summary>
        /// 0 means unset; ToString writes only positive page counts.
        /// </summary>
        private int scaleToPage;
        private TableCentering tableCentering = TableCentering.None;
        private Size footnoteMaxHeight;
        private FootnoteSeparator footnoteSeparator;
        private string firstPageNumber;
        private WritingMode writingMode = WritingMode.None;
        /// <summary>
        /// The Exist flags record that the matching value was actually given. This lets a value
        /// equal to its default (None or false) still be written out. Parse and the property
        /// setters turn them on.
        /// </summary>
        private bool layoutGridModeExist;
        private LayoutGridMode layoutGridMode = LayoutGridMode.None;
        private string layoutGridBaseWidth;
        private Size layoutGridRubyHeight;
        /// <summary>
        /// 0 means unset; only positive counts are written.
        /// </summary>
        private int layoutGridLineCount;
        private string layoutGridColor;
        /// <summary>
        /// Each Exist/value pair below works the same way. The value alone cannot tell an explicit
        /// false from "not given", so the flag carries that difference.
        /// </summary>
        private bool layoutGridRubyBelowExist;
        private bool layoutGridRubyBelow;
        private bool layoutGridPrintExist;
        private bool layoutGridPrint;
        private bool layoutGridDisplayExist;
        private bool layoutGridDisplay;
        private Size layoutGridBaseHeight;
        private string layoutGridStandardMode;
        private string layoutGridSnapTo;
        private string layoutGridSnapToCharacters;
        private string layoutGridLines;
        /// <summary>
        /// Filled from a child element during Parse, not from an attribute.
        /// </summary>
        private BackgroundImage backgroundImage;
        /// <summary>
        /// Leaves every field at its default. ToString on a fresh instance therefore writes only
        /// the fixed opening, attribute-end and closing entries, with no attributes or children.
        /// </summary>
        public PageLayoutProperties()
        {
        }

        /// <summary>
        /// The parser's reader must already be on the properties element. Parse reads attributes
        /// from the current node before it moves the reader.
        /// </summary>
        internal PageLayoutProperties(Parser parser)
        {
            Parse(parser);
        }

        private void Parse(Parser parser)
        {
            // localName and ns identify the element being read and are compared later to find its
            // end. ns is the same table entry that most attribute lookups below pass as their
            // namespace.
            string localName = StringTable.Get(219184);
            string ns = StringTable.Get(173633);

            // XmlReader.GetAttribute with a name and namespace returns null when no attribute
            // matches both. These strings are stored as given, so an empty attribute becomes an
            // empty string rather than null.
            numberFormat = parser.Reader.GetAttribute(StringTable.Get(164842), StringTable.Get(173633));
            numberPrefix = parser.Reader.GetAttribute(StringTable.Get(214949), StringTable.Get(173633));
            numberSuffix = parser.Reader.GetAttribute(StringTable.Get(214962), StringTable.Get(173633));
            paperTray = parser.Reader.GetAttribute(StringTable.Get(209949), StringTable.Get(173633));
            shadow = parser.Reader.GetAttribute(StringTable.Get(32216), StringTable.Get(173633));
            registerTruth = parser.Reader.GetAttribute(StringTable.Get(210413), StringTable.Get(173633));
            firstPageNumber = parser.Reader.GetAttribute(StringTable.Get(210383), StringTable.Get(173633));

            // Values needing conversion are read into locals first and converted below only when
            // non-empty. Several lookups pass a different namespace entry than the rest, and an
            // attribute with the right name under the other namespace is not found.
            string backgroundColorValue = parser.Reader.GetAttribute(StringTable.Get(4413), StringTable.Get(214186));
            string layoutGridColorValue = parser.Reader.GetAttribute(StringTable.Get(210397), StringTable.Get(173633));
            string pageWidthValue = parser.Reader.GetAttribute(StringTable.Get(210339), StringTable.Get(214186));
            string pageHeightValue = parser.Reader.GetAttribute(StringTable.Get(210360), StringTable.Get(214186));
            string printOrientationValue = parser.Reader.GetAttribute(StringTable.Get(210356), StringTable.Get(173633));
            string marginValue = parser.Reader.GetAttribute(StringTable.Get(53163), StringTable.Get(214186));
            string leftMarginValue = parser.Reader.GetAttribute(StringTable.Get(4424), StringTable.Get(214186));
            string rightMarginValue = parser.Reader.GetAttribute(StringTable.Get(4432), StringTable.Get(214186));
            string topMarginValue = parser.Reader.GetAttribute(StringTable.Get(4467), StringTable.Get(214186));
            string bottomMarginValue = parser.Reader.GetAttribute(StringTable.Get(4387), StringTable.Get(214186));
            string borderValue = parser.Reader.GetAttribute(StringTable.Get(128474), StringTable.Get(214186));
            string leftBorderValue = parser.Reader.GetAttribute(StringTable.Get(214166), StringTable.Get(214186));
            string rightBorderValue = parser.Reader.GetAttribute(StringTable.Get(214114), StringTable.Get(214186));
            string topBorderValue = parser.Reader.GetAttribute(StringTable.Get(214141), StringTable.Get(214186));
            string bottomBorderValue = parser.Reader.GetAttribute(StringTable.Get(214090), StringTable.Get(214186));
            string borderLineWidthValue = parser.Reader.GetAttribute(StringTable.Get(214084), StringTable.Get(173633));
            string leftBorderLineWidthValue = parser.Reader.GetAttribute(StringTable.Get(214058), StringTable.Get(173633));
            string rightBorderLineWidthValue = parser.Reader.GetAttribute(StringTable.Get(214067), StringTable.Get(173633));
            string topBorderLineWidthValue = parser.Reader.GetAttribute(StringTable.Get(214043), StringTable.Get(173633));
            string bottomBorderLineWidthValue = parser.Reader.GetAttribute(StringTable.Get(214509), StringTable.Get(173633));
            string paddingValue = parser.Reader.GetAttribute(StringTable.Get(214516), StringTable.Get(214186));
            string leftPaddingValue = parser.Reader.GetAttribute(StringTable.Get(214476), StringTable.Get(214186));
            string rightPaddingValue = parser.Reader.GetAttribute(StringTable.Get(214495), StringTable.Get(214186));
            string topPaddingValue = parser.Reader.GetAttribute(StringTable.Get(214441), StringTable.Get(214186));
            string bottomPaddingValue = parser.Reader.GetAttribute(StringTable.Get(214437), StringTable.Get(214186));
            string printValue = parser.Reader.GetAttribute(StringTable.Get(51943), StringTable.Get(173633));
            string printPageOrderValue = parser.Reader.GetAttribute(StringTable.Get(210330), StringTable.Get(173633));
            string scaleToValue = parser.Reader.GetAttribute(StringTable.Get(210281), StringTable.Get(173633));
            string scaleToPagesValue = parser.Reader.GetAttribute(StringTable.Get(210272), StringTable.Get(173633));
            string tableCenteringValue = parser.Reader.GetAttribute(StringTable.Get(210289), StringTable.Get(173633));
            string footnoteMaxHeightValue = parser.Reader.GetAttribute(StringTable.Get(210241), StringTable.Get(173633));
            string writingModeValue = parser.Reader.GetAttribute(StringTable.Get(214288), StringTable.Get(173633));
            string layoutGridModeValue = parser.Reader.GetAttribute(StringTable.Get(210261), StringTable.Get(173633));
            string layoutGridBaseHeightValue = parser.Reader.GetAttribute(StringTable.Get(210212), StringTable.Get(173633));
            string layoutGridRubyHeightValue = parser.Reader.GetAttribute(StringTable.Get(210188), StringTable.Get(173633));
            string layoutGridLineCountValue = parser.Reader.GetAttribute(StringTable.Get(210196), StringTable.Get(173633));
            string layoutGridRubyBelowValue = parser.Reader.GetAttribute(StringTable.Get(209658), StringTable.Get(173633));
            string layoutGridPrintValue = parser.Reader.GetAttribute(StringTable.Get(209603), StringTable.Get(173633));
            string layoutGridDisplayValue = parser.Reader.GetAttribute(StringTable.Get(209617), StringTable.Get(173633));

            // These grid strings go straight into fields like the strings above. The
            // layoutGridLines lookup passes a namespace entry used nowhere else in this method.
            layoutGridBaseWidth = parser.Reader.GetAttribute(StringTable.Get(209573), StringTable.Get(173633));
            layoutGridStandardMode = parser.Reader.GetAttribute(StringTable.Get(209550), StringTable.Get(173633));
            layoutGridSnapTo = parser.Reader.GetAttribute(StringTable.Get(209556), StringTable.Get(173633));
            layoutGridSnapToCharacters = parser.Reader.GetAttribute(StringTable.Get(209528), StringTable.Get(173633));
            layoutGridLines = parser.Reader.GetAttribute(StringTable.Get(209497), StringTable.Get(169479));

            // Each check treats a missing and an empty attribute the same, leaving the field at
            // its default. For example, an empty page width attribute leaves pageWidth null, and
            // ToString then omits it.
            if (backgroundColorValue != null && backgroundColorValue.Length > 0)
            {
                backgroundColor = backgroundColorValue;
            }

            if (layoutGridColorValue != null && layoutGridColorValue.Length > 0)
            {
                layoutGridColor = layoutGridColorValue;
            }

            // Size parsing happens in the Size constructor; this class only decides whether to
            // call it.
            if (pageWidthValue != null && pageWidthValue.Length > 0)
            {
                pageWidth = new Size(pageWidthValue);
            }

            if (pageHeightValue != null && pageHeightValue.Length > 0)
            {
                pageHeight = new Size(pageHeightValue);
            }

            // Enum attributes are converted through StyleHelper. The field keeps None when the
            // attribute is absent or empty.
            if (printOrientationValue != null && printOrientationValue.Length > 0)
            {
                printOrientation = StyleHelper.ParsePrintOrientation(printOrientationValue);
            }

            if (marginValue != null && marginValue.Length > 0)
            {
                margin = new Size(marginValue);
            }

            if (leftMarginValue != null && leftMarginValue.Length > 0)
            {
                leftMargin = new Size(leftMarginValue);
            }

            if (rightMarginValue != null && rightMarginValue.Length > 0)
            {
                rightMargin = new Size(rightMarginValue);
            }

            if (topMarginValue != null && topMarginValue.Length > 0)
            {
                topMargin = new Size(topMarginValue);
            }

            if (bottomMarginValue != null && bottomMarginValue.Length > 0)
            {
                bottomMargin = new Size(bottomMarginValue);
            }

            // Border text is handed whole to the Border constructor. The shorthand and the four
            // sides are parsed independently, so all five can be set at once.
            if (borderValue != null && borderValue.Length > 0)
            {
                border = new Border(borderValue);
            }

            if (leftBorderValue != null && leftBorderValue.Length > 0)
            {
                leftBorder = new Border(leftBorderValue);
            }

            if (rightBorderValue != null && rightBorderValue.Length > 0)
            {
                rightBorder = new Border(rightBorderValue);
            }

            if (topBorderValue != null && topBorderValue.Length > 0)
            {
                topBorder = new Border(topBorderValue);
            }

            if (bottomBorderValue != null && bottomBorderValue.Length > 0)
            {
                bottomBorder = new Border(bottomBorderValue);
            }

            if (borderLineWidthValue != null && borderLineWidthValue.Length > 0)
            {
                borderLineWidth = new BorderLineWidth(borderLineWidthValue);
            }

            if (leftBorderLineWidthValue != null && leftBorderLineWidthValue.Length > 0)
            {
                leftBorderLineWidth = new BorderLineWidth(leftBorderLineWidthValue);
            }

            if (rightBorderLineWidthValue != null && rightBorderLineWidthValue.Length > 0)
            {
                rightBorderLineWidth = new BorderLineWidth(rightBorderLineWidthValue);
            }

            if (topBorderLineWidthValue != null && topBorderLineWidthValue.Length > 0)
            {
                topBorderLineWidth = new BorderLineWidth(topBorderLineWidthValue);
            }

            if (bottomBorderLineWidthValue != null && bottomBorderLineWidthValue.Length > 0)
            {
                bottomBorderLineWidth = new BorderLineWidth(bottomBorderLineWidthValue);
            }

            if (paddingValue != null && paddingValue.Length > 0)
            {
                padding = new Size(paddingValue);
            }

            if (leftPaddingValue != null && leftPaddingValue.Length > 0)
            {
                leftPadding = new Size(leftPaddingValue);
            }

            if (rightPaddingValue != null && rightPaddingValue.Length > 0)
            {
                rightPadding = new Size(rightPaddingValue);
            }

            if (topPaddingValue != null && topPaddingValue.Length > 0)
            {
                topPadding = new Size(topPaddingValue);
            }

            if (bottomPaddingValue != null && bottomPaddingValue.Length > 0)
            {
                bottomPadding = new Size(bottomPaddingValue);
            }

            // A Print object is built only for non-empty input; otherwise print stays null and is
            // left out of ToString.
            if (printValue != null && printValue.Length > 0)
            {
                print = new Print(printValue);
            }

            if (printPageOrderValue != null && printPageOrderValue.Length > 0)
            {
                printPageOrder = StyleHelper.ParsePrintPageOrder(printPageOrderValue);
            }

            // scaleTo stays at -1 unless the attribute is present and non-empty, in which case
            // Util.ParsePercent supplies the number.
            if (scaleToValue != null && scaleToValue.Length > 0)
            {
                scaleTo = Util.ParsePercent(scaleToValue);
            }

            // scaleToPage stays 0 when absent, which ToString treats as unset.
            if (scaleToPagesValue != null && scaleToPagesValue.Length > 0)
            {
                scaleToPage = Util.ParseInt(scaleToPagesValue);
            }

            if (tableCenteringValue != null && tableCenteringValue.Length > 0)
            {
                tableCentering = StyleHelper.ParseTableCentering(tableCenteringValue);
            }

            if (footnoteMaxHeightValue != null && footnoteMaxHeightValue.Length > 0)
            {
                footnoteMaxHeight = new Size(footnoteMaxHeightValue);
            }

            if (writingModeValue != null && writingModeValue.Length > 0)
            {
                writingMode = StyleHelper.ParseWritingMode(writingModeValue);
            }

            // The Exist flag is set together with the value. ToString then writes the attribute
            // back even if the parsed mode equals None.
            if (layoutGridModeValue != null && layoutGridModeValue.Length > 0)
            {
                layoutGridMode = StyleHelper.ParseLayoutGridMode(layoutGridModeValue);
                layoutGridModeExist = true;
            }

            if (layoutGridBaseHeightValue != null && layoutGridBaseHeightValue.Length > 0)
            {
                layoutGridBaseHeight = new Size(layoutGridBaseHeightValue);
            }

            if (layoutGridRubyHeightValue != null && layoutGridRubyHeightValue.Length > 0)
            {
                layoutGridRubyHeight = new Size(layoutGridRubyHeightValue);
            }

            if (layoutGridLineCountValue != null && layoutGridLineCountValue.Length > 0)
            {
                // layoutGridLineCount stays 0 when absent. A parsed value of 0 or less is not
                // written by ToString.
                layoutGridLineCount = Util.ParseInt(layoutGridLineCountValue);
            }

            // The flag records that the attribute was present, so a parsed false is still written
            // back by ToString. Without the flag, false would be indistinguishable from absent and
            // dropped.
            if (layoutGridRubyBelowValue != null && layoutGridRubyBelowValue.Length > 0)
            {
                layoutGridRubyBelowExist = true;
                layoutGridRubyBelow = Util.ParseBoolean(layoutGridRubyBelowValue);
            }

            if (layoutGridPrintValue != null && layoutGridPrintValue.Length > 0)
            {
                layoutGridPrintExist = true;
                layoutGridPrint = Util.ParseBoolean(layoutGridPrintValue);
            }

            if (layoutGridDisplayValue != null && layoutGridDisplayValue.Length > 0)
            {
                layoutGridDisplayExist = true;
                layoutGridDisplay = Util.ParseBoolean(layoutGridDisplayValue);
            }

            // Walks the nodes after the attributes until the end of the properties element. Each
            // pass checks the current node for a known child, then checks for the end, then reads
            // one node.
            while (true)
            {
                // A child matches only when both its local name and namespace agree. Matching
                // children are handed the shared parser through their own constructors.
                if (parser.Reader.IsStartElement() && parser.Reader.LocalName == StringTable.Get(208607) && parser.Reader.NamespaceURI == StringTable.Get(173633))
                {
                    // A later footnote separator element replaces an earlier one; only the last is
                    // kept.
                    footnoteSeparator = new FootnoteSeparator(parser);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == StringTable.Get(215880) && parser.Reader.NamespaceURI == StringTable.Get(173633))
                {
                    backgroundImage = new BackgroundImage(parser);
                }
                else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == StringTable.Get(209451) && parser.Reader.NamespaceURI == StringTable.Get(173633))
                {
                    // Marks the section as present even if it holds no column elements, so
                    // ToString writes it back.
                    columnSectionExist = true;

                    // The gap and count attributes sit on the section element itself, so they are
                    // read before the inner loop moves the reader off it.
                    string gapString = parser.Reader.GetAttribute(StringTable.Get(209443), StringTable.Get(214186));
                    string columnCountString = parser.Reader.GetAttribute(StringTable.Get(209464), StringTable.Get(214186));

                    if (columnCountString != null && columnCountString.Length > 0)
                    {
                        // Only a non-empty count attribute replaces the -1 default. An absent
                        // count leaves ToString to fall back on the number of collected columns.
                        columnCount = Util.ParseInt(columnCountString);
                    }

                    if (gapString != null && gapString.Length > 0)
                    {
                        columnGap = new Size(gapString);
                    }

                    // Inner walk over the column section. It collects each column element in
                    // document order and keeps the last separator seen. It stops at the section's
                    // end tag, or at once when the section is self-closing.
                    while (true)
                    {
                        if (parser.Reader.IsStartElement() && parser.Reader.LocalName == StringTable.Get(32049) && parser.Reader.NamespaceURI == StringTable.Get(173633))
                        {
                            SectionColumn sectionColumn = new SectionColumn(parser);
                            // Columns are appended in the order met; repeated column elements each
                            // add an entry.
                            columns.Add(sectionColumn);
                        }
                        else if (parser.Reader.IsStartElement() && parser.Reader.LocalName == StringTable.Get(219371) && parser.Reader.NamespaceURI == StringTable.Get(173633))
                        {
                            // A second separator element replaces the first.
                            separator = new ColumnSeparator(parser);
                        }

                        if (parser.Reader.LocalName == StringTable.Get(209451) && parser.Reader.NamespaceURI == StringTable.Get(173633) && parser.Reader.NodeType == XmlNodeType.EndElement)
                        {
                            break;
                        }
                        else if (parser.Reader.LocalName == StringTable.Get(209451) && parser.Reader.NamespaceURI == StringTable.Get(173633) && parser.Reader.IsEmptyElement)
                        {
                            // A self-closing section has no end tag. Without this check the inner
                            // loop would keep reading past it into the rest of the properties
                            // element.
                            break;
                        }

                        // Advances one node. Text, whitespace and unknown elements inside the
                        // section are skipped this way.
                        parser.Reader.Read();
                    }
                }

                // The end tag of the properties element stops the walk. The reader is left on that
                // end tag, not past it.
                if (parser.Reader.LocalName == localName && parser.Reader.NamespaceURI == ns && parser.Reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (parser.Reader.LocalName == localName && parser.Reader.NamespaceURI == ns && parser.Reader.IsEmptyElement)
                {
                    // A self-closing properties element has no end tag, so this ends the loop on
                    // the first pass without reading further.
                    break;
                }

                // Moves to the next node. Nodes that match nothing above are passed over one by
                // one.
                parser.Reader.Read();
            }
        }

        /// <summary>
        /// Builds a new instance field by field. Size, Border, Print, ColumnSeparator and
        /// BackgroundImage values are copied through their own Clone. Border line widths, the
        /// footnote separator and the columns list are assigned as the same references, so changes
        /// to those objects show in both instances. Each if skips only values already equal to the
        /// new instance's defaults, so the result matches copying every field outright.
        /// </summary>
        public PageLayoutProperties Clone()
        {
            PageLayoutProperties pageLayoutProperties = new PageLayoutProperties();

            if (backgroundColor != null)
            {
                pageLayoutProperties.backgroundColor = backgroundColor;
            }

            if (border != null)
            {
                pageLayoutProperties.border = border.Clone();
            }

            if (borderLineWidth != null)
            {
                pageLayoutProperties.borderLineWidth = borderLineWidth;
            }

            if (bottomBorder != null)
            {
                pageLayoutProperties.bottomBorder = bottomBorder.Clone();
            }

            if (bottomBorderLineWidth != null)
            {
                pageLayoutProperties.bottomBorderLineWidth = bottomBorderLineWidth;
            }

            if (bottomMargin != null)
            {
                pageLayoutProperties.bottomMargin = bottomMargin.Clone();
            }

            if (bottomPadding != null)
            {
                pageLayoutProperties.bottomPadding = bottomPadding.Clone();
            }

            if (padding != null)
            {
                pageLayoutProperties.padding = padding.Clone();
            }

            // Copied without a check so a -1 stays -1, which is also the default.
            pageLayoutProperties.columnCount = columnCount;

            if (columnGap != null)
            {
                pageLayoutProperties.columnGap = columnGap.Clone();
            }

            if (columnSectionExist)
            {
                pageLayoutProperties.columnSectionExist = columnSectionExist;
            }

            // The same list instance is assigned, not a copy. Adding to Columns on either object
            // changes what both ToString calls write.
            pageLayoutProperties.columns = columns;

            if (firstPageNumber != null)
            {
                pageLayoutProperties.firstPageNumber = firstPageNumber;
            }

            if (footnoteMaxHeight != null)
            {
                pageLayoutProperties.footnoteMaxHeight = footnoteMaxHeight.Clone();
            }

            if (footnoteSeparator != null)
            {
                // The footnote separator is shared by reference, unlike the column separator,
                // which is cloned below.
                pageLayoutProperties.footnoteSeparator = footnoteSeparator;
            }

            if (layoutGridBaseHeight != null)
            {
                pageLayoutProperties.layoutGridBaseHeight = layoutGridBaseHeight.Clone();
            }

            if (layoutGridBaseWidth != null)
            {
                pageLayoutProperties.layoutGridBaseWidth = layoutGridBaseWidth;
            }

            if (layoutGridColor != null)
            {
                pageLayoutProperties.layoutGridColor = layoutGridColor;
            }

            if (layoutGridDisplay)
            {
                pageLayoutProperties.layoutGridDisplay = layoutGridDisplay;
            }

            // Exist flags are copied directly, so an explicitly given false still serializes from
            // the clone.
            pageLayoutProperties.layoutGridDisplayExist = layoutGridDisplayExist;

            if (layoutGridLines != null)
            {
                pageLayoutProperties.layoutGridLines = layoutGridLines;
            }

            // Copied as is; 0 and negative counts stay unwritten in the clone too.
            pageLayoutProperties.layoutGridLineCount = layoutGridLineCount;

            if (layoutGridMode != LayoutGridMode.None)
            {
                pageLayoutProperties.layoutGridMode = layoutGridMode;
            }

            if (layoutGridModeExist)
            {
                pageLayoutProperties.layoutGridModeExist = layoutGridModeExist;
            }

            if (layoutGridPrint)
            {
                pageLayoutProperties.layoutGridPrint = layoutGridPrint;
            }

            pageLayoutProperties.layoutGridPrintExist = layoutGridPrintExist;

            if (layoutGridRubyBelow)
            {
                pageLayoutProperties.layoutGridRubyBelow = layoutGridRubyBelow;
            }

            pageLayoutProperties.layoutGridRubyBelowExist = layoutGridRubyBelowExist;

            if (layoutGridRubyHeight != null)
            {
                pageLayoutProperties.layoutGridRubyHeight = layoutGridRubyHeight.Clone();
            }

            if (layoutGridSnapTo != null)
            {
                pageLayoutProperties.layoutGridSnapTo = layoutGridSnapTo;
            }

            if (layoutGridSnapToCharacters != null)
            {
                pageLayoutProperties.layoutGridSnapToCharacters = layoutGridSnapToCharacters;
            }

            if (layoutGridStandardMode != null)
            {
                pageLayoutProperties.layoutGridStandardMode = layoutGridStandardMode;
            }

            if (leftBorder != null)
            {
                pageLayoutProperties.leftBorder = leftBorder.Clone();
            }

            if (leftBorderLineWidth != null)
            {
                pageLayoutProperties.leftBorderLineWidth = leftBorderLineWidth;
            }

            if (leftMargin != null)
            {
                pageLayoutProperties.leftMargin = leftMargin.Clone();
            }

            if (leftPadding != null)
            {
                pageLayoutProperties.leftPadding = leftPadding.Clone();
            }

            if (margin != null)
            {
                pageLayoutProperties.margin = margin.Clone();
            }

            if (numberFormat != null)
            {
                pageLayoutProperties.numberFormat = numberFormat;
            }

            if (numberPrefix != null)
            {
                pageLayoutProperties.numberPrefix = numberPrefix;
            }

            if (numberSuffix != null)
            {
                pageLayoutProperties.numberSuffix = numberSuffix;
            }

            if (pageHeight != null)
            {
                pageLayoutProperties.pageHeight = pageHeight.Clone();
            }

            if (pageWidth != null)
            {
                pageLayoutProperties.pageWidth = pageWidth.Clone();
            }

            if (paperTray != null)
            {
                pageLayoutProperties.paperTray = paperTray;
            }

            if (print != null)
            {
                pageLayoutProperties.print = print.Clone();
            }

            if (printOrientation != PrintOrientation.None)
            {
                pageLayoutProperties.printOrientation = printOrientation;
            }

            if (printPageOrder != PrintPageOrder.None)
            {
                pageLayoutProperties.printPageOrder = printPageOrder;
            }

            if (registerTruth != null)
            {
                pageLayoutProperties.registerTruth = registerTruth;
            }

            if (rightBorder != null)
            {
                pageLayoutProperties.rightBorder = rightBorder.Clone();
            }

            if (rightBorderLineWidth != null)
            {
                pageLayoutProperties.rightBorderLineWidth = rightBorderLineWidth;
            }

            if (rightMargin != null)
            {
                pageLayoutProperties.rightMargin = rightMargin.Clone();
            }

            if (rightPadding != null)
            {
                pageLayoutProperties.rightPadding = rightPadding.Clone();
            }

            // The sentinels -1 and 0 copy as is, keeping the unset meaning.
            pageLayoutProperties.scaleTo = scaleTo;

            pageLayoutProperties.scaleToPage = scaleToPage;

            if (separator != null)
            {
                pageLayoutProperties.separator = separator.Clone();
            }

            if (shadow != null)
            {
                pageLayoutProperties.shadow = shadow;
            }

            if (tableCentering != TableCentering.None)
            {
                pageLayoutProperties.tableCentering = tableCentering;
            }

            if (topBorder != null)
            {
                pageLayoutProperties.topBorder = topBorder.Clone();
            }

            if (topBorderLineWidth != null)
            {
                pageLayoutProperties.topBorderLineWidth = topBorderLineWidth;
            }

            if (topMargin != null)
            {
                pageLayoutProperties.topMargin = topMargin.Clone();
            }

            if (topPadding != null)
            {
                pageLayoutProperties.topPadding = topPadding.Clone();
            }

            if (writingMode != WritingMode.None)
            {
                pageLayoutProperties.writingMode = writingMode;
            }

            if (backgroundImage != null)
            {
                pageLayoutProperties.backgroundImage = backgroundImage.Clone();
            }

            return pageLayoutProperties;
        }

        /// <summary>
        /// Builds the element as one string by concatenation. It starts with a fixed opening entry.
        /// Each set field then adds one attribute in a fixed order: a name entry, the value, and a
        /// shared closing entry. Child content and a fixed closing entry follow. Free-text string
        /// fields pass through Util.EncodeEscapeCharacters; Size, Border, Print and enum values are
        /// written through their own text conversion without escaping.
        /// </summary>
        public override string ToString()
        {
            string xml = StringTable.Get(209248);

            if (pageWidth != null)
            {
                xml += StringTable.Get(209419) + pageWidth.ToString() + StringTable.Get(24950);
            }

            if (pageHeight != null)
            {
                xml += StringTable.Get(209434) + pageHeight.ToString() + StringTable.Get(24950);
            }

            if (numberFormat != null)
            {
                xml += StringTable.Get(164694) + Util.EncodeEscapeCharacters(numberFormat) + StringTable.Get(24950);
            }

            if (numberPrefix != null)
            {
                xml += StringTable.Get(214899) + Util.EncodeEscapeCharacters(numberPrefix) + StringTable.Get(24950);
            }

            if (numberSuffix != null)
            {
                xml += StringTable.Get(214855) + Util.EncodeEscapeCharacters(numberSuffix) + StringTable.Get(24950);
            }

            if (paperTray != null)
            {
                xml += StringTable.Get(209896) + Util.EncodeEscapeCharacters(paperTray) + StringTable.Get(24950);
            }

            // The StyleHelper overload that takes the enum turns it back into attribute text; the
            // string overload was used by Parse.
            if (printOrientation != PrintOrientation.None)
            {
                xml += StringTable.Get(209911) + StyleHelper.ParsePrintOrientation(printOrientation) + StringTable.Get(24950);
            }

            if (margin != null)
            {
                xml += StringTable.Get(213790) + margin.ToString() + StringTable.Get(24950);
            }

            if (leftMargin != null)
            {
                xml += StringTable.Get(213225) + leftMargin.ToString() + StringTable.Get(24950);
            }

            if (rightMargin != null)
            {
                xml += StringTable.Get(213247) + rightMargin.ToString() + StringTable.Get(24950);
            }

            if (topMargin != null)
            {
                xml += StringTable.Get(213196) + topMargin.ToString() + StringTable.Get(24950);
            }

            if (bottomMargin != null)
            {
                xml += StringTable.Get(213203) + bottomMargin.ToString() + StringTable.Get(24950);
            }

            // The shorthand border takes precedence. When it is set, the four side borders are not
            // written at all, even if they hold values.
            if (border != null)
            {
                xml += StringTable.Get(213676) + border.ToString() + StringTable.Get(24950);
            }
            else
            {
                // Without a shorthand, setting any one side writes all four, and a null side gets
                // its own fixed entry instead of a value. For example, with only leftBorder set,
                // left is written from leftBorder, while right, top and bottom each get their
                // fixed entry.
                if (leftBorder != null || rightBorder != null || topBorder != null || bottomBorder != null)
                {
                    if (leftBorder != null)
                    {
                        xml += StringTable.Get(213695) + leftBorder.ToString() + StringTable.Get(24950);
                    }
                    else
                    {
                        xml += StringTable.Get(213645);
                    }

                    if (rightBorder != null)
                    {
                        xml += StringTable.Get(213654) + rightBorder.ToString() + StringTable.Get(24950);
                    }
                    else
                    {
                        xml += StringTable.Get(213627);
                    }

                    if (topBorder != null)
                    {
                        xml += StringTable.Get(213571) + topBorder.ToString() + StringTable.Get(24950);
                    }
                    else
                    {
                        xml += StringTable.Get(213586);
                    }

                    if (bottomBorder != null)
                    {
                        xml += StringTable.Get(213540) + bottomBorder.ToString() + StringTable.Get(24950);
                    }
                    else
                    {
                        xml += StringTable.Get(213512);
                    }
                }
            }

            // Line widths have no shorthand rule: the general value and each side are written
            // whenever non-null.
            if (borderLineWidth != null)
            {
                xml += StringTable.Get(213527) + borderLineWidth.ToString() + StringTable.Get(24950);
            }

            if (leftBorderLineWidth != null)
            {
                xml += StringTable.Get(214012) + leftBorderLineWidth.ToString() + StringTable.Get(24950);
            }

            if (rightBorderLineWidth != null)
            {
                xml += StringTable.Get(213980) + rightBorderLineWidth.ToString() + StringTable.Get(24950);
            }

            if (topBorderLineWidth != null)
            {
                xml += StringTable.Get(213939) + topBorderLineWidth.ToString() + StringTable.Get(24950);
            }

            if (bottomBorderLineWidth != null)
            {
                xml += StringTable.Get(213916) + bottomBorderLineWidth.ToString() + StringTable.Get(24950);
            }

            if (padding != null)
            {
                xml += StringTable.Get(213874) + padding.ToString() + StringTable.Get(24950);
            }

            if (leftPadding != null)
            {
                xml += StringTable.Get(213836) + leftPadding.ToString() + StringTable.Get(24950);
            }

            if (rightPadding != null)
            {
                xml += StringTable.Get(213841) + rightPadding.ToString() + StringTable.Get(24950);
            }

            if (topPadding != null)
            {
                xml += StringTable.Get(213797) + topPadding.ToString() + StringTable.Get(24950);
            }

            if (bottomPadding != null)
            {
                xml += StringTable.Get(213771) + bottomPadding.ToString() + StringTable.Get(24950);
            }

            if (backgroundColor != null)
            {
                xml += StringTable.Get(213723) + Util.EncodeEscapeCharacters(backgroundColor) + StringTable.Get(24950);
            }

            if (shadow != null)
            {
                xml += StringTable.Get(213379) + Util.EncodeEscapeCharacters(shadow) + StringTable.Get(24950);
            }

            if (registerTruth != null)
            {
                xml += StringTable.Get(209884) + Util.EncodeEscapeCharacters(registerTruth) + StringTable.Get(24950);
            }

            if (print != null)
            {
                xml += StringTable.Get(209845) + print.ToString() + StringTable.Get(24950);
            }

            if (printPageOrder != PrintPageOrder.None)
            {
                xml += StringTable.Get(209798) + StyleHelper.ParsePrintPageOrder(printPageOrder) + StringTable.Get(24950);
            }

            // Writes scaleTo for 0 and up, closing with a different entry than the other
            // attributes. The -1 default is skipped.
            if (scaleTo > -1)
            {
                xml += StringTable.Get(209772) + scaleTo.ToString() + StringTable.Get(16645);
            }

            // Only positive page counts are written, so 0 and negative values are dropped.
            if (scaleToPage > 0)
            {
                xml += StringTable.Get(209778) + scaleToPage.ToString() + StringTable.Get(24950);
            }

            if (tableCentering != TableCentering.None)
            {
                xml += StringTable.Get(209754) + StyleHelper.ParseTableCentering(tableCentering) + StringTable.Get(24950);
            }

            if (footnoteMaxHeight != null)
            {
                xml += StringTable.Get(209697) + footnoteMaxHeight.ToString() + StringTable.Get(24950);
            }

            if (writingMode != WritingMode.None)
            {
                xml += StringTable.Get(213395) + StyleHelper.ParseWritingMode(writingMode) + StringTable.Get(24950);
            }

            if (firstPageNumber != null)
            {
                xml += StringTable.Get(209676) + Util.EncodeEscapeCharacters(firstPageNumber) + StringTable.Get(24950);
            }

            // Written when the mode was parsed or set through the property, even if it is None, or
            // whenever it differs from None.
            if (layoutGridModeExist || layoutGridMode != LayoutGridMode.None)
            {
                xml += StringTable.Get(209129) + StyleHelper.ParseLayoutGridMode(layoutGridMode) + StringTable.Get(24950);
            }

            if (layoutGridBaseHeight != null)
            {
                xml += StringTable.Get(209143) + layoutGridBaseHeight.ToString() + StringTable.Get(24950);
            }

            if (layoutGridRubyHeight != null)
            {
                xml += StringTable.Get(209110) + layoutGridRubyHeight.ToString() + StringTable.Get(24950);
            }

            // Only positive line counts are written.
            if (layoutGridLineCount > 0)
            {
                xml += StringTable.Get(209077) + layoutGridLineCount.ToString() + StringTable.Get(24950);
            }

            if (layoutGridColor != null)
            {
                xml += StringTable.Get(209042) + Util.EncodeEscapeCharacters(layoutGridColor) + StringTable.Get(24950);
            }

            // Written as one of two fixed entries for true and false. It appears when the flag
            // says the value was given or the value itself is true; a default false with no flag
            // is left out.
            if (layoutGridRubyBelowExist || layoutGridRubyBelow)
            {
                    xml += StringTable.Get(209023) + (layoutGridRubyBelow ? StringTable.Get(27691) : StringTable.Get(27151)) + StringTable.Get(24950);
            }

            if (layoutGridPrintExist || layoutGridPrint)
            {
                   xml += StringTable.Get(208991) + (layoutGridPrint ? StringTable.Get(27691) : StringTable.Get(27151)) + StringTable.Get(24950);
            }

            if (layoutGridDisplayExist || layoutGridDisplay)
            {
                   xml += StringTable.Get(208932) + (layoutGridDisplay ? StringTable.Get(27691) : StringTable.Get(27151)) + StringTable.Get(24950);
            }

            if (layoutGridBaseWidth != null)
            {
                xml += StringTable.Get(208903) + Util.EncodeEscapeCharacters(layoutGridBaseWidth) + StringTable.Get(24950);
            }

            if (layoutGridStandardMode != null)
            {
                xml += StringTable.Get(209383) + Util.EncodeEscapeCharacters(layoutGridStandardMode) + StringTable.Get(24950);
            }

            if (layoutGridSnapTo != null)
            {
                xml += StringTable.Get(209348) + Util.EncodeEscapeCharacters(layoutGridSnapTo) + StringTable.Get(24950);
            }

            if (layoutGridSnapToCharacters != null)
            {
                xml += StringTable.Get(209319) + Util.EncodeEscapeCharacters(layoutGridSnapToCharacters) + StringTable.Get(24950);
            }

            if (layoutGridLines != null)
            {
                xml += StringTable.Get(209311) + Util.EncodeEscapeCharacters(layoutGridLines) + StringTable.Get(24950);
            }

            // Appended once all attributes are done and before any child content.
            xml += StringTable.Get(32431);

            // A column section is written when columns exist or a section was parsed. Setting only
            // columnCount, columnGap or separator does not cause it to be written.
            if (columns.Count > 0 || columnSectionExist)
            {
                // The count falls back in steps. With columnCount 2 and three columns, 2 is
                // written. With columnCount -1 and three columns, 3. With columnCount -1, no
                // columns and a parsed section, 1.
                int count = columnCount > 0 ? columnCount : (columns.Count > 0 ? columns.Count : 1);
                string value = StringTable.Get(209218) + count.ToString() + StringTable.Get(24950);

                if (columnGap != null)
                {
                    value += StringTable.Get(209239) + columnGap.ToString() + StringTable.Get(24950);
                }

                // The section's opening entry carries the count and optional gap as attributes.
                xml += StringTable.Get(209190) + value + StringTable.Get(32431);

                // The separator is always written before the columns, whatever order they had in
                // the source.
                if (separator != null)
                {
                    xml += separator.ToString();
                }

                // Columns follow in list order, each through its own ToString.
                for (int i = 0; i < columns.Count; i++)
                {
                    xml += columns[i].ToString();
                }

                xml += StringTable.Get(209206);
            }

            // The footnote separator follows the column section, and the background image comes
            // last before the closing entry.
            if (footnoteSeparator != null)
            {
                xml += footnoteSeparator.ToString();
            }

            if (backgroundImage != null)
            {
                xml += backgroundImage.ToString();
            }

            xml += StringTable.Get(209157);

            return xml;
        }

        /// <summary>
        /// Returns true only for an exact, case-sensitive match with one string table entry. Null,
        /// an empty string or any other text gives false.
        /// </summary>
        internal static bool ParseBoolean(string value)
        {
            if (value == StringTable.Get(200421))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Replaces the object parsed from the child element. ToString writes whatever instance is
        /// set here, and null leaves it out.
        /// </summary>
        public FootnoteSeparator FootnoteSeparator
        {
            get { return footnoteSeparator; }
            set { footnoteSeparator = value; }
        }

        /// <summary>
        /// Written only inside the column section, and only when that section is written. Setting a
        /// separator alone on an instance with no columns and no parsed section has no effect on
        /// ToString.
        /// </summary>
        public ColumnSeparator Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// Like Separator, the gap is written only as part of a column section, which needs columns
        /// or a parsed section.
        /// </summary>
        public Size ColumnGap
        {
            get { return columnGap; }
            set { columnGap = value; }
        }

        /// <summary>
        /// Returns the live list, so callers add or remove columns through it. Adding any column
        /// makes ToString write a column section. When no count was parsed, the count written
        /// equals the list's size.
        /// </summary>
        public IList<SectionColumn> Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// Setting null removes the width attribute from ToString output.
        /// </summary>
        public Size PageWidth
        {
            get { return pageWidth; }
            set { pageWidth = value; }
        }

        public Size PageHeight
        {
            get { return pageHeight; }
            set { pageHeight = value; }
        }

        /// <summary>
        /// Stored without checks. An empty string is kept and written as an empty attribute value,
        /// escaped on output.
        /// </summary>
        public string NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        public string NumberPrefix
        {
            get { return numberPrefix; }
            set { numberPrefix = value; }
        }

        public string NumberSuffix
        {
            get { return numberSuffix; }
            set { numberSuffix = value; }
        }

        public string PaperTray
        {
            get { return paperTray; }
            set { paperTray = value; }
        }

        /// <summary>
        /// Setting None removes the attribute from output.
        /// </summary>
        public PrintOrientation PrintOrientation
        {
            get { return printOrientation; }
            set { printOrientation = value; }
        }

        /// <summary>
        /// The shorthand and side margins are written independently, so setting this does not clear
        /// or hide the side margins.
        /// </summary>
        public Size Margin
        {
            get { return margin; }
            set { margin = value; }
        }

        public Size LeftMargin
        {
            get { return leftMargin; }
            set { leftMargin = value; }
        }

        public Size RightMargin
        {
            get { return rightMargin; }
            set { rightMargin = value; }
        }

        public Size TopMargin
        {
            get { return topMargin; }
            set { topMargin = value; }
        }

        public Size BottomMargin
        {
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }

        /// <summary>
        /// A non-null Border hides the four side borders in ToString output.
        /// </summary>
        public Border Border
        {
            get { return border; }
            set { border = value; }
        }

        /// <summary>
        /// Side borders are only written while Border is null. Then setting any one side causes all
        /// four side attributes to be written.
        /// </summary>
        public Border LeftBorder
        {
            get { return leftBorder; }
            set { leftBorder = value; }
        }

        public Border RightBorder
        {
            get { return rightBorder; }
            set { rightBorder = value; }
        }

        public Border TopBorder
        {
            get { return topBorder; }
            set { topBorder = value; }
        }

        public Border BottomBorder
        {
            get { return bottomBorder; }
            set { bottomBorder = value; }
        }

        /// <summary>
        /// Not cloned by Clone; the same instance ends up in copies.
        /// </summary>
        public BorderLineWidth BorderLineWidth
        {
            get { return borderLineWidth; }
            set { borderLineWidth = value; }
        }

        public BorderLineWidth LeftBorderLineWidth
        {
            get { return leftBorderLineWidth; }
            set { leftBorderLineWidth = value; }
        }

        public BorderLineWidth RightBorderLineWidth
        {
            get { return rightBorderLineWidth; }
            set { rightBorderLineWidth = value; }
        }

        public BorderLineWidth TopBorderLineWidth
        {
            get { return topBorderLineWidth; }
            set { topBorderLineWidth = value; }
        }

        public BorderLineWidth BottomBorderLineWidth
        {
            get { return bottomBorderLineWidth; }
            set { bottomBorderLineWidth = value; }
        }

        public Size Padding
        {
            get { return padding; }
            set { padding = value; }
        }

        public Size LeftPadding
        {
            get { return leftPadding; }
            set { leftPadding = value; }
        }

        public Size RightPadding
        {
            get { return rightPadding; }
            set { rightPadding = value; }
        }

        public Size TopPadding
        {
            get { return topPadding; }
            set { topPadding = value; }
        }

        public Size BottomPadding
        {
            get { return bottomPadding; }
            set { bottomPadding = value; }
        }

        /// <summary>
        /// Set directly, an empty string is kept and written as an empty value. Parse instead
        /// leaves the field null for an empty attribute.
        /// </summary>
        public string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public string Shadow
        {
            get { return shadow; }
            set { shadow = value; }
        }

        public string RegisterTruth
        {
            get { return registerTruth; }
            set { registerTruth = value; }
        }

        /// <summary>
        /// A null Print omits the attribute; a set one is written through Print.ToString.
        /// </summary>
        public Print Print
        {
            get { return print; }
            set { print = value; }
        }

        public PrintPageOrder PrintPageOrder
        {
            get { return printPageOrder; }
            set { printPageOrder = value; }
        }

        /// <summary>
        /// -1 means unset; any value of 0 or more is written by ToString.
        /// </summary>
        public int ScaleTo
        {
            get { return scaleTo; }
            set { scaleTo = value; }
        }

        /// <summary>
        /// Backs scaleToPage. Only values above 0 are written.
        /// </summary>
        public int ScaleToPages
        {
            get { return scaleToPage; }
            set { scaleToPage = value; }
        }

        public TableCentering TableCentering
        {
            get { return tableCentering; }
            set { tableCentering = value; }
        }

        public Size FootnoteMaxHeight
        {
            get { return footnoteMaxHeight; }
            set { footnoteMaxHeight = value; }
        }

        /// <summary>
        /// Setting None removes the attribute from output.
        /// </summary>
        public WritingMode WritingMode
        {
            get { return writingMode; }
            set { writingMode = value; }
        }

        public string FirstPageNumber
        {
            get { return firstPageNumber; }
            set { firstPageNumber = value; }
        }

        /// <summary>
        /// Setting any value, including None, marks the mode as given, so ToString writes it from
        /// then on. Later assignments keep that mark set.
        /// </summary>
        public LayoutGridMode LayoutGridMode
        {
            get { return layoutGridMode; }
            set
            {
                layoutGridMode = value;
                layoutGridModeExist = true;
            }
        }

        public Size LayoutGridBaseHeight
        {
            get { return layoutGridBaseHeight; }
            set { layoutGridBaseHeight = value; }
        }

        public Size LayoutGridRubyHeight
        {
            get { return layoutGridRubyHeight; }
            set { layoutGridRubyHeight = value; }
        }

        /// <summary>
        /// Values of 0 or less are treated as unset and omitted.
        /// </summary>
        public int LayoutGridLineCount
        {
            get { return layoutGridLineCount; }
            set { layoutGridLineCount = value; }
        }

        public string LayoutGridColor
        {
            get { return layoutGridColor; }
            set { layoutGridColor = value; }
        }

        /// <summary>
        /// Any assignment, even false, marks the value as given, so ToString writes it.
        /// </summary>
        public bool LayoutGridRubyBelow
        {
            get { return layoutGridRubyBelow; }
            set { layoutGridRubyBelow = value; layoutGridRubyBelowExist = true; }
        }

        /// <summary>
        /// Like LayoutGridRubyBelow, assigning false still makes ToString write the attribute with
        /// its false entry.
        /// </summary>
        public bool LayoutGridPrint
        {
            get { return layoutGridPrint; }
            set { layoutGridPrint = value; layoutGridPrintExist = true; }
        }

        /// <summary>
        /// Same flag behavior as the two properties above: any assignment marks the value as given.
        /// </summary>
        public bool LayoutGridDisplay
        {
            get { return layoutGridDisplay; }
            set { layoutGridDisplay = value; layoutGridDisplayExist = true; }
        }

        public string LayoutGridBaseWidth
        {
            get { return layoutGridBaseWidth; }
            set { layoutGridBaseWidth = value; }
        }

        public string LayoutGridStandardMode
        {
            get { return layoutGridStandardMode; }
            set { layoutGridStandardMode = value; }
        }

        public string LayoutGridSnapTo
        {
            get { return layoutGridSnapTo; }
            set { layoutGridSnapTo = value; }
        }

        public string LayoutGridSnapToCharacters
        {
            get { return layoutGridSnapToCharacters; }
            set { layoutGridSnapToCharacters = value; }
        }

        /// <summary>
        /// Written last among the children by ToString, and null leaves it out. Clone copies it
        /// through BackgroundImage.Clone.
        /// </summary>
        public BackgroundImage BackgroundImage
        {
            get { return backgroundImage; }
            set
            {
                backgroundImage = value;
            }
        }
    }    
}
