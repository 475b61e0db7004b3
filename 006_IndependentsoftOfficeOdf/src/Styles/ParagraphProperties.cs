/*
 * Holds the formatting of an ODF style:paragraph-properties element, reads it from an XML reader
 * and writes it back as an XML string. The internal constructor calls Parse. Parse takes each
 * known attribute from the current element and turns typed ones into Size, Border, BorderLineWidth
 * or enum values. It then walks the children: tab stops, background image and background fill
 * become objects, and any other direct child is kept as raw XML text. ToString rebuilds the
 * element from these fields in a fixed order, writing an attribute only when its field differs
 * from its unset value, and IsEmpty recognizes the output that carries nothing. Clone copies every
 * field into a new instance, duplicating Size, Border, TabStop and background objects through
 * their own Clone methods.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Each property maps onto one attribute or child of the element. A null reference, a None enum
	/// value, -1 for the integer fields, or a false companion flag means ToString leaves that
	/// attribute out.
	/// </summary>
	public class ParagraphProperties
	{
		/// <summary>
		/// Set to true by the reader constructor and copied by Clone; the public constructor leaves
		/// it false. Nothing in this class reads it when writing XML.
		/// </summary>
		internal bool present;
		/// <summary>
		/// String fields like this one keep the attribute text exactly as read, including an empty
		/// string, and ToString escapes them on output; only null means the attribute is absent.
		/// </summary>
		private string fixedLineHeight;
		private string hyphenationLadderCount;		
		private string contextualSpacing;
		private string loextContextualSpacing;
		private string hyphenationKeep;
		private string wordSpacingMinimum;
		private string wordSpacingMaximum;
		private string hyphenationKeepLine;
		private string hyphenationKeepType;
		private Size minimumLineHeight;
		private Size lineDistance;
		/// <summary>
		/// A bool cannot show absence, so bool attributes such as this one have a companion flag.
		/// The flag decides whether the attribute is written at all, and the value decides between
		/// true and false.
		/// </summary>
		private bool useFontIndependentLineSpacing;
		private bool useFontIndependentLineSpacingSpecified;
		private TextAlignment textAlignment;
		private TextAlignmentLastLine textAlignmentLastLine;
		private string textJustify;
		/// <summary>
		/// The loext fields hold extension attributes that share a local name with fo or style
		/// attributes (margin-left, margin-right, text-indent, writing-mode). They are read and
		/// written separately, so one element can carry both forms at once.
		/// </summary>
		private string loextMarginLeft;
		private string loextMarginRight;
		private string loextTextIndent;
		private string loextWritingMode;
		private string fontSize;
		/// <summary>
		/// Nullable instead of a flag pair: null leaves style:join-border out, and any value writes
		/// it. No public property exposes it here, so it is filled only by Parse or Clone.
		/// </summary>
		private bool? joinBorder;
		private bool justifySingleWord;
		private bool justifySingleWordSet;
		/// <summary>
		/// -1 marks widows, orphans and the line-number start value as unset. ToString writes any
		/// value above -1, so 0 is written but -1 or any lower value is dropped.
		/// </summary>
		private int widows = -1;
		private int orphans = -1;
		private Size tabStopDistance;
		private string loextTabStopDistance;
		/// <summary>
		/// Parsed style:tab-stop children in document order. The list is created once and exposed
		/// through TabStops, so callers edit it in place.
		/// </summary>
		private IList<TabStop> tabStops = new List<TabStop>();		
		private VerticalAlignment verticalAlignment;
		private Border border;
		private Border leftBorder;
		private Border rightBorder;
		private Border topBorder;
		private Border bottomBorder;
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
		private Size margin;
		private Size leftMargin;
		private Size rightMargin;
		private Size topMargin;
		private Size bottomMargin;
		private string backgroundColor;
		private Break breakBefore;
		private Break breakAfter;
		private bool enableLineNumbering;
		private bool lineNumberingSet;
		/// <summary>
		/// Same -1 convention as widows and orphans: only a value of 0 or more is written as
		/// text:line-number.
		/// </summary>
		private int lineNumberStartValue = -1;		
		private WritingMode writingMode;
		private KeepTogether keepTogether;
		private KeepTogether keepWithNext;
		private string shadow;
		private bool registerTrue;
		private bool registerTrueSet;
		private Size textIndent;
		private bool autoTextIndent;
		private bool autoTextIndentSet;
		private TextAutospace textAutospace;
		private bool textAutospaceSet;
		private PunctuationWrap punctuationWrap;
		private LineBreakType lineBreak;
		private bool autoWritingMode;
		/// <summary>
		/// Null leaves style:snap-to-layout-grid out. The SnapToLayoutGrid getter reports null as
		/// false, so reading the property cannot tell unset from false.
		/// </summary>
		private bool? snapToLayoutGrid;	
		private string pageNumber;
		private BackgroundImage backgroundImage;
		private BackgroundFill backgroundFill;
		/// <summary>
		/// True means a style:tab-stops wrapper was found while parsing or was requested through
		/// TabStopsSpecified. With it set, ToString writes the wrapper even when the list is empty,
		/// so an empty tab-stops element survives a read and write.
		/// </summary>
		private bool isTabStopEmpty;
		/// <summary>
		/// Raw XML text of direct children that Parse does not model, appended unchanged by
		/// ToString after the known children.
		/// </summary>
		private IList<string> verbatimChildren = new List<string>();		

		/// <summary>
		/// Builds an empty instance for code that sets properties itself; present stays false.
		/// </summary>
		public ParagraphProperties()
		{			
		}

		/// <summary>
		/// Expects the reader to sit on the style:paragraph-properties start element, because Parse
		/// reads attributes from the current node before it walks the children.
		/// </summary>
		internal ParagraphProperties(InternalXmlReader reader)
		{
			present = true;			
			
			Parse(reader);			
		}

		/// <summary>
		/// Works in two phases. First every attribute is read while the reader is still on the
		/// element. Then the loop moves through the content until the matching end tag, or stops at
		/// once for a self-closing element. Typed values are converted only when the attribute is
		/// present and non-empty, so an empty text-align or margin counts as absent, while plain
		/// string fields keep an empty string as read.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
            // Used in the loop's exit test. Only an element with this local name in the style
            // namespace ends the loop, so children with other names never stop it early.
            string paragraphPropertiesLocalName = "paragraph-properties";
            // Depth of the paragraph-properties element itself. Children at depth + 1 are its
            // direct children, which decides which unknown elements get stored verbatim.
            int depth = reader.XmlReader.Depth;

            // XmlReader.GetAttribute returns null when the attribute is missing, and the null
            // checks throughout this method rely on that to tell absent from present.
            fixedLineHeight = reader.XmlReader.GetAttribute("line-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			hyphenationLadderCount = reader.XmlReader.GetAttribute("hyphenation-ladder-count", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			contextualSpacing = reader.XmlReader.GetAttribute("contextual-spacing", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			// Same local name as the previous attribute but in the loext namespace, so both forms
			// are kept side by side and written back separately.
			loextContextualSpacing = reader.XmlReader.GetAttribute("contextual-spacing", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			hyphenationKeep = reader.XmlReader.GetAttribute("hyphenation-keep", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			wordSpacingMinimum = reader.XmlReader.GetAttribute("word-spacing-minimum", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			wordSpacingMaximum = reader.XmlReader.GetAttribute("word-spacing-maximum", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			hyphenationKeepLine = reader.XmlReader.GetAttribute("hyphenation-keep-line", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			hyphenationKeepType = reader.XmlReader.GetAttribute("hyphenation-keep-type", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			loextMarginLeft = reader.XmlReader.GetAttribute("margin-left", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			loextMarginRight = reader.XmlReader.GetAttribute("margin-right", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			loextTextIndent = reader.XmlReader.GetAttribute("text-indent", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			loextWritingMode = reader.XmlReader.GetAttribute("writing-mode", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
			shadow = reader.XmlReader.GetAttribute("shadow", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			pageNumber = reader.XmlReader.GetAttribute("page-number", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
						
			// Attributes read into locals here are converted after all reads are done, and only
			// when present and non-empty.
			string backgroundColorAttribute = reader.XmlReader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			string textAlignmentAttribute = reader.XmlReader.GetAttribute("text-align", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			string minimumLineHeightAttribute = reader.XmlReader.GetAttribute("line-height-at-least", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string lineDistanceAttribute = reader.XmlReader.GetAttribute("line-spacing", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string verticalAlignmentAttribute = reader.XmlReader.GetAttribute("vertical-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			
			string borderAttribute = reader.XmlReader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string leftBorderAttribute = reader.XmlReader.GetAttribute("border-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			string rightBorderAttribute = reader.XmlReader.GetAttribute("border-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			string topBorderAttribute = reader.XmlReader.GetAttribute("border-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			string bottomBorderAttribute = reader.XmlReader.GetAttribute("border-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			
			string borderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string leftBorderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width-left", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string rightBorderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width-right", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string topBorderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width-top", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string bottomBorderLineWidthAttribute = reader.XmlReader.GetAttribute("border-line-width-bottom", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			
			string paddingAttribute = reader.XmlReader.GetAttribute("padding", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string leftPaddingAttribute = reader.XmlReader.GetAttribute("padding-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			string rightPaddingAttribute = reader.XmlReader.GetAttribute("padding-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			string topPaddingAttribute = reader.XmlReader.GetAttribute("padding-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			string bottomPaddingAttribute = reader.XmlReader.GetAttribute("padding-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			
			string marginAttribute = reader.XmlReader.GetAttribute("margin", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			// fo:margin-left here is separate from loext:margin-left read above; each value lands
			// in its own field.
			string leftMarginAttribute = reader.XmlReader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string rightMarginAttribute = reader.XmlReader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string topMarginAttribute = reader.XmlReader.GetAttribute("margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string bottomMarginAttribute = reader.XmlReader.GetAttribute("margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

			string breakBeforeAttribute = reader.XmlReader.GetAttribute("break-before", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");			
			string breakAfterAttribute = reader.XmlReader.GetAttribute("break-after", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");						
			
			// Comes from the text namespace, unlike the style and fo attributes around it, and
			// ToString writes it back with the text prefix.
			string lineNumberingAttribute = reader.XmlReader.GetAttribute("number-lines", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string lineNumberStartValueAttribute = reader.XmlReader.GetAttribute("line-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string writingModeAttribute = reader.XmlReader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string keepTogetherAttribute = reader.XmlReader.GetAttribute("keep-together", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string keepWithNextAttribute = reader.XmlReader.GetAttribute("keep-with-next", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string useFontIndependentLineSpacingAttribute = reader.XmlReader.GetAttribute("font-independent-line-spacing", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string textAlignmentLastLineAttribute = reader.XmlReader.GetAttribute("text-align-last", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			// Falls back to the style namespace when fo:text-align-last is absent, so either form
			// fills the same field; ToString writes only the fo form.
			if (textAlignmentLastLineAttribute == null)
			{
				textAlignmentLastLineAttribute = reader.XmlReader.GetAttribute("text-align-last", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			}
			
			string justifySingleWordAttribute = reader.XmlReader.GetAttribute("justify-single-word", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			// Read from the CSS3 text namespace and written back under the css3t prefix.
			textJustify = reader.XmlReader.GetAttribute("text-justify", "http://www.w3.org/TR/css3-text/");			
			fontSize = reader.XmlReader.GetAttribute("font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string joinBorderAttribute = reader.XmlReader.GetAttribute("join-border", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string widowsAttribute = reader.XmlReader.GetAttribute("widows", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string orphansAttribute = reader.XmlReader.GetAttribute("orphans", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string tabStopDistanceAttribute = reader.XmlReader.GetAttribute("tab-stop-distance", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string registerTrueAttribute = reader.XmlReader.GetAttribute("register-true", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string textIndentAttribute = reader.XmlReader.GetAttribute("text-indent", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			string autoTextIndentAttribute = reader.XmlReader.GetAttribute("auto-text-indent", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string textAutospaceAttribute = reader.XmlReader.GetAttribute("text-autospace", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string punctuationWrapAttribute = reader.XmlReader.GetAttribute("punctuation-wrap", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string lineBreakAttribute = reader.XmlReader.GetAttribute("line-break", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string autoWritingModeAttribute = reader.XmlReader.GetAttribute("writing-mode-automatic", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");			
			string snapToLayoutGridAttribute = reader.XmlReader.GetAttribute("snap-to-layout-grid", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");						
			

			// Empty strings are skipped here, unlike the plain string fields above, so an empty
			// fo:background-color is dropped rather than written back as an empty attribute.
			if (backgroundColorAttribute != null && backgroundColorAttribute.Length > 0)
			{
				this.backgroundColor = backgroundColorAttribute;
			}

			// EnumUtil offers the same method names in the other direction; ToString uses them to
			// turn the enum back into attribute text.
			if (textAlignmentAttribute != null && textAlignmentAttribute.Length > 0)
			{
				this.textAlignment = EnumUtil.ParseTextAlignment(textAlignmentAttribute);
			}	

			if (minimumLineHeightAttribute != null && minimumLineHeightAttribute.Length > 0)
			{
				this.minimumLineHeight = new Size(minimumLineHeightAttribute);
			}	

			if (lineDistanceAttribute != null && lineDistanceAttribute.Length > 0)
			{
				this.lineDistance = new Size(lineDistanceAttribute);
			}	

			if (verticalAlignmentAttribute != null && verticalAlignmentAttribute.Length > 0)
			{
				this.verticalAlignment = EnumUtil.ParseVerticalAlignment(verticalAlignmentAttribute);
			}	

			// The shorthand border and each side are parsed into separate objects even when both
			// appear; ToString later decides which of them to write.
			if (borderAttribute != null && borderAttribute.Length > 0)
			{
				this.border = new Border(borderAttribute);
			}	

			if (leftBorderAttribute != null && leftBorderAttribute.Length > 0)
			{
				this.leftBorder = new Border(leftBorderAttribute);
			}	

			if (rightBorderAttribute != null && rightBorderAttribute.Length > 0)
			{
				this.rightBorder = new Border(rightBorderAttribute);
			}	

			if (topBorderAttribute != null && topBorderAttribute.Length > 0)
			{
				this.topBorder = new Border(topBorderAttribute);
			}	

			if (bottomBorderAttribute != null && bottomBorderAttribute.Length > 0)
			{
				this.bottomBorder = new Border(bottomBorderAttribute);
			}	

			// Line widths follow the same shorthand-plus-sides pattern as borders, but ToString
			// writes each one independently.
			if (borderLineWidthAttribute != null && borderLineWidthAttribute.Length > 0)
			{
				this.borderLineWidth = new BorderLineWidth(borderLineWidthAttribute);
			}	

			if (leftBorderLineWidthAttribute != null && leftBorderLineWidthAttribute.Length > 0)
			{
				this.leftBorderLineWidth = new BorderLineWidth(leftBorderLineWidthAttribute);
			}	

			if (rightBorderLineWidthAttribute != null && rightBorderLineWidthAttribute.Length > 0)
			{
				this.rightBorderLineWidth = new BorderLineWidth(rightBorderLineWidthAttribute);
			}	

			if (topBorderLineWidthAttribute != null && topBorderLineWidthAttribute.Length > 0)
			{
				this.topBorderLineWidth = new BorderLineWidth(topBorderLineWidthAttribute);
			}	

			if (bottomBorderLineWidthAttribute != null && bottomBorderLineWidthAttribute.Length > 0)
			{
				this.bottomBorderLineWidth = new BorderLineWidth(bottomBorderLineWidthAttribute);
			}	

			if (paddingAttribute != null && paddingAttribute.Length > 0)
			{
				this.padding = new Size(paddingAttribute);
			}	

			if (leftPaddingAttribute != null && leftPaddingAttribute.Length > 0)
			{
				this.leftPadding = new Size(leftPaddingAttribute);
			}	

			if (rightPaddingAttribute != null && rightPaddingAttribute.Length > 0)
			{
				this.rightPadding = new Size(rightPaddingAttribute);
			}	

			if (topPaddingAttribute != null && topPaddingAttribute.Length > 0)
			{
				this.topPadding = new Size(topPaddingAttribute);
			}	

			if (bottomPaddingAttribute != null && bottomPaddingAttribute.Length > 0)
			{
				this.bottomPadding = new Size(bottomPaddingAttribute);
			}	

			if (marginAttribute != null && marginAttribute.Length > 0)
			{
				this.margin = new Size(marginAttribute);
			}	

			if (leftMarginAttribute != null && leftMarginAttribute.Length > 0)
			{
				this.leftMargin = new Size(leftMarginAttribute);
			}	

			if (rightMarginAttribute != null && rightMarginAttribute.Length > 0)
			{
				this.rightMargin = new Size(rightMarginAttribute);
			}	

			if (topMarginAttribute != null && topMarginAttribute.Length > 0)
			{
				this.topMargin = new Size(topMarginAttribute);
			}	

			if (bottomMarginAttribute != null && bottomMarginAttribute.Length > 0)
			{
				this.bottomMargin = new Size(bottomMarginAttribute);
			}	

			if (breakBeforeAttribute != null && breakBeforeAttribute.Length > 0)
			{
				this.breakBefore = EnumUtil.ParseBreak(breakBeforeAttribute);
			}	

			if (breakAfterAttribute != null && breakAfterAttribute.Length > 0)
			{
				this.breakAfter = EnumUtil.ParseBreak(breakAfterAttribute);
			}	

			// The flag is set together with the value, so the attribute is written back even when
			// its value parses as false.
			if (lineNumberingAttribute != null && lineNumberingAttribute.Length > 0)
			{
				this.lineNumberingSet = true;
				this.enableLineNumbering = Util.ParseBoolean(lineNumberingAttribute);
			}

			// A present line-number replaces the -1 default, so ToString writes it back whenever
			// the parsed value is 0 or more.
			if (lineNumberStartValueAttribute != null && lineNumberStartValueAttribute.Length > 0)
			{
				this.lineNumberStartValue = Util.ParseInteger(lineNumberStartValueAttribute);
			}

			if (writingModeAttribute != null && writingModeAttribute.Length > 0)
			{
				this.writingMode = EnumUtil.ParseWritingMode(writingModeAttribute);
			}

			if (keepTogetherAttribute != null && keepTogetherAttribute.Length > 0)
			{
				this.keepTogether = EnumUtil.ParseKeepTogether(keepTogetherAttribute);
			}

			if (keepWithNextAttribute != null && keepWithNextAttribute.Length > 0)
			{
				this.keepWithNext = EnumUtil.ParseKeepTogether(keepWithNextAttribute);
			}

			// Value and Specified flag are set together; the flag makes ToString write the
			// attribute back, a false value included.
			if (useFontIndependentLineSpacingAttribute != null && useFontIndependentLineSpacingAttribute.Length > 0)
			{			
				useFontIndependentLineSpacing = Util.ParseBoolean(useFontIndependentLineSpacingAttribute);
				useFontIndependentLineSpacingSpecified = true;
			}

			if (textAlignmentLastLineAttribute != null && textAlignmentLastLineAttribute.Length > 0)
			{
				this.textAlignmentLastLine = EnumUtil.ParseTextAlignmentLastLine(textAlignmentLastLineAttribute);
			}

			// Assigning a bool to the nullable field makes it non-null, which is the only test
			// ToString applies before writing join-border.
			if (joinBorderAttribute != null && joinBorderAttribute.Length > 0)
			{
				joinBorder = Util.ParseBoolean(joinBorderAttribute);
			}

			// Same value-plus-flag pattern as font-independent-line-spacing, so a parsed false is
			// still written back.
			if (justifySingleWordAttribute != null && justifySingleWordAttribute.Length > 0)
			{			
				justifySingleWord = Util.ParseBoolean(justifySingleWordAttribute);
				justifySingleWordSet = true;
			}

			// Overwrites the -1 default only when the attribute is present and non-empty.
			if (widowsAttribute != null && widowsAttribute.Length > 0)
			{			
				widows = Util.ParseInteger(widowsAttribute);
			}

			if (orphansAttribute != null && orphansAttribute.Length > 0)
			{			
				orphans = Util.ParseInteger(orphansAttribute);
			}

			if (tabStopDistanceAttribute != null && tabStopDistanceAttribute.Length > 0)
			{
				tabStopDistance = new Size(tabStopDistanceAttribute);
			}

			// Read here rather than with the other attributes, but the reader is still on the
			// element because the child loop has not started yet.
			loextTabStopDistance = reader.XmlReader.GetAttribute("tab-stop-distance", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

			// Value and flag are set together, so style:register-true is written back even when
			// false.
			if (registerTrueAttribute != null && registerTrueAttribute.Length > 0)
			{			
				registerTrue = Util.ParseBoolean(registerTrueAttribute);
				registerTrueSet = true;
			}

			if (textIndentAttribute != null && textIndentAttribute.Length > 0)
			{
				textIndent = new Size(textIndentAttribute);
			}

			// Same value-plus-flag pattern, keeping an explicit false for style:auto-text-indent.
			if (autoTextIndentAttribute != null && autoTextIndentAttribute.Length > 0)
			{			
				autoTextIndent = Util.ParseBoolean(autoTextIndentAttribute);
				autoTextIndentSet = true;
			}

			if (textAutospaceAttribute != null && textAutospaceAttribute.Length > 0)
			{
				// The flag is set before the value is parsed, for any non-empty text.
				textAutospaceSet = true;
				textAutospace = EnumUtil.ParseTextAutospace(textAutospaceAttribute);
			}

			if (punctuationWrapAttribute != null && punctuationWrapAttribute.Length > 0)
			{
				punctuationWrap = EnumUtil.ParsePunctuationWrap(punctuationWrapAttribute);
			}

			if (lineBreakAttribute != null && lineBreakAttribute.Length > 0)
			{
				lineBreak = EnumUtil.ParseLineBreakType(lineBreakAttribute);
			}

			if (autoWritingModeAttribute != null && autoWritingModeAttribute.Length > 0)
			{				
				autoWritingMode = Util.ParseBoolean(autoWritingModeAttribute);
			}

			if (snapToLayoutGridAttribute != null && snapToLayoutGridAttribute.Length > 0)
			{
				snapToLayoutGrid = Util.ParseBoolean(snapToLayoutGridAttribute);
			}

			// Each pass first handles the current node if it is a start element, then checks for
			// the closing paragraph-properties tag, and only then advances one node. Because the
			// exit test comes after the handling, a self-closing element ends the loop on the
			// first pass, before Read could move past it.
			while (true)
			{				
				// tab-stop elements are matched by name and namespace at any depth, so they are
				// collected from inside the style:tab-stops wrapper as the loop walks through it.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tab-stop" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{					
					// Only attributes are read for a tab stop; the reader is not moved here, so
					// the outer loop's Read moves on from this element.
					TabStop tabStop = new TabStop();

					string typeAttribute = reader.XmlReader.GetAttribute("type", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					string leaderTypeAttribute = reader.XmlReader.GetAttribute("leader-type", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					string leaderStyleAttribute = reader.XmlReader.GetAttribute("leader-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");					
					
					// Position, delimiter and leader details are stored as raw strings; type and
					// the leader line type and style are turned into enums only when present and
					// non-empty.
					tabStop.Position = reader.XmlReader.GetAttribute("position", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");					
					tabStop.Delimiter = reader.XmlReader.GetAttribute("char", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					tabStop.LeaderLineWidth = reader.XmlReader.GetAttribute("leader-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					tabStop.LeaderText = reader.XmlReader.GetAttribute("leader-text", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					tabStop.LeaderTextStyle = reader.XmlReader.GetAttribute("leader-text-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					tabStop.LeaderLineColor = reader.XmlReader.GetAttribute("leader-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    

                    if (typeAttribute != null && typeAttribute.Length > 0)
					{
						tabStop.Type = EnumUtil.ParseTabStopType(typeAttribute);
					}

					if (leaderTypeAttribute != null && leaderTypeAttribute.Length > 0)
					{
						tabStop.LeaderLineType = EnumUtil.ParseLineType(leaderTypeAttribute);
					}

					if (leaderStyleAttribute != null && leaderStyleAttribute.Length > 0)
					{
						tabStop.LeaderLineStyle = EnumUtil.ParseLineStyle(leaderStyleAttribute);
					}

					// Appended in document order, which ToString keeps when writing the stops
					// back.
					tabStops.Add(tabStop);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tab-stops" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0") 
				{				
					// Seeing the wrapper, even with no tab-stop inside, sets the flag so ToString
					// writes style:tab-stops back. The wrapper is not stored verbatim because this
					// branch comes before the depth test.
					isTabStopEmpty = true;
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					// The BackgroundImage and BackgroundFill constructors take the shared reader
					// and read the child themselves.
					backgroundImage = new BackgroundImage(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-fill" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					backgroundFill = new BackgroundFill(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.Depth == depth + 1)
				{
					// Only direct children reach this branch, and only those that no branch above
					// matched; an unknown element nested deeper is not captured on its own.
					string childXml = Util.ReadCurrentElementXml(reader);

					// Null or empty results are not stored, so the list holds only text that
					// ToString can append.
					if (childXml != null && childXml.Length > 0)
					{
						verbatimChildren.Add(childXml);
					}
				}

				// Ends on the closing tag, or on the start tag itself when it is self-closing,
				// since an empty element has no end tag to wait for. The name and namespace test
				// keeps a child's end tag from ending the loop.
				if (reader.XmlReader.LocalName == paragraphPropertiesLocalName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Builds a fresh instance and copies every field. Size, Border, TabStop, BackgroundImage
		/// and BackgroundFill objects go through their own Clone, and each call is guarded so a
		/// null stays null. BorderLineWidth values and strings are assigned directly, and enum,
		/// int, bool and nullable values are copied as values.
		/// </summary>
		public ParagraphProperties Clone()
		{
			ParagraphProperties cloned = new ParagraphProperties();

			// The copy's list comes from its field initializer, so children are appended to it and
			// the two instances do not share one list.
			foreach (string verbatimChild in verbatimChildren)
			{
				cloned.verbatimChildren.Add(verbatimChild);
			}

			// Copying present keeps a clone of a parsed instance marked as parsed.
			cloned.present = present;			
			cloned.autoTextIndent = autoTextIndent;
			cloned.autoTextIndentSet = autoTextIndentSet;
			cloned.autoWritingMode = autoWritingMode;
			cloned.backgroundColor = backgroundColor;

			if (border != null)
			{
				cloned.border = border.Clone();
			}
					
			// Assigned directly rather than through Clone, unlike the Border fields around it.
			cloned.borderLineWidth = borderLineWidth;

			if (bottomBorder != null)
			{
				cloned.bottomBorder = bottomBorder.Clone();
			}

			cloned.bottomBorderLineWidth = bottomBorderLineWidth;

			if (bottomMargin != null)
			{
				cloned.bottomMargin = bottomMargin.Clone();
			}

			if (bottomPadding != null)
			{
				cloned.bottomPadding = bottomPadding.Clone();
			}
            
			cloned.breakAfter = breakAfter;
			cloned.breakBefore = breakBefore;
			cloned.enableLineNumbering = enableLineNumbering;
			cloned.lineNumberingSet = lineNumberingSet;
			cloned.fixedLineHeight = fixedLineHeight;
			cloned.hyphenationLadderCount = hyphenationLadderCount;			
			cloned.contextualSpacing = contextualSpacing;
			cloned.loextContextualSpacing = loextContextualSpacing;
			cloned.hyphenationKeep = hyphenationKeep;
			cloned.wordSpacingMinimum = wordSpacingMinimum;
			cloned.wordSpacingMaximum = wordSpacingMaximum;
			cloned.hyphenationKeepLine = hyphenationKeepLine;
			cloned.hyphenationKeepType = hyphenationKeepType;
			cloned.justifySingleWord = justifySingleWord;			
			cloned.textJustify = textJustify;
			cloned.loextMarginLeft = loextMarginLeft;
			cloned.loextMarginRight = loextMarginRight;
			cloned.loextTextIndent = loextTextIndent;
			cloned.loextWritingMode = loextWritingMode;
			cloned.fontSize = fontSize;			
			cloned.joinBorder = joinBorder;
			cloned.justifySingleWordSet = justifySingleWordSet;
			cloned.keepTogether = keepTogether;
			cloned.keepWithNext = keepWithNext;

			if (leftBorder != null)
			{
				cloned.leftBorder = leftBorder.Clone();
			}

			cloned.leftBorderLineWidth = leftBorderLineWidth;

			if (leftMargin != null)
			{
				cloned.leftMargin = leftMargin.Clone();
			}

			if (leftPadding != null)
			{
				cloned.leftPadding = leftPadding.Clone();
			}

			cloned.lineBreak = lineBreak;

			if (lineDistance != null)
			{
				cloned.lineDistance = lineDistance.Clone();
			}
			
			cloned.lineNumberStartValue = lineNumberStartValue;

			if (margin != null)
			{
				cloned.margin = margin.Clone();
			}

			if (minimumLineHeight != null)
			{
				cloned.minimumLineHeight = minimumLineHeight.Clone();
			}

			cloned.orphans = orphans;			

			if (padding != null)
			{
				cloned.padding = padding.Clone();
			}
			
			cloned.pageNumber = pageNumber;
			cloned.punctuationWrap = punctuationWrap;			
			cloned.registerTrue = registerTrue;
			cloned.registerTrueSet = registerTrueSet;			
			
			if (rightBorder != null)
			{
				cloned.rightBorder = rightBorder.Clone();
			}

			cloned.rightBorderLineWidth = rightBorderLineWidth;

			if (rightMargin != null)
			{
				cloned.rightMargin = rightMargin.Clone();
			}

			if (rightPadding != null)
			{
				cloned.rightPadding = rightPadding.Clone();
			}
			
			cloned.shadow = shadow;			
			cloned.snapToLayoutGrid = snapToLayoutGrid;			

			if (tabStopDistance != null)
			{
				cloned.tabStopDistance = tabStopDistance.Clone();
			}

			cloned.loextTabStopDistance = loextTabStopDistance;

			// Each tab stop is cloned into the copy's own list, so editing a stop on either
			// instance leaves the other untouched.
			foreach (TabStop tabStop in tabStops)
			{
				cloned.tabStops.Add(tabStop.Clone());
			}
			
			// Copied along with the list so a copy of an element with an empty tab-stops wrapper
			// still writes that wrapper.
			cloned.isTabStopEmpty = isTabStopEmpty;

			cloned.textAlignment = textAlignment;
			cloned.textAlignmentLastLine = textAlignmentLastLine;
			cloned.textAutospace = textAutospace;
			cloned.textAutospaceSet = textAutospaceSet;

			if (textIndent != null)
			{
				cloned.textIndent = textIndent.Clone();
			}

			if (topBorder != null)
			{
				cloned.topBorder = topBorder.Clone();
			}
			
			cloned.topBorderLineWidth = topBorderLineWidth;

			if (topMargin != null)
			{
				cloned.topMargin = topMargin.Clone();
			}
			
			if (topPadding != null)
			{
				cloned.topPadding = topPadding.Clone();
			}
			
			cloned.useFontIndependentLineSpacing = useFontIndependentLineSpacing;
			cloned.useFontIndependentLineSpacingSpecified = useFontIndependentLineSpacingSpecified;
			cloned.verticalAlignment = verticalAlignment;
			cloned.widows = widows;
			cloned.writingMode = writingMode;

			if (backgroundImage != null)
			{
				cloned.backgroundImage = backgroundImage.Clone();
			}

			if (backgroundFill != null)
			{
				cloned.backgroundFill = backgroundFill.Clone();
			}

			return cloned;
		}

		/// <summary>
		/// Builds the element as a string. Attributes are appended in a fixed order, each guarded
		/// by its unset test; then the start tag is closed and children follow. The element is
		/// never written self-closing, and no namespace declarations are added, so the fo, style,
		/// loext, css3t and text prefixes must be declared by the document the string is placed
		/// into. Example: with only Widows = 2 set, the result is the start tag with fo:widows="2",
		/// then the closing tag.
		/// </summary>
		public override string ToString()
		{
			// Holds only the attribute part; each piece starts with a space so pieces join
			// directly after the element name.
			string paragraphPropertiesXml = "";

			// An enum at None means unset, and EnumUtil turns any other value back into attribute
			// text.
			if (textAlignment != TextAlignment.None)
			{				
				paragraphPropertiesXml += " fo:text-align=\"" + EnumUtil.ParseTextAlignment(textAlignment) + "\"";				
			}

			if (verticalAlignment != VerticalAlignment.None)
			{				
				paragraphPropertiesXml += " style:vertical-align=\"" + EnumUtil.ParseVerticalAlignment(verticalAlignment) + "\"";				
			}

			if (fixedLineHeight != null)
			{				
				// Free-form strings pass through EncodeEscapeCharacters before going inside
				// quotes; Size, Border and other typed values below are inserted through their own
				// ToString without this step.
				paragraphPropertiesXml += " fo:line-height=\"" + Util.EncodeEscapeCharacters(fixedLineHeight) + "\"";				
			}

			if (hyphenationLadderCount != null)
			{				
				paragraphPropertiesXml += " fo:hyphenation-ladder-count=\"" + Util.EncodeEscapeCharacters(hyphenationLadderCount) + "\"";				
			}

			if (contextualSpacing != null)
			{				
				paragraphPropertiesXml += " style:contextual-spacing=\"" + Util.EncodeEscapeCharacters(contextualSpacing) + "\"";				
			}

			if (loextContextualSpacing != null)
			{				
				paragraphPropertiesXml += " loext:contextual-spacing=\"" + Util.EncodeEscapeCharacters(loextContextualSpacing) + "\"";				
			}

			if (hyphenationKeep != null)
			{				
				paragraphPropertiesXml += " fo:hyphenation-keep=\"" + Util.EncodeEscapeCharacters(hyphenationKeep) + "\"";				
			}

			if (wordSpacingMinimum != null)
			{				
				paragraphPropertiesXml += " loext:word-spacing-minimum=\"" + Util.EncodeEscapeCharacters(wordSpacingMinimum) + "\"";				
			}

			if (wordSpacingMaximum != null)
			{				
				paragraphPropertiesXml += " loext:word-spacing-maximum=\"" + Util.EncodeEscapeCharacters(wordSpacingMaximum) + "\"";				
			}

			if (hyphenationKeepLine != null)
			{				
				paragraphPropertiesXml += " loext:hyphenation-keep-line=\"" + Util.EncodeEscapeCharacters(hyphenationKeepLine) + "\"";				
			}

			if (hyphenationKeepType != null)
			{				
				paragraphPropertiesXml += " loext:hyphenation-keep-type=\"" + Util.EncodeEscapeCharacters(hyphenationKeepType) + "\"";				
			}

			if (minimumLineHeight != null)
			{				
				paragraphPropertiesXml += " style:line-height-at-least=\"" + minimumLineHeight.ToString() + "\"";				
			}

			if (lineDistance != null)
			{				
				paragraphPropertiesXml += " style:line-spacing=\"" + lineDistance.ToString() + "\"";				
			}

			// A set shorthand border wins: the side borders are then not written at all, even if
			// they hold values.
			if (border != null)
			{				
				paragraphPropertiesXml += " fo:border=\"" + border.ToString() + "\"";				
			}
			else if (leftBorder != null || rightBorder != null || topBorder != null || bottomBorder != null)
			{
				// Once any side is set, all four side attributes are written, and a missing one
				// becomes none. Example: with only LeftBorder set and Border null, the output has
				// border-left with its value and border-right, border-top and border-bottom all
				// set to none.
				if (leftBorder != null)
				{					
					paragraphPropertiesXml += " fo:border-left=\"" + leftBorder.ToString() + "\"";
				}
				else
				{					
					paragraphPropertiesXml += " fo:border-left=\"none\"";
				}

				if (rightBorder != null)
				{					
					paragraphPropertiesXml += " fo:border-right=\"" + rightBorder.ToString() + "\"";
				}
				else
				{					
					paragraphPropertiesXml += " fo:border-right=\"none\"";
				}

				if (topBorder != null)
				{					
					paragraphPropertiesXml += " fo:border-top=\"" + topBorder.ToString() + "\"";
				}
				else
				{					
					paragraphPropertiesXml += " fo:border-top=\"none\"";
				}

				if (bottomBorder != null)
				{					
					paragraphPropertiesXml += " fo:border-bottom=\"" + bottomBorder.ToString() + "\"";
				}
				else
				{					
					paragraphPropertiesXml += " fo:border-bottom=\"none\"";
				}
			}	

			// Line widths are written independently of the border branch above, so the shorthand
			// and per-side widths can appear together.
			if (borderLineWidth != null)
			{				
				paragraphPropertiesXml += " style:border-line-width=\"" + borderLineWidth.ToString() + "\"";				
			}

			if (leftBorderLineWidth != null)
			{				
				paragraphPropertiesXml += " style:border-line-width-left=\"" + leftBorderLineWidth.ToString() + "\"";				
			}

			if (rightBorderLineWidth != null)
			{				
				paragraphPropertiesXml += " style:border-line-width-right=\"" + rightBorderLineWidth.ToString() + "\"";				
			}

			if (topBorderLineWidth != null)
			{				
				paragraphPropertiesXml += " style:border-line-width-top=\"" + topBorderLineWidth.ToString() + "\"";				
			}

			if (bottomBorderLineWidth != null)
			{				
				paragraphPropertiesXml += " style:border-line-width-bottom=\"" + bottomBorderLineWidth.ToString() + "\"";				
			}

			if (padding != null)
			{				
				paragraphPropertiesXml += " fo:padding=\"" + padding.ToString() + "\"";				
			}

			if (leftPadding != null)
			{				
				paragraphPropertiesXml += " fo:padding-left=\"" + leftPadding.ToString() + "\"";				
			}

			if (rightPadding != null)
			{				
				paragraphPropertiesXml += " fo:padding-right=\"" + rightPadding.ToString() + "\"";				
			}

			if (topPadding != null)
			{				
				paragraphPropertiesXml += " fo:padding-top=\"" + topPadding.ToString() + "\"";				
			}

			if (bottomPadding != null)
			{				
				paragraphPropertiesXml += " fo:padding-bottom=\"" + bottomPadding.ToString() + "\"";				
			}

			if (margin != null)
			{				
				paragraphPropertiesXml += " fo:margin=\"" + margin.ToString() + "\"";				
			}

			if (leftMargin != null)
			{				
				paragraphPropertiesXml += " fo:margin-left=\"" + leftMargin.ToString() + "\"";				
			}

			if (rightMargin != null)
			{				
				paragraphPropertiesXml += " fo:margin-right=\"" + rightMargin.ToString() + "\"";				
			}

			if (topMargin != null)
			{				
				paragraphPropertiesXml += " fo:margin-top=\"" + topMargin.ToString() + "\"";				
			}

			if (bottomMargin != null)
			{				
				paragraphPropertiesXml += " fo:margin-bottom=\"" + bottomMargin.ToString() + "\"";				
			}

			if (backgroundColor != null)
			{				
				paragraphPropertiesXml += " fo:background-color=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";				
			}

			if (breakBefore != Break.None)
			{				
				paragraphPropertiesXml += " fo:break-before=\"" + EnumUtil.ParseBreak(breakBefore) + "\"";				
			}

			if (breakAfter != Break.None)
			{				
				paragraphPropertiesXml += " fo:break-after=\"" + EnumUtil.ParseBreak(breakAfter) + "\"";				
			}

			// Written from the flag, not the value, so a parsed or assigned false still appears as
			// number-lines="false".
			if (lineNumberingSet)
			{
				paragraphPropertiesXml += " text:number-lines=\"" + (enableLineNumbering == true ? "true" : "false") + "\"";				
			}

			// Example: the default -1 writes nothing, while a start value of 0 writes
			// line-number="0".
			if (lineNumberStartValue > -1)
			{				
				paragraphPropertiesXml += " text:line-number=\"" + lineNumberStartValue.ToString() + "\"";				
			}

			if (writingMode != WritingMode.None)
			{				
				paragraphPropertiesXml += " style:writing-mode=\"" + EnumUtil.ParseWritingMode(writingMode) + "\"";				
			}

			if (keepTogether != KeepTogether.None)
			{				
				paragraphPropertiesXml += " fo:keep-together=\"" + EnumUtil.ParseKeepTogether(keepTogether) + "\"";				
			}

			if (keepWithNext != KeepTogether.None)
			{				
				paragraphPropertiesXml += " fo:keep-with-next=\"" + EnumUtil.ParseKeepTogether(keepWithNext) + "\"";				
			}

			if (shadow != null)
			{				
				paragraphPropertiesXml += " style:shadow=\"" + Util.EncodeEscapeCharacters(shadow) + "\"";				
			}

			// The Specified flag decides presence; the stored bool only picks between true and
			// false.
			if (useFontIndependentLineSpacingSpecified)
			{				
				paragraphPropertiesXml += " style:font-independent-line-spacing=\"" + (useFontIndependentLineSpacing == true ? "true" : "false") + "\"";				
			}

			if (textAlignmentLastLine != TextAlignmentLastLine.None)
			{
				paragraphPropertiesXml += " fo:text-align-last=\"" + EnumUtil.ParseTextAlignmentLastLine(textAlignmentLastLine) + "\"";
			}

			if (fontSize != null)
			{
				paragraphPropertiesXml += " fo:font-size=\"" + Util.EncodeEscapeCharacters(fontSize) + "\"";
			}

			if (loextMarginLeft != null)
			{
				paragraphPropertiesXml += " loext:margin-left=\"" + Util.EncodeEscapeCharacters(loextMarginLeft) + "\"";
			}

			if (loextMarginRight != null)
			{
				paragraphPropertiesXml += " loext:margin-right=\"" + Util.EncodeEscapeCharacters(loextMarginRight) + "\"";
			}

			if (loextTextIndent != null)
			{
				paragraphPropertiesXml += " loext:text-indent=\"" + Util.EncodeEscapeCharacters(loextTextIndent) + "\"";
			}

			if (loextWritingMode != null)
			{
				paragraphPropertiesXml += " loext:writing-mode=\"" + Util.EncodeEscapeCharacters(loextWritingMode) + "\"";
			}

			if (textJustify != null)
			{
				paragraphPropertiesXml += " css3t:text-justify=\"" + Util.EncodeEscapeCharacters(textJustify) + "\"";
			}

			// Null skips the attribute; a parsed or cloned true or false is written back as text.
			if (joinBorder != null)
			{
				paragraphPropertiesXml += " style:join-border=\"" + (joinBorder.Value == true ? "true" : "false") + "\"";
			}

			if (justifySingleWordSet)
			{
				paragraphPropertiesXml += " style:justify-single-word=\"" + (justifySingleWord == true ? "true" : "false") + "\"";
			}

			// Example: widows of 2 writes fo:widows="2"; the -1 default writes nothing.
			if (widows > -1)
			{				
				paragraphPropertiesXml += " fo:widows=\"" + widows.ToString() + "\"";				
			}

			if (orphans > -1)
			{				
				paragraphPropertiesXml += " fo:orphans=\"" + orphans.ToString() + "\"";				
			}

			if (tabStopDistance != null)
			{				
				paragraphPropertiesXml += " style:tab-stop-distance=\"" + tabStopDistance.ToString() + "\"";				
			}

			if (loextTabStopDistance != null)
			{
				paragraphPropertiesXml += " loext:tab-stop-distance=\"" + Util.EncodeEscapeCharacters(loextTabStopDistance) + "\"";
			}

			// Same flag pattern: written whenever RegisterTrue was parsed or assigned, even as
			// false.
			if (registerTrueSet)
			{				
				paragraphPropertiesXml += " style:register-true=\"" + (registerTrue == true ? "true" : "false") + "\"";				
			}

			if (textIndent != null)
			{				
				paragraphPropertiesXml += " fo:text-indent=\"" + textIndent.ToString() + "\"";				
			}

			if (autoTextIndentSet)
			{				
				paragraphPropertiesXml += " style:auto-text-indent=\"" + (autoTextIndent == true ? "true" : "false") + "\"";				
			}

			// Written whenever the enum is not None.
			if (textAutospace != TextAutospace.None)
			{				
				paragraphPropertiesXml += " style:text-autospace=\"" + EnumUtil.ParseTextAutospace(textAutospace) + "\"";				
			}

			if (punctuationWrap != PunctuationWrap.None)
			{				
				paragraphPropertiesXml += " style:punctuation-wrap=\"" + EnumUtil.ParsePunctuationWrap(punctuationWrap) + "\"";				
			}

			if (lineBreak != LineBreakType.None)
			{				
				paragraphPropertiesXml += " style:line-break=\"" + EnumUtil.ParseLineBreakType(lineBreak) + "\"";				
			}

			// Only true produces the attribute; a false value leaves it out, the same as unset.
			if (autoWritingMode)
			{				
				paragraphPropertiesXml += " style:writing-mode-automatic=\"true\"";				
			}

			// The comparison is true only for a stored true, so a stored false writes "false" and
			// null writes nothing.
			if (snapToLayoutGrid != null)
			{				
				paragraphPropertiesXml += " style:snap-to-layout-grid=\"" + (snapToLayoutGrid == true ? "true" : "false") + "\"";				
			}

			if (pageNumber != null)
			{				
				paragraphPropertiesXml += " style:page-number=\"" + Util.EncodeEscapeCharacters(pageNumber) + "\"";				
			}

            // The start tag is closed with > even when no children follow, which keeps the output
            // in the one shape IsEmpty compares against.
            string style = "<style:paragraph-properties" + paragraphPropertiesXml + ">";
			
			// Child order is fixed: background fill, tab stops, background image, then verbatim
			// children, whatever their order in the source.
			if (backgroundFill != null)
			{
				style += backgroundFill.ToString();
			}

			// The wrapper appears when tab stops exist or TabStopsSpecified is true; an empty list
			// with the flag set gives an empty style:tab-stops pair.
			if (isTabStopEmpty || tabStops.Count > 0)
			{
				style += "<style:tab-stops>";
				
				for (int i = 0; i < tabStops.Count; i++)
				{
					style += tabStops[i].ToString();
				}

				style += "</style:tab-stops>";
			}			

			if (backgroundImage != null)
			{
				style += backgroundImage.ToString();
			}

			// Verbatim children are appended as captured, with no escaping, since they are already
			// XML text.
			foreach (string verbatimChild in verbatimChildren)
			{
				style += verbatimChild;
			}

			style += "</style:paragraph-properties>";

			return style;
		}

		/// <summary>
		/// Exact string comparison with the form ToString produces when no attribute and no child
		/// is written. Any whitespace, attribute, child or self-closing form returns false.
		/// Example: the ToString result of an instance whose fields all pass the unset tests
		/// returns true.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if (value == "<style:paragraph-properties></style:paragraph-properties>")
			{
				return true;
			}

			return false;
		}
		
		public TextAlignment TextAlignment 
		{ 
			get 
			{ 
				return textAlignment; 
			} 
			set 
			{ 
				textAlignment = value; 
			} 
		}
		
		/// <summary>
		/// Raw fo:line-height text, stored without conversion and escaped on output.
		/// </summary>
		public string FixedLineHeight 
		{ 
			get 
			{ 
				return fixedLineHeight; 
			} 
			set 
			{ 
				fixedLineHeight = value; 
			} 
		}
		
		public Size MinimumLineHeight 
		{ 
			get 
			{ 
				return minimumLineHeight; 
			} 
			set 
			{ 
				minimumLineHeight = value; 
			} 
		}
		
		public Size LineDistance 
		{ 
			get 
			{ 
				return lineDistance; 
			} 
			set 
			{ 
				lineDistance = value; 
			} 
		}
		
		/// <summary>
		/// Getter only. Items are changed in place in the list, and any item added here is written
		/// by ToString inside style:tab-stops.
		/// </summary>
		public IList<TabStop> TabStops 
		{ 
			get 
			{ 
				return tabStops; 
			} 
		}
		
		/// <summary>
		/// Reads and writes the same flag that a parsed style:tab-stops element sets. Setting it
		/// true writes the wrapper even with no stops; setting it false does not hide stops already
		/// in the list.
		/// </summary>
		public bool TabStopsSpecified 
		{ 
			get 
			{ 
				return isTabStopEmpty; 
			} 
			set 
			{ 
				isTabStopEmpty = value; 
			} 
		}
		
		/// <summary>
		/// While Border is set, ToString skips the four side borders; setting it back to null lets
		/// them be written again.
		/// </summary>
		public Border Border 
		{ 
			get 
			{ 
				return border; 
			} 
			set 
			{ 
				border = value; 
			} 
		}
		
		/// <summary>
		/// Side borders are written only while Border is null, and then all four sides appear, with
		/// none for the unset ones.
		/// </summary>
		public Border LeftBorder 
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
		
		public Border RightBorder 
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
		
		public Border TopBorder 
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
		
		public Border BottomBorder 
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
		/// Clone assigns this object to the copy directly rather than cloning it.
		/// </summary>
		public BorderLineWidth BorderLineWidth 
		{ 
			get 
			{ 
				return borderLineWidth; 
			} 
			set 
			{ 
				borderLineWidth = value; 
			} 
		}
		
		public BorderLineWidth LeftBorderLineWidth 
		{ 
			get 
			{ 
				return leftBorderLineWidth; 
			} 
			set 
			{ 
				leftBorderLineWidth = value; 
			} 
		}
		
		public BorderLineWidth RightBorderLineWidth 
		{ 
			get 
			{ 
				return rightBorderLineWidth; 
			} 
			set 
			{ 
				rightBorderLineWidth = value; 
			} 
		}
		
		public BorderLineWidth TopBorderLineWidth 
		{ 
			get 
			{ 
				return topBorderLineWidth; 
			} 
			set 
			{ 
				topBorderLineWidth = value; 
			} 
		}

		public BorderLineWidth BottomBorderLineWidth 
		{ 
			get 
			{ 
				return bottomBorderLineWidth; 
			} 
			set 
			{ 
				bottomBorderLineWidth = value; 
			} 
		}
		
		public Size Padding 
		{ 
			get 
			{ 
				return padding; 
			} 
			set 
			{ 
				padding = value; 
			} 
		}
		
		public Size LeftPadding 
		{ 
			get 
			{ 
				return leftPadding; 
			} 
			set 
			{ 
				leftPadding = value; 
			} 
		}
		
		public Size RightPadding 
		{ 
			get 
			{ 
				return rightPadding; 
			} 
			set 
			{ 
				rightPadding = value; 
			} 
		}
		
		public Size TopPadding 
		{ 
			get 
			{ 
				return topPadding; 
			} 
			set 
			{ 
				topPadding = value; 
			} 
		}
		
		public Size BottomPadding 
		{ 
			get 
			{ 
				return bottomPadding; 
			} 
			set 
			{ 
				bottomPadding = value; 
			} 
		}
		
		public Size Margin 
		{ 
			get 
			{ 
				return margin; 
			} 
			set 
			{ 
				margin = value; 
			} 
		}
		
		public Size LeftMargin 
		{ 
			get 
			{ 
				return leftMargin; 
			} 
			set 
			{ 
				leftMargin = value; 
			} 
		}
		
		public Size RightMargin 
		{ 
			get 
			{ 
				return rightMargin; 
			} 
			set 
			{ 
				rightMargin = value; 
			} 
		}
		
		public Size TopMargin 
		{ 
			get 
			{ 
				return topMargin; 
			} 
			set 
			{ 
				topMargin = value; 
			} 
		}
		
		public Size BottomMargin 
		{ 
			get 
			{ 
				return bottomMargin; 
			} 
			set 
			{ 
				bottomMargin = value; 
			} 
		}

		/// <summary>
		/// Parse stores it only when non-empty, but a value set here, even an empty one, is written
		/// escaped.
		/// </summary>
		public string BackgroundColor 
		{ 
			get 
			{ 
				return backgroundColor; 
			} 
			set 
			{ 
				backgroundColor = value; 
			} 
		}
		
		public Break BreakBefore 
		{ 
			get 
			{ 
				return breakBefore; 
			} 
			set 
			{ 
				breakBefore = value; 
			} 
		}
		
		public Break BreakAfter 
		{ 
			get 
			{ 
				return breakAfter; 
			} 
			set 
			{ 
				breakAfter = value; 
			} 
		}
		
		/// <summary>
		/// Setting a value also marks it specified, so even false is written; setting
		/// EnableLineNumberingSpecified to false afterwards hides it again.
		/// </summary>
		public bool EnableLineNumbering 
		{ 
			get 
			{ 
				return enableLineNumbering; 
			} 
			set 
			{ 
				enableLineNumbering = value; 
				lineNumberingSet = true;
			} 
		}

		/// <summary>
		/// Clearing this flag drops number-lines from the output without changing the stored value.
		/// </summary>
		public bool EnableLineNumberingSpecified 
		{ 
			get 
			{ 
				return lineNumberingSet; 
			} 
			set 
			{ 
				lineNumberingSet = value; 
			} 
		}

		/// <summary>
		/// Values below 0 keep the attribute out of the output; -1 is the unset default.
		/// </summary>
		public int LineNumberStartValue 
		{ 
			get 
			{ 
				return lineNumberStartValue; 
			} 
			set 
			{ 
				lineNumberStartValue = value; 
			} 
		}

		public WritingMode WritingMode 
		{ 
			get 
			{ 
				return writingMode; 
			} 
			set 
			{ 
				writingMode = value; 
			} 
		}
		
		public KeepTogether KeepTogether 
		{ 
			get 
			{ 
				return keepTogether; 
			} 
			set 
			{ 
				keepTogether = value; 
			} 
		}

		public KeepTogether KeepWithNext 
		{ 
			get 
			{ 
				return keepWithNext; 
			} 
			set 
			{ 
				keepWithNext = value; 
			} 
		}
		
		public string Shadow 
		{ 
			get 
			{ 
				return shadow; 
			} 
			set 
			{ 
				shadow = value; 
			} 
		}
		
		/// <summary>
		/// The setter also sets the Specified flag, so an assigned false is written as "false".
		/// </summary>
		public bool UseFontIndependentLineSpacing 
		{ 
			get 
			{ 
				return useFontIndependentLineSpacing; 
			} 
			set 
			{ 
				useFontIndependentLineSpacing = value; 
				useFontIndependentLineSpacingSpecified = true;
			} 
		}

		public bool UseFontIndependentLineSpacingSpecified 
		{ 
			get 
			{ 
				return useFontIndependentLineSpacingSpecified; 
			} 
			set 
			{ 
				useFontIndependentLineSpacingSpecified = value; 
			} 
		}
		
		public TextAlignmentLastLine TextAlignmentLastLine 
		{ 
			get 
			{ 
				return textAlignmentLastLine; 
			} 
			set 
			{ 
				textAlignmentLastLine = value; 
			} 
		}
		
		/// <summary>
		/// Assigning any value marks it specified, so ToString writes it back.
		/// </summary>
		public bool JustifySingleWord 
		{ 
			get 
			{ 
				return justifySingleWord; 
			} 
			set 
			{ 
				justifySingleWord = value; 
				justifySingleWordSet = true;
			} 
		}
		
		public bool JustifySingleWordSpecified 
		{ 
			get 
			{ 
				return justifySingleWordSet; 
			} 
			set 
			{ 
				justifySingleWordSet = value; 
			} 
		}

		/// <summary>
		/// Any negative value, the default -1 included, is not written.
		/// </summary>
		public int Widows 
		{ 
			get 
			{ 
				return widows; 
			} 
			set 
			{ 
				widows = value; 
			} 
		}

		public int Orphans 
		{ 
			get 
			{ 
				return orphans; 
			} 
			set 
			{ 
				orphans = value; 
			} 
		}
		
		public Size TabStopDistance 
		{ 
			get 
			{ 
				return tabStopDistance; 
			} 
			set 
			{ 
				tabStopDistance = value; 
			} 
		}
		
		/// <summary>
		/// The setter marks the value specified, so false is written too.
		/// </summary>
		public bool RegisterTrue 
		{ 
			get 
			{ 
				return registerTrue; 
			} 
			set 
			{ 
				registerTrue = value; 
				registerTrueSet = true;
			} 
		}
		
		public bool RegisterTrueSpecified 
		{ 
			get 
			{ 
				return registerTrueSet; 
			} 
			set 
			{ 
				registerTrueSet = value; 
			} 
		}
		
		public Size TextIndent 
		{ 
			get 
			{ 
				return textIndent; 
			} 
			set 
			{ 
				textIndent = value; 
			} 
		}

		/// <summary>
		/// The setter marks the value specified; AutoTextIndentSpecified can clear that to drop the
		/// attribute.
		/// </summary>
		public bool AutoTextIndent 
		{ 
			get 
			{ 
				return autoTextIndent; 
			} 
			set 
			{ 
				autoTextIndent = value; 
				autoTextIndentSet = true;
            } 
		}
		
		public bool AutoTextIndentSpecified 
		{ 
			get 
			{ 
				return autoTextIndentSet; 
			} 
			set 
			{ 
				autoTextIndentSet = value; 
			} 
		}

		/// <summary>
		/// The setter also sets the Specified flag; ToString writes text-autospace whenever the
		/// value is not None.
		/// </summary>
		public TextAutospace TextAutospace 
		{ 
			get 
			{ 				
				return textAutospace; 
			} 
			set 
			{ 				
				textAutospace = value; 
				textAutospaceSet = true;
			} 
		}

		public bool TextAutospaceSpecified 
		{ 
			get 
			{ 				
				return textAutospaceSet; 
			} 
			set 
			{ 
				textAutospaceSet = value; 
			} 
		}

		public PunctuationWrap PunctuationWrap 
		{ 
			get 
			{ 
				return punctuationWrap; 
			} 
			set 
			{ 
				punctuationWrap = value; 
			} 
		}
		
		public LineBreakType LineBreak 
		{ 
			get 
			{ 
				return lineBreak; 
			} 
			set 
			{ 
				lineBreak = value; 
			} 
		}
		
		/// <summary>
		/// Only true is written back by ToString.
		/// </summary>
		public bool AutoWritingMode 
		{ 
			get 
			{ 
				return autoWritingMode; 
			} 
			set 
			{ 
				autoWritingMode = value; 
			} 
		}
		
		/// <summary>
		/// The getter turns null into false; any assignment, false included, makes the attribute
		/// appear in the output.
		/// </summary>
		public bool SnapToLayoutGrid 
		{ 
			get 
			{ 
				return snapToLayoutGrid.GetValueOrDefault(); 
			} 
			set 
			{ 
				snapToLayoutGrid = value; 
			} 
		}
		
		public string PageNumber 
		{ 
			get 
			{ 
				return pageNumber; 
			} 
			set 
			{ 
				pageNumber = value; 
			} 
		}

		/// <summary>
		/// Written after the tab stops by ToString.
		/// </summary>
		public BackgroundImage BackgroundImage 
		{ 
			get 
			{ 
				return backgroundImage; 
			} 
			set 
			{ 
				backgroundImage = value; 
			} 
		}

		/// <summary>
		/// Written first among the children by ToString.
		/// </summary>
		public BackgroundFill BackgroundFill 
		{ 
			get 
			{ 
				return backgroundFill; 
			} 
			set 
			{ 
				backgroundFill = value; 
			} 
		}

		public string ContextualSpacing 
		{ 
			get 
			{ 
				return contextualSpacing; 
			} 
			set 
			{ 
				contextualSpacing = value; 
			} 
		}

		/// <summary>
		/// Maps to loext:contextual-spacing, separate from ContextualSpacing in the style
		/// namespace.
		/// </summary>
		public string ContextualSpacingExtension 
		{ 
			get 
			{ 
				return loextContextualSpacing; 
			} 
			set 
			{ 
				loextContextualSpacing = value; 
			} 
		}
		
		public string HyphenationLadderCount 
		{ 
			get 
			{ 
				return hyphenationLadderCount; 
			} 
			set 
			{ 
				hyphenationLadderCount = value; 
			} 
		}
		
		public string HyphenationKeep 
		{ 
			get 
			{ 
				return hyphenationKeep; 
			} 
			set 
			{ 
				hyphenationKeep = value; 
			} 
		}
		
		public string HyphenationKeepLine 
		{ 
			get 
			{ 
				return hyphenationKeepLine; 
			} 
			set 
			{ 
				hyphenationKeepLine = value; 
			} 
		}
		
		public string HyphenationKeepType 
		{ 
			get 
			{ 
				return hyphenationKeepType; 
			} 
			set 
			{ 
				hyphenationKeepType = value; 
			} 
		}

		/// <summary>
		/// Maps to loext:tab-stop-distance as raw text, separate from the Size-typed
		/// TabStopDistance.
		/// </summary>
		public string TabStopDistanceExtension 
		{ 
			get 
			{ 
				return loextTabStopDistance; 
			} 
			set 
			{ 
				loextTabStopDistance = value; 
			} 
		}

		public VerticalAlignment VerticalAlignment 
		{ 
			get 
			{ 
				return verticalAlignment; 
			} 
			set 
			{ 
				verticalAlignment = value; 
			} 
		}
		
		public string WordSpacingMinimum 
		{ 
			get 
			{ 
				return wordSpacingMinimum; 
			} 
			set 
			{ 
				wordSpacingMinimum = value; 
			} 
		}
		
		public string WordSpacingMaximum 
		{ 
			get 
			{ 
				return wordSpacingMaximum; 
			} 
			set 
			{ 
				wordSpacingMaximum = value; 
			} 
		}
	}
}
