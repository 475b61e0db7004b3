using Independentsoft.Office.Drawing;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Office.Themes
{
    /// <summary>
    /// Represents body text defaults.
    /// </summary>
    public class TextDefault
    {
        private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperties = new TextBodyProperties();
        private Independentsoft.Office.Drawing.TextListStyle textListStyle;
        private Independentsoft.Office.Drawing.ShapeProperties shapeProperties = new ShapeProperties();
        private Independentsoft.Office.Drawing.ShapeStyle style;

        /// <summary>
        /// Initializes a new instance of the TextDefault class.
        /// </summary>
        public TextDefault()
        {
        }

        /// <summary>
        /// Expects the reader on the txDef start element and leaves it on that element's end, or on
        /// txDef itself when it is empty.
        /// </summary>
        internal TextDefault(XmlParser parser)
        {
            Parse(parser);
        }

        private void Parse(XmlParser parser)
        {
            // Only this name in the drawing namespace ends the loop, so nested children with other
            // names are passed over.
            const string tagName = "txDef";

            while (true)
            {
                // Each child parser moves the shared reader past its own element before the end
                // check below is made.
                if (parser.Reader.LocalName == "bodyPr" && parser.Reader.NamespaceURI == Constants.DrawingNamespace && parser.Reader.IsStartElement())
                {
                    textBodyProperties = new TextBodyProperties(parser);
                }
                else if (parser.Reader.LocalName == "lstStyle" && parser.Reader.NamespaceURI == Constants.DrawingNamespace && parser.Reader.IsStartElement())
                {
                    textListStyle = new TextListStyle(parser);
                }
                else if (parser.Reader.LocalName == "spPr" && parser.Reader.NamespaceURI == Constants.DrawingNamespace && parser.Reader.IsStartElement())
                {
                    shapeProperties = new ShapeProperties(parser);
                }
                else if (parser.Reader.LocalName == "style" && parser.Reader.NamespaceURI == Constants.DrawingNamespace && parser.Reader.IsStartElement())
                {
                    style = new ShapeStyle(parser);
                }
                else if (parser.Reader.LocalName == "extLst" && parser.Reader.NamespaceURI == Constants.DrawingNamespace && parser.Reader.IsStartElement())
                {
                    // The extension list is skipped and not kept, so it is dropped on output.
                    parser.Reader.ReadInnerXml();
                }

                // Also matches a self-closing txDef, so an empty element ends parsing at once.
                if (parser.Reader.LocalName == tagName && parser.Reader.NamespaceURI == Constants.DrawingNamespace && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                {
                    break;
                }

                // There is no end-of-stream check, so a document without a closing txDef relies on
                // the reader to fail.
                parser.Reader.Read();
            }
        }

        /// <summary>
        /// Returns new instance of TextDefault object.
        /// </summary>
        /// <returns>New instance of TextDefault object.</returns>
        public TextDefault Clone()
        {
            TextDefault textDefaultCopy = new TextDefault();

            // Body and shape properties always exist and are cloned directly; list style and style
            // only when not null.
            textDefaultCopy.textBodyProperties = textBodyProperties.Clone();

            if (textListStyle != null)
            {
                textDefaultCopy.textListStyle = textListStyle.Clone();
            }

            textDefaultCopy.shapeProperties = shapeProperties.Clone();

            if (style != null)
            {
                textDefaultCopy.style = style.Clone();
            }

            return textDefaultCopy;
        }

        /// <summary>
        /// Returns a string that contains TextDefault element XML representation.
        /// </summary>
        /// <returns>A string that contains TextDefault element XML representation.</returns>
        public override string ToString()
        {
            string xml = "";

            xml += "<a:txDef>";

            // spPr is always written first, using a fixed no-fill form when the shape properties
            // produce empty XML.
            string content = shapeProperties.ToString();

            if (!Independentsoft.Office.Drawing.ShapeProperties.IsEmpty(content))
            {
                xml += content;
            }
            else
            {
                // Fixed default: no fill and no line, so the element always has a spPr.
                xml += "<a:spPr><a:noFill/><a:ln><a:noFill/></a:ln></a:spPr>";
            }

            // Output order is spPr, bodyPr, lstStyle, style, regardless of the order the input
            // used.
            xml += textBodyProperties.ToString();

            if (textListStyle != null)
            {
                xml += textListStyle.ToString();
            }

            if (style != null)
            {
                xml += style.ToString();
            }

            xml += "</a:txDef>";

            return xml;
        }


        /// <summary>
        /// Gets TextBodyProperties object that represents the body properties of the shape.
        /// </summary>
        public Independentsoft.Office.Drawing.TextBodyProperties TextBodyProperties
        {
            get
            {
                return textBodyProperties;
            }
        }

        /// <summary>
        /// Gets or sets TextListStyle object that represents the default text list style.
        /// </summary>
        public Independentsoft.Office.Drawing.TextListStyle TextListStyle
        {
            get
            {
                return textListStyle;
            }
            set
            {
                textListStyle = value;
            }
        }

        /// <summary>
        /// Gets ShapeProperties object that represents the visual shape properties of the shape.
        /// </summary>
        public Independentsoft.Office.Drawing.ShapeProperties ShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Gets or sets ShapeStyle object that represents the style properties of the shape.
        /// </summary>
        public Independentsoft.Office.Drawing.ShapeStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }
    }
}
