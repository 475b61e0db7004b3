/*
 * Groups the two non-visual parts of a picture: cNvPr (id, name, description and hidden flag) and
 * cNvPicPr (locking and resize preference). The reader constructor fills them from an xdr:nvPicPr
 * element, and ToString writes them back. Both parts start as empty instances, which is why
 * Picture's ID, Name, Locking and similar properties can reach into them without null checks.
 */
namespace Independentsoft.Office.Spreadsheet.Drawing
{
    internal class PictureNonVisualProperties
    {
        /// <summary>
        /// Parsing replaces these defaults only when the matching child element is present. A
        /// missing child keeps its empty instance.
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

        /// <summary>
        /// The reader must be on the nvPicPr start element. The two children are accepted in either
        /// order, and a repeated child replaces the earlier one.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "nvPicPr";

            while (true)
            {
                if (reader.XmlReader.LocalName == "cNvPicPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualDrawingProperties = new PictureNonVisualDrawingProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && reader.XmlReader.IsStartElement())
                {
                    nonVisualProperties = new NonVisualProperties(reader);
                }

                // An empty <xdr:nvPicPr/> ends the loop at once, with both defaults kept.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Both parts are cloned without checks, so both fields must not be null. The constructor
        /// and parsing keep them non-null, and neither field has a setter.
        /// </summary>
        internal PictureNonVisualProperties Clone()
        {
            PictureNonVisualProperties copy = new PictureNonVisualProperties();
            copy.nonVisualDrawingProperties = this.nonVisualDrawingProperties.Clone();
            copy.nonVisualProperties = this.nonVisualProperties.Clone();

            return copy;
        }

        /// <summary>
        /// cNvPr is always written before cNvPicPr, whatever order they were read in.
        /// </summary>
        public override string ToString()
        {
            string xdr = "<xdr:nvPicPr>";

            string nondVisualProperties = nonVisualProperties.ToString();
            xdr += nondVisualProperties;

            string nonVisualDrawingProperties = this.nonVisualDrawingProperties.ToString();
            xdr += nonVisualDrawingProperties;

            xdr += "</xdr:nvPicPr>";

            return xdr;
        }

        /// <summary>
        /// This is an exact string match against the tag pair with nothing between the tags.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if(value == "<xdr:nvPicPr></xdr:nvPicPr>")
            {
                return true;
            }

            return false;
        }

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
