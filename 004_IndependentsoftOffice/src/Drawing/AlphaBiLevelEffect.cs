using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the thresholding value for converting an image to black and white.
    /// </summary>
    public class AlphaBiLevelEffect
    {
        /// <summary>
        /// -1 marks "no threshold"; only values above -1 are written back, so zero is kept.
        /// </summary>
        int threshold = -1;

        /// <summary>
        /// Initializes a new instance of the AlphaBiLevelEffect class.
        /// </summary>
        public AlphaBiLevelEffect()
        {

        }

        internal AlphaBiLevelEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "alphaBiLevel";

            string thresholdString = reader.XmlReader.GetAttribute("thresh");

            if (thresholdString != null && thresholdString.Length > 0)
            {
                // Non-numeric text throws FormatException; there is no range check on 0 to
                // 100,000.
                threshold = int.Parse(thresholdString);
            }

            // Skips any child content until the closing or self-closing alphaBiLevel tag.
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
        public AlphaBiLevelEffect Clone()
        {
            return new AlphaBiLevelEffect() { threshold = threshold };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Negative thresholds set through the property are silently dropped from the output.
            if (threshold > -1)
            {
                attributes += " thresh=\"" + threshold.ToString() + "\"";
            }

            return "<a:alphaBiLevel" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the thresholding value for converting an image to black and white. Range from 0 to 100,000.
        /// </summary>
        public int Threshold
        {
            get { return threshold; }
            set { threshold = value; }
        }
    }
}
