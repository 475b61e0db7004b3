/*
 * Reads, copies and writes a minor-gridlines element, handling only its shape properties. Parse
 * replaces the default empty ChartShapeProperties when it finds an spPr child. Clone deep-copies
 * the shape properties. ToString writes spPr only when that shape's XML is not empty.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class MinorGridlines
    {
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();

        public MinorGridlines()
        {
        }

        internal MinorGridlines(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string tagName = "minorGridlines";

            do
            {
                if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }

                // Ends on the closing tag or on a self-closing minorGridlines element. Any other
                // child is stepped over by Read.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        public MinorGridlines Clone()
        {
            MinorGridlines minorGridlines = new MinorGridlines();
         
            minorGridlines.shapeProperties = shapeProperties.Clone();

            return minorGridlines;
        }

        /// <summary>
        /// The element is always written, even when spPr is left out, so default properties give
        /// &lt;c:minorGridlines&gt;&lt;/c:minorGridlines&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:minorGridlines>";
            
            string shapePropertiesXml = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapePropertiesXml))
            {
                xml += shapePropertiesXml;
            }

            xml += "</c:minorGridlines>";

            return xml;
        }

        /// <summary>
        /// Live object with no setter, and never null, which Clone and ToString rely on.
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
