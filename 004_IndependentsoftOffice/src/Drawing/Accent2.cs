/*
 * Reads and writes the second accent color slot of DrawingML markup. The reader constructor scans
 * the nodes inside an accent2 element for one color child, Clone makes a new instance from that
 * color, and ToString serializes the element. The inherited colorChoice field holds the only state
 * and remains null when the element has no recognized color child.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// As the second accent color, this color is typically used most frequently across graphical elements behind the first accent color in a document.
    /// </summary>
    public class Accent2 : Color
    {
        /// <summary>
        /// As the second accent color, this color is typically used most frequently across graphical elements behind the first accent color in a document.
        /// </summary>
        public Accent2()
        {
        }

        /// <summary>
        /// Must be called with the reader on the accent2 start element; it returns with the reader
        /// on the closing tag, or still on the element when that element is self-closing.
        /// </summary>
        internal Accent2(InternalXmlReader reader) 
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "accent2";

            while (true)
            {
                // Only the six listed local names in the DrawingML namespace are recognized; each
                // color type consumes its own element through the same reader. A later color child
                // overwrites an earlier one, so only the last survives.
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

                // The IsEmptyElement test lets a self-closing <a:accent2/> end the loop at once,
                // leaving colorChoice null and the following siblings unread.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }


        public Accent2 Clone()
        {
            Accent2 accent2 = new Accent2();

            if (colorChoice != null)
            {
                // The clone takes the result of CloneColorChoice instead of sharing this object's
                // reference; a null color is left null in the clone.
                accent2.colorChoice = colorChoice.CloneColorChoice();
            }

            return accent2;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>

        public override string ToString()
        {
            // No namespace declaration is written, so the a prefix must be bound to DrawingML by
            // an enclosing element. An instance without a color yields <a:accent2></a:accent2>.
            string xml = "<a:accent2>";

            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:accent2>";

            return xml;
        }
    }
}
