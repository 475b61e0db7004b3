using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Defines the hue, saturation and lightness transform effect where a color preset is used as the reference color and  hue, saturation, and lightness parameters define how the reference color should be adjusted.
    /// </summary>
    public class HslEffect
    {
        /// <summary>
        /// Hue uses -1 as its unset marker, so negative hues are never written. Luminance and
        /// saturation use Int32.MinValue instead, so negative values such as -20000 are kept and
        /// written. Only Int32.MinValue itself cannot be written.
        /// </summary>
        private int hue = -1;
        private int luminance = Int32.MinValue;
        private int saturation = Int32.MinValue;

        /// <summary>
        /// Initializes a new instance of the HslEffect class.
        /// </summary>
        public HslEffect()
        {

        }

        internal HslEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The attributes are read from the current node, so the reader must be on the hsl start
        /// element. A missing or empty attribute keeps its default, and non-integer text makes
        /// Int32.Parse throw.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "hsl";
            string hue = reader.XmlReader.GetAttribute("hue");
            string luminance = reader.XmlReader.GetAttribute("lum");
            string saturation = reader.XmlReader.GetAttribute("sat");

            if (hue != null && hue.Length > 0)
            {
                this.hue = Int32.Parse(hue);
            }

            if (luminance != null && luminance.Length > 0)
            {
                this.luminance = Int32.Parse(luminance);
            }

            if (saturation != null && saturation.Length > 0)
            {
                this.saturation = Int32.Parse(saturation);
            }

            // hsl carries no children that are read here. The loop only moves the reader to the
            // closing hsl tag, or stops at once if the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this HslEffect object.
        /// </summary>
        /// <returns>Returns a copy of this object.</returns>

        public HslEffect Clone()
        {
            // All fields are value types, so copying them field by field is a full copy.
            HslEffect clone = new HslEffect();
            clone.hue = hue;
            clone.luminance = luminance;
            clone.saturation = saturation;

            return clone;
        }


        /// <summary>
        /// Gets xml as string.
        /// </summary>
        /// <returns>A string.</returns>

        public override string ToString()
        {
            string attributes = "";

            if (hue > -1)
            {
                attributes += " hue=\"" + hue.ToString() + "\"";
            }

            if (saturation > Int32.MinValue)
            {
                attributes += " sat=\"" + saturation.ToString() + "\"";
            }

            if (luminance > Int32.MinValue)
            {
                attributes += " lum=\"" + luminance.ToString() + "\"";
            }

            // The element is always self-closing. With nothing set, the output is <a:hsl/>.
            return "<a:hsl" + attributes + "/>";
        }

        /// <summary>
        /// Specifies the hue.
        /// </summary>

        public int Hue
        {
            get
            {
                return hue;
            }
            set
            {
                hue = value;
            }
        }

        /// <summary>
        /// Specifies the luminance.
        /// </summary>

        public int Luminance
        {
            get
            {
                return luminance;
            }
            set
            {
                luminance = value;
            }
        }

        /// <summary>
        /// Specifies the saturation.
        /// </summary>

        public int Saturation
        {
            get
            {
                return saturation;
            }
            set
            {
                saturation = value;
            }
        }
    }
}
