/*
 * Reads and writes a DrawingML effectRef element: an optional idx attribute held as an integer,
 * plus at most one color child stored as the ColorChoice subclass that matches the child element.
 * The internal constructor parses from an InternalXmlReader positioned on the element, Clone makes
 * a copy, and ToString rebuilds the XML with the a: prefix.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class EffectReference
    {
        private ColorChoice colorChoice;
        /// <summary>
        /// -1 marks the index as unset; ToString writes idx only for values above -1, so an index
        /// of 0 is still written.
        /// </summary>
        private int styleMatrixIndex = -1;

        public EffectReference()
        {           
        }

        internal EffectReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "effectRef";           
            // A missing or empty idx leaves the index at -1; a non-numeric value makes int.Parse
            // throw a FormatException and parsing stops there.
            string attribute = reader.XmlReader.GetAttribute("idx");            
                        
            if (attribute != null && attribute.Length > 0)
            {              
                styleMatrixIndex = int.Parse(attribute);
            }
            
            // Walks node by node from the effectRef start tag to its close; when several color
            // children appear, each one replaces the previous, so the last one wins.
            while (true)
            {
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

                // Both a self-closing effectRef and its end tag stop the loop, leaving the reader
                // on that node rather than past it; this check also runs right after a color child
                // has been parsed.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public EffectReference Clone()
        {
            EffectReference effectReference = new EffectReference();

            if (colorChoice != null)
            {
                // A null color stays null in the copy; otherwise the copy gets whatever
                // CloneColorChoice returns.
                effectReference.colorChoice = colorChoice.CloneColorChoice();
            }
            
            effectReference.styleMatrixIndex = styleMatrixIndex;
            
            return effectReference;
        }

        public override string ToString()
        { 
            string attributes = "";

            if (styleMatrixIndex > -1)
            {
                // Example: index 3 gives <a:effectRef idx="3">; the element is always written with
                // a separate end tag, even when there is no color.
                attributes += " idx=\"" + styleMatrixIndex.ToString() + "\"";
            }

            string xml = "<a:effectRef" + attributes + ">";

            if (colorChoice != null)
            { 
                xml += colorChoice.ToString();
            }

            xml += "</a:effectRef>";
            return xml;
        }

        public ColorChoice ColorChoice
        {
            get { return colorChoice; }
            set { colorChoice = value; }
        }

        public int StyleMatrixIndex
        { 
            get { return styleMatrixIndex; }
            set { styleMatrixIndex = value; }
        }
    }
}
