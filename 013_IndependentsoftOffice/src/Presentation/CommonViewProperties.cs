/*
 * Reads and writes the p:cViewPr element: a varScale flag plus optional scale and origin children.
 * The parsing constructor takes the reader on the cViewPr start tag and reads the attribute. It
 * then walks forward, handing scale and origin start tags to their own parsers, until it reaches
 * the cViewPr end tag or a self-closing cViewPr. ToString rebuilds the element from the three
 * fields, and IsEmpty recognises the output that carries nothing.
 */
using Independentsoft.Office.Drawing;
using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    public class CommonViewProperties
    {
        public CommonViewProperties()
        {
        }

        internal CommonViewProperties(InternalXmlReader parser)
        {
            Parse(parser);
        }

        private void Parse(InternalXmlReader parser)
        {
            string elementName = "cViewPr";

            // The attribute is read before the loop moves the reader, so it must come from the
            // cViewPr start tag; a missing or empty varScale leaves the flag false.
            string value = parser.XmlReader.GetAttribute("varScale");

            if (value != null && value.Length > 0)
            {
                variableScale = Independentsoft.Office.Util.ParseBoolean(value);
            }

            while (true)
            {
                // Scale and Origin take the reader at their start tag, and the end-of-element test
                // below then runs on whatever node they leave it on.
                if (parser.XmlReader.LocalName == "scale" && parser.XmlReader.NamespaceURI == Namespace.P && parser.XmlReader.IsStartElement())
                {
                    this.scale = new Scale(parser);
                }
                else if (parser.XmlReader.LocalName == "origin" && parser.XmlReader.NamespaceURI == Namespace.P && parser.XmlReader.IsStartElement())
                {
                    this.origin = new Origin(parser);
                }

                // The stop test comes after the child checks, so a self-closing cViewPr ends the
                // loop on its first pass without reading past it.
                if (parser.XmlReader.LocalName == elementName && parser.XmlReader.NamespaceURI == Namespace.P && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement))
                {
                    break;
                }

                parser.XmlReader.Read();
            }
        }

        public CommonViewProperties Clone()
        {
            CommonViewProperties commonViewProperties = new CommonViewProperties();

            if (origin != null)
            {
                commonViewProperties.origin = origin.Clone();
            }
            if (scale != null)
            {
                commonViewProperties.scale = scale.Clone();
            }

            commonViewProperties.variableScale = variableScale;

            return commonViewProperties;
        }

        public override String ToString()
        {
            string xml = "";

            // Only a true flag is written, as varScale="1"; false leaves the attribute out, which
            // matches the default the parser assumes.
            if (variableScale)
            {
                string s = "1";

                xml += "<p:cViewPr varScale=\"" + s + "\">";
            }
            else
            {
                xml += "<p:cViewPr>";
            }

            // Scale is always written before origin, whatever order they were read in.
            if (scale != null)
            {
                xml += scale.ToString();
            }
            if (origin != null)
            {
                xml += origin.ToString();
            }

            xml += "</p:cViewPr>";

            return xml;
        }

        internal static bool IsMatch(string s)
        {
            if (s == "p:cViewPr")
            {
                return true;
            }

            return false;
        }

        public Origin Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        public Scale Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public bool VariableScale
        {
            get { return variableScale; }
            set { variableScale = value; }
        }

        private Origin origin;
        private Scale scale;
        private bool variableScale = false;

        /// <summary>
        /// Common view properties that serialise to a bare p:cViewPr pair carry nothing.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == "<p:cViewPr></p:cViewPr>";
        }
    }
}
