/*
 * Holds the settings of an ODF style:table-properties element and moves them between XML and
 * objects. These settings are alignment, width, margins, background, page breaks, writing and
 * border models, shadow, page number and an optional background image. The internal constructor
 * reads the attributes of the reader's current element. It then advances the underlying XmlReader
 * past the element's content and picks up a style:background-image child on the way. Clone builds
 * a new instance field by field, and ToString writes the values back as an XML fragment. The
 * properties only get and set the fields.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class TableProperties
    {
		/// <summary>
		/// The enum fields start at None, which ToString treats as "not set" and so omits the
		/// matching attribute; Parse replaces None only when the attribute is present and
		/// non-empty.
		/// </summary>
		private TableAlignment alignment = TableAlignment.None;		
		private Size width;		
		private Size relativeWidth;		
		private string backgroundColor;		
		private Size margin;		
		private Size leftMargin;		
		private Size rightMargin;		
		private Size topMargin;		
		private Size bottomMargin;		
		/// <summary>
		/// Defaults to false, and ToString writes table:display only when it is true, so a parsed
		/// "false" and a missing attribute give the same output.
		/// </summary>
		private bool display;				
		private WritingMode writingMode = Styles.WritingMode.None;		
		private BorderModel borderModel = Styles.BorderModel.None;		
		/// <summary>
		/// Unlike the other flags, ToString writes this one in both states, so even a default
		/// instance outputs style:may-break-between-rows="false".
		/// </summary>
		private bool enableBreakBetweenRows;				
		private KeepTogether keepTogether = Styles.KeepTogether.None;		
		private string shadow;		
		private Break breakBefore = Break.None;		
		private Break breakAfter = Break.None;		
		private string pageNumber;		
		/// <summary>
		/// The only child element kept; it is written inside the table-properties element, after
		/// the attributes.
		/// </summary>
		private BackgroundImage backgroundImage;

        /// <summary>
        /// Every field keeps its default, so ToString of a new instance contains only the
        /// may-break-between-rows attribute.
        /// </summary>
        public TableProperties()
        {

        }

		/// <summary>
		/// Expects the reader to sit on the style:table-properties start element. On return it
		/// rests on that element's end tag, or on the element itself when it is empty.
		/// </summary>
		internal TableProperties(Reader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads every attribute first, while the reader is still on the element, because the loop
		/// below moves the reader away and GetAttribute only sees the current node.
		/// </summary>
		private void Parse(Reader reader)
		{
            // These two strings are stored without the presence checks used below, so a missing
            // attribute leaves null, but an empty one stores "" and is later written back as an
            // empty attribute.
            shadow = reader.XmlReader.GetAttribute("shadow", Namespace.STYLE);
            pageNumber = reader.XmlReader.GetAttribute("page-number", Namespace.STYLE);
            string styleBackground = reader.XmlReader.GetAttribute("background-color", Namespace.FORMATTING);
            string styleAlignment = reader.XmlReader.GetAttribute("align", Namespace.TABLE);
            string styleBreakAfter = reader.XmlReader.GetAttribute("break-after", Namespace.FORMATTING);
            string styleBreakBefore = reader.XmlReader.GetAttribute("break-before", Namespace.FORMATTING);
            string styleKeepTogether = reader.XmlReader.GetAttribute("keep-together", Namespace.FORMATTING);
            string styleMarginBottom = reader.XmlReader.GetAttribute("margin-bottom", Namespace.FORMATTING);
            string styleMarginLeft = reader.XmlReader.GetAttribute("margin-left", Namespace.FORMATTING);
            string styleMarginRight = reader.XmlReader.GetAttribute("margin-right", Namespace.FORMATTING);
            string styleMarginTop = reader.XmlReader.GetAttribute("margin-top", Namespace.FORMATTING);
            string styleMargin = reader.XmlReader.GetAttribute("margin", Namespace.FORMATTING);
            string styleReadRelativeWidth = reader.XmlReader.GetAttribute("rel-width", Namespace.STYLE);
            string styleMayBreakBetweenRows = reader.XmlReader.GetAttribute("may-break-between-rows", Namespace.STYLE);
            string styleWidth = reader.XmlReader.GetAttribute("width", Namespace.STYLE);
            string styleWritingMode = reader.XmlReader.GetAttribute("writing-mode", Namespace.STYLE);
            string styleBorderModel = reader.XmlReader.GetAttribute("border-model", Namespace.TABLE);
            string styleDisplay = reader.XmlReader.GetAttribute("display", Namespace.TABLE);            

            // Each remaining attribute changes its field only when present and non-empty; a
            // missing or empty value keeps the default, which is null, false or None.
            if (styleBackground != null && styleBackground.Length > 0)
            {
                backgroundColor = styleBackground;
            }

            if (styleAlignment != null && styleAlignment.Length > 0)
            {
                alignment = Conversion.ToTableAlignment(styleAlignment);
            }

            // Width and rel-width are each parsed into their own Size; neither is derived from the
            // other.
            if (styleWidth != null && styleWidth.Length > 0)
            {
                width = new Size(styleWidth);
            }

            if (styleReadRelativeWidth != null && styleReadRelativeWidth.Length > 0)
            {
                relativeWidth = new Size(styleReadRelativeWidth);
            }

            // The shorthand margin and the four side margins are kept apart: setting fo:margin
            // does not fill the sides, and ToString writes each one that is set.
            if (styleMargin != null && styleMargin.Length > 0)
            {
                margin = new Size(styleMargin);
            }

            if (styleMarginLeft != null && styleMarginLeft.Length > 0)
            {
                leftMargin = new Size(styleMarginLeft);
            }

            if (styleMarginRight != null && styleMarginRight.Length > 0)
            {
                rightMargin = new Size(styleMarginRight);
            }

            if (styleMarginTop != null && styleMarginTop.Length > 0)
            {
                topMargin = new Size(styleMarginTop);
            }

            if (styleMarginBottom != null && styleMarginBottom.Length > 0)
            {
                bottomMargin = new Size(styleMarginBottom);
            }

            // Display and may-break-between-rows both go through Conversion.ToBool; a present
            // value that it maps to false leaves the field false, the same as when the attribute
            // is missing.
            if (styleDisplay != null && styleDisplay.Length > 0)
            {
                display = Conversion.ToBool(styleDisplay);
            }

            if (styleWritingMode != null && styleWritingMode.Length > 0)
            {
                writingMode = Conversion.ToWritingMode(styleWritingMode);
            }

            if (styleBorderModel != null && styleBorderModel.Length > 0)
            {
                borderModel = Conversion.ToBorderModel(styleBorderModel);
            }

            if (styleMayBreakBetweenRows != null && styleMayBreakBetweenRows.Length > 0)
            {
                enableBreakBetweenRows = Conversion.ToBool(styleMayBreakBetweenRows);
            }            

            if (styleKeepTogether != null && styleKeepTogether.Length > 0)
            {
                keepTogether = Conversion.ToKeepTogether(styleKeepTogether);
            }

            if (styleBreakBefore != null && styleBreakBefore.Length > 0)
            {
                breakBefore = Conversion.ToBreak(styleBreakBefore);
            }

            if (styleBreakAfter != null && styleBreakAfter.Length > 0)
            {
                breakAfter = Conversion.ToBreak(styleBreakAfter);
            }

			// Walks forward one node at a time, starting on the table-properties element itself;
			// the exit check comes before Read, so an empty element ends the loop without
			// consuming any further node.
			while (true)
			{
                // Only a start element with local name background-image in the style namespace is
                // handed to BackgroundImage; if several appear, the last one replaces the earlier
                // ones.
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "background-image")
                    {
                        if (reader.XmlReader.NamespaceURI == Namespace.STYLE)
                        {
                            backgroundImage = new BackgroundImage(reader);
                        }
                    }
                }

                // This test matches both the end tag and an empty start tag; a start tag with
                // content fails the inner check and falls through to Read, so its children are
                // visited.
                if (reader.XmlReader.LocalName == "table-properties" && reader.XmlReader.NamespaceURI == Namespace.STYLE)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

				reader.XmlReader.Read();
			}
        }

        /// <summary>
        /// Enums, bools and strings are assigned directly. Each Size and the BackgroundImage are
        /// copied through their own Clone only when not null, so unset values stay null in the
        /// copy.
        /// </summary>
        public TableProperties Clone()
		{
            TableProperties tableProperty = new TableProperties();

			tableProperty.breakAfter = this.breakAfter;
			tableProperty.breakBefore = this.breakBefore;
			tableProperty.borderModel = this.borderModel;
			tableProperty.alignment = this.alignment;
			tableProperty.display = this.display;
			tableProperty.enableBreakBetweenRows = this.enableBreakBetweenRows;
			tableProperty.keepTogether = this.keepTogether;

            if (this.bottomMargin != null)
			{
                tableProperty.bottomMargin = this.bottomMargin.Clone();
			}

            if (this.leftMargin != null)
			{
                tableProperty.leftMargin = this.leftMargin.Clone();
			}
            
            if (this.margin != null)
			{
                tableProperty.margin = this.margin.Clone();
			}
            
            tableProperty.pageNumber = this.pageNumber;
            
            if (this.relativeWidth != null)
			{
                tableProperty.relativeWidth = this.relativeWidth.Clone();
			}

            if (this.rightMargin != null)
			{
                tableProperty.rightMargin = this.rightMargin.Clone();
			}
            
            tableProperty.shadow = this.shadow;
            
            if (this.topMargin != null)
			{
                tableProperty.topMargin = this.topMargin.Clone();
			}
            
            if (this.width != null)
			{
                tableProperty.width = this.width.Clone();
			}
            
            tableProperty.writingMode = this.writingMode;

            if (this.backgroundImage != null)
            {
                tableProperty.backgroundImage = this.backgroundImage.Clone();
            }
            
            if (this.backgroundColor != null)
			{
                tableProperty.backgroundColor = this.backgroundColor;
			}

            return tableProperty;
		}

        /// <summary>
        /// Collects the attributes in a fixed order, each followed by a space, then wraps them.
        /// With only width set, the result is &lt;style:table-properties style:width="…"
        /// style:may-break-between-rows="false" &gt;&lt;/style:table-properties&gt;.
        /// </summary>
        public override string ToString()
        {
            string style = "";

            if (width != null)
            {
                // Size values are written through their own ToString; the enum fields go through
                // Conversion.ToString and the break fields through Conversion.ToStyleString.
                style = style + "style:width=\"" + width.ToString() + "\" ";
            }
            if (relativeWidth != null)
            {
                style = style + "style:rel-width=\"" + relativeWidth.ToString() + "\" ";
            }
            if (alignment != TableAlignment.None)
            {
                style = style + "table:align=\"" + Conversion.ToString(alignment) + "\" ";
            }
            if (backgroundColor != null)
            {
                // Background color, shadow and page number are free-form strings, and each passes
                // through Conversion.Remove before being placed between the quotes.
                style = style + "fo:background-color=\"" + Conversion.Remove(backgroundColor) + "\" ";
            }
            if (margin != null)
            {
                style = style + "fo:margin=\"" + margin.ToString() + "\" ";
            }
            if (leftMargin != null)
            {
                style = style + "fo:margin-left=\"" + leftMargin.ToString() + "\" ";
            }
            if (rightMargin != null)
            {
                style = style + "fo:margin-right=\"" + rightMargin.ToString() + "\" ";
            }
            if (topMargin != null)
            {
                style = style + "fo:margin-top=\"" + topMargin.ToString() + "\" ";
            }
            if (bottomMargin != null)
            {
                style = style + "fo:margin-bottom=\"" + bottomMargin.ToString() + "\" ";
            }
            if (display)
            {
                style = style + "table:display=\"true\" ";
            }
            if (writingMode != Styles.WritingMode.None)
            {
                style = style + "style:writing-mode=\"" + Conversion.ToString(writingMode) + "\" ";
            }
            if (borderModel != Styles.BorderModel.None)
            {
                style = style + "table:border-model=\"" + Conversion.ToString(borderModel) + "\" ";
            }
            // Written in both branches, so this attribute appears in every output, including for
            // objects built with the public constructor.
            if (enableBreakBetweenRows)
            {
                style = style + "style:may-break-between-rows=\"true\" ";
            }
            else
            {
                style = style + "style:may-break-between-rows=\"false\" ";
            }
            if (keepTogether != Styles.KeepTogether.None)
            {
                style = style + "fo:keep-together=\"" + Conversion.ToString(keepTogether) + "\" ";
            }
            if (shadow != null)
            {
                style = style + "style:shadow=\"" + Conversion.Remove(shadow) + "\" ";
            }
            // A Break value of None skips the attribute; any other value is converted with
            // ToStyleString, not the ToString overload used for the other enums.
            if (breakBefore != Break.None)
            {
                style = style + "fo:break-before=\"" + Conversion.ToStyleString(breakBefore) + "\" ";
            }
            if (breakAfter != Break.None)
            {
                style = style + "fo:break-after=\"" + Conversion.ToStyleString(breakAfter) + "\" ";
            }
            if (pageNumber != null)
            {
                style = style + "style:page-number=\"" + Conversion.Remove(pageNumber) + "\" ";
            }

            // The element always gets a separate closing tag, even when there is no background
            // image to put inside it.
            style = "<style:table-properties " + style + ">";

			// The background image is added only after the start tag is complete, because it is
			// child content, not an attribute.
			if (backgroundImage != null)
			{
				style += backgroundImage.ToString();
			}

            style += "</style:table-properties>";
            
            return style;
        }
        
        /// <summary>
        /// Returns true only for the exact, case-sensitive string "tbl-properties"; null and every
        /// other value give false.
        /// </summary>
        internal static bool IsSupportedStyle(string style)
        {
            if ("tbl-properties" == style)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// None leaves table:align out of ToString output, so setting it is how a caller removes an
        /// alignment read from a document.
        /// </summary>
        public TableAlignment Alignment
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
        /// Setting null drops style:width from the output; the property does not check or copy the
        /// Size it is given.
        /// </summary>
        public Size Width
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

        public Size RelativeWidth
        {
            get
            {
                return relativeWidth;
            }
            set
            {
                relativeWidth = value;
            }
        }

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

        /// <summary>
        /// Setting Margin does not change LeftMargin, RightMargin, TopMargin or BottomMargin; all
        /// five are stored and written on their own.
        /// </summary>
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
        /// Only true changes the output; false and an unset value cannot be told apart after
        /// serialization.
        /// </summary>
        public bool Display
        {
            get
            {
                return display;
            }
            set
            {
                display = value;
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

        public BorderModel BorderModel
        {
            get
            {
                return borderModel;
            }
            set
            {
                borderModel = value;
            }
        }

        /// <summary>
        /// Both true and false are written by ToString, so this setting cannot be left out of the
        /// output.
        /// </summary>
        public bool EnableBreakBetweenRows
        {
            get
            {
                return enableBreakBetweenRows;
            }
            set
            {
                enableBreakBetweenRows = value;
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

        /// <summary>
        /// The value is passed through Conversion.Remove when written; null omits style:shadow,
        /// while an empty string writes an empty attribute.
        /// </summary>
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
        /// Break.None here omits fo:break-before; BreakAfter below works the same way for
        /// fo:break-after.
        /// </summary>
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
        /// Stored as a plain string with no parsing; null omits style:page-number from ToString
        /// output.
        /// </summary>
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
        /// The setter stores the given object; only Clone makes a separate copy by calling
        /// BackgroundImage.Clone.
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
	}
}
