/*
 * Reads and writes the lt1 entry of a color map, which holds one color choice in the colorChoice
 * field inherited from Color. Parse starts on the lt1 start tag and walks nodes until the lt1 end
 * tag or an empty lt1. For each of the six recognised color child names it builds the matching
 * color type, and if several appear the last one read replaces the earlier ones. Clone copies the
 * choice through CloneColorChoice, and ToString wraps whatever color is set in a:lt1 tags.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the Text Primary Light color within the clrMap element
    /// </summary>
    public class Light1 : Color
    {
        /// <summary>
        /// Creates a new Light1 instance
        /// </summary>
        public Light1()
        { 
        }

        /// <summary>
        /// Used by parsing code; the reader must be positioned on the lt1 start tag.
        /// </summary>
        internal Light1(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "lt1";

            // Unrecognised children get no handling of their own: the walk steps through their
            // nodes until the lt1 end test matches.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

                // Tested after the color checks, so a self-closing lt1 ends the loop on the first
                // pass and leaves colorChoice null.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this Light1
        /// </summary>
        /// <returns>A copy of this Light1</returns>
        public Light1 Clone()
        {
            Light1 clone = new Light1();

            // A null choice stays null in the copy; otherwise the copy gets its own color object.
            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.CloneColorChoice();
            }

            return clone;
        }

        /// <summary>
        /// With no color set, the output is an empty lt1 start and end pair.
        /// </summary>
        public override string ToString()
        {
            string retval = "<a:lt1>";

            if (colorChoice != null)
            {
                retval += colorChoice.ToString();
            }

            retval += "</a:lt1>";

            return retval;
        }
    }
}
