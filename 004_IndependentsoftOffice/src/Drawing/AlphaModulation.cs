using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies alpha modulate luminance level value.
    /// </summary>
    public class AlphaModulation : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks "unset", and val is then left out when written.
        /// </summary>
        int val = int.MinValue;

        /// <summary>
        /// Initializes a new instance of the AlphaModulation class.
        /// </summary>
        public AlphaModulation()
        {

        }

        internal AlphaModulation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Shares the alphaMod name with AlphaModulateEffect but is parsed as an attribute-only
            // colour transform.
            string endName = "alphaMod";

            string valString = reader.XmlReader.GetAttribute("val");

            if (valString != null && valString.Length > 0)
            {
                // Non-numeric text throws FormatException; missing or empty text keeps the marker.
                val = int.Parse(valString);
            }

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
        public AlphaModulation Clone()
        {
            return new AlphaModulation() { val = val };
        }

        /// <summary>
        /// Lets a caller holding a ColorTransform copy it without knowing the concrete type.
        /// </summary>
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

            // Zero and negative values are written; only the marker is dropped.
            if (val > int.MinValue)
            {
                attributes += " val=\"" + val.ToString() + "\"";
            }

            return "<a:alphaMod" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the alpha modulate luminance level value.
        /// </summary>
        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
