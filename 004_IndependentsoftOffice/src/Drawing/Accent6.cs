/*
 * Reads and writes the DrawingML accent6 element, a wrapper around at most one color choice kept
 * in the colorChoice field inherited from Color. The reader constructor walks the element with
 * Parse, handing each recognized color child to its color class, and stops at the wrapper's own
 * end. Clone and ToString both work from that single stored choice, copying it or writing it back
 * inside an a:accent6 pair.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the accent color of the chart color scheme.
    /// </summary>
    public class Accent6 : Color
    {
        /// <summary>
        /// Initializes a new instance of the Accent6 class.
        /// </summary>
        public Accent6()
        {

        }

        internal Accent6(InternalXmlReader reader)
        {
            // Parse expects the reader to sit on the accent6 element itself; for a self-closing
            // <a:accent6/> the end test succeeds on the first pass and colorChoice stays null.
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "accent6";

            while (true)
            {
                // Six color forms are matched by local name plus the DrawingML namespace, and each
                // constructor is handed the reader to read its element. If several appear, each
                // assignment replaces the last, so only the final one is kept. Unrecognized
                // children are stepped over by Read.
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

                // Both end tests are needed: EndElement closes a wrapper that has content, while
                // IsEmptyElement covers the self-closing form, which never yields a separate end
                // node.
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
        public Accent6 Clone()
        {
            Accent6 clone = new Accent6();

            // A null choice stays null in the copy; otherwise the copy gets the result of
            // CloneColorChoice rather than this instance's reference.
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
            string xml = "<a:accent6>";

            // With no color the result is the bare pair <a:accent6></a:accent6>. The fixed a
            // prefix is written without a namespace declaration, so the surrounding XML has to
            // bind it.
            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:accent6>";

            return xml;
        }
    }
}
