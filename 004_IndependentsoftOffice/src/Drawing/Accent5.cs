/*
 * Reads and writes the fifth accent color slot of DrawingML markup. Its reader constructor looks
 * through an accent5 element for one color child, Clone builds another instance holding that
 * color, and ToString writes the element out. State lives only in the inherited colorChoice field,
 * which stays null if no supported color child is present.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// As the fifth accent color, this color is typically used most frequently across graphical elements behind the fourth accent color in a document.
    /// </summary>
    public class Accent5 : Color
    {
        /// <summary>
        /// As the fifth accent color, this color is typically used most frequently across graphical elements behind the fourth accent color in a document.
        /// </summary>
        public Accent5()
        {
        }

        /// <summary>
        /// The reader must start on the accent5 start element and ends on the matching end tag, or
        /// on the element itself in the self-closing case.
        /// </summary>
        internal Accent5(InternalXmlReader reader) 
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "accent5";

            while (true)
            {
                // Each branch matches one color kind by local name within the DrawingML namespace
                // and hands the reader to that type to read its element. When more than one color
                // is present, the last replaces the earlier ones.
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

                // The IsEmptyElement condition stops a self-closing <a:accent5/> on the first
                // pass, before any sibling node is read, with no color stored.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public Accent5 Clone()
        {
            Accent5 accent5 = new Accent5();

            if (colorChoice != null)
            {
                // The clone holds the value returned by CloneColorChoice instead of a shared
                // reference; if there is no color, the clone has none either.
                accent5.colorChoice = colorChoice.CloneColorChoice();
            }

            return accent5;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>

        public override string ToString()
        {
            // The a prefix is assumed to be declared by an enclosing element bound to DrawingML.
            // An instance with no color serializes as <a:accent5></a:accent5>.
            string xml = "<a:accent5>";

            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:accent5>";

            return xml;
        }
    }
}
