/*
 * Holds the paragraph-level formatting of an ODF style (alignment, line spacing, borders, padding,
 * margins, breaks, line numbering, tab stops and background) and moves it between XML and objects.
 * The internal constructor reads the attributes of a style:paragraph-properties element from the
 * shared DeserializationContext reader. It then walks the element's children to collect tab stops,
 * a background image and a background fill. ToString turns the object back into a complete
 * style:paragraph-properties element and writes only the values that are set. Clone builds a
 * separate instance for independent editing. Each field has its own "unset" state: a null
 * reference, a None enum member, -1 for counts, or a companion Specified flag for booleans.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Every setting can be left unset, and ToString skips unset settings. An instance therefore
    /// writes back only the attributes that were read from XML or assigned through a property.
    /// Nothing is shared with other instances except where Clone assigns a reference directly.
    /// </summary>
    public class ParagraphProperties
    {
        /// <summary>
        /// None means no fo:text-align was read or assigned, and ToString then omits the attribute.
        /// Every other enum field below that starts at its None member follows the same rule.
        /// </summary>
        TextAlignment textAlignment = TextAlignment.None;
        /// <summary>
        /// These string fields keep the attribute text exactly as read, with no parsing or
        /// validation. ToString writes each one back only when it is non-null, so null is their
        /// unset state.
        /// </summary>
        string fixedLineHeight;
        string baseLineShiftPercent;
        string writingDirectionOverridePercent;
        string topMarginPercent;
        string topBorderWidthPercent;
        string leftMarginPercent;
        string leftBorderWidthPercent;
        string bottomMarginPercent;
        string bottomBorderWidthPercent;
        /// <summary>
        /// Size, Border and BorderLineWidth fields stay null until an attribute supplies non-empty
        /// text or a caller assigns them. Null means the matching attribute is left out of
        /// ToString.
        /// </summary>
        Size minimumLineHeight;
        Size lineDistance;
        bool useFontIndependentLineSpacing;
        /// <summary>
        /// This flag is set together with useFontIndependentLineSpacing so that an explicit false
        /// can be told apart from a value that was never set. ToString writes the attribute only
        /// when the flag is true. justifySingleWordSpecified, enableLineNumberingSpecified,
        /// autoTextIndentSpecified and textAutospaceSpecified play the same role for their values.
        /// </summary>
        bool useFontIndependentLineSpacingSpecified;
        TextAlignmentLastLine textAlignmentLastLine = TextAlignmentLastLine.None;
        bool justifySingleWord;
        bool justifySingleWordSpecified;
        bool enableLineNumbering;
        bool enableLineNumberingSpecified;
        Size tabStopDistance;
        string defaultOutlineLevel;
        VerticalAlignment verticalAlignment = VerticalAlignment.None;
        Border border;
        Border leftBorder;
        Border rightBorder;
        Border topBorder;
        Border bottomBorder;
        BorderLineWidth borderLineWidth;
        BorderLineWidth leftBorderLineWidth;
        BorderLineWidth rightBorderLineWidth;
        BorderLineWidth topBorderLineWidth;
        BorderLineWidth bottomBorderLineWidth;
        Size padding;
        Size leftPadding;
        Size rightPadding;
        Size topPadding;
        Size bottomPadding;
        Size margin;
        Size leftMargin;
        Size rightMargin;
        Size topMargin;
        Size bottomMargin;
        string backgroundColor;
        /// <summary>
        /// -1 marks "not set". ToString writes fo:widows only for values greater than -1, so a
        /// widows count of 0 is still written as fo:widows="0". orphans follows the same rule.
        /// </summary>
        int widows = -1;
        int orphans = -1;
        Break breakBefore = Break.None;
        Break breakAfter = Break.None;
        /// <summary>
        /// Unlike the tri-state booleans above, there is no Specified flag here, so false cannot be
        /// told apart from unset. ToString writes style:register-true only when it is true.
        /// autoWritingMode and snapToLayoutGrid behave the same way.
        /// </summary>
        bool registerTrue;
        /// <summary>
        /// This uses the same -1 sentinel. A value of 5 is written as text:line-number="5", while
        /// -1 or any lower number is omitted.
        /// </summary>
        int lineNumberStartValue = -1;
        WritingMode writingMode = WritingMode.None;
        KeepTogether keepTogether = KeepTogether.None;
        KeepTogether keepWithNext = KeepTogether.None;
        Size textIndent;
        bool autoTextIndent;
        bool autoTextIndentSpecified;
        TextAutospace textAutospace = TextAutospace.None;
        bool textAutospaceSpecified;
        PunctuationWrap punctuationWrap = PunctuationWrap.None;
        LineBreakType lineBreak = LineBreakType.None;
        bool autoWritingMode;
        bool snapToLayoutGrid;
        string pageNumber;
        /// <summary>
        /// The list is created eagerly, so it is never null. The TabStops property exposes this
        /// same list object, Parse appends to it, and Clone fills the copy's own list.
        /// </summary>
        IList<TabStop> tabStops = new List<TabStop>();
        string shadow;
        BackgroundImage backgroundImage;
        BackgroundFill backgroundFill;
        /// <summary>
        /// Set when a style:drop-cap child is met during Parse. When it is true, ToString writes a
        /// style:tab-stops element even if the tabStops list is empty.
        /// </summary>
        bool inline;

        /// <summary>
        /// Creates an instance with every setting unset. Until properties are assigned, ToString
        /// yields only the opening and closing style:paragraph-properties tags.
        /// </summary>
        public ParagraphProperties()
        {

        }

        /// <summary>
        /// Expects context.XmlReader to be positioned on the style:paragraph-properties start
        /// element. Parse reads that element's attributes before it moves the reader anywhere.
        /// </summary>
        internal ParagraphProperties(DeserializationContext context)
        {
            Parse(context);
        }

        /// <summary>
        /// Reads every attribute of the current element first, because GetAttribute only sees the
        /// node the reader is on. It then steps through the descendants until the matching end tag.
        /// A missing or empty attribute leaves its field at the default, so any setting the element
        /// does not mention stays as it is in a freshly constructed instance.
        /// </summary>
        private void Parse(DeserializationContext context)
        {
            // These are the name and namespace of the element being parsed. The loop below stops
            // only on this exact element, so nested children with other names never end the scan
            // early.
            string name = "paragraph-properties";
            string ns = Namespace.Style;

            // GetAttribute returns null for an absent attribute, and these raw string fields keep
            // null as their unset value. An attribute present with empty text is stored here as an
            // empty string, which ToString writes back because it is non-null. The typed fields
            // below handle this case differently.
            fixedLineHeight = context.XmlReader.GetAttribute("height", Namespace.Fotransformations);
            baseLineShiftPercent = context.XmlReader.GetAttribute("vertical-align", Namespace.Fotransformations);
            writingDirectionOverridePercent = context.XmlReader.GetAttribute("writing-direction-override", Namespace.Style);
            topMarginPercent = context.XmlReader.GetAttribute("writing-direction-override", Namespace.ExtendedFontInformation);
            topBorderWidthPercent = context.XmlReader.GetAttribute("top-border-width-percent", Namespace.Fotransformations);
            leftMarginPercent = context.XmlReader.GetAttribute("left-margin-percent", Namespace.ExtendedFontInformation);
            leftBorderWidthPercent = context.XmlReader.GetAttribute("left-border-width-percent", Namespace.ExtendedFontInformation);
            bottomMarginPercent = context.XmlReader.GetAttribute("bottom-margin-percent", Namespace.ExtendedFontInformation);
            bottomBorderWidthPercent = context.XmlReader.GetAttribute("bottom-border-width-percent", Namespace.ExtendedFontInformation);
            shadow = context.XmlReader.GetAttribute("shadow", Namespace.Style);
            pageNumber = context.XmlReader.GetAttribute("page-number", Namespace.Style);

            // An empty value is ignored, so backgroundColor stays null and fo:background-color is
            // not written back as an empty attribute.
            string backgroundColorValue = context.XmlReader.GetAttribute("background-color", Namespace.Fotransformations);

            if (backgroundColorValue != null && backgroundColorValue.Length > 0)
            {
                backgroundColor = backgroundColorValue;
            }

            string textAlignValue = context.XmlReader.GetAttribute("text-align", Namespace.Fotransformations);

            // Conversion happens only for non-empty text. An absent or empty fo:text-align keeps
            // TextAlignment.None, and the same guard protects every enum, Size, Border and number
            // conversion that follows.
            if (textAlignValue != null && textAlignValue.Length > 0)
            {
                textAlignment = TextAlignmentEnum.Parse(textAlignValue);
            }

            string minHeightValue = context.XmlReader.GetAttribute("min-height", Namespace.Style);

            if (minHeightValue != null && minHeightValue.Length > 0)
            {
                // Builds a Size from the attribute text. Every Size field below is filled with
                // this same pattern.
                minimumLineHeight = new Size(minHeightValue);
            }

            string lineHeightValue = context.XmlReader.GetAttribute("line-height", Namespace.Style);

            if (lineHeightValue != null && lineHeightValue.Length > 0)
            {
                lineDistance = new Size(lineHeightValue);
            }

            string verticalAlignValue = context.XmlReader.GetAttribute("vertical-align", Namespace.Style);

            if (verticalAlignValue != null && verticalAlignValue.Length > 0)
            {
                verticalAlignment = VerticalAlignmentEnum.Parse(verticalAlignValue);
            }

            // The whole-box fo:border and the four side borders are read independently, so all
            // five can hold values after parsing. ToString, however, gives fo:border precedence
            // over the sides.
            string borderValue = context.XmlReader.GetAttribute("border", Namespace.Fotransformations);

            if (borderValue != null && borderValue.Length > 0)
            {
                border = new Border(borderValue);
            }

            string leftBorderValue = context.XmlReader.GetAttribute("border-left", Namespace.Fotransformations);

            if (leftBorderValue != null && leftBorderValue.Length > 0)
            {
                leftBorder = new Border(leftBorderValue);
            }

            string rightBorderValue = context.XmlReader.GetAttribute("border-right", Namespace.Fotransformations);

            if (rightBorderValue != null && rightBorderValue.Length > 0)
            {
                rightBorder = new Border(rightBorderValue);
            }

            string topBorderValue = context.XmlReader.GetAttribute("border-top", Namespace.Fotransformations);

            if (topBorderValue != null && topBorderValue.Length > 0)
            {
                topBorder = new Border(topBorderValue);
            }

            string bottomBorderValue = context.XmlReader.GetAttribute("border-bottom", Namespace.Fotransformations);

            if (bottomBorderValue != null && bottomBorderValue.Length > 0)
            {
                bottomBorder = new Border(bottomBorderValue);
            }

            // The style:border-line-width values are read under the same shorthand-plus-sides
            // scheme as the borders. No side value is derived from the combined one.
            string borderLineWidthValue = context.XmlReader.GetAttribute("border-line-width", Namespace.Style);

            if (borderLineWidthValue != null && borderLineWidthValue.Length > 0)
            {
                borderLineWidth = new BorderLineWidth(borderLineWidthValue);
            }

            string leftBorderLineWidthValue = context.XmlReader.GetAttribute("border-line-width-left", Namespace.Style);

            if (leftBorderLineWidthValue != null && leftBorderLineWidthValue.Length > 0)
            {
                leftBorderLineWidth = new BorderLineWidth(leftBorderLineWidthValue);
            }

            string rightBorderLineWidthValue = context.XmlReader.GetAttribute("border-line-width-right", Namespace.Style);

            if (rightBorderLineWidthValue != null && rightBorderLineWidthValue.Length > 0)
            {
                rightBorderLineWidth = new BorderLineWidth(rightBorderLineWidthValue);
            }

            string topBorderLineWidthValue = context.XmlReader.GetAttribute("border-line-width-top", Namespace.Style);

            if (topBorderLineWidthValue != null && topBorderLineWidthValue.Length > 0)
            {
                topBorderLineWidth = new BorderLineWidth(topBorderLineWidthValue);
            }

            string bottomBorderLineWidthValue = context.XmlReader.GetAttribute("border-line-width-bottom", Namespace.Style);

            if (bottomBorderLineWidthValue != null && bottomBorderLineWidthValue.Length > 0)
            {
                bottomBorderLineWidth = new BorderLineWidth(bottomBorderLineWidthValue);
            }

            // The padding and margin shorthands and their side values are stored separately. A
            // shorthand value does not fill in a missing side.
            string paddingValue = context.XmlReader.GetAttribute("padding", Namespace.Fotransformations);

            if (paddingValue != null && paddingValue.Length > 0)
            {
                padding = new Size(paddingValue);
            }

            string leftPaddingValue = context.XmlReader.GetAttribute("padding-left", Namespace.Fotransformations);

            if (leftPaddingValue != null && leftPaddingValue.Length > 0)
            {
                leftPadding = new Size(leftPaddingValue);
            }

            string rightPaddingValue = context.XmlReader.GetAttribute("padding-right", Namespace.Fotransformations);

            if (rightPaddingValue != null && rightPaddingValue.Length > 0)
            {
                rightPadding = new Size(rightPaddingValue);
            }

            string topPaddingValue = context.XmlReader.GetAttribute("padding-top", Namespace.Fotransformations);

            if (topPaddingValue != null && topPaddingValue.Length > 0)
            {
                topPadding = new Size(topPaddingValue);
            }

            string bottomPaddingValue = context.XmlReader.GetAttribute("padding-bottom", Namespace.Fotransformations);

            if (bottomPaddingValue != null && bottomPaddingValue.Length > 0)
            {
                bottomPadding = new Size(bottomPaddingValue);
            }

            string marginValue = context.XmlReader.GetAttribute("margin", Namespace.Fotransformations);

            if (marginValue != null && marginValue.Length > 0)
            {
                margin = new Size(marginValue);
            }

            string leftMarginValue = context.XmlReader.GetAttribute("margin-left", Namespace.Fotransformations);

            if (leftMarginValue != null && leftMarginValue.Length > 0)
            {
                leftMargin = new Size(leftMarginValue);
            }

            string rightMarginValue = context.XmlReader.GetAttribute("margin-right", Namespace.Fotransformations);

            if (rightMarginValue != null && rightMarginValue.Length > 0)
            {
                rightMargin = new Size(rightMarginValue);
            }

            string topMarginValue = context.XmlReader.GetAttribute("margin-top", Namespace.Fotransformations);

            if (topMarginValue != null && topMarginValue.Length > 0)
            {
                topMargin = new Size(topMarginValue);
            }

            string bottomMarginValue = context.XmlReader.GetAttribute("margin-bottom", Namespace.Fotransformations);

            if (bottomMarginValue != null && bottomMarginValue.Length > 0)
            {
                bottomMargin = new Size(bottomMarginValue);
            }

            // Break.None stays in place unless the attribute has text, and ToString writes nothing
            // for None.
            string breakBeforeValue = context.XmlReader.GetAttribute("break-before", Namespace.Fotransformations);

            if (breakBeforeValue != null && breakBeforeValue.Length > 0)
            {
                breakBefore = BreakEnum.Parse(breakBeforeValue);
            }

            string breakAfterValue = context.XmlReader.GetAttribute("break-after", Namespace.Fotransformations);

            if (breakAfterValue != null && breakAfterValue.Length > 0)
            {
                breakAfter = BreakEnum.Parse(breakAfterValue);
            }

            string numberLinesValue = context.XmlReader.GetAttribute("number-lines", Namespace.Text);

            if (numberLinesValue != null && numberLinesValue.Length > 0)
            {
                // The Specified flag records only that the attribute was present. It is raised
                // whatever the text says, so an explicit false is written back later.
                enableLineNumberingSpecified = true;
                enableLineNumbering = BooleanValue.Parse(numberLinesValue);
            }

            string lineNumberValue = context.XmlReader.GetAttribute("line-number", Namespace.Text);

            if (lineNumberValue != null && lineNumberValue.Length > 0)
            {
                // The parsed integer replaces the -1 sentinel. A parsed negative number would
                // still be treated as unset by ToString, because only values above -1 are written.
                lineNumberStartValue = IntegerValue.Parse(lineNumberValue);
            }

            string writingModeValue = context.XmlReader.GetAttribute("writing-mode", Namespace.Style);

            if (writingModeValue != null && writingModeValue.Length > 0)
            {
                writingMode = WritingModeEnum.Parse(writingModeValue);
            }

            string keepTogetherValue = context.XmlReader.GetAttribute("keep-together", Namespace.Fotransformations);

            if (keepTogetherValue != null && keepTogetherValue.Length > 0)
            {
                keepTogether = KeepTogetherEnum.Parse(keepTogetherValue);
            }

            // keep-with-next is parsed with the same KeepTogetherEnum as keep-together, so both
            // fields share the KeepTogether type and its None default.
            string keepWithNextValue = context.XmlReader.GetAttribute("keep-with-next", Namespace.Fotransformations);

            if (keepWithNextValue != null && keepWithNextValue.Length > 0)
            {
                keepWithNext = KeepTogetherEnum.Parse(keepWithNextValue);
            }

            string fontIndependentLineSpacingValue = context.XmlReader.GetAttribute("font-independent-line-spacing", Namespace.Style);

            if (fontIndependentLineSpacingValue != null && fontIndependentLineSpacingValue.Length > 0)
            {
                // A present attribute counts as specified even when its text parses to false, so
                // ToString writes the explicit false back.
                useFontIndependentLineSpacing = BooleanValue.Parse(fontIndependentLineSpacingValue);
                useFontIndependentLineSpacingSpecified = true;
            }

            string lastLineAlignValue = context.XmlReader.GetAttribute("last-line-align.source", Namespace.Style);

            if (lastLineAlignValue != null && lastLineAlignValue.Length > 0)
            {
                textAlignmentLastLine = TextAlignmentLastLineEnum.Parse(lastLineAlignValue);
            }

            string justifySingleWordValue = context.XmlReader.GetAttribute("justify-single-word", Namespace.Style);

            if (justifySingleWordValue != null && justifySingleWordValue.Length > 0)
            {
                justifySingleWord = BooleanValue.Parse(justifySingleWordValue);
                justifySingleWordSpecified = true;
            }

            string widowsValue = context.XmlReader.GetAttribute("widows", Namespace.Fotransformations);

            if (widowsValue != null && widowsValue.Length > 0)
            {
                // A parsed count replaces the -1 default. For example, fo:widows="2" gives widows
                // 2, which ToString writes back as fo:widows="2".
                widows = IntegerValue.Parse(widowsValue);
            }

            string orphansValue = context.XmlReader.GetAttribute("orphans", Namespace.Fotransformations);

            if (orphansValue != null && orphansValue.Length > 0)
            {
                orphans = IntegerValue.Parse(orphansValue);
            }

            string tabStopDistanceValue = context.XmlReader.GetAttribute("tab-stop-distance", Namespace.Style);

            if (tabStopDistanceValue != null && tabStopDistanceValue.Length > 0)
            {
                tabStopDistance = new Size(tabStopDistanceValue);
            }

            defaultOutlineLevel = context.XmlReader.GetAttribute("tab-stop-distance", Namespace.ExtendedFontInformation);

            string registerTrueValue = context.XmlReader.GetAttribute("register-true", Namespace.Style);

            if (registerTrueValue != null && registerTrueValue.Length > 0)
            {
                // Only the parsed value is kept. A register-true of false therefore ends up
                // identical to an absent attribute, and ToString will not write it.
                registerTrue = BooleanValue.Parse(registerTrueValue);
            }

            string textIndentValue = context.XmlReader.GetAttribute("text-indent", Namespace.Fotransformations);

            if (textIndentValue != null && textIndentValue.Length > 0)
            {
                textIndent = new Size(textIndentValue);
            }

            string autoTextIndentValue = context.XmlReader.GetAttribute("auto-text-indent", Namespace.Style);

            if (autoTextIndentValue != null && autoTextIndentValue.Length > 0)
            {
                autoTextIndent = BooleanValue.Parse(autoTextIndentValue);
                autoTextIndentSpecified = true;
            }

            string textAutospaceValue = context.XmlReader.GetAttribute("text-autospace", Namespace.Style);

            if (textAutospaceValue != null && textAutospaceValue.Length > 0)
            {
                // Here the flag is raised before the value is converted, as with number-lines.
                // ToString checks the flag, so a parsed None value is still written back.
                textAutospaceSpecified = true;
                textAutospace = TextAutospaceEnum.Parse(textAutospaceValue);
            }

            string punctuationWrapValue = context.XmlReader.GetAttribute("punctuation-wrap", Namespace.Style);

            if (punctuationWrapValue != null && punctuationWrapValue.Length > 0)
            {
                punctuationWrap = PunctuationWrapEnum.Parse(punctuationWrapValue);
            }

            string lineBreakValue = context.XmlReader.GetAttribute("line-break", Namespace.Style);

            if (lineBreakValue != null && lineBreakValue.Length > 0)
            {
                lineBreak = LineBreakTypeEnum.Parse(lineBreakValue);
            }

            string autoWritingModeValue = context.XmlReader.GetAttribute("auto-writing-mode", Namespace.Style);

            if (autoWritingModeValue != null && autoWritingModeValue.Length > 0)
            {
                autoWritingMode = BooleanValue.Parse(autoWritingModeValue);
            }

            string snapToLayoutGridValue = context.XmlReader.GetAttribute("snap-to-layout-grid", Namespace.Style);

            if (snapToLayoutGridValue != null && snapToLayoutGridValue.Length > 0)
            {
                snapToLayoutGrid = BooleanValue.Parse(snapToLayoutGridValue);
            }

            // Walks the element's subtree one node at a time. The first pass sees the
            // style:paragraph-properties start element itself, which matches none of the child
            // names. Read then descends depth-first, so style:tab-stop elements inside their
            // style:tab-stops wrapper are reached without the wrapper needing a branch of its own.
            while (true)
            {
                // IsStartElement first calls MoveToContent, so whitespace and comments between
                // children are skipped before the name and namespace test.
                if(context.XmlReader.IsStartElement("tab-stop", Namespace.Style))
                {
                    // Each tab-stop element produces a new TabStop, appended in document order.
                    // Entries with the same position are kept as separate tab stops.
                    TabStop tabStop = new TabStop();

                    string type = context.XmlReader.GetAttribute("type", Namespace.Style);
                    string leaderType = context.XmlReader.GetAttribute("leader-type", Namespace.Style);
                    string leaderStyle = context.XmlReader.GetAttribute("leader-style", Namespace.Style);

                    // These text attributes are copied as-is, so they are null when absent. Only
                    // the three typed attributes read above are converted, and each only when it
                    // is non-empty.
                    tabStop.Position = context.XmlReader.GetAttribute("position", Namespace.Style);
                    tabStop.Delimiter = context.XmlReader.GetAttribute("char", Namespace.Style);
                    tabStop.LeaderLineWidth = context.XmlReader.GetAttribute("leader-width", Namespace.Style);
                    tabStop.LeaderText = context.XmlReader.GetAttribute("leader-text", Namespace.Style);
                    tabStop.LeaderTextStyle = context.XmlReader.GetAttribute("leader-text-style", Namespace.Style);
                    tabStop.LeaderLineColor = context.XmlReader.GetAttribute("leader-color", Namespace.Style);

                    if(type != null && type.Length > 0)
                    {
                        tabStop.Type = TabStopTypeEnum.Parse(type);
                    }

                    if(leaderType != null && leaderType.Length > 0)
                    {
                        tabStop.LeaderLineType = LineTypeEnum.Parse(leaderType);
                    }

                    if(leaderStyle != null && leaderStyle.Length > 0)
                    {
                        tabStop.LeaderLineStyle = LineStyleEnum.Parse(leaderStyle);
                    }

                    tabStops.Add(tabStop);
                }
                else if(context.XmlReader.IsStartElement("drop-cap", Namespace.Style))
                {
                    // Only the presence of a style:drop-cap element is recorded; none of its
                    // attributes are read.
                    inline = true;
                }
                else if(context.XmlReader.IsStartElement("background-image", Namespace.Style))
                {
                    // BackgroundImage and BackgroundFill are handed the shared context to read
                    // their own element. If either element occurs more than once, the later one
                    // replaces the earlier one.
                    backgroundImage = new BackgroundImage(context);
                }
                else if(context.XmlReader.IsStartElement("background-fill", Namespace.Style))
                {
                    backgroundFill = new BackgroundFill(context);
                }

                // The loop stops on the closing style:paragraph-properties tag. It also stops at
                // once when the element is self-closing, since IsEmptyElement is true on its start
                // tag and no end tag will follow. In both cases the reader is left on that node
                // rather than past it.
                if(context.XmlReader.LocalName == name && context.XmlReader.NamespaceURI == ns && (context.XmlReader.NodeType == XmlNodeType.EndElement || context.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // Advances exactly one node. Any child not matched above is passed over
                    // without being stored.
                    context.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Returns a new instance. Its Size, Border, BackgroundImage, BackgroundFill and TabStop
        /// members are produced by their own Clone methods, so editing those members on the copy
        /// leaves the original's objects untouched. Strings, enums, numbers and flags are assigned
        /// directly.
        /// </summary>
        public ParagraphProperties Clone()
        {
            ParagraphProperties copy = new ParagraphProperties();

            copy.backgroundColor = backgroundColor;
            copy.writingDirectionOverridePercent = writingDirectionOverridePercent;
            copy.useFontIndependentLineSpacing = useFontIndependentLineSpacing;
            copy.useFontIndependentLineSpacingSpecified = useFontIndependentLineSpacingSpecified;
            copy.textAlignment = textAlignment;
            copy.verticalAlignment = verticalAlignment;
            copy.fixedLineHeight = fixedLineHeight;
            copy.baseLineShiftPercent = baseLineShiftPercent;
            copy.topBorderWidthPercent = topBorderWidthPercent;
            copy.leftBorderWidthPercent = leftBorderWidthPercent;
            copy.bottomBorderWidthPercent = bottomBorderWidthPercent;

            // The null checks keep unset values null in the copy rather than calling Clone on a
            // null reference.
            if (minimumLineHeight != null)
            {
                copy.minimumLineHeight = minimumLineHeight.Clone();
            }

            if (lineDistance != null)
            {
                copy.lineDistance = lineDistance.Clone();
            }

            copy.textAlignmentLastLine = textAlignmentLastLine;
            copy.justifySingleWord = justifySingleWord;
            copy.justifySingleWordSpecified = justifySingleWordSpecified;

            if (padding != null)
            {
                copy.padding = padding.Clone();
            }

            if (leftPadding != null)
            {
                copy.leftPadding = leftPadding.Clone();
            }

            if (rightPadding != null)
            {
                copy.rightPadding = rightPadding.Clone();
            }

            if (topPadding != null)
            {
                copy.topPadding = topPadding.Clone();
            }

            if (bottomPadding != null)
            {
                copy.bottomPadding = bottomPadding.Clone();
            }

            if (border != null)
            {
                copy.border = border.Clone();
            }

            if (leftBorder != null)
            {
                copy.leftBorder = leftBorder.Clone();
            }

            if (rightBorder != null)
            {
                copy.rightBorder = rightBorder.Clone();
            }

            if (topBorder != null)
            {
                copy.topBorder = topBorder.Clone();
            }

            if (bottomBorder != null)
            {
                copy.bottomBorder = bottomBorder.Clone();
            }

            // The BorderLineWidth values are assigned directly with no Clone call, unlike the
            // Border fields above.
            copy.borderLineWidth = borderLineWidth;
            copy.leftBorderLineWidth = leftBorderLineWidth;
            copy.rightBorderLineWidth = rightBorderLineWidth;
            copy.topBorderLineWidth = topBorderLineWidth;
            copy.bottomBorderLineWidth = bottomBorderLineWidth;

            if (margin != null)
            {
                copy.margin = margin.Clone();
            }

            if (leftMargin != null)
            {
                copy.leftMargin = leftMargin.Clone();
            }

            if (rightMargin != null)
            {
                copy.rightMargin = rightMargin.Clone();
            }

            if (topMargin != null)
            {
                copy.topMargin = topMargin.Clone();
            }

            if (bottomMargin != null)
            {
                copy.bottomMargin = bottomMargin.Clone();
            }

            // The -1 sentinels carry over unchanged, so an unset count in the original stays unset
            // in the copy.
            copy.widows = widows;
            copy.orphans = orphans;

            if (tabStopDistance != null)
            {
                copy.tabStopDistance = tabStopDistance.Clone();
            }

            copy.defaultOutlineLevel = defaultOutlineLevel;
            // Each value is copied together with its Specified flag. Without the flag, the copy
            // would drop an explicit false from its ToString output.
            copy.enableLineNumbering = enableLineNumbering;
            copy.enableLineNumberingSpecified = enableLineNumberingSpecified;
            copy.lineNumberStartValue = lineNumberStartValue;
            copy.breakBefore = breakBefore;
            copy.breakAfter = breakAfter;
            copy.registerTrue = registerTrue;
            copy.writingMode = writingMode;
            copy.keepTogether = keepTogether;
            copy.keepWithNext = keepWithNext;

            if (textIndent != null)
            {
                copy.textIndent = textIndent.Clone();
            }

            copy.autoTextIndent = autoTextIndent;
            copy.autoTextIndentSpecified = autoTextIndentSpecified;
            copy.textAutospace = textAutospace;
            copy.textAutospaceSpecified = textAutospaceSpecified;
            copy.punctuationWrap = punctuationWrap;
            copy.lineBreak = lineBreak;
            copy.pageNumber = pageNumber;
            copy.autoWritingMode = autoWritingMode;
            copy.snapToLayoutGrid = snapToLayoutGrid;
            copy.shadow = shadow;
            copy.topMarginPercent = topMarginPercent;
            copy.leftMarginPercent = leftMarginPercent;
            copy.bottomMarginPercent = bottomMarginPercent;

            if (backgroundImage != null)
            {
                copy.backgroundImage = backgroundImage.Clone();
            }

            if (backgroundFill != null)
            {
                copy.backgroundFill = backgroundFill.Clone();
            }

            // Each tab stop is cloned into the copy's own list, which its constructor already
            // created. The original order is kept.
            foreach (TabStop tabStop in tabStops)
            {
                copy.tabStops.Add(tabStop.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Builds the XML text of a complete style:paragraph-properties element by string
        /// concatenation. Each attribute fragment begins with a space and is added only when its
        /// field is set, so this method, not the source document, fixes the attribute order. Enum
        /// values go through their Enum.ToString helpers, string fields through
        /// Helper.ToStringWithXmlEntities, and Size, Border and BorderLineWidth values through
        /// their own ToString.
        /// </summary>
        public override string ToString()
        {
            // When nothing is set, this stays empty and the result is just the opening and closing
            // tags with no attributes or children.
            string paragraphProperties = "";

            if (textAlignment != TextAlignment.None)
            {
                paragraphProperties += " fo:text-align=" + "\"" + TextAlignmentEnum.ToString(textAlignment) + "\"";
            }

            if (verticalAlignment != VerticalAlignment.None)
            {
                paragraphProperties += " style:vertical-align=" + "\"" + VerticalAlignmentEnum.ToString(verticalAlignment) + "\"";
            }

            // Raw string fields are written whenever they are non-null, including an empty string
            // stored by Parse. Their text is passed through the entity helper, not used directly.
            if (fixedLineHeight != null)
            {
                paragraphProperties += " fo:height=" + "\"" + Helper.ToStringWithXmlEntities(fixedLineHeight) + "\"";
            }

            if (baseLineShiftPercent != null)
            {
                paragraphProperties += " fo:vertical-align=" + "\"" + Helper.ToStringWithXmlEntities(baseLineShiftPercent) + "\"";
            }

            if (writingDirectionOverridePercent != null)
            {
                paragraphProperties += " style:writing-direction-override=" + "\"" + Helper.ToStringWithXmlEntities(writingDirectionOverridePercent) + "\"";
            }

            if (topMarginPercent != null)
            {
                paragraphProperties += " style:top-margin-percent=" + "\"" + Helper.ToStringWithXmlEntities(topMarginPercent) + "\"";
            }

            if (topBorderWidthPercent != null)
            {
                paragraphProperties += " style:top-border-width-percent=" + "\"" + Helper.ToStringWithXmlEntities(topBorderWidthPercent) + "\"";
            }

            if (leftMarginPercent != null)
            {
                paragraphProperties += " style:left-margin-percent=" + "\"" + Helper.ToStringWithXmlEntities(leftMarginPercent) + "\"";
            }

            if (leftBorderWidthPercent != null)
            {
                paragraphProperties += " style:left-border-width-percent=" + "\"" + Helper.ToStringWithXmlEntities(leftBorderWidthPercent) + "\"";
            }

            if (bottomMarginPercent != null)
            {
                paragraphProperties += " style:bottom-margin-percent=" + "\"" + Helper.ToStringWithXmlEntities(bottomMarginPercent) + "\"";
            }

            if (bottomBorderWidthPercent != null)
            {
                paragraphProperties += " style:bottom-border-width-percent=" + "\"" + Helper.ToStringWithXmlEntities(bottomBorderWidthPercent) + "\"";
            }

            if (minimumLineHeight != null)
            {
                paragraphProperties += " style:min-height=" + "\"" + (minimumLineHeight == null ? null : minimumLineHeight.ToString()) + "\"";
            }

            if (lineDistance != null)
            {
                paragraphProperties += " style:line-height=" + "\"" + lineDistance.ToString() + "\"";
            }

            // A whole-box fo:border takes precedence. When it is set, the four side borders are
            // not written even if they hold values.
            if (border != null)
            {
                paragraphProperties += " fo:border=" + "\"" + border.ToString() + "\"";
            }
            else if (leftBorder != null || rightBorder != null || topBorder != null || bottomBorder != null)
            {
                if (leftBorder != null)
                {
                    paragraphProperties += " fo:border-left=" + "\"" + leftBorder.ToString() + "\"";
                }
                else
                {
                    paragraphProperties += " fo:border-left=" + "\"none\"";
                }

                if (rightBorder != null)
                {
                    paragraphProperties += " fo:border-right=" + "\"" + rightBorder.ToString() + "\"";
                }
                else
                {
                    paragraphProperties += " fo:border-right=" + "\"none\"";
                }

                if (topBorder != null)
                {
                    paragraphProperties += " fo:border-top=" + "\"" + topBorder.ToString() + "\"";
                }
                else
                {
                    paragraphProperties += " fo:border-top=" + "\"none\"";
                }

                if (bottomBorder != null)
                {
                    paragraphProperties += " fo:border-bottom=" + "\"" + bottomBorder.ToString() + "\"";
                }
                else
                {
                    paragraphProperties += " fo:border-bottom=" + "\"none\"";
                }
            }

            // Border line widths have no precedence rule. The combined value and every side value
            // are each written when set, even if they are all present together.
            if (borderLineWidth != null)
            {
                paragraphProperties += " style:border-line-width=" + "\"" + borderLineWidth.ToString() + "\"";
            }

            if (leftBorderLineWidth != null)
            {
                paragraphProperties += " style:border-line-width-left=" + "\"" + leftBorderLineWidth.ToString() + "\"";
            }

            if (rightBorderLineWidth != null)
            {
                paragraphProperties += " style:border-line-width-right=" + "\"" + rightBorderLineWidth.ToString() + "\"";
            }

            if (topBorderLineWidth != null)
            {
                paragraphProperties += " style:border-line-width-top=" + "\"" + topBorderLineWidth.ToString() + "\"";
            }

            if (bottomBorderLineWidth != null)
            {
                paragraphProperties += " style:border-line-width-bottom=" + "\"" + bottomBorderLineWidth.ToString() + "\"";
            }

            // Padding, and margin after it, are also written independently. A shorthand and side
            // values can all appear in the same element.
            if (padding != null)
            {
                paragraphProperties += " fo:padding=" + "\"" + padding.ToString() + "\"";
            }

            if (leftPadding != null)
            {
                paragraphProperties += " fo:padding-left=" + "\"" + leftPadding.ToString() + "\"";
            }

            if (rightPadding != null)
            {
                paragraphProperties += " fo:padding-right=" + "\"" + rightPadding.ToString() + "\"";
            }

            if (topPadding != null)
            {
                paragraphProperties += " fo:padding-top=" + "\"" + topPadding.ToString() + "\"";
            }

            if (bottomPadding != null)
            {
                paragraphProperties += " fo:padding-bottom=" + "\"" + bottomPadding.ToString() + "\"";
            }

            if (margin != null)
            {
                paragraphProperties += " fo:margin=" + "\"" + margin.ToString() + "\"";
            }

            if (leftMargin != null)
            {
                paragraphProperties += " fo:margin-left=" + "\"" + leftMargin.ToString() + "\"";
            }

            if (rightMargin != null)
            {
                paragraphProperties += " fo:margin-right=" + "\"" + rightMargin.ToString() + "\"";
            }

            if (topMargin != null)
            {
                paragraphProperties += " fo:margin-top=" + "\"" + topMargin.ToString() + "\"";
            }

            if (bottomMargin != null)
            {
                paragraphProperties += " fo:margin-bottom=" + "\"" + bottomMargin.ToString() + "\"";
            }

            if (backgroundColor != null)
            {
                paragraphProperties += " fo:background-color=" + "\"" + Helper.ToStringWithXmlEntities(backgroundColor) + "\"";
            }

            // Break.None is the unset state, so only an actual break kind produces fo:break-before
            // or fo:break-after.
            if (breakBefore != Break.None)
            {
                paragraphProperties += " fo:break-before=" + "\"" + BreakEnum.ToString(breakBefore) + "\"";
            }

            if (breakAfter != Break.None)
            {
                paragraphProperties += " fo:break-after=" + "\"" + BreakEnum.ToString(breakAfter) + "\"";
            }

            // This is written whenever the flag is set. An explicit false is therefore written out
            // as BooleanValue.FalseString rather than being dropped.
            if (enableLineNumberingSpecified)
            {
                paragraphProperties += " text:number-lines=" + "\"" + (enableLineNumbering ? BooleanValue.TrueString : BooleanValue.FalseString) + "\"";
            }

            // For example, a lineNumberStartValue of 1 writes text:line-number="1", while the
            // default -1 writes nothing.
            if (lineNumberStartValue > -1)
            {
                paragraphProperties += " text:line-number=" + "\"" + lineNumberStartValue + "\"";
            }

            if (writingMode != WritingMode.None)
            {
                paragraphProperties += " style:writing-mode=" + "\"" + WritingModeEnum.ToString(writingMode) + "\"";
            }

            if (keepTogether != KeepTogether.None)
            {
                paragraphProperties += " fo:keep-together=" + "\"" + KeepTogetherEnum.ToString(keepTogether) + "\"";
            }

            if (keepWithNext != KeepTogether.None)
            {
                paragraphProperties += " fo:keep-with-next=" + "\"" + KeepTogetherEnum.ToString(keepWithNext) + "\"";
            }

            if (shadow != null)
            {
                paragraphProperties += " style:shadow=" + "\"" + Helper.ToStringWithXmlEntities(shadow) + "\"";
            }

            // Driven by the Specified flag, not the value, so both true and false are written once
            // either Parse or the setter has touched the setting.
            if (useFontIndependentLineSpacingSpecified)
            {
                paragraphProperties += " style:font-independent-line-spacing=" + "\"" + (useFontIndependentLineSpacing ? BooleanValue.TrueString : BooleanValue.FalseString) + "\"";
            }

            if (textAlignmentLastLine != TextAlignmentLastLine.None)
            {
                paragraphProperties += " style:last-line-align.source=" + "\"" + TextAlignmentLastLineEnum.ToString(textAlignmentLastLine) + "\"";
            }

            if (justifySingleWordSpecified)
            {
                paragraphProperties += " style:justify-single-word=" + "\"" + (justifySingleWord ? BooleanValue.TrueString : BooleanValue.FalseString) + "\"";
            }

            // Both counts use the -1 sentinel. Zero is a real value and is written, while -1
            // leaves the attribute out.
            if (widows > -1)
            {
                paragraphProperties += " fo:widows=" + "\"" + widows + "\"";
            }

            if (orphans > -1)
            {
                paragraphProperties += " fo:orphans=" + "\"" + orphans + "\"";
            }

            if (tabStopDistance != null)
            {
                paragraphProperties += " style:tab-stop-distance=" + "\"" + tabStopDistance.ToString() + "\"";
            }

            if (defaultOutlineLevel != null)
            {
                paragraphProperties += " style:default-outline-level=" + "\"" + Helper.ToStringWithXmlEntities(defaultOutlineLevel) + "\"";
            }

            // This is written only when registerTrue is true, so the value written is always
            // BooleanValue.TrueString. The same holds for auto-writing-mode and
            // snap-to-layout-grid below.
            if (registerTrue)
            {
                paragraphProperties += " style:register-true=" + "\"" + (registerTrue ? BooleanValue.TrueString : BooleanValue.FalseString) + "\"";
            }

            if (textIndent != null)
            {
                paragraphProperties += " fo:text-indent=" + "\"" + textIndent.ToString() + "\"";
            }

            if (autoTextIndentSpecified)
            {
                paragraphProperties += " style:auto-text-indent=" + "\"" + (autoTextIndent ? BooleanValue.TrueString : BooleanValue.FalseString) + "\"";
            }

            // Written when either the flag is set or the value is not None. A caller that assigns
            // TextAutospace.None through the property still gets the attribute, with whatever
            // TextAutospaceEnum.ToString gives for None.
            if (textAutospaceSpecified || textAutospace != TextAutospace.None)
            {
                paragraphProperties += " style:text-autospace=" + "\"" + TextAutospaceEnum.ToString(textAutospace) + "\"";
            }

            if (punctuationWrap != PunctuationWrap.None)
            {
                paragraphProperties += " style:punctuation-wrap=" + "\"" + PunctuationWrapEnum.ToString(punctuationWrap) + "\"";
            }

            if (lineBreak != LineBreakType.None)
            {
                paragraphProperties += " style:line-break=" + "\"" + LineBreakTypeEnum.ToString(lineBreak) + "\"";
            }

            if (autoWritingMode)
            {
                paragraphProperties += " style:auto-writing-mode=" + "\"" + (autoWritingMode ? BooleanValue.TrueString : BooleanValue.FalseString) + "\"";
            }

            if (snapToLayoutGrid)
            {
                paragraphProperties += " style:snap-to-layout-grid=" + "\"" + (snapToLayoutGrid ? BooleanValue.TrueString : BooleanValue.FalseString) + "\"";
            }

            if (pageNumber != null)
            {
                paragraphProperties += " style:page-number=" + "\"" + Helper.ToStringWithXmlEntities(pageNumber) + "\"";
            }

            // The start tag is always a full opening tag, never self-closing, and the collected
            // attribute text is placed inside it unchanged.
            string paragraphPropertiesXml = "<style:paragraph-properties " + paragraphProperties + " >";

            // Child elements are written in a fixed order: the background fill first, then the tab
            // stops, then the background image.
            if (backgroundFill != null)
            {
                paragraphPropertiesXml += backgroundFill.ToString();
            }

            // The style:tab-stops wrapper is written when there is at least one stop or when
            // inline is set. In the second case the wrapper can be empty.
            if (inline || tabStops.Count > 0)
            {
                paragraphPropertiesXml += "<style:tab-stops>";

                for (int i = 0; i < tabStops.Count; ++i)
                {
                    paragraphPropertiesXml += tabStops[i].ToString();
                }

                paragraphPropertiesXml += "</style:tab-stops>";
            }

            if (backgroundImage != null)
            {
                paragraphPropertiesXml += backgroundImage.ToString();
            }

            paragraphPropertiesXml += "</style:paragraph-properties>";

            return paragraphPropertiesXml;
        }

        /// <summary>
        /// Uses an exact, case-sensitive match, so only "paragraph" returns true. Null, an empty
        /// string or "Paragraph" all return false.
        /// </summary>
        internal static bool IsValidType(string type)
        {
            if (type == "paragraph")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Assigning TextAlignment.None removes fo:text-align from the ToString output.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; }
        }

        /// <summary>
        /// The value is stored as raw text with no format check, and any non-null value is written
        /// back through the entity helper.
        /// </summary>
        public string FixedLineHeight
        {
            get { return fixedLineHeight; }
            set { fixedLineHeight = value; }
        }

        /// <summary>
        /// Assigning null removes style:min-height from the output. Otherwise ToString writes the
        /// Size's own text form.
        /// </summary>
        public Size MinimumLineHeight
        {
            get { return minimumLineHeight; }
            set { minimumLineHeight = value; }
        }

        public Size LineDistance
        {
            get { return lineDistance; }
            set { lineDistance = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy. Callers add or remove tab stops on it directly, and
        /// since there is no setter, the list object itself cannot be replaced.
        /// </summary>
        public IList<TabStop> TabStops
        {
            get { return tabStops; }
        }

        /// <summary>
        /// A non-null Border suppresses all four side borders in ToString. Set it to null to have
        /// the side borders written instead.
        /// </summary>
        public Border Border
        {
            get { return border; }
            set { border = value; }
        }

        /// <summary>
        /// A side border only takes effect in ToString while Border is null. Setting one side makes
        /// the unset sides appear as "none".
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
        /// Independent of the side widths below. Setting both writes both attributes.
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

        /// <summary>
        /// Independent of the side paddings. Assigning null here does not clear LeftPadding or the
        /// other side values.
        /// </summary>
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
        /// Independent of the side margins. Each margin property writes its own attribute when
        /// non-null.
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
        /// Any non-null string, including an empty one, is written back. Only Parse filters out
        /// empty values.
        /// </summary>
        public string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>
        /// Break.None means no fo:break-before is written.
        /// </summary>
        public Break BreakBefore
        {
            get { return breakBefore; }
            set { breakBefore = value; }
        }

        public Break BreakAfter
        {
            get { return breakAfter; }
            set { breakAfter = value; }
        }

        /// <summary>
        /// Any assignment, even false, marks the value as specified, and this property offers no
        /// way to return it to unset.
        /// </summary>
        public bool EnableLineNumbering
        {
            get { return enableLineNumbering; }
            set
            {
                enableLineNumbering = value;
                enableLineNumberingSpecified = true;
            }
        }

        /// <summary>
        /// Assign -1, or any negative number, to drop text:line-number from the output.
        /// </summary>
        public int LineNumberStartValue
        {
            get { return lineNumberStartValue; }
            set { lineNumberStartValue = value; }
        }

        /// <summary>
        /// WritingMode.None means style:writing-mode is omitted. It is not tied to the separate
        /// AutoWritingMode flag.
        /// </summary>
        public WritingMode WritingMode
        {
            get { return writingMode; }
            set { writingMode = value; }
        }

        public KeepTogether KeepTogether
        {
            get { return keepTogether; }
            set { keepTogether = value; }
        }

        public KeepTogether KeepWithNext
        {
            get { return keepWithNext; }
            set { keepWithNext = value; }
        }

        /// <summary>
        /// The raw shadow text is written as style:shadow whenever it is non-null, with no parsing.
        /// </summary>
        public string Shadow
        {
            get { return shadow; }
            set { shadow = value; }
        }

        /// <summary>
        /// Like EnableLineNumbering, setting this always marks the value as specified, so false is
        /// written out too.
        /// </summary>
        public bool UseFontIndependentLineSpacing
        {
            get { return useFontIndependentLineSpacing; }
            set 
            {
                useFontIndependentLineSpacing = value;
                useFontIndependentLineSpacingSpecified = true;
            }
        }

        public TextAlignmentLastLine TextAlignmentLastLine
        {
            get { return textAlignmentLastLine; }
            set { textAlignmentLastLine = value; }
        }

        /// <summary>
        /// Setting this marks the value as specified, so an assigned false still produces
        /// style:justify-single-word with BooleanValue.FalseString.
        /// </summary>
        public bool JustifySingleWord
        {
            get { return justifySingleWord; }
            set
            {
                justifySingleWord = value;
                justifySingleWordSpecified = true;
            }
        }

        /// <summary>
        /// Negative values other than -1 are accepted but still leave fo:widows unwritten, because
        /// only values above -1 are output.
        /// </summary>
        public int Widows
        {
            get { return widows; }
            set { widows = value; }
        }

        /// <summary>
        /// Uses the same -1 sentinel and output rule as Widows.
        /// </summary>
        public int Orphans
        {
            get { return orphans; }
            set { orphans = value; }
        }

        public Size TabStopDistance
        {
            get { return tabStopDistance; }
            set { tabStopDistance = value; }
        }

        /// <summary>
        /// False here means the attribute is simply not written, so it cannot be stated explicitly.
        /// </summary>
        public bool RegisterTrue
        {
            get { return registerTrue; }
            set { registerTrue = value; }
        }

        /// <summary>
        /// Null removes fo:text-indent. This value is separate from the AutoTextIndent flag.
        /// </summary>
        public Size TextIndent
        {
            get { return textIndent; }
            set { textIndent = value; }
        }

        /// <summary>
        /// Setting this marks the value as specified, so false is also written as
        /// style:auto-text-indent.
        /// </summary>
        public bool AutoTextIndent
        {
            get { return autoTextIndent; }
            set
            {
                autoTextIndent = value;
                autoTextIndentSpecified = true;
            }
        }

        /// <summary>
        /// Setting this marks the value as specified, so even an assigned None is written. None
        /// read from a fresh instance is not written.
        /// </summary>
        public TextAutospace TextAutospace
        {
            get { return textAutospace; }
            set
            {
                textAutospace = value;
                textAutospaceSpecified = true;
            }
        }

        /// <summary>
        /// PunctuationWrap.None leaves style:punctuation-wrap out of the output.
        /// </summary>
        public PunctuationWrap PunctuationWrap
        {
            get { return punctuationWrap; }
            set { punctuationWrap = value; }
        }

        /// <summary>
        /// LineBreakType.None leaves style:line-break out of the output.
        /// </summary>
        public LineBreakType LineBreak
        {
            get { return lineBreak; }
            set { lineBreak = value; }
        }

        /// <summary>
        /// Only true is written, so assigning false is the same as never setting it.
        /// </summary>
        public bool AutoWritingMode
        {
            get { return autoWritingMode; }
            set { autoWritingMode = value; }
        }

        /// <summary>
        /// As with AutoWritingMode, only true reaches the output.
        /// </summary>
        public bool SnapToLayoutGrid
        {
            get { return snapToLayoutGrid; }
            set { snapToLayoutGrid = value; }
        }

        /// <summary>
        /// Raw text, written whenever non-null through the entity helper.
        /// </summary>
        public string PageNumber
        {
            get { return pageNumber; }
            set { pageNumber = value; }
        }
        
        /// <summary>
        /// Assigning replaces any image read by Parse. Null removes the child element, which
        /// otherwise is written last, after the tab stops.
        /// </summary>
        public BackgroundImage BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }

        /// <summary>
        /// Assigning replaces any parsed fill. Null removes it, and otherwise it is the first child
        /// written after the start tag.
        /// </summary>
        public BackgroundFill BackgroundFill
        {
            get { return backgroundFill; }
            set { backgroundFill = value; }
        }
    }
}
