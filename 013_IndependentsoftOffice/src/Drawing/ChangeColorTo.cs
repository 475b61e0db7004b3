using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// The <c>Changed Color (To)</c> element to which the specified color will be changed.
    /// </summary>
    public class ChangeColorTo : Color
    {
        /// <summary>
        /// Represents the <c>Changed Color (To)</c> element to which the specified color will be changed.
        /// The color must be specified in the physical HSL, RGB, or Preset color space.
        /// </summary>
        public ChangeColorTo()
        {
        }

        internal ChangeColorTo(OpenXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the reader forward from the current node and keeps the last recognized colour
        /// child it meets. Only a start tag creates a colour, so each colour's own end tag is
        /// passed over.
        /// </summary>
        private void Parse(OpenXmlReader reader)
        {
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new HslColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "prstClr" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new PresetColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "schemeClr" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new SchemeColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new RgbColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "srgbClr" &&
                reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new RgbHexColor(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "sysClr" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        colorChoice = new SystemColor(reader);
                    }
                }

                // The loop stops at the clrTo end tag, the same element name that ToString writes.
                if (reader.XmlReader.LocalName == "clrTo" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && 
                    reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
            
                // A self-closing element has no end tag to wait for. Without this check the loop
                // would read past the element's boundary.
                if (reader.XmlReader.IsEmptyElement)
                {
                    break;
                }
			
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep-copies the colour choice through CloneColorChoice, so the copy shares no colour
        /// object with the original. A null choice stays null in the copy.
        /// </summary>
        public ChangeColorTo Clone()
        {
            ChangeColorTo changeColorTo = new ChangeColorTo();

            if (colorChoice != null)
            {
                changeColorTo.colorChoice = colorChoice.CloneColorChoice();
            }

            return changeColorTo;
        }

        /// <summary>
        /// Returns string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            // When there is no colour choice, the element is written with no child, as an empty
            // clrTo pair.
            string str = "";

            if (colorChoice != null)
            {
                str += colorChoice.ToString();
            }

            return "<a:clrTo>" + str + "</a:clrTo>";
        }
    }
}
