using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// A connector shape that can be parsed from a reader positioned on its start tag, deep-copied
    /// and written back as XML.
    /// </summary>
    public class ConnectionShape : IGroupElement
    {
        private string extensionListXml;
        private ShapeStyle style;
        private ShapeProperties properties = new ShapeProperties();
        private ConnectionShapeNonVisualProperties propertiesForVisualShape = new ConnectionShapeNonVisualProperties();

        public ConnectionShape()
        {

        }

        internal ConnectionShape(InternalXmlReader context)
        {
            Parse(context);
        }

        /// <summary>
        /// Reads until the closing cxnSp tag, or stops at once if the start tag itself is empty;
        /// child elements not matched below are stepped over one node at a time.
        /// </summary>
        private void Parse(InternalXmlReader context)
        {
            XmlReader reader = context.XmlReader;

            // Both the end tag and an empty start tag end the loop, so a self-closing element does
            // not make the reader run past it.
            while (!(reader.LocalName == "cxnSp" && reader.NamespaceURI == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                if (reader.IsStartElement() && reader.LocalName == "spPr" && reader.NamespaceURI == Namespace.A)
                {
                    // Each child parser is handed the shared context and leaves the reader on the
                    // child's end, so the Read at the bottom of the loop moves past it.
                    properties = new ShapeProperties(context);
                }
                else if (reader.IsStartElement() && reader.LocalName == "style" && reader.NamespaceURI == Namespace.A)
                {
                    style = new ShapeStyle(context);
                }
                else if (reader.IsStartElement() && reader.LocalName == "nvCxnSpPr" && reader.NamespaceURI == Namespace.A)
                {
                    propertiesForVisualShape = new ConnectionShapeNonVisualProperties(context);
                }
                else if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.A && reader.IsStartElement() && reader.IsEmptyElement)
                {
                    // An empty extLst is dropped, so a later write emits no extension list for it.
                    reader.Skip();
                    // Skip and ReadInnerXml already advance the reader, so the extra Read at the
                    // bottom must not run.
                    continue;
                }
                else if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                {
                    // Extensions are kept as raw inner XML and written back unchanged, without
                    // being interpreted.
                    extensionListXml = reader.ReadInnerXml();
                    continue;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Deep copy of the nested parts; the extension list is a string and is shared as is.
        /// </summary>
        public ConnectionShape Clone()
        {
            ConnectionShape connectionShape = new ConnectionShape();
            // These two fields are never null after construction, so they are cloned without a
            // check; style may be null and is checked.
            connectionShape.propertiesForVisualShape = this.propertiesForVisualShape.Clone();

            connectionShape.properties = properties.Clone();

            if (style != null)
            {
                connectionShape.style = style.Clone();
            }
            connectionShape.extensionListXml = extensionListXml;

            return connectionShape;
        }

        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Namespaces are declared on the root so the fragment is well formed on its own.
            string xml = "<p:cxnSp xmlns:p=\"" + Namespace.P + "\" xmlns:a=\"" + Namespace.A + "\">";

            string temp = propertiesForVisualShape.ToString();

            // The non-visual and visual property blocks are left out when they render as empty
            // elements.
            if (!ConnectionShapeNonVisualProperties.IsEmpty(temp))
            {
                xml += temp;
            }

            temp = properties.ToString();

            if (!ShapeProperties.IsEmpty(temp))
            {
                xml += temp;
            }

            if (style != null)
            {
                xml += style.ToString();
            }

            if (extensionListXml != null)
            {
                // The raw extension content is wrapped again in the p prefix here, whichever
                // prefix it was read under.
                xml += "<p:extLst>" + extensionListXml + "</p:extLst>";
            }

            xml += "</p:cxnSp>";

            return xml;
        }

        /// <summary>
        /// Specifies that this shape has been locked from certain operations by the generating application.
        /// </summary>
        public ConnectionShapeLocking Locking
        {
            get
            {
                // Locking, Start and End reach into the nested non-visual properties; they are
                // null until parsed or assigned.
                return this.propertiesForVisualShape.NonVisualDrawingProperties.ConnectionShapeLocking;
            }
            set
            {
                this.propertiesForVisualShape.NonVisualDrawingProperties.ConnectionShapeLocking = value;
            }
        }

        /// <summary>
        /// Specific connection point on a shape that a connection is attached to at the beginning point of a connector.
        /// </summary>
        public ConnectionStart Start
        {
            get
            {
                return this.propertiesForVisualShape.NonVisualDrawingProperties.ConnectionStart;
            }
            set
            {
                this.propertiesForVisualShape.NonVisualDrawingProperties.ConnectionStart = value;
            }
        }

        /// <summary>
        /// Specific connection point on the shape that a connection is attached to at the end point of a connector.
        /// </summary>
        public ConnectionEnd End
        {
            get
            {
                return this.propertiesForVisualShape.NonVisualDrawingProperties.ConnectionEnd;
            }
            set
            {
                this.propertiesForVisualShape.NonVisualDrawingProperties.ConnectionEnd = value;
            }
        }

        /// <summary>
        /// Specifies the visual shape properties that can be applied to a connection shape.
        /// </summary>
        public ShapeProperties ShapeProperties
        {
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// Specifies the extension list containing future extensions of this DrawingML object.
        /// </summary>
        public string ExtensionListXml
        {
            get
            {
                return extensionListXml;
            }
            set
            {
                extensionListXml = value;
            }
        }

        /// <summary>
        /// Specifies the style to be applied to this connection shape.
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Specifies a unique identifier that is used to distinguish between different non-visual shape objects
        /// within a single DrawingML part.
        /// </summary>
        public string ID
        {
            get
            {
                return this.propertiesForVisualShape.NonVisualProperties.ID;
            }
            set
            {
                this.propertiesForVisualShape.NonVisualProperties.ID = value;
            }
        }

        /// <summary>
        /// Specifies the name of this non-visual shape.
        /// </summary>
        public string Name
        {
            get
            {
                return this.propertiesForVisualShape.NonVisualProperties.Name;
            }
            set
            {
                this.propertiesForVisualShape.NonVisualProperties.Name = value;
            }
        }

        /// <summary>
        /// Specifies the alternative text description of this non-visual shape.
        /// </summary>
        public string Description
        {
            get
            {
                return this.propertiesForVisualShape.NonVisualProperties.Description;
            }
            set
            {
                this.propertiesForVisualShape.NonVisualProperties.Description = value;
            }
        }

        /// <summary>
        /// Specifies whether this non-visual shape shall be hidden when the saved shape is rendered.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return this.propertiesForVisualShape.NonVisualProperties.IsHidden;
            }
            set
            {
                this.propertiesForVisualShape.NonVisualProperties.IsHidden = value;
            }
        }
    }
}
