using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies alpha luminance level value for colors.
    /// </summary>
    public class Alpha : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks "not set"; ToString omits the val attribute while it holds this
        /// value.
        /// </summary>
        int val = int.MinValue;

        /// <summary>
        /// Initializes a new instance of the Alpha class.
        /// </summary>
        public Alpha()
        {

        }

        internal Alpha(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "alpha";

            string valString = reader.XmlReader.GetAttribute("val");

            if (valString != null && valString.Length > 0)
            {
                // A present but non-numeric val throws FormatException here; a missing or empty
                // one leaves the unset marker.
                val = int.Parse(valString);
            }

            // Advances past any content until the closing or self-closing alpha tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        public Alpha Clone()
        {
            return new Alpha() { val = val };
        }

        internal override ColorTransform CloneColorTransform()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Any real value, including zero and negatives, is written; only the marker is
            // skipped.
            if (val > int.MinValue)
            {
                attributes += " val=\"" + val.ToString() + "\"";
            }

            return "<a:alpha" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the alpha luminance level value for colors.
        /// </summary>
        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
