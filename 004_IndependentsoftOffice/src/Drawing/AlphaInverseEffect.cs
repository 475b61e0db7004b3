/*
 * Holds the DrawingML alphaInv effect, which wraps at most one color choice. The reader
 * constructor runs Parse, which scans forward from the alphaInv element, builds a color object for
 * each recognized color child, and stops at the matching alphaInv end. The ColorChoice property,
 * Clone and ToString all share that one colorChoice field, so a value read from XML can be
 * replaced in code and then written back out as an a:alphaInv element.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the inverse of the alpha values in the element’s outline.
    /// </summary>
    public class AlphaInverseEffect
    {
        /// <summary>
        /// Null means no color child was read or set; ToString and Clone both check for it.
        /// </summary>
        ColorChoice colorChoice;

        /// <summary>
        /// Returns or sets the inverse of the alpha values in the element’s outline.
        /// </summary>
        public ColorChoice ColorChoice
        {
            get
            {
                return colorChoice;
            }
            set
            {
                colorChoice = value;
            }
        }
        /// <summary>
        /// Initializes a new instance of the AlphaInverseEffect class.
        /// </summary>
        public AlphaInverseEffect()
        {

        }

        internal AlphaInverseEffect(InternalXmlReader reader)
        {
            // The reader is expected to be on the alphaInv element when this runs; Parse leaves it
            // on that element's end, or on the element itself when it is self-closing.
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "alphaInv";

            while (true)
            {
                // The if/else chain tries hslClr, prstClr, schemeClr, scrgbClr, srgbClr and sysClr
                // in turn, and each needs the DrawingML namespace and a start tag. A later color
                // child overwrites an earlier one, so with two children only the second survives.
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

                // This check runs even after a color was just parsed, so the loop can stop in the
                // same pass; an empty <a:alphaInv/> matches through IsEmptyElement on the very
                // first pass.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance. 
        /// </summary>
        public AlphaInverseEffect Clone()
        {
            AlphaInverseEffect clone = new AlphaInverseEffect();

            // The copy is built with the public constructor, and its color comes from
            // CloneColorChoice when one is set, not from the same reference.
            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.CloneColorChoice();
            }

            return clone;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string xml = "<a:alphaInv>";

            // With no color the output is <a:alphaInv></a:alphaInv>; otherwise the color's own
            // ToString output goes between the tags.
            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:alphaInv>";

            return xml;
        }
    }
}
