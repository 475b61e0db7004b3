/*
 * Groups the two non-visual parts of a chart-drawing picture: cNvPr, with ID, name, description
 * and hidden flag, and cNvPicPr, with locking and resize preference. Both parts start as new
 * objects and Parse replaces each one when its child element appears. ToString always writes cNvPr
 * before cNvPicPr, whatever order they were read in.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    internal class PictureNonVisualProperties
    {
       /// <summary>
       /// Neither field is ever set to null in this class, which is why Clone and ToString use them
       /// without checks and why Picture can forward to them directly.
       /// </summary>
       private PictureNonVisualDrawingProperties nonVisualDrawingProperties = new PictureNonVisualDrawingProperties();
       private NonVisualProperties nonVisualProperties = new NonVisualProperties();

        public PictureNonVisualProperties()
        {

        }

        internal PictureNonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The loop starts on the nvPicPr start element and ends on its end element, or at once
            // if it is self-closed. Each child constructor consumes its own subtree.
            string endElementName = "nvPicPr";

            while (true)
            {
                if (reader.XmlReader.LocalName == "cNvPicPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualDrawingProperties = new PictureNonVisualDrawingProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                {
                   nonVisualProperties = new NonVisualProperties(reader);
                }

                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal PictureNonVisualProperties Clone()
        {
            PictureNonVisualProperties clone = new PictureNonVisualProperties();

            // Both parts are deep-cloned without null checks, which relies on the fields never
            // being null.
            clone.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone();
            clone.nonVisualProperties = nonVisualProperties.Clone();

            return clone;
        }

        public override string ToString()
        {
            string value = "<cdr:nvPicPr>";

            // NonVisualProperties comes first in the output even though it is the second field.
            string nonVisualPropertiesValue = nonVisualProperties.ToString();

            value += nonVisualPropertiesValue;

            string nonVisualDrawingPropertiesValue = nonVisualDrawingProperties.ToString();

            value += nonVisualDrawingPropertiesValue;

            value += "</cdr:nvPicPr>";

            return value;
        }

        /// <summary>
        /// Matches only the bare pair of tags, which requires both child strings to be empty.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<cdr:nvPicPr>" + "</cdr:nvPicPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both accessors are read-only, so callers change the parts in place through the returned
        /// objects.
        /// </summary>
        internal PictureNonVisualDrawingProperties NonVisualDrawingProperties
        {
            get { return nonVisualDrawingProperties; }
        }

        internal NonVisualProperties NonVisualProperties
        {
            get { return nonVisualProperties; }
        }
    }
}
