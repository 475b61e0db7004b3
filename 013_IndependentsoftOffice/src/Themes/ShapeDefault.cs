/*
 * Models the DrawingML lnDef element of a theme as four drawing parts: shape properties, text body
 * properties, an optional text list style and an optional shape style. The internal constructor
 * walks the XmlParser's reader node by node from its current position and hands each recognised
 * child element to the matching Drawing type's parser constructor until lnDef closes. Clone copies
 * each part through that part's own Clone. ToString rebuilds the element by joining each part's
 * XML in a fixed order.
 */
using Independentsoft.Office.Drawing;
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Office.Themes
{
    /// <summary>
    /// Represents shape defaults.
    /// </summary>
    public class ShapeDefault
    {
        /// <summary>
        /// Starts as an empty object so Clone and ToString can use it without a null check; Parse
        /// replaces it only when a bodyPr element is found.
        /// </summary>
        private Independentsoft.Office.Drawing.TextBodyProperties textBodyProperties = new TextBodyProperties();
        /// <summary>
        /// Optional: stays null unless parsed or set, and is then left out of both Clone and
        /// ToString.
        /// </summary>
        private Independentsoft.Office.Drawing.TextListStyle textListStyle;
        /// <summary>
        /// Starts as an empty object like textBodyProperties; Parse replaces it only when an spPr
        /// element is found.
        /// </summary>
        private Independentsoft.Office.Drawing.ShapeProperties shapeProperties = new ShapeProperties();
        /// <summary>
        /// Optional: stays null unless parsed or set, and is then left out of both Clone and
        /// ToString.
        /// </summary>
        private Independentsoft.Office.Drawing.ShapeStyle style;

        /// <summary>
        /// Initializes a new instance of the ShapeDefault class.
        /// </summary>
        public ShapeDefault()
        {
        }

        internal ShapeDefault(XmlParser parser)
        {
            Parse(parser);
        }

        private void Parse(XmlParser parser)
        {
            // The loop stops on the end tag of this element, or on the element itself when it is
            // written self-closing, so an empty lnDef leaves every part at its default.
            const string tagName = "lnDef";

            while (true)
            {
                // Each child is matched by local name and the drawing namespace; an element with
                // one of these names in any other namespace is passed over.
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
                    // Extension lists are not kept; ReadInnerXml moves the reader past the whole
                    // extLst subtree so none of its children are matched as parts.
                    parser.Reader.ReadInnerXml();
                }

                if (parser.Reader.LocalName == tagName && parser.Reader.NamespaceURI == Constants.DrawingNamespace && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node per pass; the break check above runs first, so the reader is
                // left on the closing lnDef node for the caller.
                parser.Reader.Read();
            }
        }

        /// <summary>
        /// Returns new instance of ShapeDefault object.
        /// </summary>
        /// <returns>New instance of ShapeDefault object.</returns>
        public ShapeDefault Clone()
        {
            ShapeDefault shapeDefaultCopy = new ShapeDefault();

            // Always present, so copied without a null check; the optional parts below are copied
            // only when set, and otherwise the copy's fields stay null.
            shapeDefaultCopy.textBodyProperties = textBodyProperties.Clone();

            if (textListStyle != null)
            {
                shapeDefaultCopy.textListStyle = textListStyle.Clone();
            }

            shapeDefaultCopy.shapeProperties = shapeProperties.Clone();

            if (style != null)
            {
                shapeDefaultCopy.style = style.Clone();
            }

            return shapeDefaultCopy;
        }

        /// <summary>
        /// Returns a string that contains ShapeDefault element XML representation.
        /// </summary>
        /// <returns>A string that contains ShapeDefault element XML representation.</returns>
        public override string ToString()
        {
            string xml = "";

            xml += "<a:lnDef>";

            string content = shapeProperties.ToString();

            // When the shape properties render as empty, a fixed spPr with no fill and a line with
            // no fill is written instead, so an spPr element is still emitted.
            if (!Independentsoft.Office.Drawing.ShapeProperties.IsEmpty(content))
            {
                xml += content;
            }
            else
            {
                xml += "<a:spPr><a:noFill/><a:ln><a:noFill/></a:ln></a:spPr>";
            }

            // Children are written in the order spPr, bodyPr, lstStyle, style, whatever order they
            // were parsed in.
            xml += textBodyProperties.ToString();

            if (textListStyle != null)
            {
                xml += textListStyle.ToString();
            }

            if (style != null)
            {
                xml += style.ToString();
            }

            xml += "</a:lnDef>";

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
