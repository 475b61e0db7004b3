/*
 * Holds the attributes of a v:shadow element as raw strings, two flags and a shadow type, filled
 * from the current element of an XmlParser and written back as one self-closing v:shadow tag.
 * Parse reads every attribute first, then moves the reader on to the element's end, ignoring any
 * nodes in between. Clone copies each field, and the three explicit interface Clone methods return
 * that same copy, so the shadow can be copied through IVmlElement, IGroupElement or IShapeElement.
 * The shadow carries no content elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Defines a shadow that is aplied to the drawing object
    /// </summary>
    public class Shadow : IShapeElement
    {
        private string color1;
        private string color2;
        private string id;
        private string matrix;
        /// <summary>
        /// Filled from the on attribute and exposed as Display.
        /// </summary>
        private bool on;
        private string offset1;
        private string offset2;
        /// <summary>
        /// Filled from the obscured attribute, not from an attribute named show, and exposed as
        /// IsTransparent.
        /// </summary>
        private bool show;
        private string opacity;
        private string origin;
        /// <summary>
        /// None means no type attribute was read, and ToString then leaves type out.
        /// </summary>
        private ShadowType type = ShadowType.None;

        public Shadow()
        {

        }

        internal Shadow(XmlParser parser)
        {
            Parse(parser);
        }

        private void Parse(XmlParser parser)
        {
            // All attributes are read here while the reader is still on the shadow start tag; the
            // loop below moves it on.
            color1 = parser.Reader.GetAttribute("color");
            color2 = parser.Reader.GetAttribute("color2");
            id = parser.Reader.GetAttribute("id");
            matrix = parser.Reader.GetAttribute("matrix");
            offset1 = parser.Reader.GetAttribute("offset");
            offset2 = parser.Reader.GetAttribute("offset2");
            opacity = parser.Reader.GetAttribute("opacity");
            origin = parser.Reader.GetAttribute("origin");

            string onValue = parser.Reader.GetAttribute("on");
            string showValue = parser.Reader.GetAttribute("obscured");
            string typeValue = parser.Reader.GetAttribute("type");                        

            // A missing or empty value leaves the flag false; since ToString writes only t for
            // true, a parsed false is written back with no on attribute.
            if (onValue != null && onValue.Length > 0)
            {
                on = EnumParser.ParseBool(onValue);
            }

            if (showValue != null && showValue.Length > 0)
            {
                show = EnumParser.ParseBool(showValue);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = EnumParser.ParseShadowType(typeValue);
            }

            // Child nodes, if any, are passed over; the loop stops on the shadow end tag, or at
            // once if the element is self-closing.
            do
            {
                if ((parser.Reader.LocalName == "shadow" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    if (parser.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (parser.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                parser.Reader.Read();
            }while(true);
        }

        /// <summary>
        /// Returns a new empty list on each call, as a shadow has no content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            return contentElements;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public Shadow Clone()
        {
            Shadow shadow = new Shadow();
            shadow.show = this.show;
            shadow.id = this.id;
            shadow.on = this.on;
            shadow.matrix = this.matrix;
            shadow.opacity = this.opacity;
            shadow.origin = this.origin;
            shadow.color1 = this.color1;
            shadow.offset1 = this.offset1;
            shadow.color2 = this.color2;
            shadow.offset2 = this.offset2;
            shadow.type = this.type;

            return shadow;
        }

        /// <summary>
        /// Explicit interface versions all return the typed Clone, so callers holding only an
        /// interface still get a full copy.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        IShapeElement IShapeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes come out in a fixed order whatever the input order; with on true and color1
        /// set to red the result is a tag with on="t" and color="red", self-closed.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            // Only null is skipped, so an empty string still writes an empty id attribute; the
            // same holds for each string field below, each passed through
            // Util.EncodeEscapeCharacters.
            if (id != null)
            {
                outerXml = outerXml + " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (on)
            {
                outerXml = outerXml + " on=\"t\"";
            }

            if (type != ShadowType.None)
            {
                outerXml = outerXml + " type=\"" + EnumParser.ToString(type) + "\"";
            }

            if (show)
            {
                outerXml = outerXml + " obscured=\"t\"";
            }

            if (color1 != null)
            {
                outerXml = outerXml + " color=\"" + Util.EncodeEscapeCharacters(color1) + "\"";
            }

            if (opacity != null)
            {
                outerXml = outerXml + " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
            }

            if (offset1 != null)
            {
                outerXml = outerXml + " offset=\"" + Util.EncodeEscapeCharacters(offset1) + "\"";
            }

            if (color2 != null)
            {
                outerXml = outerXml + " color2=\"" + Util.EncodeEscapeCharacters(color2) + "\"";
            }

            if (offset2 != null)
            {
                outerXml = outerXml + " offset2=\"" + Util.EncodeEscapeCharacters(offset2) + "\"";
            }

            if (origin != null)
            {
                outerXml = outerXml + " origin=\"" + Util.EncodeEscapeCharacters(origin) + "\"";
            }

            if (matrix != null)
            {
                outerXml = outerXml + " matrix=\"" + Util.EncodeEscapeCharacters(matrix) + "\"";
            }

            return "<v:shadow" + outerXml + " />";
        }

        /// <summary>
        /// Read from and written to the color attribute; SecondaryColor uses color2.
        /// </summary>
        public string PrimaryColor
        {
            get { return color1; }
            set { color1 = value; }
        }

        public string SecondaryColor
        {
            get { return color2; }
            set { color2 = value; }
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public string Matrix
        {
            get { return matrix; }
            set { matrix = value; }
        }

        /// <summary>
        /// Backed by the obscured flag; setting it true makes ToString write obscured="t".
        /// </summary>
        public bool IsTransparent
        {
            get { return show; }
            set { show = value; }
        }

        public string PrimaryOffset
        {
            get { return offset1; }
            set { offset1 = value; }
        }

        public string SecondaryOffset
        {
            get { return offset2; }
            set { offset2 = value; }
        }

        /// <summary>
        /// Backed by the on flag; false omits the on attribute entirely.
        /// </summary>
        public bool Display
        {
            get { return on; }
            set { on = value; }
        }

        public string Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        public string Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        public ShadowType Type
        {
            get { return type; }
            set { type = value; }
        }       
    }
}
