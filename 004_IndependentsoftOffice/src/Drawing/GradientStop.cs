/*
 * Represents one gs stop of a gradient stop list: a position taken from the pos attribute plus one
 * color, written back as a:gs markup. Parse picks the color class by child element name and lets
 * that class consume its own subtree. Clone copies the position and deep-copies the color through
 * CloneColorChoice.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class GradientStop
    {      
        private ColorChoice colorChoice = null;
        /// <summary>
        /// -1 means no position; ToString writes pos only when position is 0 or above.
        /// </summary>
        private int position = -1; 
        
        public GradientStop()      
        {            
        }

        internal GradientStop(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the gs start element and leaves it on the gs end tag, or on the
        /// start element if that element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qname = "gs";
            string pos = reader.XmlReader.GetAttribute("pos");
           
            if (pos != null && pos.Length > 0)
            {
                // Int32.Parse throws FormatException for non-integer text and OverflowException
                // for a value outside the int range.
                this.position = Int32.Parse(pos);
            }            

            while (true)
            {  
                // Each color branch replaces colorChoice, so when a stop holds several color
                // children only the last one read is kept.
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //hslClr    == CT_HSLColor
                {
                    this.colorChoice = new HslColor(reader);
                }

                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //prstClr    == CT_PresetColor
                {
                    this.colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //schemeClr    == CT_SchemeColor
                {
                    this.colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //scrgbClr   == CT_ScRgbColor
                {
                    // Mapping to note: scrgbClr is read as RgbColor, while srgbClr below is read
                    // as RgbHexColor.
                    this.colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //srgbClr    == CT_SRgbColor
                {
                    this.colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //sysClr     == CT_SystemColor
                {
                    this.colorChoice = new SystemColor(reader);
                }

                if (reader.XmlReader.LocalName == qname && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement  || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public GradientStop Clone()
        {
            GradientStop gradientStop = new GradientStop();

            if (colorChoice != null)
            {
                gradientStop.colorChoice = colorChoice.CloneColorChoice();
            }
            
            gradientStop.position = position;

            return gradientStop;
        }

        public override string ToString()
        {
            string gradientStop = "";

            // Example: position 0 gives pos="0", while the default -1 or any negative value set
            // through Position leaves the attribute out.
            if (position > -1)
            {
                gradientStop = gradientStop + " pos=\"" + position.ToString() + "\"";
            }                     

            string retVal = "<a:gs" + gradientStop + ">";

            // A stop without a color is written as an a:gs element with no child.
            if (colorChoice != null)
            {
                retVal = retVal + colorChoice.ToString();
            }
           
            retVal = retVal + "</a:gs>";

            return retVal;
        }

        public ColorChoice ColorChoice
        { 
            get
            {
                return colorChoice;
            }
            set
            {
                colorChoice = value;
            }
        }

        /// <summary>
        /// Any int is accepted; a negative value suppresses the pos attribute on output.
        /// </summary>
        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
    }
}
