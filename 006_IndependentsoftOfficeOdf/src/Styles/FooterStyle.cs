/*
 * Holds the footer formatting of an ODF style in one HeaderFooterProperties object, which is
 * filled with defaults by the public constructor or read from XML by the internal reader
 * constructor. Almost every public property forwards straight to that one object, so setting
 * Height or a border on a FooterStyle changes what ToString writes. A flag records whether the
 * properties element was read or requested. ToString writes the inner element when that flag is
 * set, or when the properties text is something HeaderFooterProperties.IsEmpty does not count as
 * empty. Clone copies the flag and a clone of the properties.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class FooterStyle
    {
        /// <summary>
        /// Set when parsing finds a style:header-footer-properties child, or through
        /// HeaderFooterPropertiesSpecified; when true, the inner element is written even if it has
        /// no content.
        /// </summary>
        private bool propertiesPresent;
        /// <summary>
        /// Created up front so the forwarding properties and ToString work on an instance that was
        /// never parsed.
        /// </summary>
        private HeaderFooterProperties properties = new HeaderFooterProperties();

        public FooterStyle()
        {
        }

        /// <summary>
        /// The reader must be on the footer-style start tag. Parse leaves it on the matching end
        /// tag, or on the start tag itself if the element is self-closing.
        /// </summary>
        internal FooterStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "footer-style";
            string nameSpace = Namespace.Style;

            // Each pass hands a header-footer-properties child to the HeaderFooterProperties
            // constructor, then advances one node unless the footer end has been reached. If a
            // second properties child appears, it replaces the first.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header-footer-properties" && reader.XmlReader.NamespaceURI == Namespace.Style)
                {
                    properties = new HeaderFooterProperties(reader);
                    propertiesPresent = true;
                }

                // The IsEmptyElement test lets a self-closing footer-style stop on its start tag,
                // since no EndElement node follows it. Without it, the loop would read past the
                // element.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == nameSpace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The properties are cloned rather than shared, so changing a forwarded property on the
        /// copy leaves the original unchanged.
        /// </summary>
        public FooterStyle Clone()
        {
            FooterStyle copy = new FooterStyle();
            copy.properties = properties.Clone();
            copy.propertiesPresent = propertiesPresent;

            return copy;
        }

        public override string ToString()
        {
            // The wrapper element is always written with separate open and close tags. With
            // nothing set, the result is "<style:footer-style></style:footer-style>".
            string value = "<style:footer-style>";

            string propertyValue = properties.ToString();
            // The properties are included if the flag is set, or if they serialize to something
            // non-empty, so values set through the forwarding properties are written even when the
            // flag is false.
            if (propertiesPresent || !HeaderFooterProperties.IsEmpty(propertyValue))
            {
                value += propertyValue;
            }

            value += "</style:footer-style>";

            return value;
        }

        /// <summary>
        /// Setting this to false does not clear any values; non-empty properties are still written
        /// by ToString.
        /// </summary>
        public bool HeaderFooterPropertiesSpecified
        {
            get { return propertiesPresent; }
            set { propertiesPresent = value; }
        }

        public Size Height
        {
            get { return properties.Height; }
            set { properties.Height = value; }
        }

        public Size MinHeight
        {
            get { return properties.MinHeight; }
            set { properties.MinHeight = value; }
        }

        public bool DynamicSpacing
        {
            get { return properties.DynamicSpacing; }
            set { properties.DynamicSpacing = value; }
        }

        public bool DynamicSpacingSpecified
        {
            get { return properties.DynamicSpacingSpecified; }
            set { properties.DynamicSpacingSpecified = value; }
        }

        public Size Margin
        {
            get { return properties.Margin; }
            set { properties.Margin = value; }
        }

        public Size LeftMargin
        {
            get { return properties.LeftMargin; }
            set { properties.LeftMargin = value; }
        }

        public Size RightMargin
        {
            get { return properties.RightMargin; }
            set { properties.RightMargin = value; }
        }

        public Size TopMargin
        {
            get { return properties.TopMargin; }
            set { properties.TopMargin = value; }
        }

        public Size BottomMargin
        {
            get { return properties.BottomMargin; }
            set { properties.BottomMargin = value; }
        }

        public Border Border
        {
            get { return properties.Border; }
            set { properties.Border = value; }
        }

        public Border LeftBorder
        {
            get { return properties.LeftBorder; }
            set { properties.LeftBorder = value; }
        }

        public Border RightBorder
        {
            get { return properties.RightBorder; }
            set { properties.RightBorder = value; }
        }

        public Border TopBorder
        {
            get { return properties.TopBorder; }
            set { properties.TopBorder = value; }
        }

        public Border BottomBorder
        {
            get { return properties.BottomBorder; }
            set { properties.BottomBorder = value; }
        }

        public BorderLineWidth BorderLineWidth
        {
            get { return properties.BorderLineWidth; }
            set { properties.BorderLineWidth = value; }
        }

        public BorderLineWidth LeftBorderLineWidth
        {
            get { return properties.LeftBorderLineWidth; }
            set { properties.LeftBorderLineWidth = value; }
        }

        public BorderLineWidth RightBorderLineWidth
        {
            get { return properties.RightBorderLineWidth; }
            set { properties.RightBorderLineWidth = value; }
        }

        public BorderLineWidth TopBorderLineWidth
        {
            get { return properties.TopBorderLineWidth; }
            set { properties.TopBorderLineWidth = value; }
        }

        public BorderLineWidth BottomBorderLineWidth
        {
            get { return properties.BottomBorderLineWidth; }
            set { properties.BottomBorderLineWidth = value; }
        }

        public Size Padding
        {
            get { return properties.Padding; }
            set { properties.Padding = value; }
        }

        public Size LeftPadding
        {
            get { return properties.LeftPadding; }
            set { properties.LeftPadding = value; }
        }

        public Size RightPadding
        {
            get { return properties.RightPadding; }
            set { properties.RightPadding = value; }
        }

        public Size TopPadding
        {
            get { return properties.TopPadding; }
            set { properties.TopPadding = value; }
        }

        public Size BottomPadding
        {
            get { return properties.BottomPadding; }
            set { properties.BottomPadding = value; }
        }

        public string BackgroundColor
        {
            get { return properties.BackgroundColor; }
            set { properties.BackgroundColor = value; }
        }

        public string Shadow
        {
            get { return properties.Shadow; }
            set { properties.Shadow = value; }
        }

        public BackgroundImage BackgroundImage
        {
            get { return properties.BackgroundImage; }
            set { properties.BackgroundImage = value; }
        }
    }
}
