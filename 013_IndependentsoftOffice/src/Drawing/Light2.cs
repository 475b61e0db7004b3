/*
 * Holds the color that a theme color scheme maps to its lt2 slot, stored in the color choice field
 * inherited from Color. The internal constructor reads that choice from an XmlReader on the lt2
 * element. Clone copies it through the choice's own Clone, and ToString emits it inside an a:lt2
 * element, so the parsed color child is written back out.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a mapping for color scheme in Office theme.
    /// </summary>
    public class Light2 : Color
    {
        /// <summary>
        /// Creates a new Light2 instance.
        /// </summary>
        public Light2()
        {
        }


        /// <summary>
        /// Expects the reader on the lt2 element and leaves it on the closing or empty lt2 node, or
        /// at end of input.
        /// </summary>
        internal Light2(XmlReader reader)
        {
            LoadFromXml(reader);
        }

        private void LoadFromXml(XmlReader reader)
        {
            // Children match only when both local name and this DrawingML namespace agree.
            string namespaceUri = "http://schemas.openxmlformats.org/drawingml/2006/main";

            // Checking before the first Read lets an empty lt2 element stop the loop immediately,
            // leaving the choice null.
            do
            {
                if (reader.LocalName == "hslClr" && reader.NamespaceURI == namespaceUri && reader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                    // Continue goes to the Read condition, so the reader moves on after each color
                    // child; a later color child replaces an earlier one.
                    continue;
                }

                if (reader.LocalName == "prstClr" && reader.NamespaceURI == namespaceUri && reader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                    continue;
                }

                if (reader.LocalName == "schemeClr" && reader.NamespaceURI == namespaceUri && reader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                    continue;
                }

                if (reader.LocalName == "scrgbClr" && reader.NamespaceURI == namespaceUri && reader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                    continue;
                }

                if (reader.LocalName == "srgbClr" && reader.NamespaceURI == namespaceUri && reader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                    continue;
                }

                if (reader.LocalName == "sysClr" && reader.NamespaceURI == namespaceUri && reader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                    continue;
                }

                // Besides this break, the loop ends when Read reports end of input.
                if (reader.LocalName == "lt2" && reader.NamespaceURI == namespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
            }
            while (reader.Read());
        }

        /// <summary>
        /// Creates a copy of the Light2 instance.
        /// </summary>
        /// <returns>Returns a copy of the Light2 instance.</returns>           
        public Light2 Clone()
        {
            Light2 light2 = new Light2();

            // A null choice is left null in the copy.
            if (colorChoice != null)
            {
                light2.colorChoice = colorChoice.Clone();
            }

            return light2;
        }

        /// <summary>
        /// Returns a string that represents the current Light2 instance.
        /// </summary>
        /// <returns>Returns a string that represents the current Light2 instance.</returns>
        public override string ToString()
        {
            string xml = "<a:lt2>";

            // With no color set, the output is just the opening and closing a:lt2 tags.
            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:lt2>";

            return xml;
        }
    }
}
