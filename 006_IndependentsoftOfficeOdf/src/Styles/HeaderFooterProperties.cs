/*
 * Holds the formatting of a page header or footer as read from or written to an ODF
 * style:header-footer-properties element: height, minimum height, dynamic spacing, margins,
 * borders, border line widths, padding, background color, shadow and an optional background image
 * child. The internal constructor passes an InternalXmlReader positioned on that element to Parse,
 * which copies the attributes it knows into typed fields and then walks the element's content
 * until its end. Clone builds an independent copy field by field. ToString turns the fields back
 * into element text, and HeaderStyle passes that text to IsEmpty to decide whether to emit it. A
 * field stays null, or false for dynamic spacing, when its attribute is absent, and null fields
 * are left out of the output.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Each side-specific field sits next to a general one, such as margin and leftMargin or border
    /// and leftBorder. Parse and the setters store them independently, and only ToString relates
    /// them, and then only for borders.
    /// </summary>
    public class HeaderFooterProperties
    {
        private Size height;
        private Size minHeight;
        /// <summary>
        /// A plain bool can't tell an absent attribute from an explicit false, so dynamicSpacingSet
        /// records whether a value was given, and ToString writes style:dynamic-spacing only when
        /// that flag is true.
        /// </summary>
        private bool dynamicSpacing;
        private bool dynamicSpacingSet;
        private Size margin;
        private Size leftMargin;
        private Size rightMargin;
        private Size topMargin;
        private Size bottomMargin;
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
        /// <summary>
        /// Both are kept as raw strings and are escaped only when written.
        /// </summary>
        private string backgroundColor;
        private string shadow;
        /// <summary>
        /// This is a child element, not an attribute, so ToString writes it between the opening and
        /// closing tags.
        /// </summary>
        private BackgroundImage backgroundImage;

        /// <summary>
        /// Leaves every field unset, so ToString on a fresh instance yields an opening tag directly
        /// followed by its closing tag, the form IsEmpty recognises.
        /// </summary>
        public HeaderFooterProperties()
        {
        }

        /// <summary>
        /// Expects the reader on the start tag of style:header-footer-properties. Parse returns
        /// with the reader on that element's end tag, or still on the start tag when the element is
        /// self-closing, so the caller must advance past it.
        /// </summary>
        internal HeaderFooterProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Used by the loop below to recognise where this element ends.
            string elementName = "header-footer-properties";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // shadow is stored straight from GetAttribute, so an empty attribute is kept as an
            // empty string and is written back as a style:shadow attribute with an empty value.
            // Every other attribute below passes an IsNullOrEmpty check first.
            shadow = reader.XmlReader.GetAttribute("shadow", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // Attributes are looked up by local name and namespace URI, so the prefix used in the
            // source doesn't matter. Height comes from the SVG-compatible namespace, the fo
            // attributes from the XSL-FO-compatible namespace, and the rest from the style
            // namespace.
            string backgroundColorValue = reader.XmlReader.GetAttribute("background-color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string heightValue = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string minHeightValue = reader.XmlReader.GetAttribute("min-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string dynamicSpacingValue = reader.XmlReader.GetAttribute("dynamic-spacing", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string marginValue = reader.XmlReader.GetAttribute("margin", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string leftMarginValue = reader.XmlReader.GetAttribute("margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string rightMarginValue = reader.XmlReader.GetAttribute("margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string topMarginValue = reader.XmlReader.GetAttribute("margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string bottomMarginValue = reader.XmlReader.GetAttribute("margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string borderValue = reader.XmlReader.GetAttribute("border", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string leftBorderValue = reader.XmlReader.GetAttribute("border-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string rightBorderValue = reader.XmlReader.GetAttribute("border-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string topBorderValue = reader.XmlReader.GetAttribute("border-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string bottomBorderValue = reader.XmlReader.GetAttribute("border-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string borderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string leftBorderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width-left", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string rightBorderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width-right", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string topBorderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width-top", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string bottomBorderLineWidthValue = reader.XmlReader.GetAttribute("border-line-width-bottom", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            string paddingValue = reader.XmlReader.GetAttribute("padding", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string leftPaddingValue = reader.XmlReader.GetAttribute("padding-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string rightPaddingValue = reader.XmlReader.GetAttribute("padding-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string topPaddingValue = reader.XmlReader.GetAttribute("padding-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string bottomPaddingValue = reader.XmlReader.GetAttribute("padding-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");


            // GetAttribute gives null for a missing attribute and an empty string for an empty
            // one. In both cases the field stays null here, so neither is written back.
            if (!string.IsNullOrEmpty(backgroundColorValue))
            {
                backgroundColor = backgroundColorValue;
            }

            if (!string.IsNullOrEmpty(heightValue))
            {
                height = new Size(heightValue);
            }

            if (!string.IsNullOrEmpty(minHeightValue))
            {
                minHeight = new Size(minHeightValue);
            }

            // The Set marker is raised whatever Util.ParseBoolean returns, so an explicit false
            // survives a round trip.
            if (!string.IsNullOrEmpty(dynamicSpacingValue))
            {
                dynamicSpacing = Util.ParseBoolean(dynamicSpacingValue);
                dynamicSpacingSet = true;
            }

            // The general margin and each side are stored separately, so a source with both
            // fo:margin and fo:margin-left keeps both.
            if (!string.IsNullOrEmpty(marginValue))
            {
                margin = new Size(marginValue);
            }

            if (!string.IsNullOrEmpty(leftMarginValue))
            {
                leftMargin = new Size(leftMarginValue);
            }

            if (!string.IsNullOrEmpty(rightMarginValue))
            {
                rightMargin = new Size(rightMarginValue);
            }

            if (!string.IsNullOrEmpty(topMarginValue))
            {
                topMargin = new Size(topMarginValue);
            }

            if (!string.IsNullOrEmpty(bottomMarginValue))
            {
                bottomMargin = new Size(bottomMarginValue);
            }

            // A general border and side borders can both be stored here, but ToString writes the
            // sides only when the general border is null.
            if (!string.IsNullOrEmpty(borderValue))
            {
                border = new Border(borderValue);
            }

            if (!string.IsNullOrEmpty(leftBorderValue))
            {
                leftBorder = new Border(leftBorderValue);
            }

            if (!string.IsNullOrEmpty(rightBorderValue))
            {
                rightBorder = new Border(rightBorderValue);
            }

            if (!string.IsNullOrEmpty(topBorderValue))
            {
                topBorder = new Border(topBorderValue);
            }

            if (!string.IsNullOrEmpty(bottomBorderValue))
            {
                bottomBorder = new Border(bottomBorderValue);
            }

            if (!string.IsNullOrEmpty(borderLineWidthValue))
            {
                borderLineWidth = new BorderLineWidth(borderLineWidthValue);
            }

            if (!string.IsNullOrEmpty(leftBorderLineWidthValue))
            {
                leftBorderLineWidth = new BorderLineWidth(leftBorderLineWidthValue);
            }

            if (!string.IsNullOrEmpty(rightBorderLineWidthValue))
            {
                rightBorderLineWidth = new BorderLineWidth(rightBorderLineWidthValue);
            }

            if (!string.IsNullOrEmpty(topBorderLineWidthValue))
            {
                topBorderLineWidth = new BorderLineWidth(topBorderLineWidthValue);
            }

            if (!string.IsNullOrEmpty(bottomBorderLineWidthValue))
            {
                bottomBorderLineWidth = new BorderLineWidth(bottomBorderLineWidthValue);
            }

            if (!string.IsNullOrEmpty(paddingValue))
            {
                padding = new Size(paddingValue);
            }

            if (!string.IsNullOrEmpty(leftPaddingValue))
            {
                leftPadding = new Size(leftPaddingValue);
            }

            if (!string.IsNullOrEmpty(rightPaddingValue))
            {
                rightPadding = new Size(rightPaddingValue);
            }

            if (!string.IsNullOrEmpty(topPaddingValue))
            {
                topPadding = new Size(topPaddingValue);
            }

            if (!string.IsNullOrEmpty(bottomPaddingValue))
            {
                bottomPadding = new Size(bottomPaddingValue);
            }

            // Walks forward from the start tag. Each pass first checks for a background-image
            // child, then checks for the end of this element, and only then reads the next node.
            // Checking for the end before reading lets a self-closing element stop at once without
            // consuming the node that follows it.
            while (true)
            {
                // A later style:background-image child replaces an earlier one. BackgroundImage is
                // given the same reader, so the end check below runs on whatever node the reader
                // is on after that constructor returns.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "background-image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    backgroundImage = new BackgroundImage(reader);
                }

                // Matches both the closing tag and the self-closing form by local name and
                // namespace, so a nested element with another name doesn't stop the walk.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a fresh instance and copies each field. Sizes, borders and the background image
        /// are copied through their own Clone, while strings, flags and the BorderLineWidth fields
        /// are assigned directly. The null checks keep unset fields null in the copy.
        /// </summary>
        public HeaderFooterProperties Clone()
        {
            HeaderFooterProperties copy = new HeaderFooterProperties();

            copy.backgroundColor = backgroundColor;

            if (border != null)
            {
                copy.border = border.Clone();
            }

            copy.borderLineWidth = borderLineWidth;

            if (bottomBorder != null)
            {
                copy.bottomBorder = bottomBorder.Clone();
            }

            copy.bottomBorderLineWidth = bottomBorderLineWidth;

            if (bottomMargin != null)
            {
                copy.bottomMargin = bottomMargin.Clone();
            }

            if (bottomPadding != null)
            {
                copy.bottomPadding = bottomPadding.Clone();
            }

            copy.dynamicSpacing = dynamicSpacing;
            copy.dynamicSpacingSet = dynamicSpacingSet;

            if (height != null)
            {
                copy.height = height.Clone();
            }

            if (leftBorder != null)
            {
                copy.leftBorder = leftBorder.Clone();
            }

            copy.leftBorderLineWidth = leftBorderLineWidth;

            if (leftMargin != null)
            {
                copy.leftMargin = leftMargin.Clone();
            }

            if (leftPadding != null)
            {
                copy.leftPadding = leftPadding.Clone();
            }

            if (margin != null)
            {
                copy.margin = margin.Clone();
            }

            if (minHeight != null)
            {
                copy.minHeight = minHeight.Clone();
            }

            if (padding != null)
            {
                copy.padding = padding.Clone();
            }

            if (rightBorder != null)
            {
                copy.rightBorder = rightBorder.Clone();
            }

            copy.rightBorderLineWidth = rightBorderLineWidth;

            if (rightMargin != null)
            {
                copy.rightMargin = rightMargin.Clone();
            }

            if (rightPadding != null)
            {
                copy.rightPadding = rightPadding.Clone();
            }

            copy.shadow = shadow;

            if (topBorder != null)
            {
                copy.topBorder = topBorder.Clone();
            }

            copy.topBorderLineWidth = topBorderLineWidth;

            if (topMargin != null)
            {
                copy.topMargin = topMargin.Clone();
            }

            if (topPadding != null)
            {
                copy.topPadding = topPadding.Clone();
            }

            if (backgroundImage != null)
            {
                copy.backgroundImage = backgroundImage.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Appends attributes in a fixed order, each preceded by a space: height, min-height,
        /// dynamic spacing, margins, borders, border line widths, padding, background color and
        /// shadow. The background image follows as content, and the element is always written with
        /// separate opening and closing tags. The svg, fo and style prefixes are written literally,
        /// so the text means what Parse reads only where those prefixes are bound to the same
        /// namespaces.
        /// </summary>
        public override string ToString()
        {
            string headerFooterPropertiesValue = "";

            if (height != null)
            {
                headerFooterPropertiesValue += " svg:height=\"" + height.ToString() + "\"";
            }

            if (minHeight != null)
            {
                headerFooterPropertiesValue += " fo:min-height=\"" + minHeight.ToString() + "\"";
            }

            // Tests the Set flag rather than the value, so an explicit false is written and an
            // unset flag writes nothing.
            if (dynamicSpacingSet)
            {
                headerFooterPropertiesValue += " style:dynamic-spacing=\"" + (dynamicSpacing ? "true" : "false") + "\"";
            }

            if (margin != null)
            {
                headerFooterPropertiesValue += " fo:margin=\"" + margin.ToString() + "\"";
            }

            if (leftMargin != null)
            {
                headerFooterPropertiesValue += " fo:margin-left=\"" + leftMargin.ToString() + "\"";
            }

            if (rightMargin != null)
            {
                headerFooterPropertiesValue += " fo:margin-right=\"" + rightMargin.ToString() + "\"";
            }

            if (topMargin != null)
            {
                headerFooterPropertiesValue += " fo:margin-top=\"" + topMargin.ToString() + "\"";
            }

            if (bottomMargin != null)
            {
                headerFooterPropertiesValue += " fo:margin-bottom=\"" + bottomMargin.ToString() + "\"";
            }

            // A general border wins outright: when it is set, none of the side borders are
            // written, even if they hold values.
            if (border != null)
            {
                headerFooterPropertiesValue += " fo:border=\"" + border.ToString() + "\"";
            }
            else if (leftBorder != null || rightBorder != null || topBorder != null || bottomBorder != null)
            {
                // Reached only when there is no general border and at least one side is set, in
                // which case all four sides are written and unset sides become none. For example,
                // with only leftBorder set, fo:border-left carries its value and fo:border-right,
                // fo:border-top and fo:border-bottom are all none.
                if (leftBorder != null)
                {
                    headerFooterPropertiesValue += " fo:border-left=\"" + leftBorder.ToString() + "\"";
                }
                else
                {
                    headerFooterPropertiesValue += " fo:border-left=\"none\"";
                }

                if (rightBorder != null)
                {
                    headerFooterPropertiesValue += " fo:border-right=\"" + rightBorder.ToString() + "\"";
                }
                else
                {
                    headerFooterPropertiesValue += " fo:border-right=\"none\"";
                }

                if (topBorder != null)
                {
                    headerFooterPropertiesValue += " fo:border-top=\"" + topBorder.ToString() + "\"";
                }
                else
                {
                    headerFooterPropertiesValue += " fo:border-top=\"none\"";
                }

                if (bottomBorder != null)
                {
                    headerFooterPropertiesValue += " fo:border-bottom=\"" + bottomBorder.ToString() + "\"";
                }
                else
                {
                    headerFooterPropertiesValue += " fo:border-bottom=\"none\"";
                }
            }

            // Unlike borders, border line widths are written independently: the general value and
            // each side value appear whenever they are non-null.
            if (borderLineWidth != null)
            {
                headerFooterPropertiesValue += " style:border-line-width=\"" + borderLineWidth.ToString() + "\"";
            }

            if (leftBorderLineWidth != null)
            {
                headerFooterPropertiesValue += " style:border-line-width-left=\"" + leftBorderLineWidth.ToString() + "\"";
            }

            if (rightBorderLineWidth != null)
            {
                headerFooterPropertiesValue += " style:border-line-width-right=\"" + rightBorderLineWidth.ToString() + "\"";
            }

            if (topBorderLineWidth != null)
            {
                headerFooterPropertiesValue += " style:border-line-width-top=\"" + topBorderLineWidth.ToString() + "\"";
            }

            if (bottomBorderLineWidth != null)
            {
                headerFooterPropertiesValue += " style:border-line-width-bottom=\"" + bottomBorderLineWidth.ToString() + "\"";
            }

            if (padding != null)
            {
                headerFooterPropertiesValue += " fo:padding=\"" + padding.ToString() + "\"";
            }

            if (leftPadding != null)
            {
                headerFooterPropertiesValue += " fo:padding-left=\"" + leftPadding.ToString() + "\"";
            }

            if (rightPadding != null)
            {
                headerFooterPropertiesValue += " fo:padding-right=\"" + rightPadding.ToString() + "\"";
            }

            if (topPadding != null)
            {
                headerFooterPropertiesValue += " fo:padding-top=\"" + topPadding.ToString() + "\"";
            }

            if (bottomPadding != null)
            {
                headerFooterPropertiesValue += " fo:padding-bottom=\"" + bottomPadding.ToString() + "\"";
            }

            // Only these two raw strings go through Util.EncodeEscapeCharacters. Size, Border and
            // BorderLineWidth values are inserted exactly as their own ToString returns them.
            if (backgroundColor != null)
            {
                headerFooterPropertiesValue += " fo:background-color=\"" + Util.EncodeEscapeCharacters(backgroundColor) + "\"";
            }

            if (shadow != null)
            {
                headerFooterPropertiesValue += " style:shadow=\"" + Util.EncodeEscapeCharacters(shadow) + "\"";
            }

            // With no field set this produces the opening tag directly followed by the closing
            // tag, which is the second form IsEmpty tests for.
            string stringValue = "<style:header-footer-properties" + headerFooterPropertiesValue + ">";

            if (backgroundImage != null)
            {
                stringValue += backgroundImage.ToString();
            }

            stringValue += "</style:header-footer-properties>";

            return stringValue;
        }

        /// <summary>
        /// Compares text, not fields. It returns true only for the self-closing tag or for an
        /// opening tag directly followed by its closing tag, with no whitespace or attributes. Any
        /// attribute or background image in ToString's output makes it false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<style:header-footer-properties/>" || value == "<style:header-footer-properties></style:header-footer-properties>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Setters store the reference they are given, and null removes the attribute from the
        /// output.
        /// </summary>
        public Size Height
        {
            get { return height; }
            set { height = value; }
        }

        public Size MinHeight
        {
            get { return minHeight; }
            set { minHeight = value; }
        }

        /// <summary>
        /// Setting any value, including false, also marks dynamic spacing as specified, so it will
        /// be written.
        /// </summary>
        public bool DynamicSpacing
        {
            get { return dynamicSpacing; }
            set { dynamicSpacing = value; dynamicSpacingSet = true; }
        }

        /// <summary>
        /// Setting this to false hides the stored value from ToString without changing it. Setting
        /// it to true writes whatever DynamicSpacing holds, which is false if it was never
        /// assigned.
        /// </summary>
        public bool DynamicSpacingSpecified
        {
            get { return dynamicSpacingSet; }
            set { dynamicSpacingSet = value; }
        }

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
        /// Assigning a general border suppresses every side border in ToString, so set it to null
        /// to have the sides written.
        /// </summary>
        public Border Border
        {
            get { return border; }
            set { border = value; }
        }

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
        /// Written as given after escaping, with no format check here.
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

        /// <summary>
        /// Null removes the child element from the output.
        /// </summary>
        public BackgroundImage BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; }
        }
    }
}
