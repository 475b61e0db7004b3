/*
 * Groups the two parts of a chart drawing shape's nvSpPr element: the cNvPr properties and the
 * cNvSpPr drawing properties. Both parts are created with the object, so after either constructor
 * neither is null; parsing replaces whichever child it meets, and a child missing from the source
 * keeps its default object. ToString always writes cNvPr before cNvSpPr, and Clone copies both
 * parts through their own Clone methods.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    internal class ShapeNonVisualProperties
    {
        /// <summary>
        /// Created up front so ToString and Clone can use both parts without null checks even when
        /// the element has no such child.
        /// </summary>
        private ShapeNonVisualDrawingProperties nonVisualDrawingProperties = new ShapeNonVisualDrawingProperties();
        private NonVisualProperties nonVisualProperties = new NonVisualProperties();

		internal ShapeNonVisualProperties()
        {            
        }
       
		internal ShapeNonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The loop ends on the closing nvSpPr, or on an empty nvSpPr, in the chartDrawing
            // namespace.
            string endElementLocalName = "nvSpPr";

            while (true)
            {
                // Each recognised start element replaces the default part with one parsed from the
                // reader; other nodes are stepped past by the Read below.
                if (reader.XmlReader.LocalName == "cNvSpPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualDrawingProperties = new ShapeNonVisualDrawingProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualProperties = new NonVisualProperties(reader);
                }

                if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal ShapeNonVisualProperties Clone()
        {
            // Calls Clone on both parts without null checks, relying on both fields having been
            // set at construction.
            return new ShapeNonVisualProperties() { nonVisualDrawingProperties = this.nonVisualDrawingProperties.Clone(), nonVisualProperties = this.nonVisualProperties.Clone()};
        }

        /// <summary>
        /// Returns the OOXML for this element.
        /// </summary>
        /// <returns>The XML as a String</returns>
        public override string ToString()
        {
            string value = "<cdr:nvSpPr>";

            // cNvPr is written before cNvSpPr regardless of their order in the source.
            value += this.nonVisualProperties.ToString();
            value += this.nonVisualDrawingProperties.ToString();            

            return value +"</cdr:nvSpPr>";
        }

        /// <summary>
        /// Compares rendered markup against the bare nvSpPr element, character for character.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:nvSpPr></cdr:nvSpPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only getters are offered; the parts are replaced only by parsing, so callers change them
        /// in place.
        /// </summary>
        internal ShapeNonVisualDrawingProperties NonVisualDrawingProperties
        {
            get
            {
                return nonVisualDrawingProperties;
            }
        }

        internal NonVisualProperties NonVisualProperties
        {
            get
            {
                return nonVisualProperties;
            }
        }
    }
}
