/*
 * Groups a connector's non-visual properties inside an nvCxnSpPr element: the shared cNvPr
 * properties and the connector-specific cNvCxnSpPr properties. Parse fills the two parts from the
 * reader and Clone copies both. ToString writes cNvPr first and cNvCxnSpPr second, whatever their
 * order in the source.
 */
using System.IO;
using Independentsoft.Office.Drawing;
using Stream = System.IO.Stream;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    internal class ConnectionShapeNonVisualProperties
    {
        /// <summary>
        /// Both parts start as empty instances, and Parse only ever replaces them with parsed ones,
        /// so they are never null. Clone and ToString call into them without checks and rely on
        /// that.
        /// </summary>
        private ConnectionShapeNonVisualDrawingProperties nonVisualDrawingProperties = new ConnectionShapeNonVisualDrawingProperties();
        private NonVisualProperties nonVisualProperties = new NonVisualProperties();

        public ConnectionShapeNonVisualProperties()
        {

        }

        internal ConnectionShapeNonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Starts at the nvCxnSpPr start tag and advances node by node. The children of either part
        /// are consumed by their own parsers. The loop ends on the nvCxnSpPr end tag, or
        /// immediately for an empty element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "nvCxnSpPr";

            while (true)
            {

                if (reader.XmlReader.LocalName == "cNvCxnSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualDrawingProperties = new ConnectionShapeNonVisualDrawingProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualProperties = new NonVisualProperties(reader);
                }

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal ConnectionShapeNonVisualProperties Clone()
        {
            return new ConnectionShapeNonVisualProperties { nonVisualDrawingProperties = nonVisualDrawingProperties.Clone(), nonVisualProperties = nonVisualProperties.Clone() };
        }

        public override string ToString()
        {
            string str = "<xdr:nvCxnSpPr>";
            string props = nonVisualProperties.ToString();
            str += props;
            string drawingProps = nonVisualDrawingProperties.ToString();
            str += drawingProps;
            str += "</xdr:nvCxnSpPr>";

            return str;
        }

        /// <summary>
        /// True only for the exact empty-element text. Because ToString always includes the output
        /// of both parts, a ToString result matches only if both parts write nothing.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<xdr:nvCxnSpPr></xdr:nvCxnSpPr>")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets nonvisualdrawingproperties object.
        /// </summary>
        internal ConnectionShapeNonVisualDrawingProperties NonVisualDrawingProperties
        {
            get
            {
                return nonVisualDrawingProperties;
            }
        }

        /// <summary>
        /// Gets nonvisualproperties object.
        /// </summary>
        internal NonVisualProperties NonVisualProperties
        {
            get
            {
                return nonVisualProperties;
            }
        }
    }
}
