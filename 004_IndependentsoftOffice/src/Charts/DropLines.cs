using System.Text;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents drop lines on a chart, which are lines drawn from the last data point of a series across the gap between categories to the category axis.
    /// </summary>
    public class DropLines
    {   
        /// <summary>
        /// This is never null after construction. Parse replaces it when an spPr child is present,
        /// and Clone relies on it being non-null.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();

        /// <summary>
        /// Creates a new drop lines instance.
        /// </summary>
        public DropLines()
        {   
        }

        internal DropLines(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The loop runs until the dropLines end tag, or stops at once when the element is empty.
        /// Only spPr is kept; any other child is skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "dropLines";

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
        /// Clones the drop lines.
        /// </summary>
        /// <returns>A new drop lines instance.</returns>
        public DropLines Clone()
        {   
            DropLines copy = new DropLines();

            // The shape properties are copied by their own Clone rather than shared between the
            // two instances.
            copy.shapeProperties = shapeProperties.Clone();

            return copy;
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<c:dropLines>");

            // Shape properties that produce empty markup are left out, which gives a bare
            // dropLines element.
            string chartShapePropertiesString = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(chartShapePropertiesString))
            {
                stringBuilder.Append(chartShapePropertiesString);
            }

            stringBuilder.Append("</c:dropLines>");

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
