/*
 * Groups the drawing identity properties and the connection locking data that make up a
 * connector's nvCxnSpPr element. Both parts start as empty default instances and are replaced only
 * when the reading constructor finds their elements. This keeps non-null targets available for
 * ConnectionShape's delegating properties. ToString writes cNvPr before cNvCxnSpPr, dropping
 * either one whose output equals its empty form. IsEmpty lets the caller skip the whole element in
 * the same way.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class NonVisualConnectionShapeProperties
	{
        private ConnectionLocking locking = new ConnectionLocking();
        private NonVisualDrawingProperties drawingProperties = new NonVisualDrawingProperties();
     
		internal NonVisualConnectionShapeProperties()
		{
		}

        /// <summary>
        /// Expects the reader on the nvCxnSpPr start tag; a self-closing element keeps both default
        /// instances.
        /// </summary>
        internal NonVisualConnectionShapeProperties(OoxmlReader reader)
        {
            if (reader.Reader.IsEmptyElement)
            {
                return;
            }

            while (reader.Reader.Read())
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "cNvPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    drawingProperties = new NonVisualDrawingProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "cNvCxnSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    // ConnectionLocking stops at its own cNvCxnSpPr closing tag, which does not
                    // match the nvCxnSpPr check below, so this loop continues.
                    locking = new ConnectionLocking(reader);
                }

                if (reader.Reader.NodeType == XmlNodeType.EndElement && reader.Reader.LocalName == "nvCxnSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                {
                    break;
                }
            }
        }

        internal NonVisualConnectionShapeProperties Clone()
        {
            NonVisualConnectionShapeProperties properties = new NonVisualConnectionShapeProperties();
            // Both parts are cloned unconditionally; only the constructors assign these fields, so
            // they are never null.
            properties.locking = locking.Clone();
            properties.drawingProperties = drawingProperties.Clone();

            return properties;
        }

        public override string ToString()
        {
            string xml = "<xdr:nvCxnSpPr>";

            string drawingPropertiesString = drawingProperties.ToString();

            if (!NonVisualDrawingProperties.IsEmpty(drawingPropertiesString))
            {
                xml += drawingPropertiesString;
            }

            string lockingString = locking.ToString();

            if (!ConnectionLocking.IsEmpty(lockingString))
            {
                xml += lockingString;
            }

            xml += "</xdr:nvCxnSpPr>";

            return xml;
        }

        /// <summary>
        /// Matches only the exact text ToString produces when both parts are omitted.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == "<xdr:nvCxnSpPr></xdr:nvCxnSpPr>";
        }

        /// <summary>
        /// Getter-only; callers change the returned object in place rather than replacing it.
        /// </summary>
        internal ConnectionLocking ConnectionLocking
        {
            get
            {
                return locking;
            }
        }

        internal NonVisualDrawingProperties DrawingProperties
        {
            get
            {
                return drawingProperties;
            }
        }
	}
}
