using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies alpha offset luminance level value.
    /// </summary>
    public class AlphaOffset : ColorTransform
    {
        /// <summary>
        /// int.MinValue means "unset", so no val attribute is written.
        /// </summary>
        int val = int.MinValue;

        /// <summary>
        /// Initializes a new instance of the AlphaOffset class.
        /// </summary>
        public AlphaOffset()
        {

        }

        internal AlphaOffset(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "alphaOff";

            string valString = reader.XmlReader.GetAttribute("val");

            if (valString != null && valString.Length > 0)
            {
                // A non-numeric val throws FormatException; an empty one keeps the marker.
                val = int.Parse(valString);
            }

            // Reads past any content until the closing or self-closing alphaOff tag.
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
        public AlphaOffset Clone()
        {
            return new AlphaOffset() { val = val };
        }

        /// <summary>
        /// Needed so collections of ColorTransform can be deep-copied polymorphically.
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

            // Only the unset marker is skipped, so negative offsets are kept.
            if (val > int.MinValue)
            {
                attributes += " val=\"" + val.ToString() + "\"";
            }

            return "<a:alphaOff" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the percentage of alpha through which to modulate the element. 
        /// </summary>
        public int Value
        {
            get { return val; }
            set { val = value; }
        }
    }
}
