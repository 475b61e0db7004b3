/*
 * Reads and writes the third accent color slot of DrawingML markup. Parsing from a reader picks up
 * one color child of an accent3 element, Clone creates a fresh instance carrying that color, and
 * ToString turns the element back into text. All state sits in the inherited colorChoice field,
 * which is null when no supported color child was read.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// As the third accent color, this color is typically used most frequently across graphical elements behind the second accent color in a document.
    /// </summary>
    public class Accent3 : Color
    {
        /// <summary>
        /// As the third accent color, this color is typically used most frequently across graphical elements behind the second accent color in a document.
        /// </summary>
        public Accent3()
        {
        }

        /// <summary>
        /// The reader has to be positioned on the accent3 start element; afterwards it sits on the
        /// end tag, or on the same element when it was written as self-closing.
        /// </summary>
        internal Accent3(InternalXmlReader reader) 
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "accent3";

            while (true)
            {
                // A color child counts only when its local name is one of the six below and its
                // namespace is DrawingML; the matched type reads its element from the shared
                // reader. With repeated colors, the last one read replaces the others.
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

                // Checking IsEmptyElement makes a self-closing <a:accent3/> finish on the first
                // pass, with no color set and nothing past it consumed.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public Accent3 Clone()
        {
            Accent3 accent3 = new Accent3();

            if (colorChoice != null)
            {
                // What CloneColorChoice returns is stored in the clone, so the two instances do
                // not hold the same reference; without a color the clone keeps null.
                accent3.colorChoice = colorChoice.CloneColorChoice();
            }

            return accent3;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>

        public override string ToString()
        {
            // The a prefix is left undeclared, so the output needs an enclosing element that binds
            // a to the DrawingML namespace. An empty instance gives <a:accent4>-style empty pair
            // <a:accent3></a:accent3>.
            string xml = "<a:accent3>";

            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:accent3>";

            return xml;
        }
    }
}
