/*
 * Holds the non-visual part of a graphic frame: the frame-level properties (which carry locking)
 * and the drawing properties (ID, name, description, hidden). The reader constructor fills each
 * field from its child element, ToString writes cNvPr before cNvGraphicFramePr, and Clone copies
 * both. Both fields start as default instances and are only ever replaced with new ones, so
 * GraphicFrame can dereference them without null checks.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class GraphicalObjectFrameNonVisual
    {
        private NonVisualGraphicFrameProperties nonVisualProperties = new NonVisualGraphicFrameProperties();
        private NonVisualDrawingProperties nonVisualDrawingProperties = new NonVisualDrawingProperties();

        public GraphicalObjectFrameNonVisual()
        {

        }

        /// <summary>
        /// Expects the reader on xdr:nvGraphicFramePr and stops on its end tag, or on the element
        /// itself when it is self-closing; children not matched by name and namespace are walked
        /// past.
        /// </summary>
        internal GraphicalObjectFrameNonVisual(InternalXmlReader reader)
        {
            while (true)
            {
                if ((reader.Reader.LocalName == "cNvGraphicFramePr") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetDrawing))
                {
                    if (reader.Reader.IsStartElement())
                    {
                        nonVisualProperties = new NonVisualGraphicFrameProperties(reader);
                    }
                }
                else if ((reader.Reader.LocalName == "cNvPr") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetDrawing))
                {
                    if (reader.Reader.IsStartElement())
                    {
                        nonVisualDrawingProperties = new NonVisualDrawingProperties(reader);
                    }
                }

                if ((reader.Reader.LocalName == "nvGraphicFramePr") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetDrawing))
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        internal GraphicalObjectFrameNonVisual Clone()
        {
            // Both nested objects are cloned unconditionally because neither field can be null.
            GraphicalObjectFrameNonVisual graphicalObjectFrameNonVisual = new GraphicalObjectFrameNonVisual();

            graphicalObjectFrameNonVisual.nonVisualProperties = nonVisualProperties.Clone();
            graphicalObjectFrameNonVisual.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone();

            return graphicalObjectFrameNonVisual;
        }

        public override string ToString()
        {
            string output = "<xdr:nvGraphicFramePr>";

            // cNvPr is left out when NonVisualDrawingProperties.IsNullOrEmpty reports it empty,
            // while cNvGraphicFramePr is always written, even as an empty element.
            string nonVisualDrawingPropertiesString = nonVisualDrawingProperties.ToString();

            if (!NonVisualDrawingProperties.IsNullOrEmpty(nonVisualDrawingPropertiesString))
            {
                output = output + nonVisualDrawingPropertiesString;
            }

            output = output + nonVisualProperties.ToString();

            output = output + "</xdr:nvGraphicFramePr>";

            return output;
        }

        /// <summary>
        /// True only for the exact empty wrapper string; any attribute, whitespace or child makes
        /// it false.
        /// </summary>
        internal static bool IsNullOrEmpty(string output)
        {
            if (output == "<xdr:nvGraphicFramePr></xdr:nvGraphicFramePr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Getter only: callers change the contents of the nested objects, not the references.
        /// </summary>
        internal NonVisualGraphicFrameProperties NonVisualProperties
        {
            get
            {
                return nonVisualProperties;
            }
        }

        internal NonVisualDrawingProperties NonVisualDrawingProperties
        {
            get
            {
                return nonVisualDrawingProperties;
            }
        }
    }
}
