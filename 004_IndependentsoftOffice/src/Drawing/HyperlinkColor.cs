/*
 * Holds the hlink color as a wrapper around one ColorChoice. Parse picks the color type from the
 * child element name, Clone deep-copies it, and ToString writes it back inside an hlink element.
 * The colorChoice field is inherited, and null means no color was found or set.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the color to be used for a hyperlink.
    /// </summary>
    public class HyperlinkColor : Color
    {
        /// <summary>
        /// Initializes a new instance of the HyperlinkColor class.
        /// </summary>       
        public HyperlinkColor()
        {

        }

        /// <summary>
        /// The reader must be on the hlink start element. On return it sits on the closing tag, or
        /// on the empty element.
        /// </summary>
        internal HyperlinkColor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "hlink";
            
            while (true)
            {
                // Each color constructor receives the reader and works through its own element, as
                // HslColor.Parse does for hslClr. If several color elements appear, each
                // assignment replaces the previous one, so only the last is kept.
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new HslColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new PresetColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new SchemeColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new RgbColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new RgbHexColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new SystemColor(reader);
                    }
                }

                // An empty hlink element stops the loop on the first pass and leaves colorChoice
                // null.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this HyperlinkColor object.
        /// </summary>
        /// <returns>Returns a copy of this object.</returns>

        public HyperlinkColor Clone()
        {
            HyperlinkColor clone = new HyperlinkColor();
            
            // A null color stays null in the copy; otherwise CloneColorChoice returns a new object
            // of the same concrete type.
            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.CloneColorChoice();
            }

            return clone;
        }


        /// <summary>
        /// Gets xml as string.
        /// </summary>
        /// <returns>A string.</returns>

        public override string ToString()
        {
            // With no color this still writes <a:hlink></a:hlink>.
            string xml = "<a:hlink>";

            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:hlink>";

            return xml;
        }
    }
}
