/*
 * Reads and writes an absolute-positioned drawing anchor in the spreadsheetDrawing namespace, made
 * of a position, an extent and one drawable element. The reader constructor walks the
 * absoluteAnchor subtree and stores what it finds, Clone copies those parts, and ToString writes
 * them back as xdr markup. The element and start fields are not declared here, so they are members
 * of the Anchor base class.
 */
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	public class AbsoluteSizeAnchor : Anchor
    {
        /// <summary>
        /// Size of the anchored object; it stays null unless an ext child was read or the property
        /// was set.
        /// </summary>
        private ShapeExtent shapeExtent;

		public AbsoluteSizeAnchor()
		{

		}

        /// <summary>
        /// Expects the reader at or inside the absoluteAnchor element, and leaves it on that
        /// element's end tag, or on the element itself when it is empty.
        /// </summary>
        internal AbsoluteSizeAnchor(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
            // Reads forward until the reader reaches the end of the absoluteAnchor node. If several drawable
            // children appear, the element field keeps only the last one.
            while (true)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.IsStartElement())
                    {
                        // Each child parser receives the same reader, so after it returns the loop
                        // continues from wherever that parser left the reader.
                        if (reader.LocalName == "pic" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                        {
                            element = new Picture(reader);
                        }
                        else if (reader.LocalName == "graphicFrame" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                        {
                            element = new GraphicFrame(reader);
                        }
                        else if (reader.LocalName == "sp" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                        {
                            element = new Shape(reader);
                        }
                        else if (reader.LocalName == "grpSp" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                        {
                            element = new GroupShape(reader);
                        }
                        else if (reader.LocalName == "cxnSp" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                        {
                            element = new ConnectionShape(reader);
                        }
                        else if (reader.LocalName == "pos" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                        {
                            start = new StartAnchorPoint(reader);
                        }
                        else if (reader.LocalName == "ext" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                        {
                            shapeExtent = new ShapeExtent(reader);
                        }
                    }
                }

                // The end test runs after the current node is handled and before Read, so an empty
                // absoluteAnchor element ends the loop on its first pass without reading past it.
                if ((reader.LocalName == "absoluteAnchor" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing") && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Builds a new anchor and copies each non-null part through that part's own Clone method;
        /// parts that are null here stay null on the copy.
        /// </summary>
        public AbsoluteSizeAnchor Clone()
        {
            AbsoluteSizeAnchor anchor = new AbsoluteSizeAnchor();

            if (element != null)
            {
                anchor.element = element.Clone();
            }

            if (start != null)
            {
                anchor.start = start.Clone();
            }

            if (shapeExtent != null)
            {
                anchor.shapeExtent = shapeExtent.Clone();
            }

            return anchor;
        }

        /// <summary>
        /// Lets code that holds only an Anchor reference copy this anchor without knowing its
        /// concrete type.
        /// </summary>
        internal override Anchor CloneAnchor()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Writes pos, then ext, then the drawable element, in that fixed order whatever order
            // they were parsed in; missing parts are skipped, and no namespace is declared for the
            // xdr prefix.
            string str = "<xdr:absoluteAnchor>";

            if (start != null)
            {
                str += start.ToString();
            }

            if (shapeExtent != null)
            {
                str += shapeExtent.ToString();
            }

            if (element != null)
            {
                str += element.ToString();
            }

            str += "</xdr:absoluteAnchor>";

            return str;
        }

        public ShapeExtent ShapeExtent
        {
            get { return shapeExtent; }
            set { shapeExtent = value; }
        }
	}
}
