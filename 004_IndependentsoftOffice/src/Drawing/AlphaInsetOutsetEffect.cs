using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the outset radius.
    /// </summary>
    public class AlphaInsetOutsetEffect
    {
        /// <summary>
        /// Null means no radius, and the rad attribute is then left out.
        /// </summary>
        Unit radius;

        /// <summary>
        /// Initializes a new instance of the AlphaInsetOutsetEffect class.
        /// </summary>
        public AlphaInsetOutsetEffect()
        {

        }

        internal AlphaInsetOutsetEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The closing tag looked for is alphaOutset, so this type reads and writes only that
            // element name.
            string endName = "alphaOutset";

            string radiusString = reader.XmlReader.GetAttribute("rad");

            if (radiusString != null && radiusString.Length > 0)
            {
                // Text is handed to Unit unchanged; how it is interpreted is Unit's rule.
                radius = new Unit(radiusString);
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
        public AlphaInsetOutsetEffect Clone()
        {
            AlphaInsetOutsetEffect clone = new AlphaInsetOutsetEffect();

            if (radius != null)
            {
                // Unit is cloned so the copy and the original never share a radius object.
                clone.radius = radius.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (radius != null)
            {
                // Written in English Metric Units whatever unit the value was set in.
                attributes += " rad=\"" + radius.ToEnglishMetricUnit().ToString() + "\"";
            }

            return "<a:alphaOutset" + attributes + "/>";
        }

        /// <summary>
        /// Returns or sets the outset radius.
        /// </summary>
        public Unit Radius
        {
            get { return radius; }
            set { radius = value; }
        }
    }
}
