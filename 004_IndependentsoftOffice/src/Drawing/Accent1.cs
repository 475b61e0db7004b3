/*
 * Reads and writes the first accent color slot of DrawingML markup. The reader constructor walks
 * the nodes inside an accent1 element and keeps one child color, Clone builds a new instance from
 * it, and ToString writes the element back as text. The inherited colorChoice field is the only
 * state, and it stays null when no recognized color child is found.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// As the first accent color, this color is typically used most frequently across graphical elements in a document (excluding hyperlinks).
    /// </summary>
    public class Accent1 : Color
    {
        /// <summary>
        /// As the first accent color, this color is typically used most frequently across graphical elements in a document (excluding hyperlinks).
        /// </summary>
        public Accent1()
        {
        }

        /// <summary>
        /// Expects the reader to be on the accent1 start element; on return it rests on the
        /// matching end tag, or on the element itself when it is self-closing.
        /// </summary>
        internal Accent1(InternalXmlReader reader) 
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "accent1";

            while (true)
            {
                // Each color kind is matched by local name and the DrawingML namespace, and the
                // chosen type reads its own element from the shared reader. If several colors
                // appear, each assignment replaces the previous one, so the last is kept.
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

                // Accepting an empty element here makes <a:accent1/> stop on the first pass with
                // no color, instead of reading on into sibling nodes.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public Accent1 Clone()
        {
            Accent1 accent1 = new Accent1();

            if (colorChoice != null)
            {
                // The clone receives what CloneColorChoice returns rather than this instance's own
                // reference; with no color, the clone's color stays null.
                accent1.colorChoice = colorChoice.CloneColorChoice();
            }

            return accent1;
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>

        public override string ToString()
        {
            // The a prefix is not declared here, so the text is only well-formed inside markup
            // that binds a to the DrawingML namespace. With no color the result is
            // <a:accent1></a:accent1>.
            string xml = "<a:accent1>";

            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:accent1>";

            return xml;
        }
    }
}
