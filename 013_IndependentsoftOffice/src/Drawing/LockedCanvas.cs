/*
 * Represents a DrawingML locked canvas as a graphic object made of a non-visual properties block,
 * group shape properties, an ordered list of child shapes and unparsed extension-list XML. Parsing
 * moves a shared reader through the element and hands each recognised child start element to its
 * own type's constructor. Shape-like children are appended to the list in document order until the
 * lockedCanvas end tag. ToString rebuilds the markup in a fixed order, and Clone copies each part.
 * The ID, Name, Description, IsHidden and Locking properties forward to the Movable field, so they
 * read and write the same data that parsing and serialization use.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Container for group of shape elements that is locked.
    /// </summary>
    public class LockedCanvas : GraphicObject
    {
        /// <summary>
        /// Holds the inner XML of extLst as unparsed text. Null means none was read or set, and
        /// then no extLst element is written.
        /// </summary>
        private string extensionListXml;
        /// <summary>
        /// Initialized so the forwarding properties work on a canvas built with the public
        /// constructor. Parsing replaces it when nvGrpSpPr appears.
        /// </summary>
        private Movable movable = new Movable();
        private GroupShapeProperties shapeProperties = new GroupShapeProperties();
        /// <summary>
        /// Keeps child shapes in document order, and ToString writes them back in this order.
        /// </summary>
        private IList<IGroupElement> elements = new List<IGroupElement>();

        public LockedCanvas()
        {
        }

        internal LockedCanvas(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Children are matched in the main DrawingML namespace, but the closing tag is matched
            // in the lockedCanvas namespace. Unrecognised elements are not skipped as a whole: the
            // final Read enters them node by node, so a matching element nested inside one would
            // still be picked up.
            while (!reader.Reader.EOF)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "nvGrpSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    movable = new Movable(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "grpSpPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    shapeProperties = new GroupShapeProperties(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "cxnSp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    ConnectionShape connectionShape = new ConnectionShape(reader);
                    elements.Add(connectionShape);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "graphicFrame" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    GraphicFrame graphicFrame = new GraphicFrame(reader);
                    elements.Add(graphicFrame);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "grpSp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    GroupShape groupShape = new GroupShape(reader);
                    elements.Add(groupShape);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "pic" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    Picture picture = new Picture(reader);
                    elements.Add(picture);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "sp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    Shape shape = new Shape(reader);
                    elements.Add(shape);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "txSp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    TextShape textShape = new TextShape(reader);
                    elements.Add(textShape);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    // An empty extLst has no inner XML to read, so Skip moves past it and
                    // extensionListXml keeps its earlier value.
                    if (reader.Reader.IsEmptyElement)
                    {
                        reader.Reader.Skip();
                        continue;
                    }

                    // ReadInnerXml already moves the reader past the extLst end tag. The continue
                    // avoids the extra Read at the bottom, which would skip the next sibling.
                    extensionListXml = reader.Reader.ReadInnerXml();
                    continue;
                }

                // A self-closing lockedCanvas ends the loop on the first pass, leaving the
                // defaults and an empty element list.
                if (reader.Reader.LocalName == "lockedCanvas" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Get IContentElement items contained in the object.
        /// </summary>
        /// <returns>An IList containing the requested IContentElement items.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // Returns a new empty list on every call, whatever shapes Elements holds.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies current object (Deep Copy).
        /// </summary>
        /// <returns>New LockedCanvas object.</returns>
        public LockedCanvas Clone()
        {
            LockedCanvas lockedCanvas = new LockedCanvas();
            // Both fields are assigned at construction and have no setters, so they are cloned
            // without null checks.
            lockedCanvas.movable = movable.Clone();
            lockedCanvas.shapeProperties = shapeProperties.Clone();

            foreach (IGroupElement element in elements)
            {
                // Each child is copied through its own Clone, and the copies keep the original
                // order.
                lockedCanvas.elements.Add(element.Clone());
            }

            // Strings are immutable, so sharing the extension XML text is enough.
            lockedCanvas.extensionListXml = extensionListXml;

            return lockedCanvas;
        }

        /// <summary>
        /// Lets code that holds the base GraphicObject type get a copy through the public Clone.
        /// </summary>
        internal override GraphicObject Clone2()
        {
            return Clone();
        }

        public override string ToString()
        {
            string s = "<a:lockedCanvas>";

            string movableString = movable.ToString();
                        
            // Output order is non-visual properties, group shape properties, children, then
            // extLst. Parsing accepts children in any order, but serialization always uses this
            // one.
            if (!string.IsNullOrEmpty(movableString))
            {
                s += movableString;
            }

            string groupShapePropsString = shapeProperties.ToString();

            if (!string.IsNullOrEmpty(groupShapePropsString))
            {
                s += groupShapePropsString;
            }

            for (int i = 0; i < elements.Count; i++)
            {
                s += elements[i].ToString();
            }

            if (extensionListXml != null)
            {
                // The stored inner XML is wrapped back in an extLst element and inserted as is,
                // without escaping.
                s = s + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            s += "</a:lockedCanvas>";

            return s;
        }

        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

        /// <summary>
        /// There is no setter, so callers change the existing instance in place.
        /// </summary>
        public GroupShapeProperties ShapeProperties
        {
            get { return shapeProperties; }
        }

        public IList<IGroupElement> Elements
        {
            get { return elements; }
        }

        public GroupShapeLocking Locking
        {
            get { return movable.Locking.GroupLocking; }
            set { movable.Locking.GroupLocking = value; }
        }

        public string ID
        {
            get { return movable.NonVisualPropertyInformation.ID; }
            set { movable.NonVisualPropertyInformation.ID = value; }
        }

        public string Name
        {
            get { return movable.NonVisualPropertyInformation.Name; }
            set { movable.NonVisualPropertyInformation.Name = value; }
        }

        public string Description
        {
            get { return movable.NonVisualPropertyInformation.Description; }
            set { movable.NonVisualPropertyInformation.Description = value; }
        }

        public bool IsHidden
        {
            get { return movable.NonVisualPropertyInformation.IsHidden; }
            set { movable.NonVisualPropertyInformation.IsHidden = value; }
        }
    }
}
