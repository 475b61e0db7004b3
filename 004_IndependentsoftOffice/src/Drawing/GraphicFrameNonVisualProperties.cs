/*
 * Models the nvGraphicFramePr element, pairing a cNvPr part (NonVisualDrawingProperties) with a
 * cNvGraphicFramePr part. Both parts are created by field initializers and are only replaced by
 * Parse, never set to null. This lets GraphicFrame reach ID, Name, Description, IsHidden and
 * Locking through them without checks.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class GraphicFrameNonVisualProperties
    {     
        /// <summary>
        /// Holds the cNvGraphicFramePr part; the next field holds the cNvPr part.
        /// </summary>
        GraphicFrameNonVisualDrawingProperties nonVisualDrawingProperties = new GraphicFrameNonVisualDrawingProperties();
        NonVisualDrawingProperties nonVisualProperties = new NonVisualDrawingProperties();
                
        public GraphicFrameNonVisualProperties()
        {
        }

        internal GraphicFrameNonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }
            
        /// <summary>
        /// Expects the reader on the nvGraphicFramePr start element and leaves it on the end tag,
        /// or on the start element if that element is self-closing. A child missing from the input
        /// keeps its default instance.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qname = "nvGraphicFramePr";            

            while (true)
            {
                if (reader.XmlReader.LocalName == "cNvGraphicFramePr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //cNvGraphicFramePr == CT_NonVisualGraphicFrameProperties
                {
                    nonVisualDrawingProperties = new GraphicFrameNonVisualDrawingProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement()) //cNvPr == CT_NonVisualDrawingProps
                {
                    nonVisualProperties = new NonVisualDrawingProperties(reader);
                }                
                
                if (reader.XmlReader.LocalName == qname && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }        

        /// <summary>
        /// Deep-copies both parts; neither is ever null, so no checks are needed.
        /// </summary>
        internal GraphicFrameNonVisualProperties Clone()
        {
            GraphicFrameNonVisualProperties nonVisualProperties = new GraphicFrameNonVisualProperties();

            nonVisualProperties.nonVisualDrawingProperties = this.nonVisualDrawingProperties.Clone();
            nonVisualProperties.nonVisualProperties        = this.nonVisualProperties.Clone();

            return nonVisualProperties;
        }
        public override string ToString()
        {
            string retVal = "<a:nvGraphicFramePr>";

            // cNvPr is written before cNvGraphicFramePr, whatever order Parse met them in.
            string nonVisualPropertiesString = this.nonVisualProperties.ToString();
            retVal = retVal + nonVisualPropertiesString;

            string nonVisualDrawingPropertiesString = this.nonVisualDrawingProperties.ToString();
            retVal = retVal + nonVisualDrawingPropertiesString;

            retVal = retVal + "</a:nvGraphicFramePr>";
            return retVal;
        }        

        /// <summary>
        /// Returns true only for the exact open and close nvGraphicFramePr tags with nothing
        /// between them. Any other text, including whitespace or a self-closing form, gives false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<a:nvGraphicFramePr></a:nvGraphicFramePr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Read-only: callers change the part's contents, not the instance.
        /// </summary>
        internal GraphicFrameNonVisualDrawingProperties NonVisualDrawingProperties
        {
            get
            {
                return nonVisualDrawingProperties;
            }
        }

        internal NonVisualDrawingProperties NonVisualProperties
        {
            get
            {
                return nonVisualProperties;
            }
        }
    }
}
