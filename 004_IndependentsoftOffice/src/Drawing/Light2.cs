/*
 * Handles the lt2 color-map entry the same way: one inherited color choice, read from whichever of
 * six color child elements appears. Parse begins on the lt2 start tag and advances node by node
 * until the lt2 end tag or a self-closing lt2. A later color child overwrites an earlier one.
 * Clone duplicates the choice with CloneColorChoice instead of sharing it, and ToString emits the
 * color markup between a:lt2 tags.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the Background Secondary Light color within the clrMap element
    /// </summary>
    public class Light2 : Color
    {
        /// <summary>
        /// Creates a new Light2 instance
        /// </summary>
        public Light2()
        { 
        }

        /// <summary>
        /// Internal entry point for parsing; the reader is expected on the lt2 start tag.
        /// </summary>
        internal Light2(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "lt2";

            // The loop advances through every node in the subtree and reacts only to the six color
            // names and the lt2 closing condition.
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

                // Placed after the color checks, so an empty lt2 exits immediately with no color.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this Light2
        /// </summary>
        /// <returns>A copy of this Light2</returns>
        public Light2 Clone()
        {
            Light2 clone = new Light2();

            // Only a non-null choice is copied, so an unset color stays unset in the copy.
            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.CloneColorChoice();
            }

            return clone;
        }

        /// <summary>
        /// Writes the a:lt2 wrapper even when colorChoice is null, producing an element with no
        /// content.
        /// </summary>
        public override string ToString()
        {
            string retval = "<a:lt2>";

            if (colorChoice != null)
            {
                retval += colorChoice.ToString();
            }

            retval += "</a:lt2>";

            return retval;
        }
    }
}
