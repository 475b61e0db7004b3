/*
 * Groups a graphic frame's non-visual properties inside an nvGraphicFramePr element: the shared
 * cNvPr part and the frame-specific cNvGraphicFramePr part. GraphicFrame owns one instance and
 * reaches its ID, name, description, hidden flag and locking through it. Parse, Clone and ToString
 * each handle both parts, and ToString always writes cNvPr first.
 */
using System.IO;
using Independentsoft.Office.Drawing;
using Stream = System.IO.Stream;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    internal class GraphicFrameNonVisualProperties
    {
        /// <summary>
        /// Neither part is ever null, because both start as empty instances and Parse only replaces
        /// them with parsed ones. Clone and the delegating GraphicFrame properties depend on this.
        /// </summary>
        private GraphicFrameNonVisualDrawingProperties nonVisualDrawingProperties = new GraphicFrameNonVisualDrawingProperties();
        private NonVisualProperties nonVisualProperties = new NonVisualProperties();

        public GraphicFrameNonVisualProperties()
        {

        }

        internal GraphicFrameNonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks nodes from the nvGraphicFramePr start tag to its end tag, handing each recognised
        /// child to its own parser. A repeated child replaces the earlier one.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "nvGraphicFramePr";

            while (true)
            {

                if (reader.XmlReader.LocalName == "cNvGraphicFramePr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualDrawingProperties = new GraphicFrameNonVisualDrawingProperties(reader);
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

        internal GraphicFrameNonVisualProperties Clone()
        {
            return new GraphicFrameNonVisualProperties { nonVisualDrawingProperties = nonVisualDrawingProperties.Clone(), nonVisualProperties = nonVisualProperties.Clone() };
        }

        public override string ToString()
        {
            string str = "<xdr:nvGraphicFramePr>";
            string props = nonVisualProperties.ToString();
            str += props;
            string drawingProps = nonVisualDrawingProperties.ToString();
            str += drawingProps;
            str += "</xdr:nvGraphicFramePr>";

            return str;
        }

        /// <summary>
        /// Compares against the exact empty-element text. Because ToString output includes both
        /// parts' markup, a ToString result matches only if both parts write nothing.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<xdr:nvGraphicFramePr></xdr:nvGraphicFramePr>")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets nonvisualdrawingproperties object.
        /// </summary>
        internal GraphicFrameNonVisualDrawingProperties NonVisualDrawingProperties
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
