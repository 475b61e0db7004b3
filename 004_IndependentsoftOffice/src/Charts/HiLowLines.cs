using System.Text;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents hi-low lines, which are lines that extend between categories in stock and line charts.
    /// </summary>
    public class HiLowLines
    {   
        /// <summary>
        /// This is never null after construction. Clone and ToString both dereference it without a
        /// check.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();

        /// <summary>
        /// Creates a new hi-low lines instance.
        /// </summary>
        public HiLowLines()
        {   
        }

        internal HiLowLines(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The loop runs until the hiLowLines end tag, or stops at once when the element is empty.
        /// Only spPr is kept.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "hiLowLines";
            
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                //<spPr>(Shape Properties)<CT_ShapeProperties>
                if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
               
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the hi-low lines.
        /// </summary>
        /// <returns>A new hi-low lines instance.</returns>
        public HiLowLines Clone()
        {   
            HiLowLines copy = new HiLowLines();

            copy.shapeProperties = shapeProperties.Clone();

            return copy;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<c:hiLowLines>");

            // Shape properties whose markup is empty are left out, which gives a bare hiLowLines
            // element.
            string chartShapePropertiesString = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(chartShapePropertiesString))
            {
                stringBuilder.Append(chartShapePropertiesString);
            }

            stringBuilder.Append("</c:hiLowLines>");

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
