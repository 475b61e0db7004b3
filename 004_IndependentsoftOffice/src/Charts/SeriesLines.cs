/*
 * Holds a chart's series lines (the c:serLines element), whose only content here is shape
 * properties. The reader constructor keeps the last spPr found before the closing c:serLines, and
 * Clone deep-copies it. ToString writes spPr inside the element only when its text is not empty,
 * and otherwise yields <c:serLines></c:serLines>.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class SeriesLines
    {
        /// <summary>
        /// Never null: it starts as a new instance and is only replaced by a parsed one, so Clone
        /// and ToString use it without checks.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();

        public SeriesLines()
        {
        }

        internal SeriesLines(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Other children are stepped over one node at a time, and an empty &lt;c:serLines/&gt;
        /// ends the loop on its first pass.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startRootElement = "serLines";

            while (true)
            {
                if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.shapeProperties = new ChartShapeProperties(reader);
                }

                if (reader.XmlReader.LocalName == startRootElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SeriesLines Clone()
        {
            SeriesLines newSeriesLines = new SeriesLines();

            newSeriesLines.shapeProperties = this.shapeProperties.Clone();

            return newSeriesLines;
        }

        public override string ToString()
        {
            string xml = "<c:serLines>";

            string shapeTextProperty = this.shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapeTextProperty))
            {
                xml += shapeTextProperty;
            }

            xml += "</c:serLines>";

            return xml;
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get { return this.shapeProperties; }
        }
    }
}
