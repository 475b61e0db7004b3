using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Defines an effect that will increase or decrease the brightness and contrast of this shape.
    /// </summary>
	public class LuminanceEffect
	{
        /// <summary>
        /// Each value uses int.MinValue as its own "not set" marker. Brightness and contrast can be
        /// set or left unset independently.
        /// </summary>
        private int brightness = int.MinValue;
        private int contrast = int.MinValue;

        /// <summary>
        /// Creates a new instance of the LuminanceEffect class.
        /// </summary>
        public LuminanceEffect()
		{
		}

        internal LuminanceEffect(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
            string bright = reader.Reader.GetAttribute("bright");

            if(bright != null && bright.Length > 0)
            {
                // A non-integer or out-of-range attribute makes int.Parse throw, so parsing does
                // not finish.
                brightness = int.Parse(bright);
            }

            string cont = reader.Reader.GetAttribute("contrast");

            if(cont != null && cont.Length > 0)
            {
                contrast = int.Parse(cont);
            }

            while(!reader.Reader.EOF)
            {
				// This element shares the local name lum with Luminance. The loop stops on its end
				// or self-closing tag in the main drawing namespace.
				if(reader.Reader.LocalName == "lum" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
					break;
                }

                reader.Reader.Read();
			}
		}

        /// <summary>
        /// Creates a copy of the current LuminanceEffect object.
        /// </summary>
        /// <returns>A new LuminanceEffect object that is a copy of the current instance.</returns>
        public LuminanceEffect Clone()
        {
            LuminanceEffect luminanceEffect = new LuminanceEffect();
            luminanceEffect.brightness = brightness;
            luminanceEffect.contrast = contrast;

            return luminanceEffect;
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        /// <returns>A String that represents the current Object.</returns>
        public override string ToString()
        {
            string attributes = "";

            // Each attribute is written only when its value is above int.MinValue. A value of
            // int.MinValue set through the property is therefore left out.
            if (brightness > int.MinValue)
            {
                attributes = attributes + " bright=\"" + brightness.ToString() + "\"";
            }

            if (contrast > int.MinValue)
            {
                attributes = attributes + " contrast=\"" + contrast.ToString() + "\"";
            }

            return "<a:lum" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets specifies the new brightness level for this image.
        /// </summary>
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

        /// <summary>
        /// Gets or sets specifies the new contrast level for this image.
        /// </summary>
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
