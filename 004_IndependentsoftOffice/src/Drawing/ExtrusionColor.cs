/*
 * Reads and writes the extrusionClr element, whose only content is one color choice held in the
 * colorChoice field inherited from Color. The internal constructor fills that field from the
 * reader. Clone copies it through CloneColorChoice, and ToString wraps the choice's own markup in
 * the element's tags.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents Extrusion color.
    /// </summary>
    public class ExtrusionColor : Color
    {
        /// <summary>
        /// Initializes a new instance of the ExtrusionColor class.
        /// </summary>
        public ExtrusionColor()
        {
        }

        /// <summary>
        /// The reader must be on extrusionClr. Parse leaves it on the closing tag, or on the
        /// element itself when it is self-closing.
        /// </summary>
        internal ExtrusionColor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "extrusionClr";

            // Each recognised color child replaces colorChoice, so when several appear the last
            // one wins. Read steps over any other node.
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
                    // scrgbClr maps to RgbColor, and srgbClr below maps to RgbHexColor.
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

                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        public ExtrusionColor Clone()
        {
            ExtrusionColor value = new ExtrusionColor();

            if (colorChoice != null)
            {
                // Copies the choice through CloneColorChoice instead of sharing the instance; with
                // no color, the clone stays empty as well.
                value.colorChoice = colorChoice.CloneColorChoice();
            }

            return value;
        }

        /// <summary>
        /// Returns drawingML content as string.
        /// </summary>
        public override string ToString()
        {
            string extrusionColorTag = "<a:extrusionClr>";

            // With no color the element is still written, as an empty open-close pair.
            if (colorChoice != null)
            {
                extrusionColorTag += colorChoice.ToString();
            }

            extrusionColorTag += "</a:extrusionClr>";

            return extrusionColorTag;
        }
    }
}
