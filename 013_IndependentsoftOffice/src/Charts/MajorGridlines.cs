/*
 * Reads and writes the c:majorGridlines element of a chart, which holds only shape properties.
 * Parse reads until the closing element, Clone copies those properties, and ToString writes the
 * wrapper with the properties inside when they are not empty.
 */
namespace Independentsoft.Office.Charts
{
    public class MajorGridlines
    {
        /// <summary>
        /// Never null, since it starts as an empty instance and there is no setter, so Clone and
        /// ToString use it directly.
        /// </summary>
        private ChartShapeProperties spPr = new ChartShapeProperties();

        public MajorGridlines()
        {
        }

        internal MajorGridlines(XmlNamespaceReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlNamespaceReader reader)
        {
            while (!(reader.LocalName == "majorGridlines" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                if (reader.LocalName == "spPr" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    spPr = new ChartShapeProperties(reader);
                }

                // The IsEmptyElement test ends parsing on <c:majorGridlines/>, which has no
                // separate end element for the while condition to see.
                if ((reader.LocalName == "majorGridlines" && reader.NamespaceURI == OpenXmlNamespaces.Chart) && ((reader.NodeType == System.Xml.XmlNodeType.EndElement) || (reader.IsEmptyElement)))
                {
                    break;
                }

                reader.Read();
            }
        }

        public MajorGridlines Clone()
        {
            MajorGridlines copy = new MajorGridlines();

            copy.spPr = spPr.Clone();
           
            return copy;
        }

        /// <summary>
        /// Always writes the opening and closing tags, so gridlines with default properties come
        /// out as an empty element pair.
        /// </summary>
        public override string ToString()
        {
            string value = "<c:majorGridlines>";

            string spPrValue = spPr.ToString();

            if (!ChartShapeProperties.IsNullOrEmpty(spPrValue))
            {
                value += spPrValue;
            }

            value += "</c:majorGridlines>";

            return value;
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get { return spPr; }
        }
    }
}
