/*
 * Reads and writes the DrawingML lum element, which carries an optional brightness and an optional
 * contrast as integers. The reader constructor takes both attributes from the reader's current
 * element and then moves forward to that element's end. ToString writes the element back and
 * leaves out any value still at the int.MinValue marker. Clone copies both values into a new
 * instance.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class LuminanceEffect
	{
        /// <summary>
        /// int.MinValue marks a value that is not set, and ToString omits any field still holding
        /// it. Assigning int.MinValue through the property therefore removes the attribute from the
        /// output.
        /// </summary>
        private int brightness = int.MinValue;
        private int contrast = int.MinValue;

		public LuminanceEffect()
		{
		}

        internal LuminanceEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }      
        
        private void Parse(InternalXmlReader reader)
        {
            string elementName1 = "lum";

            string brightnessAttribute = reader.XmlReader.GetAttribute("bright");
            string contrastAttribute = reader.XmlReader.GetAttribute("contrast");

            // A missing or empty attribute keeps the marker. Text that is not an integer makes
            // int.Parse throw.
            if (brightnessAttribute != null && brightnessAttribute.Length > 0)
            {
                this.brightness = int.Parse(brightnessAttribute);
            }

            if (contrastAttribute != null && contrastAttribute.Length > 0)
            {
                this.contrast = int.Parse(contrastAttribute);
            }

            // Reads forward until the reader sits on the closing lum tag in the DrawingML
            // namespace, or on lum itself when it is self-closing. The reader is left on that
            // node, not past it.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName1 && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public LuminanceEffect Clone()
        {
            LuminanceEffect luminanceEffect = new LuminanceEffect();
            luminanceEffect.brightness = this.brightness;
            luminanceEffect.contrast = this.contrast;

            return luminanceEffect;
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: brightness 20000 with contrast unset gives <a:lum bright="20000"/>. With
            // neither value set the result is <a:lum/>.
            if (brightness > int.MinValue)
            {
                attributes += " bright=\"" + this.brightness.ToString() + "\"";
            }

            if (contrast > int.MinValue)
            {
                attributes += " contrast=\"" + this.contrast.ToString() + "\"";
            }

            return "<a:lum" + attributes + "/>";
        }

        public int Brightness
        {
            get
            {
                return brightness;
            }
            set
            {
                brightness = value;
            }
        }

        public int Contrast
        {
            get
            {
                return contrast;
            }
            set
            {
                contrast = value;
            }
        }
	}
}
