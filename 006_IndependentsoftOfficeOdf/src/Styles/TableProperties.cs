/*
 * Models the attributes of a style:table-properties element (width, alignment, margins, breaks,
 * writing mode, border model and similar settings) plus an optional background image child. The
 * internal reader constructor parses them from attributes spread over the style, fo, table and an
 * openoffice.org table namespace. Clone makes a deep copy of the Size and background image values.
 * ToString writes the element back with a fixed attribute order. Unset values are null references,
 * null nullable booleans or zero enums, and they are left out of the output. IsEmpty lets callers
 * recognise an output that carries nothing.
 */
using Independentsoft.Office.Odf.Enums;
using System.Collections.Generic;
using System.Xml;


namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents the table properties.
    /// </summary>
    public class TableProperties
    {
        private TableAlignment alignment;
        private Size width;
        private Size relativeWidth;
        private string backgroundColor;
        private Size margin;
        private Size leftMargin;
        private Size rightMargin;
        private Size topMargin;
        private Size bottomMargin;
        /// <summary>
        /// Nullable so that "not specified" differs from false. Only a non-null value is written as
        /// table:display.
        /// </summary>
        private bool? display;
        private WritingMode writingMode;
        private BorderModel borderModel;
        /// <summary>
        /// Same three-state rule as display: null means the attribute is omitted, and a stored
        /// false is still written out.
        /// </summary>
        private bool? enableBreakBetweenRows;
        private KeepTogether keepTogether;
        private string shadow;
        private string tabColor;
        private Break breakBefore;
        private Break breakAfter;
        private string pageNumber;
        private BackgroundImage backgroundImage;
        /// <summary>
        /// Set to true only by the reader constructor. The public constructor leaves it false, and
        /// Clone copies it as is. ToString does not look at it.
        /// </summary>
        internal bool present;

        /// <summary>
        /// Initializes a new instance of the TableProperties class.
        /// </summary>
        public TableProperties()
        {
        }

        /// <summary>
        /// Flags the instance as loaded from XML before parsing. The reader has to be on the
        /// style:table-properties start element, since Parse reads the attributes from the current
        /// node.
        /// </summary>
        internal TableProperties(InternalXmlReader reader)
        {
            present = true;
            Parse(reader);
        }

        /// <summary>
        /// First collects every attribute from the start element, then converts the non-empty ones,
        /// then walks the children. Moving the reader before the attributes are read would lose
        /// them, because they belong to the start element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string text = "table-properties";
            string uri = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // Unlike the other attributes, these three strings are stored exactly as read with no
            // emptiness check. For example, style:shadow="" becomes an empty string, not null, and
            // ToString writes it back as an empty attribute.
            shadow = reader.XmlReader.GetAttribute("shadow", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // tab-color is read from the openoffice.org 2009 table namespace rather than an ODF
            // namespace. ToString writes it back under the tableooo prefix.
            tabColor = reader.XmlReader.GetAttribute("tab-color", "http://openoffice.org/2009/table");
            pageNumber = reader.XmlReader.GetAttribute("page-number", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string background_color_string = reader.XmlReader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string align_string = reader.XmlReader.GetAttribute("align", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string width_string = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string relative_width_string = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string margin_string = reader.XmlReader.GetAttribute("margin", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string left_margin_string = reader.XmlReader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string right_margin_string = reader.XmlReader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string top_margin_string = reader.XmlReader.GetAttribute("margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string bottom_margin_string = reader.XmlReader.GetAttribute("margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string display_string = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string writing_mode_string = reader.XmlReader.GetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string border_model_string = reader.XmlReader.GetAttribute("border-model", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string enable_break_between_rows_string = reader.XmlReader.GetAttribute("may-break-between-rows", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string keep_together_string = reader.XmlReader.GetAttribute("keep-with-next", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string break_before_string = reader.XmlReader.GetAttribute("break-before", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string break_after_string = reader.XmlReader.GetAttribute("break-after", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");


            // Each remaining attribute is only kept when present and non-empty. A missing or blank
            // value leaves the field null or zero, and that field is later omitted from the
            // output.
            if (background_color_string != null && background_color_string.Length > 0)
            {
                backgroundColor = background_color_string;
            }

            if (align_string != null && align_string.Length > 0)
            {
                alignment = EnumUtil.ParseTableAlignment(align_string);
            }

            if (width_string != null && width_string.Length > 0)
            {
                width = new Size(width_string);
            }

            if (relative_width_string != null && relative_width_string.Length > 0)
            {
                relativeWidth = new Size(relative_width_string);
            }

            if (margin_string != null && margin_string.Length > 0)
            {
                margin = new Size(margin_string);
            }

            if (left_margin_string != null && left_margin_string.Length > 0)
            {
                leftMargin = new Size(left_margin_string);
            }

            if (right_margin_string != null && right_margin_string.Length > 0)
            {
                rightMargin = new Size(right_margin_string);
            }

            if (top_margin_string != null && top_margin_string.Length > 0)
            {
                topMargin = new Size(top_margin_string);
            }

            if (bottom_margin_string != null && bottom_margin_string.Length > 0)
            {
                bottomMargin = new Size(bottom_margin_string);
            }

            // Util.ParseBoolean turns the text into a value. Assigning it to the nullable field
            // marks the attribute as specified, even when the result is false.
            if (display_string != null && display_string.Length > 0)
            {
                display = Util.ParseBoolean(display_string);
            }

            if (writing_mode_string != null && writing_mode_string.Length > 0)
            {
                writingMode = EnumUtil.ParseWritingMode(writing_mode_string);
            }

            if (border_model_string != null && border_model_string.Length > 0)
            {
                borderModel = EnumUtil.ParseBorderModel(border_model_string);
            }

            if (enable_break_between_rows_string != null && enable_break_between_rows_string.Length > 0)
            {
                enableBreakBetweenRows = Util.ParseBoolean(enable_break_between_rows_string);
            }

            if (keep_together_string != null && keep_together_string.Length > 0)
            {
                keepTogether = EnumUtil.ParseKeepTogether(keep_together_string);
            }

            if (break_before_string != null && break_before_string.Length > 0)
            {
                breakBefore = EnumUtil.ParseBreak(break_before_string);
            }

            if (break_after_string != null && break_after_string.Length > 0)
            {
                breakAfter = EnumUtil.ParseBreak(break_after_string);
            }

            // Reads forward through the element's content. A style:background-image start element
            // is handed to BackgroundImage, which reads it from the same reader. If several
            // appear, only the last one is kept. Other children are passed over. The loop ends on
            // the style:table-properties end tag, or at once when the element is self-closing, in
            // which case the reader is not advanced.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    backgroundImage = new BackgroundImage(reader);
                }

                if ((reader.XmlReader.LocalName == text && reader.XmlReader.NamespaceURI == uri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public TableProperties Clone()
        {
            // Starts from an empty instance and copies field by field. Each Size and the
            // background image are cloned when non-null, so changing a margin on the copy does not
            // affect the original. Strings, enums and nullable booleans are copied by value.
            TableProperties clone = new TableProperties();

            // Carries over whether the source was parsed from XML, so a copy of a loaded instance
            // still reports it.
            clone.present = present;

            clone.alignment = alignment;
            clone.tabColor = tabColor;
            clone.backgroundColor = backgroundColor;
            clone.borderModel = borderModel;

            if (bottomMargin != null)
            {
                clone.bottomMargin = bottomMargin.Clone();
            }

            clone.breakAfter = breakAfter;
            clone.breakBefore = breakBefore;
            clone.display = display;
            clone.enableBreakBetweenRows = enableBreakBetweenRows;
            clone.keepTogether = keepTogether;

            if (leftMargin != null)
            {
                clone.leftMargin = leftMargin.Clone();
            }

            if (margin != null)
            {
                clone.margin = margin.Clone();
            }

            clone.pageNumber = pageNumber;

            if (relativeWidth != null)
            {
                clone.relativeWidth = relativeWidth.Clone();
            }

            if (rightMargin != null)
            {
                clone.rightMargin = rightMargin.Clone();
            }

            clone.shadow = shadow;

            if (topMargin != null)
            {
                clone.topMargin = topMargin.Clone();
            }

            if (width != null)
            {
                clone.width = width.Clone();
            }

            clone.writingMode = writingMode;

            if (backgroundImage != null)
            {
                clone.backgroundImage = backgroundImage.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Converts this object to XML string.
        /// </summary>
        /// <returns>XML representation of this object.</returns>
        public override string ToString()
        {
            // Attributes are appended in a fixed order, each only when set. For example, an
            // instance with only Width set yields <style:table-properties
            // style:width="…"></style:table-properties>.
            string s = "";
            
            if (width != null)
            {
                s += " style:width=\"" + width.ToString() + "\"";
            }

            if (relativeWidth != null)
            {
                s += " style:rel-width=\"" + relativeWidth.ToString() + "\"";
            }

            // Enum fields use zero as "unset". Assigning an enum value that equals zero therefore
            // removes the attribute from the output instead of writing it.
            if (alignment != 0)
            {
                s += " table:align=\"" + EnumUtil.ParseTableAlignment(alignment) + "\"";
            }

            if (backgroundColor != null)
            {
                s += " fo:background-color=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";
            }

            // String values pass through Util.EncodeEscapeCharacters before being placed inside
            // the quoted attribute, while Size values are written through their own ToString.
            if (tabColor != null)
            {
                s += " tableooo:tab-color=\"" + Util.EncodeEscapeCharacters(tabColor) + "\"";
            }

            // fo:margin and the four side margins are independent fields. When both the general
            // and a side margin are set, both attributes are written.
            if (margin != null)
            {
                s += " fo:margin=\"" + margin.ToString() + "\"";
            }

            if (leftMargin != null)
            {
                s += " fo:margin-left=\"" + leftMargin.ToString() + "\"";
            }

            if (rightMargin != null)
            {
                s += " fo:margin-right=\"" + rightMargin.ToString() + "\"";
            }

            if (topMargin != null)
            {
                s += " fo:margin-top=\"" + topMargin.ToString() + "\"";
            }

            if (bottomMargin != null)
            {
                s += " fo:margin-bottom=\"" + bottomMargin.ToString() + "\"";
            }

            // Writes the literal true or false only when a value was parsed or assigned. Setting
            // Display = false on a new instance therefore produces table:display="false", which
            // IsEmpty does not treat as empty.
            if (display != null)
            {
                s += " table:display=\"" + (display.Value ? "true" : "false") + "\"";
            }

            if (writingMode != 0)
            {
                s += " style:writing-mode=\"" + EnumUtil.ParseWritingMode(writingMode) + "\"";
            }

            if (borderModel != 0)
            {
                s += " table:border-model=\"" + EnumUtil.ParseBorderModel(borderModel) + "\"";
            }

            if (enableBreakBetweenRows != null)
            {
                s += " style:may-break-between-rows=\"" + (enableBreakBetweenRows.Value ? "true" : "false") + "\"";
            }

            if (keepTogether != 0)
            {
                s += " fo:keep-with-next=\"" + EnumUtil.ParseKeepTogether(keepTogether) + "\"";
            }

            if (shadow != null)
            {
                s += " style:shadow=\"" + Util.EncodeEscapeCharacters(shadow) + "\"";
            }

            if (breakBefore != 0)
            {
                s += " fo:break-before=\"" + EnumUtil.ParseBreak(breakBefore) + "\"";
            }

            if (breakAfter != 0)
            {
                s += " fo:break-after=\"" + EnumUtil.ParseBreak(breakAfter) + "\"";
            }

            if (pageNumber != null)
            {
                s += " style:page-number=\"" + Util.EncodeEscapeCharacters(pageNumber) + "\"";
            }

            // The element is always written with separate open and close tags, even with no
            // attributes and no image. A fresh instance thus returns
            // <style:table-properties></style:table-properties>.
            string verbatim_child = "<style:table-properties" + s + ">";

            if (backgroundImage != null)
            {
                verbatim_child += backgroundImage.ToString();
            }

            verbatim_child += "</style:table-properties>";

            return verbatim_child;
        }

        /// <summary>
        /// Compares the text exactly against the two forms of a style:table-properties element with
        /// no attributes or content. For example, new TableProperties().ToString() matches the
        /// second form and yields true. Any attribute, child or extra whitespace makes the match
        /// fail and returns false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<style:table-properties/>" || value == "<style:table-properties></style:table-properties>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets the alignment.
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
        /// Gets or sets the width.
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

        /// <summary>
        /// Gets or sets the relative width.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the background color.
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

        /// <summary>
        /// Gets or sets the margin.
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

        /// <summary>
        /// Gets or sets the left margin.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the right margin.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the top margin.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the bottom margin.
        /// </summary>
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
        /// Gets or sets the display value.
        /// </summary>
        public bool Display
        {
            // An unspecified value reads as false. Assigning through the setter, even false, makes
            // the value specified, so reading and writing back the same value can add an attribute
            // to the output.
            get
            {
                return display.GetValueOrDefault();
            }

            set
            {
                display = value;
            }
        }

        /// <summary>
        /// Gets or sets the writing mode.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the border model.
        /// </summary>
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
        /// Gets or sets a value indicating that row can break between.
        /// </summary>
        public bool EnableBreakBetweenRows
        {
            // Reads as false when unspecified, just like Display. Once set, the value is always
            // emitted as style:may-break-between-rows.
            get
            {
                return enableBreakBetweenRows.GetValueOrDefault();
            }

            set
            {
                enableBreakBetweenRows = value;
            }
        }

        /// <summary>
        /// Gets or sets the keep together value.
        /// </summary>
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
        /// Gets the shadow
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
        /// Gets or sets the break before.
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

        /// <summary>
        /// Gets or sets the break after.
        /// </summary>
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
        /// Gets the page number.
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
        /// Gets or sets the background image.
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
