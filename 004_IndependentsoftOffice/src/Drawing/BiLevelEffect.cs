using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the effect converts the image to black and white based on the specified threshold value.
    /// </summary>
    public class BiLevelEffect
    {
        /// <summary>
        /// -1 marks "no threshold", and then no thresh attribute is written.
        /// </summary>
        int threshold = -1;

        /// <summary>
        /// Initializes a new instance of the BiLevelEffect class.
        /// </summary>
        public BiLevelEffect()
        {

        }

        internal BiLevelEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "biLevel";

            string thresholdString = reader.XmlReader.GetAttribute("thresh");

            if (thresholdString != null && thresholdString.Length > 0)
            {
                // Non-numeric text throws FormatException; the value is not range-checked.
                threshold = int.Parse(thresholdString);
            }

            // Moves past any content until the closing or self-closing biLevel tag.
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
        public BiLevelEffect Clone()
        {
            return new BiLevelEffect() { threshold = threshold };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Zero is written; negative values are dropped from the output.
            if (threshold > -1)
            {
                attributes += " thresh=\"" + threshold.ToString() + "\"";
            }

            return "<a:biLevel" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the threshold value between 0% black and 100% white.
        /// </summary>
        public int Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }
    }
}
