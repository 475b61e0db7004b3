/*
 * Reads, copies and writes a major-gridlines element, handling only its shape properties. Parse
 * replaces the default empty ChartShapeProperties when it finds an spPr child. Clone deep-copies
 * the shape properties. ToString writes spPr only when that shape's XML is not empty.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class MajorGridlines
    {
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();

        public MajorGridlines()
        {
        }

        internal MajorGridlines(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string tagName = "majorGridlines";

            do
            {
                if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }

                // Ends on the closing tag or on a self-closing majorGridlines element. Any other
                // child is stepped over by Read.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        public MajorGridlines Clone()
        {
            MajorGridlines majorGridlines = new MajorGridlines();
         
            majorGridlines.shapeProperties = shapeProperties.Clone();

            return majorGridlines;
        }
        
        /// <summary>
        /// The element itself is always written, even without spPr, so a gridlines object with
        /// default properties still produces output.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:majorGridlines>";

            string shapePropertiesXml = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapePropertiesXml))
            {
                xml += shapePropertiesXml;
            }

            xml += "</c:majorGridlines>";

            return xml;
        }

        /// <summary>
        /// Live object with no setter, and never null, which is why Clone can call Clone on it
        /// directly.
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
