/*
 * Reads and writes the DrawingML bgClr element, which carries at most one color choice in the
 * colorChoice field it gets from Color. Parse scans from the bgClr start, builds the matching
 * color object for each known color child, and halts at bgClr's end. Clone reproduces that choice
 * in a new BackgroundColor, and ToString wraps the choice's own XML in an a:bgClr pair.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the background color of the chart color scheme.
    /// </summary>
    public class BackgroundColor : Color
    {
        /// <summary>
        /// Initializes a new instance of the BackgroundColor class.
        /// </summary>
        public BackgroundColor()
        {

        }

        internal BackgroundColor(InternalXmlReader reader)
        {
            // The reader should be positioned on the bgClr element; Parse leaves it on the closing
            // tag, or on the element itself when it is self-closing.
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "bgClr";

            while (true)
            {
                // Each branch pairs a local name in the DrawingML namespace with one color class:
                // hslClr, prstClr, schemeClr, scrgbClr, srgbClr or sysClr. Because each match
                // assigns colorChoice, a second color child overwrites the first.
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

                // The loop ends only on bgClr itself, either its EndElement or a self-closing tag;
                // end nodes of inner color elements have other names and do not stop it.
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
        public BackgroundColor Clone()
        {
            BackgroundColor clone = new BackgroundColor();

            // Without a color the clone is just a new empty BackgroundColor. With one, the clone
            // receives the value returned by CloneColorChoice.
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
            string xml = "<a:bgClr>";

            // A missing color yields <a:bgClr></a:bgClr>; a set one is written through its
            // ToString between the tags.
            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</a:bgClr>";

            return xml;
        }
    }
}
