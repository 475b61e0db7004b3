using Independentsoft.Office.Odf;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies a rotation descriptor for a shape or theme definition. 
    /// </summary>
    public class Rotation
    {
        /// <summary>
        /// -1 marks each angle as not set; ToString writes only values that are zero or more, so a
        /// negative angle set here is not written.
        /// </summary>
        private int latitude  = -1;
        private int longitude = -1;
        private int revolution = -1;

        /// <summary>
        /// Creates a new Rotation instance. 
        /// </summary>
        public Rotation()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned on the rot start tag, where the attributes are read.
        /// </summary>
        internal Rotation(ReaderWriter reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the three angle attributes, then moves forward to the end of rot. Any child
        /// content is passed over and not kept.
        /// </summary>
        private void Parse(ReaderWriter reader)
        {
            string namespaceURI = "http://schemas.openxmlformats.org/drawingml/2006/main";
            string localName    = "rot";

            string latValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_lat);

            if (latValue != null && latValue.Length > 0)
            {
                // int.Parse throws on non-integer text. An attribute that is missing or empty
                // keeps -1.
                latitude = int.Parse(latValue);
            }

            string lonValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_lon);

            if (lonValue != null && lonValue.Length > 0)
            {
                longitude = int.Parse(lonValue);
            }
            
            string revValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_rev);

            if (revValue != null && revValue.Length > 0)
            {
                revolution = int.Parse(revValue);
            }

            while (true)
            {
                // A self-closing rot ends at once, because IsEmptyElement is true on the start
                // tag.
                if (reader.xmlReader.LocalName == localName && reader.xmlReader.NamespaceURI == namespaceURI && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the Rotation instance. 
        /// </summary>
        /// <returns>A deep copy of the Rotation instance.</returns>
        public Rotation Clone()
        {
            // All fields are value types, so copying them through the initialiser makes an
            // independent copy.
            return new Rotation() 
            {     
                latitude     = this.latitude,
                longitude    = this.longitude,
                revolution   = this.revolution
            };
        }

        /// <summary>
        /// Returns a string that represents the rotation.
        /// </summary>
        /// <returns>A string that represents the rotation.</returns>
        public override string ToString()
        {
            string attributes = "";

            if (latitude > -1)
            {
                attributes = attributes + " lat=" + SpecialCharacter.Quote + latitude.ToString() + SpecialCharacter.Quote;
            }

            if (longitude > -1)
            {
                attributes = attributes + " lon=" + SpecialCharacter.Quote + longitude.ToString() + SpecialCharacter.Quote;
            }

            if (revolution > -1)
            {
                attributes = attributes + " rev=" + SpecialCharacter.Quote + revolution.ToString() + SpecialCharacter.Quote;
            }

            // Always written as a self-closing element; with no angles set, the result is a bare
            // rot element.
            return "<a:rot" + attributes + "/>";
        }

        /// <summary>
        /// Rotation angle in the latitude direction.
        /// </summary>
        public int Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        /// <summary>
        /// Rotation angle in the longitude direction.
        /// </summary>
        public int Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        /// <summary>
        /// Rotation angle in the revolution direction.
        /// </summary>
        public int Revolution
        {
            get { return revolution; }
            set { revolution = value; }
        }
    }
}
