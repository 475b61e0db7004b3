/*
 * Represents a DrawingML lum color transform holding a single integer val. The value is read from
 * the element's attribute and written back as a self-closing lum element, and Clone2 lets it be
 * copied through the ColorTransform base type.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Brightness value of a color.
    /// </summary>
    public class Luminance : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks an unset value. Every other integer, negatives included, is written
        /// by ToString, so int.MinValue itself can never be written out.
        /// </summary>
        private int value = int.MinValue;

        public Luminance()
        {
        }

        internal Luminance(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string val = reader.Reader.GetAttribute("val");

            if (val != null && val.Length > 0)
            {
                // int.Parse throws for text that is not an integer or is out of the 32-bit range.
                value = int.Parse(val);
            }

            while (!reader.Reader.EOF)
            {
                // Stops at the end of lum or on an empty lum, passing over any children.
                if (reader.Reader.LocalName == "lum" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Copies current object (Deep Copy).
        /// </summary>
        /// <returns>New Luminance object.</returns>
        public Luminance Clone()
        {
            Luminance luminance = new Luminance();
            luminance.value = value;

            return luminance;
        }

        internal override ColorTransform Clone2()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if (value > int.MinValue)
            {
                attributes = attributes + " val=\"" + value.ToString() + "\"";
            }

            return "<a:lum" + attributes + "/>";
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
