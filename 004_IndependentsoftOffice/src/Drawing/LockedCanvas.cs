/*
 * Models a locked-canvas graphic object: group non-visual properties, group shape properties, an
 * ordered list of child shapes and an optional extension list. Parse walks the lockedCanvas
 * subtree, sends nvGrpSpPr and grpSpPr to their own readers, and appends each connection shape,
 * graphic frame, group, picture, shape or text shape to the element list in document order.
 * ToString writes the lc root with its namespace declaration, followed by the properties, the
 * elements and the extensions. Clone copies each part. The ID, Name, Description, IsHidden and
 * Locking properties keep no state of their own; they read and write through the nested non-visual
 * properties.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents locked canvas
    /// </summary>
    public class LockedCanvas : GraphicObject
    {
        private ExtensionList extensionList;
        /// <summary>
        /// Both property objects start as fresh instances, so Clone, ToString and the delegating
        /// properties have an object to use on a canvas built with the parameterless constructor.
        /// Parsing replaces them when the matching child appears.
        /// </summary>
        private GroupShapeNonVisualProperties nonVisualProperties = new GroupShapeNonVisualProperties();
        private GroupShapeProperties shapeProperties = new GroupShapeProperties();

        /// <summary>
        /// One list holds every child shape type, so their relative document order is kept for
        /// output.
        /// </summary>
        private IList<IGroupElement> elements = new List<IGroupElement>();

        /// <summary>
        /// Creates a new LockedCanvas instance
        /// </summary>
        public LockedCanvas()
        { 
        }

        /// <summary>
        /// Expects the reader on the lockedCanvas start tag.
        /// </summary>
        internal LockedCanvas(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "lockedCanvas";

            while (true)
            {
                // Child names are matched in the drawing namespace, while the closing test below
                // uses the locked-canvas namespace of the root element.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "nvGrpSpPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace)
                {
                    nonVisualProperties = new GroupShapeNonVisualProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSpPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace)
                {
                    shapeProperties = new GroupShapeProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cxnSp" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace)
                {
                    ConnectionShape item = new ConnectionShape(reader);
                    elements.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "graphicFrame" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace)
                {
                    GraphicFrame item = new GraphicFrame(reader);
                    elements.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "grpSp" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace)
                {
                    GroupShape item = new GroupShape(reader);
                    elements.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pic" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace)
                {
                    Picture item = new Picture(reader);
                    elements.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace)
                {
                    Shape item = new Shape(reader);
                    elements.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txSp" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace)
                {
                    TextShape item = new TextShape(reader);
                    elements.Add(item);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Stops on the lockedCanvas end tag or a self-closing lockedCanvas. The namespace
                // is written out literally here instead of coming from Namespace.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list on each call, so the canvas's child shapes are not reported
        /// through this method.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Returns a copy of this LockedCanvas
        /// </summary>
        /// <returns>A copy of this LockedCanvas</returns>
        public LockedCanvas Clone()
        {
            LockedCanvas clone = new LockedCanvas();

            // No null checks are needed here: neither field has a setter, and both start
            // initialised and are only replaced by parsed objects.
            clone.nonVisualProperties = nonVisualProperties.Clone();
            clone.shapeProperties = shapeProperties.Clone();

            // Children are cloned in list order, so the copy writes them out in the same sequence.
            foreach (IGroupElement element in elements)
            {
                clone.elements.Add(element.Clone());
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Lets code that holds a GraphicObject copy this canvas without knowing its concrete type.
        /// </summary>
        internal override GraphicObject CloneGraphicObject()
        {
            return Clone();
        }

        public override string ToString()
        {
            // The root declares only the lc prefix. The properties and children are appended as
            // their own ToString output, in this order.
            string retval = "<lc:lockedCanvas xmlns:lc=\"http://schemas.openxmlformats.org/drawingml/2006/lockedCanvas\">";

            string nvGrpSpPr = nonVisualProperties.ToString();
            retval += nvGrpSpPr;

            string grpSpPr = shapeProperties.ToString();
            retval += grpSpPr;

            for(int i=0; i<elements.Count; i++)
            {
                retval += elements[i].ToString();
            }

            if (extensionList != null)
            {
                // Passes an explicit declaration of the a prefix for the drawing namespace,
                // because the lc root does not declare it.
                retval += extensionList.ToXml("a:extLst", " xmlns:a=\"" + Namespace.DrawingNamespace + "\"");
            }

            retval += "</lc:lockedCanvas>";

            return retval;
        }

        /// <summary>
        /// Gets or sets extension list 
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
        /// Gets shape proprerties
        /// </summary>
        public GroupShapeProperties ShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Gets elements collection
        /// </summary>
        public IList<IGroupElement> Elements
        {
            get
            {
                return elements;
            }
        }

        /// <summary>
        /// Gets or sets locking 
        /// </summary>
        public GroupShapeLocking Locking
        {
            // Locking is reached two levels down, through NonVisualDrawingProperties on the
            // non-visual properties object.
            get
            {
                return nonVisualProperties.NonVisualDrawingProperties.Locking;
            }
            set
            {
                nonVisualProperties.NonVisualDrawingProperties.Locking=value;
            }
        }

        /// <summary>
        /// Gets or sets ID 
        /// </summary>
        public string ID
        {
            get
            {
                // ID, Name, Description and IsHidden all read and write the NonVisualProperties
                // part of the same nonVisualProperties object.
                return nonVisualProperties.NonVisualProperties.ID;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.ID=value;
            }
        }

        /// <summary>
        /// Gets or sets name 
        /// </summary>
        public string Name
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.Name;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.Name=value;
            }
        }

        /// <summary>
        /// Gets or sets description 
        /// </summary>
        public string Description
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.Description;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.Description=value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether the shape is hidden
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return nonVisualProperties.NonVisualProperties.IsHidden;
            }
            set
            {
                nonVisualProperties.NonVisualProperties.IsHidden=value;
            }
        }

    }
}
