/*
 * Holds a DrawingML glow effect: an optional radius from the rad attribute and one optional color
 * choice. Parsing reads rad first, then walks child nodes until the closing glow tag and keeps the
 * last recognised color element. Clone deep-copies both parts, and ToString rebuilds a glow
 * element from them, leaving out whatever is null.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class GlowEffect
    {
        /// <summary>
        /// Null when no color child was read or set; ToString then writes no color.
        /// </summary>
        private ColorChoice colorChoice;
        /// <summary>
        /// Null when rad is missing or empty; ToString then omits the attribute.
        /// </summary>
        private Unit radius;

        public GlowEffect()
        {
        }

        internal GlowEffect(XmlReader reader)
        {
            ParseAttributes(reader);
        }

        private void ParseAttributes(XmlReader reader)
        {
            // Attributes must be read while the reader still sits on the glow start tag, before
            // the loop's Read calls move it away.
            string attribute = reader.GetAttribute("rad");

            if (attribute != null)
            {
                // An empty rad string is treated like an absent one, so radius stays null and Unit
                // is never given empty text.
                if (attribute.Length > 0)
                {
                    radius = new Unit(attribute);
                }
            }

            while (true)
            {
                // Each color branch constructs only on a start element, so end tags with these
                // color names fall through to the exit check and Read.
                if (reader.LocalName == "hslClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new HslColor(reader);
                    }
                }
                else if (reader.LocalName == "prstClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new PresetColor(reader);
                    }
                }
                else if (reader.LocalName == "schemeClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new SchemeColor(reader);
                    }
                }
                else if (reader.LocalName == "scrgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new RgbColor(reader);
                    }
                }
                else if (reader.LocalName == "srgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new RgbHexColor(reader);
                    }
                }
                else if (reader.LocalName == "sysClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.IsStartElement())
                    {
                        colorChoice = new SystemColor(reader);
                    }
                }

                // An empty <glow/> or a closing glow tag stops the loop, and the reader is left on
                // that node for the caller.
                if (reader.LocalName == "glow" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }


        public GlowEffect Clone()
        {
            GlowEffect clone = new GlowEffect();

            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.Clone();
            }
            if (radius != null)
            {
                clone.radius = radius.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            // The string is built by concatenation, and the color's own ToString output is
            // inserted unchanged.
            string xml = "<glow xmlns=\"\"";

            if (radius != null)
            {
                // rad is added only when a radius is set, as the string form of its English Metric
                // Unit value.
                xml = xml + " rad=\"" + radius.ToEnglishMetricUnit().ToString() + "\"";
            }

            xml = xml + ">";

            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</glow>";

            return xml;
        }

        /// <summary>
        /// Setting null removes the color from the output of ToString and from clones.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get { return colorChoice; }
            set { colorChoice = value; }
        }


        /// <summary>
        /// Setting null drops the rad attribute from ToString output.
        /// </summary>
        public Unit Radius
        {
            get { return radius; }
            set { radius = value; }
        }
    }
}
