using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents the hi/low line lines for a bar or line chart series. 
    /// </summary>
    public class HiLowLines
    {

        /// <summary>
        /// This starts out assigned and has no setter, so it is never null and Clone and ToString
        /// can use it without a check.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();

        /// <summary>
        /// The reader must be on the opening hiLowLines element. Only spPr is read, and every other
        /// child is passed over until the end tag, or until an empty start element is reached.
        /// </summary>
        internal HiLowLines(Reader parser)
        {
            while (true)
            {
                if (parser.LocalName == "spPr" && parser.NamespaceURI == Namespace.c && parser.IsStartElement())
                {
                    chartShapeProperties = new ChartShapeProperties(parser);
                }

                if (parser.LocalName == "hiLowLines" && parser.NamespaceURI == Namespace.c && (parser.NodeType == System.Xml.XmlNodeType.EndElement || parser.IsEmptyElement))
                {
                    break;
                }

                parser.Read();
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HiLowLines()
        {

        }

        /// <summary>
        /// Copies a HiLowLIne object.
        /// </summary>
        public HiLowLines Clone()
        {
            // The shape properties are cloned rather than shared, so a change to the copy does not
            // reach the original.
            return new HiLowLines() { chartShapeProperties = this.chartShapeProperties.Clone() };
        }

        /// <summary>
        /// Returns a String that represents the current HiLowLines.
        /// </summary>
        /// <returns>A String that represents the current HiLowLines.</returns>
        public override string ToString()
        {
            string xml = "<c:hiLowLines>";

            // An empty spPr is left out, so a default instance is written as an empty hiLowLines
            // element.
            string shapeProperties = chartShapeProperties.ToString();
            if (!ChartShapeProperties.IsNullOrEmpty(shapeProperties))
            {
                xml += chartShapeProperties.ToString();
            }

            xml += "</c:hiLowLines>";

            return xml;
        }

        /// <summary>
        /// Gets shape properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return chartShapeProperties;
            }
        }
    }
}
