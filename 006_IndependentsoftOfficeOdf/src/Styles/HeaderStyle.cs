/*
 * Wraps one HeaderFooterProperties instance as the content of an ODF style:header-style element,
 * so the formatting of a header can be read, copied and written. Parse scans the element for a
 * style:header-footer-properties child and hands the reader to that type. ToString writes the
 * child back only when it was present in the source or now holds a value. Every formatting
 * property on this class reads and writes straight through to that one properties object.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class HeaderStyle
    {
        /// <summary>
        /// Records that the source contained a header-footer-properties child, even an empty one,
        /// so an empty child survives a round trip. Setting values through the pass-through
        /// properties doesn't raise this flag.
        /// </summary>
        private bool propertiesPresent;
        /// <summary>
        /// Created when the instance is, so the pass-through properties work on a new instance
        /// without a null check. Parse replaces it only when it finds the child.
        /// </summary>
        private HeaderFooterProperties properties = new HeaderFooterProperties();

        public HeaderStyle()
        {
        }

        internal HeaderStyle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "header-style";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // Starts on the header-style start tag, and a self-closing header-style ends on the
            // first pass without reading further. After a properties child is parsed, the reader
            // sits on that child's end tag, or on its start tag if it is self-closing. That node
            // doesn't match this element's name, so Read moves on and the walk continues to the
            // header-style end tag.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "header-footer-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // A second properties child would replace the first.
                    properties = new HeaderFooterProperties(reader);
                    propertiesPresent = true;
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep-copies the properties through HeaderFooterProperties.Clone and keeps the presence
        /// flag, so the copy serializes the same way as the original.
        /// </summary>
        public HeaderStyle Clone()
        {
            HeaderStyle copy = new HeaderStyle();
            copy.properties = properties.Clone(); 
            copy.propertiesPresent = propertiesPresent;

            return copy;
        }

        public override string ToString()
        {
            string stringValue = "<style:header-style>";

            string propertiesValue = properties.ToString();

            // Writes the child when the source had it or when it now carries anything. A new
            // HeaderStyle with nothing set gives an empty style:header-style element. A parsed
            // empty properties child keeps propertiesPresent true and is written as an opening and
            // closing tag pair. Setting Height alone makes the text non-empty, so the child is
            // written without the flag.
            if (propertiesPresent || !HeaderFooterProperties.IsEmpty(propertiesValue))
            {
               stringValue += properties?.ToString();
            }

            stringValue += "</style:header-style>";
   
            return stringValue;
        }

        /// <summary>
        /// Setting this to false doesn't drop a child that still holds values; it only stops an
        /// empty child from being written.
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

        /// <summary>
        /// Setting this also marks dynamic spacing as specified inside the properties.
        /// </summary>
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
