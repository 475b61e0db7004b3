/*
 * Models a glow element: a radius plus a color. Parse turns the rad attribute into a Unit, then
 * keeps the last of six color element kinds found in the content, stopping at the closing glow
 * tag. Clone copies both fields when they are present. ToString writes an a:glow string, giving
 * the radius through ToEnglishMetricUnit.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class GlowEffect
    {
        /// <summary>
        /// Holds whichever concrete color Parse built or the caller assigned. It stays null if no
        /// color element was seen.
        /// </summary>
        private ColorChoice colorChoice;
        /// <summary>
        /// Null means no rad attribute was read, and then ToString writes none.
        /// </summary>
        private Unit radius;

        /// <summary>
        /// Constructor
        /// </summary>
        public GlowEffect()
        {
        }

        /// <summary>
        /// Parse reads rad from the current node, so the reader must be on the glow start tag.
        /// </summary>
        internal GlowEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "glow";

            // The raw rad text goes to the Unit constructor, which does its own parsing. A missing
            // or empty attribute leaves radius null.
            string sizeValue = reader.XmlReader.GetAttribute("rad");

            if (sizeValue != null && sizeValue.Length > 0)
            {
                radius = new Unit(sizeValue);
            }

            // Each pass hands a color element to its parser, tests for the end of glow, then reads
            // one node. Repeated colors overwrite each other.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

                // Stops on the glow end tag, or in the first pass for a self-closing <a:glow
                // rad="..."/>.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies GlowEffect structure.
        /// </summary>
        /// <returns>Returns copy of GlowEffect</returns>
        public GlowEffect Clone()
        {
            // Both the color and the Unit are cloned, so the copy does not share either object
            // with this instance.
            GlowEffect softEdgeEffect = new GlowEffect();

            if (colorChoice != null)
            {
                softEdgeEffect.colorChoice = colorChoice.CloneColorChoice();
            }

            if (radius != null)
            {
                softEdgeEffect.radius = radius.Clone();
            }

            return softEdgeEffect;
        }

        /// <summary>
        /// Returns the XML representation of GlowEffect.
        /// </summary>
        /// <returns>Returns the XML representation of GlowEffect</returns>
        public override string ToString()
        {
            string radiusXml = "";

            // Example: with radius null the output is <a:glow> followed by any color. Otherwise a
            // rad attribute with the value from ToEnglishMetricUnit comes first.
            if (radius != null)
            {
                radiusXml = " rad=\"" + radius.ToEnglishMetricUnit().ToString() + "\"";
            }

            string returnValue = "<a:glow" + radiusXml + ">";

            if (colorChoice != null)
            {
                returnValue += colorChoice.ToString();
            }

            returnValue += "</a:glow>";

            return returnValue;
        }
       
        /// <summary>
        /// Gets or sets the color choice.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get { return colorChoice; }
            set { colorChoice = value; }
        }

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        public Unit Radius
        {
            get { return radius; }
            // The Unit is stored without copying, so later changes to it show up in the ToString
            // output. Null removes the rad attribute.
            set { radius = value; }
        }
    }
}
