using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents an SVG stop.
    /// </summary>
    public class SvgStop
    {
        private Size offset;
        private string color;
        /// <summary>
        /// double.MinValue marks the opacity as "not set", because zero is a valid opacity. The
        /// Opacity property also returns this value while it is unset.
        /// </summary>
        private double opacity = double.MinValue;

        /// <summary>
        /// Initializes a new instance of the SvgStop class.
        /// </summary>
        public SvgStop()
        {
        }

        /// <summary>
        /// The reader must be on an svg:stop element in the svg-compatible namespace.
        /// </summary>
        internal SvgStop(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string text = "stop";
            string uri = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";

            string offset_string = reader.XmlReader.GetAttribute("offset", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string color_string = reader.XmlReader.GetAttribute("stop-color", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string opacity_string = reader.XmlReader.GetAttribute("stop-opacity", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            if (offset_string != null && offset_string.Length > 0)
            {
                offset = new Size(offset_string);
            }

            if (color_string != null && color_string.Length > 0)
            {
                color = color_string;
            }

            if (opacity_string != null && opacity_string.Length > 0)
            {
                // The invariant culture makes "0.5" parse the same way on every machine. Text that
                // is not a plain number, such as "50%", makes double.Parse throw.
                opacity = double.Parse(opacity_string, System.Globalization.CultureInfo.InvariantCulture);
            }

            while (true)
            {
                if ((reader.XmlReader.LocalName == text && reader.XmlReader.NamespaceURI == uri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public SvgStop Clone()
        {
            SvgStop clone = new SvgStop();

            if (offset != null)
            {
                // The offset is cloned so the copy does not share its Size object. A null offset
                // stays null.
                clone.offset = offset.Clone();
            }

            clone.color = color;
            clone.opacity = opacity;

            return clone;
        }

        /// <summary>
        /// Converts this object to XML string.
        /// </summary>
        /// <returns>XML representation of this object.</returns>
        public override string ToString()
        {
            string s = "";

            // The offset is always written. If it was never set, "0" is written in its place.
            s += " svg:offset=\"" + (offset != null ? offset.ToString() : "0") + "\"";

            if (color != null)
            {
                s += " svg:stop-color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
            }

            // Any real value, including zero or a negative number, is written. Only the sentinel
            // is left out.
            if (opacity > double.MinValue)
            {
                s += " svg:stop-opacity=\"" + opacity.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            return "<svg:stop" + s + "/>";
        }

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        public Size Offset
        {
            get
            {
                return offset;
            }

            set
            {
                offset = value;
            }
        }

        /// <summary>
        /// Gets or sets the stop color.
        /// </summary>
        public string Color
        {
            get
            {
                return color;
            }

            set
            {
                color = value;
            }
        }

        /// <summary>
        /// Gets or sets the stop opacity.
        /// </summary>
        public double Opacity
        {
            get
            {
                return opacity;
            }

            set
            {
                opacity = value;
            }
        }
    }
}
