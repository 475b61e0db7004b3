/*
 * Anchors one drawing element inside a chart by a start point and an end point, both given in
 * relative terms. Parse fills the inherited element and start fields and its own end field from
 * the relSizeAnchor subtree. ToString writes from, to and then the element. Clone and CloneAnchor
 * give a deep copy, so an anchor copied through the base type still comes back as a
 * RelativeSizeAnchor.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    public class RelativeSizeAnchor : Anchor
    {
        /// <summary>
        /// Only the end point is declared here. The element and start fields used below come from
        /// Anchor.
        /// </summary>
        private EndAnchorPoint end;

        public RelativeSizeAnchor()
        {
        }

        internal RelativeSizeAnchor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Any of pic, graphicFrame, sp, grpSp or cxnSp is stored in the single element field, so
        /// if several appear, the last one read replaces the others. From and to fill start and
        /// end. The loop stops on the relSizeAnchor end element, or at once if that element is
        /// self-closed.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "relSizeAnchor";

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    // Each element constructor parses its own subtree and leaves the reader on its
                    // end element. The end test below then fails on that name and Read moves on.
                    element = new Picture(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    element = new GraphicFrame(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    element = new Shape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    element = new GroupShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    element = new ConnectionShape(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "from" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    start = new StartAnchorPoint(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "to" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")
                {
                    end = new EndAnchorPoint(reader);
                }

                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each part is cloned only when present, so a partly built anchor can be copied. A missing
        /// part stays null in the copy.
        /// </summary>
        public RelativeSizeAnchor Clone()
        {
            RelativeSizeAnchor clone = new RelativeSizeAnchor();

            if (element != null)
            {
                clone.element = element.Clone();
            }

            if (start != null)
            {
                clone.start = start.Clone();
            }

            if (end != null)
            {
                clone.end = end.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Overrides the base hook so that code holding an Anchor gets a deep copy of the right
        /// type.
        /// </summary>
        internal override Anchor CloneAnchor()
        {
            return this.Clone();
        }

        /// <summary>
        /// Declares the cdr namespace on the anchor element itself, so the output can stand on its
        /// own as markup. The parts are written in the order from, to, element, and any null part
        /// is left out.
        /// </summary>
        public override string ToString()
        {
            string value = "<cdr:relSizeAnchor xmlns:cdr=\"http://schemas.openxmlformats.org/drawingml/2006/chartDrawing\">";

            if (start != null)
            {
                value += start.ToString();
            }

            if (end != null)
            {
                value += end.ToString();
            }

            if (element != null)
            {
                value += element.ToString();
            }

            value += "</cdr:relSizeAnchor>";

            return value;
        }

        /// <summary>
        /// End can be set to null, and ToString then just omits the to element.
        /// </summary>
        public EndAnchorPoint End
        {
            get { return end; }
            set { end = value; }
        }
    }
}
