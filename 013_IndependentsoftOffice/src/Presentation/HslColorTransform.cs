using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Represents an HSL color value stored in the attributes of the transform elements.
    /// The HSL color value is stored in the attributes as fixed-point values.
    /// The hue value is in 1/60000ths of a degree. 
    /// The saturation and luminance values are in 1/1000ths of a percent.
	/// </summary>	
	public class HslColorTransform : AnimationColorTransform
    {
        /// <summary>
        /// int.MinValue, stored as a double, marks "unset"; ToString omits any value not above it.
        /// </summary>
        private double hue = int.MinValue;
        private double luminance = int.MinValue;
        private double saturation = int.MinValue;

        /// <summary>
        /// Initializes a new instance of the HslColorTransform class.
        /// </summary>
        public HslColorTransform()
        {
        }

        internal HslColorTransform(InternalXmlReader packagePart)
        {
            Parse(packagePart);
        }

        /// <summary>
		/// Gets or sets hue.
		/// </summary>
		public double Hue
        {
            get { return hue; }
            set { hue = value; }
        }

        /// <summary>
		/// Gets or sets luminance.
		/// </summary>
		public double Luminance
        {
            get { return luminance; }
            set { luminance = value; }
        }

        /// <summary>
		/// Gets or sets saturation.
		/// </summary>
		public double Saturation
        {
            get { return saturation; }
            set { saturation = value; }
        }

        private void Parse(InternalXmlReader packagePart)
        {
            string localName = "hsl";
            string hAttValue = packagePart.XmlReader.GetAttribute("h");
            string lAttValue = packagePart.XmlReader.GetAttribute("l");
            string sAttValue = packagePart.XmlReader.GetAttribute("s");

            // int.Parse throws on non-integer text or values outside the int range.
            if (hAttValue != null && hAttValue.Length > 0)
            {
                int value = int.Parse(hAttValue);
                // Hue is stored in degrees, e.g. h="5400000" gives 90.
                hue = value / 60000d;
            }

            if (lAttValue != null && lAttValue.Length > 0)
            {
                int value = int.Parse(lAttValue);
                // Luminance and saturation are stored as percentages, e.g. l="50000" gives 50.
                luminance = value / 1000d;
            }

            if (sAttValue != null && sAttValue.Length > 0)
            {
                int value = int.Parse(sAttValue);
                saturation = value / 1000d;
            }

            while (!(packagePart.XmlReader.LocalName == localName && packagePart.XmlReader.NamespaceURI == Namespace.P &&
                (packagePart.XmlReader.NodeType == XmlNodeType.EndElement || packagePart.XmlReader.IsEmptyElement)))
            {
                packagePart.XmlReader.Read();
            }
        }

        /// <summary>
		/// Creates a new deep copy of the HSL color transform.
		/// </summary>
		public HslColorTransform Clone()
        {
            HslColorTransform copy = new HslColorTransform();
            copy.hue = hue;
            copy.luminance = luminance;
            copy.saturation = saturation;

            return copy;
        }

        internal override AnimationColorTransform CloneTransform()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the XML representation of the HSL color transform.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (hue > int.MinValue)
            {
                // The cast truncates toward zero, e.g. 33.33337 degrees * 60000 = 2000002.2, which
                // is written as 2000002.
                int val = (int)(hue * 60000);
                attributes = attributes + " h=" + "\"" + val.ToString() + "\"";
            }

            if (saturation > int.MinValue)
            {
                // Saturation is written before luminance; e.g. 33.3337 * 1000 = 33333.7 is written
                // as 33333.
                int val = (int)(saturation * 1000);
                attributes = attributes + " s=" + "\"" + val.ToString() + "\"";
            }

            if (luminance > int.MinValue)
            {
                int val = (int)(luminance * 1000);
                attributes = attributes + " l=" + "\"" + val.ToString() + "\"";
            }

            return "<a:hsl" + attributes + "/>";
        }
    }
}
