using System.Text;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents leader lines, which are lines drawn from a data label to its data point, and are shown only when a user moves the data label away from the data point.
    /// </summary>
    public class LeaderLines
    {
        /// <summary>
        /// This is never null after construction. Clone and ToString both dereference it without a
        /// check.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();

        /// <summary>
        /// Creates a new leader lines instance.
        /// </summary>
        public LeaderLines()
        {
        }

        internal LeaderLines( InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The loop runs until the leaderLines end tag, or stops at once when the element is empty.
        /// Only spPr is kept; other children are skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "leaderLines";
            
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && ( reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {   
                if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the leader lines.
        /// </summary>
        /// <returns>A new leader lines instance.</returns>
        public LeaderLines Clone()
        {   
            LeaderLines copy = new LeaderLines();

            copy.shapeProperties = shapeProperties.Clone();

            return copy;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<c:leaderLines>");

            // Shape properties whose markup is empty are left out, which gives a bare leaderLines
            // element.
            string chartShapePropertiesString = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(chartShapePropertiesString))
            {
                stringBuilder.Append(chartShapePropertiesString);
            }

            stringBuilder.Append("</c:leaderLines>");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gets the chart shape properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }
    }
}
