/*
 * Represents the alphaInv effect, whose only content is one color of six possible kinds. The
 * reader constructor walks the element's children and builds the matching color object. Clone
 * copies that color through its own Clone, and ToString nests the color's XML inside a:alphaInv
 * tags. Unlike the accent classes, it keeps its own ColorChoice field and exposes it through a
 * settable property.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class AlphaInverseEffect
    {
        /// <summary>
        /// Null until a color child is parsed or the property is set. A null color stays null
        /// through Clone and yields an empty tag pair on output.
        /// </summary>
        private ColorChoice colorChoice;

        public AlphaInverseEffect()
        {

        }

        internal AlphaInverseEffect(XmlReader reader)
        {
            while (true)
            {
                // Each test checks the name and namespace before calling IsStartElement, so a
                // same-named element from another namespace is ignored. A later color child
                // overwrites an earlier one.
                if (reader.LocalName == "hslClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true)
                {
                    this.colorChoice = new HslColor(reader);
                }
                else if (reader.LocalName == "prstClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true)
                {
                    this.colorChoice = new PresetColor(reader);
                }
                else if (reader.LocalName == "schemeClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true)
                {
                    this.colorChoice = new SchemeColor(reader);
                }
                else if (reader.LocalName == "scrgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true)
                {
                    this.colorChoice = new RgbColor(reader);
                }
                else if (reader.LocalName == "srgbClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true)
                {
                    this.colorChoice = new RgbHexColor(reader);
                }
                else if (reader.LocalName == "sysClr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true)
                {
                    this.colorChoice = new SystemColor(reader);
                }

                // Breaks on the alphaInv end tag, or on the first pass if the element is
                // self-closing. No final Read follows, so the reader stays on that node.
                if (reader.LocalName == "alphaInv" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public AlphaInverseEffect Clone()
        {
            AlphaInverseEffect clone = new AlphaInverseEffect();

            if (this.colorChoice != null)
            {
                clone.colorChoice = this.colorChoice.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string output = "<a:alphaInv>";

            if (this.colorChoice != null)
            {
                output += this.colorChoice.ToString();
            }

            output += "</a:alphaInv>";

            return output;
        }

        public ColorChoice ColorChoice
        {
            get
            {
                return colorChoice;
            }
            // No check is made here; assigning null removes the color from later output.
            set
            {
                this.colorChoice = value;
            }
        }
    }
}
