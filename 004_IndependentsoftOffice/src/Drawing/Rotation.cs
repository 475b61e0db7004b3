using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the ECMA-376 a:rot element which defines the 3D rotation of the camera. The rotation is capped to the specified bounds when rendered and as such the final rendered rotation may be different than the imported rotation value. When the FlatTextRotation element is specified, the flat text rotation is associated with the rotation of the camera. Thus, specifying the rotation of the camera shall follow the flat text rotation.
    /// </summary>
    public class Rotation
    {
        /// <summary>
        /// -1 marks an angle that was not given; ToString writes an angle only when it is 0 or
        /// above, so a negative value set through a property is dropped from the output.
        /// </summary>
        private int latitude = -1;
        private int longitude = -1;
        private int revolution = -1;

        /// <summary>
        /// Initializes a new instance of Rotation class.
        /// </summary>
        public Rotation()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the rot start element, because the angles are
        /// read from it before the loop moves on.
        /// </summary>
        internal Rotation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string camRotElementName = "rot";

            string lat = reader.XmlReader.GetAttribute("lat");
            string lon = reader.XmlReader.GetAttribute("lon");
            string rev = reader.XmlReader.GetAttribute("rev");

            if (lat != null && lat.Length > 0)
            {
                // int.Parse throws on a non-integer value, for example "12.5", and aborts the
                // parse.
                latitude = int.Parse(lat);
            }
            if (lon != null && lon.Length > 0)
            {
                longitude = int.Parse(lon);
            }
            if (rev != null && rev.Length > 0)
            {
                revolution = int.Parse(rev);
            }

            // The rot element has no children that are kept; this loop only moves the reader to
            // its end tag, or stops at once if the element is empty.
            while (true)
            {
                if (reader.XmlReader.LocalName == camRotElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new Rotation object that is a copy of the current instance.
        /// </summary>
        public Rotation Clone()
        {
            // All fields are value types, so copying them gives an independent copy.
            Rotation Rotation = new Rotation();

            Rotation.latitude = latitude;
            Rotation.longitude = longitude;
            Rotation.revolution = revolution;

            return Rotation;
        }

        /// <summary>
        /// A string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (latitude > -1)
            {
                attributes += " lat=\"" + latitude.ToString() + "\"";
            }

            if (longitude > -1)
            {
                attributes += " lon=\"" + longitude.ToString() + "\"";
            }

            if (revolution > -1)
            {
                attributes += " rev=\"" + revolution.ToString() + "\"";
            }

            // Always written as a self-closing element, even when no angle is set, for example
            // <a:rot/>.
            return "<a:rot" + attributes + "/>";
        }

        /// <summary>
        /// Specifies the Latitude rotation as it would appear in a geodetic system.
        /// </summary>
        public int Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        /// <summary>
        /// Specifies the longitude rotation as it would appear in a geodetic system.
        /// </summary>
        public int Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        /// <summary>
        /// Specifies the revolution rotation as it would appear in a geodetic system.
        /// </summary>
        public int Revolution
        {
            get { return revolution; }
            set { revolution = value; }
        }
    }
}
