namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents a odf footer style element.
    /// </summary>
    public class FooterStyle
    {
        private bool hasProperties;
        private HeaderFooterProperties properties = new HeaderFooterProperties();

        /// <summary>
        /// Initializes a new instance of the FooterStyle class.
        /// </summary>
        public FooterStyle()
        {
        }

        internal FooterStyle(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must be positioned on the footer-style element. The loop ends at its end tag,
        /// or right away when the element is self-closing.
        /// </summary>
        private void Parse(OdfReader reader)
        {
            string startTag = "footer-style";
            string namespaceURI = OdfNamespace.Style;

            do
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header-footer-properties" && reader.XmlReader.NamespaceURI == OdfNamespace.Style)
                {
                    // When there are several properties elements, only the last one is kept. The
                    // flag records that one was present, even if it was empty.
                    properties = new HeaderFooterProperties(reader);
                    hasProperties = true;
                }

                if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == namespaceURI && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
            }
            while (reader.XmlReader.Read());
        }

        /// <summary>
        /// Returns a copy of this FooterStyle instance.
        /// </summary>
        /// <returns>A copy of this FooterStyle instance.</returns>
        public FooterStyle Clone()
        {
            // The properties are cloned so the copy's setters never change the original. Copying
            // the flag keeps an explicitly present but empty properties element in the copy's
            // output.
            return new FooterStyle() { properties = properties.Clone(), hasProperties = hasProperties };
        }

        /// <summary>
        /// Returns the XML representation of the current odf footer style.
        /// </summary>
        /// <returns>The XML representation of the current odf footer style.</returns>
        public override string ToString()
        {
            // The properties element is written when it was read from the source, or when any
            // property now gives a non-empty string. So a freshly built style with nothing set
            // writes only the bare footer-style element.
            string output = "<style:footer-style>";

            string propertiesString = properties.ToString();

            if (hasProperties || !HeaderFooterProperties.IsEmpty(propertiesString))
            {
                output += propertiesString;
            }

            output += "</style:footer-style>";

            return output;
        }

        /// <summary>
        /// Gets or sets the height of the region that spans the footer content.
        /// </summary>
        public Size Height
        {
            // Every property below forwards to the same properties object, so setters mark it as
            // non-empty through its own string output rather than through hasProperties.
            get { return properties.Height; }
            set { properties.Height = value; }
        }
 
        /// <summary>
        /// Gets or sets the minimum height of the region that spans the footer content.
        /// </summary>
        public Size MinHeight
        {
            get { return properties.MinHeight; }
            set { properties.MinHeight = value; }
        }

        /// <summary>
        /// Gets or sets the value that specifies dynamic spacing if the footer height is set to automatic.
        /// </summary>
        public bool DynamicSpacing
        {
            get { return properties.DynamicSpacing; }
            set { properties.DynamicSpacing = value; }
        }

        /// <summary>
        /// Gets or sets the left and right margins of the footer.
        /// </summary>
        public Size Margin
        {
            // Margin sets both the left and right margins together, while LeftMargin and
            // RightMargin set each side on its own. How the two kinds combine when both are set is
            // decided by HeaderFooterProperties.
            get { return properties.Margin; }
            set { properties.Margin = value; }
        }

        /// <summary>
        /// Gets or sets the left margin of the footer.
        /// </summary>
        public Size LeftMargin
        {
            get { return properties.LeftMargin; }
            set { properties.LeftMargin = value; }
        }

        /// <summary>
        /// Gets or sets the right margin of the footer.
        /// </summary>
        public Size RightMargin
        {
            get { return properties.RightMargin; }
            set { properties.RightMargin = value; }
        }

        /// <summary>
        /// Gets or sets the top margin of the footer.
        /// </summary>
        public Size TopMargin
        {
            get { return properties.TopMargin; }
            set { properties.TopMargin = value; }
        }

        /// <summary>
        /// Gets or sets the bottom margin of the footer.
        /// </summary>
        public Size BottomMargin
        {
            get { return properties.BottomMargin; }
            set { properties.BottomMargin = value; }
        }

        /// <summary>
        /// Gets or sets the left, right, top, and bottom border attributes of the footer.
        /// </summary>
        public Border Border
        {
            // Border covers all four sides at once, alongside the per-side border properties
            // below; the same pattern applies to border line widths and padding.
            get { return properties.Border; }
            set { properties.Border = value; }
        }

        /// <summary>
        /// Gets or sets the left border of the footer.
        /// </summary>
        public Border LeftBorder
        {
            get { return properties.LeftBorder; }
            set { properties.LeftBorder = value; }
        }

        /// <summary>
        /// Gets or sets the right border of the footer.
        /// </summary>
        public Border RightBorder
        {
            get { return properties.RightBorder; }
            set { properties.RightBorder = value; }
        }

        /// <summary>
        /// Gets or sets the top border of the footer.
        /// </summary>
        public Border TopBorder
        {
            get { return properties.TopBorder; }
            set { properties.TopBorder = value; }
        }

        /// <summary>
        /// Gets or sets the bottom border of the footer.
        /// </summary>
        public Border BottomBorder
        {
            get { return properties.BottomBorder; }
            set { properties.BottomBorder = value; }
        }

        /// <summary>
        /// Gets or sets the line widths of the left, right, top, and bottom border lines. Also specifies the distance between inner and outer border lines.
        /// </summary>
        public BorderLineWidth BorderLineWidth
        {
            get { return properties.BorderLineWidth; }
            set { properties.BorderLineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the line widths of the left border line. Also specifies the distance between inner and outer border lines.
        /// </summary>
        public BorderLineWidth LeftBorderLineWidth
        {
            get { return properties.LeftBorderLineWidth; }
            set { properties.LeftBorderLineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the line widths of the right border line. Also specifies the distance between inner and outer border lines.
        /// </summary>
        public BorderLineWidth RightBorderLineWidth
        {
            get { return properties.RightBorderLineWidth; }
            set { properties.RightBorderLineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the line widths of the top border line. Also specifies the distance between inner and outer border lines.
        /// </summary>
        public BorderLineWidth TopBorderLineWidth
        {
            get { return properties.TopBorderLineWidth; }
            set { properties.TopBorderLineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the line widths of the bottom border line. Also specifies the distance between inner and outer border lines.
        /// </summary>
        public BorderLineWidth BottomBorderLineWidth
        {
            get { return properties.BottomBorderLineWidth; }
            set { properties.BottomBorderLineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the left, right, top, and bottom cell padding used in footer.
        /// </summary>
        public Size Padding
        {
            get { return properties.Padding; }
            set { properties.Padding = value; }
        }

        /// <summary>
        /// Gets or sets the left padding used in footer.
        /// </summary>
        public Size LeftPadding
        {
            get { return properties.LeftPadding; }
            set { properties.LeftPadding = value; }
        }

        /// <summary>
        /// Gets or sets the right padding used in footer.
        /// </summary>
        public Size RightPadding
        {
            get { return properties.RightPadding; }
            set { properties.RightPadding = value; }
        }

        /// <summary>
        /// Gets or sets the top padding used in footer.
        /// </summary>
        public Size TopPadding
        {
            get { return properties.TopPadding; }
            set { properties.TopPadding = value; }
        }

        /// <summary>
        /// Gets or sets the bottom padding used in footer.
        /// </summary>
        public Size BottomPadding
        {
            get { return properties.BottomPadding; }
            set { properties.BottomPadding = value; }
        }

        /// <summary>
        /// Gets or sets the background color of the footer.
        /// </summary>
        public string BackgroundColor
        {
            get { return properties.BackgroundColor; }
            set { properties.BackgroundColor = value; }
        }

        /// <summary>
        /// Gets or sets the shadow style of the footer.
        /// </summary>
        public string Shadow
        {
            get { return properties.Shadow; }
            set { properties.Shadow = value; }
        }
    }
}
