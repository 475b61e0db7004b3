/*
 * Reads and writes the DrawingML fgClr element, which wraps one color choice. The internal
 * constructor walks the reader from the fgClr start tag to its end and keeps the color element it
 * meets in the colorChoice field from Color. Clone deep-copies that choice, and ToString writes it
 * back inside an fgClr tag in the DrawingML main namespace.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class ForegroundColor : Color
    {
        public ForegroundColor()
        {
        }


        /// <summary>
        /// Expects the reader to be on the fgClr element. On return the reader sits on the fgClr
        /// end tag, or on fgClr itself when that element is empty.
        /// </summary>
        internal ForegroundColor(XmlReader reader)
        {
            ParseAttributes(reader);
        }

        private void ParseAttributes(XmlReader reader)
        {
            // Scans until the closing fgClr. If several color elements appear, each replaces the
            // last, so the final one wins; the Read at the bottom passes over any other child.
            while (true)
            {
                // IsStartElement also moves the reader to the next content node, skipping
                // whitespace and comments, so the end check below sees that node.
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "hslClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        colorChoice = new HslColor(reader);
                    }
                    else if (reader.LocalName == "prstClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        colorChoice = new PresetColor(reader);
                    }
                    else if (reader.LocalName == "schemeClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        colorChoice = new SchemeColor(reader);
                    }
                    else if (reader.LocalName == "scrgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        colorChoice = new RgbColor(reader);
                    }
                    else if (reader.LocalName == "srgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        colorChoice = new RgbHexColor(reader);
                    }
                    else if (reader.LocalName == "sysClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                    {
                        colorChoice = new SystemColor(reader);
                    }
                }
                // An empty <fgClr/> ends the loop on the first pass and leaves colorChoice null.
                if ((reader.LocalName == "fgClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                reader.Read();
            }
        }

        /// <summary>
        /// The copy holds the color choice's own Clone, not a shared reference; a null choice stays
        /// null.
        /// </summary>
        public ForegroundColor Clone()
        {
            ForegroundColor clone = new ForegroundColor();

            if (colorChoice != null)
            {
                clone.colorChoice = colorChoice.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string xml = "<fgClr xmlns=\"http://schemas.openxmlformats.org/drawingml/2006/main\">";

            // With no color set, the output is an empty pair of fgClr tags.
            if (colorChoice != null)
            {
                xml += colorChoice.ToString();
            }

            xml += "</fgClr>";

            return xml;
        }
    }
}
