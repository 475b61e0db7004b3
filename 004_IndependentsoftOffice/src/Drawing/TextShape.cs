/*
 * Holds a DrawingML txSp element: a text body with either a flag to reuse the shape's rectangle or
 * its own 2D transform, plus an optional extension list. The reader constructor's Parse walks the
 * nodes from the txSp start to its end and builds the child objects. ToString writes them back in
 * a fixed order, and Clone copies them. The explicit IGroupElement.Clone lets the shape be copied
 * through that interface.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class TextShape : IGroupElement
    {
        private ShapeTextBody shapeTextBody;
        /// <summary>
        /// Set by an empty useSpRect child and written back as &lt;a:useSpRect/&gt;.
        /// </summary>
        private bool useShapeTextRectangle;
        private Transform2D transform2D;
        private ExtensionList extensionList;

        public TextShape()
        {
        }

        /// <summary>
        /// The reader must be on the txSp start element; Parse reads forward until that element
        /// ends.
        /// </summary>
        internal TextShape(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "txSp";

            // Each pass checks the current node for a known child, then for the txSp end, then
            // calls Read. A repeated child replaces the earlier object, and a self-closing txSp
            // ends the loop on the first pass.
            while (true)
            {
                if (reader.XmlReader.LocalName == "txBody" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shapeTextBody = new ShapeTextBody(reader);
                }
                else if (reader.XmlReader.LocalName == "useSpRect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // useSpRect has no content, so only its presence is recorded.
                    useShapeTextRectangle = true;
                }
                else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    transform2D = new Transform2D(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }
                // Both the end tag and a self-closing txSp stop the loop; the test requires the
                // DrawingML main namespace.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public TextShape Clone()
        {
            TextShape textShape = new TextShape();

            if (shapeTextBody != null)
            {
                textShape.shapeTextBody = shapeTextBody.Clone();
            }

            textShape.useShapeTextRectangle = useShapeTextRectangle;

            if (transform2D != null)
            {
                textShape.transform2D = transform2D.Clone();
            }

            if (extensionList != null)
            {
                textShape.extensionList = extensionList.Clone();
            }

            return textShape;
        }

        /// <summary>
        /// Forwards to the typed Clone so callers holding an IGroupElement get a TextShape copy.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xmlTag = "<a:txSp>";

            if (shapeTextBody != null)
            {
                xmlTag += shapeTextBody.ToString();
            }

            // The rectangle flag takes priority: when it is true, any Transform2D is left out of
            // the output, and xfrm is written only when the flag is false.
            if (useShapeTextRectangle)
            {
                xmlTag += "<a:useSpRect/>";
            }
            else if (transform2D != null)
            {
                xmlTag += transform2D.ToString();
            }

            // The extension list is written last, through ToXml with the a:extLst name.
            if (extensionList != null)
            {
                xmlTag += extensionList.ToXml("a:extLst");
            }

            xmlTag += "</a:txSp>";
            return xmlTag;
        }

        /// <summary>
        /// Gets and sets the extensible list of unique app properties for this markup definition. Returns ExtensionList or null if no extensions is specified
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Gets and sets the text contained within the shape.
        /// </summary>
        public ShapeTextBody ShapeTextBody
        {
            get
            {
                return shapeTextBody;
            }
            set
            {
                shapeTextBody = value;
            }
        }

        /// <summary>
        /// Gets and sets a boolean value indicating if the text shape uses the same bounding box as the shape if no transform is specified.
        /// </summary>
        public bool UseShapeTextRectangle
        {
            // Setting this to true makes ToString omit Transform2D, even when one is assigned.
            get
            {
                return useShapeTextRectangle;
            }
            set
            {
                useShapeTextRectangle = value;
            }
        }

        /// <summary>
        /// Gets and sets the offset, extents and rotation information for a group shape.
        /// </summary>
        public Transform2D Transform2D
        {
            get
            {
                return transform2D;
            }
            set
            {
                transform2D = value;
            }
        }
    }
}
