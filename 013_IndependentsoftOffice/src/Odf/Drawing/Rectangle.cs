/*
 * Models an ODF draw:rect shape by reading it from XML, holding its data and writing it back out
 * as XML. Parse fills the inherited shape fields and this class's own fields from attributes in
 * the drawing, style and svg namespaces, then collects child paragraphs, lists, script event
 * listeners and glue points. ToString writes the same fields and children as a draw:rect element,
 * and Clone copies them into a new instance. Parse expects the reader to be positioned on the rect
 * start element and stops on its end tag, or on the element itself when it is self-closing.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Represents ODF rectangle shape
    /// </summary>
    public class Rectangle : Shape
    {
        /// <summary>
        /// These hold the raw style:rel-width and style:rel-height strings unchanged; null means
        /// the attribute is left out of the output.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;

        /// <summary>
        /// Stays null when the source has no draw:corner-radius attribute, and ToString then omits
        /// it.
        /// </summary>
        private Size cornerRadius;

        /// <summary>
        /// Parse only ever adds ScriptEventListener objects here, but the public list accepts any
        /// IEventListener.
        /// </summary>
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();

        /// <summary>
        /// Paragraphs and lists are kept in insertion or document order, and ToString writes them
        /// in that same order.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();

        /// <summary>
        /// Initializes a new instance of the Rectangle class.
        /// </summary>
        public Rectangle()
        {

        }

        /// <summary>
        /// Used when loading a document; all state comes from the reader's current element and its
        /// children.
        /// </summary>
        internal Rectangle(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Adds a list element to the content collection.
        /// </summary>
        /// <param name="list"></param>
        public void Add(List list)
        {
            content.Add(list);
        }

        /// <summary>
        /// Adds a paragraph element to the content collection.
        /// </summary>
        /// <param name="paragraph"></param>
        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        /// <summary>
        /// Accepts any IDrawText implementation, and its ToString output is what ends up inside the
        /// rect.
        /// </summary>
        public void Add(IDrawText drawText)
        {
            content.Add(drawText);
        }

        private void Parse(OdfReader reader)
        {
            // These identify the closing tag that ends the reading loop below.
            string localName = "rect";
            string namespaceURI = OdfNamespaces.DRAWING;

            // Attributes are read first, while the reader is still on the start element.
            // GetAttribute returns null for missing attributes, so those fields stay null and are
            // skipped on output.
            name = reader.Reader.GetAttribute("name", OdfNamespaces.DRAWING);
            textStylename = reader.Reader.GetAttribute("text-style-name", OdfNamespaces.DRAWING);
            layer = reader.Reader.GetAttribute("layer", OdfNamespaces.DRAWING);
            transform = reader.Reader.GetAttribute("transform", OdfNamespaces.DRAWING);
            id = reader.Reader.GetAttribute("id", OdfNamespaces.DRAWING);
            styleName = reader.Reader.GetAttribute("style-name", OdfNamespaces.DRAWING);
            relativeWidth = reader.Reader.GetAttribute("rel-width", OdfNamespaces.STYLE);
            relativeHeight = reader.Reader.GetAttribute("rel-height", OdfNamespaces.STYLE);

            // Numeric and length values are read as strings and converted only when they are
            // non-empty, so an empty attribute such as svg:x="" leaves the field unset instead of
            // being parsed.
            string zIndexValue = reader.Reader.GetAttribute("z-index", OdfNamespaces.DRAWING);
            string width = reader.Reader.GetAttribute("width", OdfNamespaces.SVG);
            string height = reader.Reader.GetAttribute("height", OdfNamespaces.SVG);
            string corner = reader.Reader.GetAttribute("corner-radius", OdfNamespaces.DRAWING);
            string positionX = reader.Reader.GetAttribute("x", OdfNamespaces.SVG);
            string positionY = reader.Reader.GetAttribute("y", OdfNamespaces.SVG);

            if (zIndexValue != null && zIndexValue.Length > 0)
            {
                zIndex = Utils.ParseInt(zIndexValue);
            }

            if (width != null && width.Length > 0)
            {
                this.width = new Size(width);
            }

            if (height != null && height.Length > 0)
            {
                this.height = new Size(height);
            }

            if (corner != null && corner.Length > 0)
            {
                cornerRadius = new Size(corner);
            }

            if (positionX != null && positionX.Length > 0)
            {
                posX = new Size(positionX);
            }

            if (positionY != null && positionY.Length > 0)
            {
                posY = new Size(positionY);
            }

            // Walks forward node by node through the rect's subtree. Child constructors read their
            // own elements, and any node not recognised here is passed over by the Read at the
            // bottom.
            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == OdfElements.ELEMENT_PARAGRAPH && reader.Reader.NamespaceURI == OdfNamespaces.TEXT)
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == OdfElements.ELEMENT_LIST && reader.Reader.NamespaceURI == OdfNamespaces.TEXT)
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == OdfElements.ELEMENT_EVENT_LISTENERS && reader.Reader.NamespaceURI == OdfNamespaces.OFFICE)
                {
                    // Scans the office:event-listeners block up to its end tag. Only
                    // script:event-listener children are kept, and any other element inside is
                    // ignored.
                    while (true)
                    {
                        if (reader.Reader.IsStartElement())
                        {
                            if (reader.Reader.LocalName == OdfElements.ELEMENT_EVENT_LISTENER && reader.Reader.NamespaceURI == OdfNamespaces.SCRIPT)
                            {
                                ScriptEventListener listener = new ScriptEventListener(reader);
                                eventListeners.Add(listener);
                            }
                        }

                        if (reader.Reader.LocalName == OdfElements.ELEMENT_EVENT_LISTENERS && reader.Reader.NamespaceURI == OdfNamespaces.OFFICE)
                        {
                            // The IsEmptyElement test covers a self-closing
                            // <office:event-listeners/>, which has no separate end tag to wait
                            // for.
                            if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Reader.Read();
                    }
                }
                else if (reader.Reader.IsStartElement())
                {
                    // A draw:glue-point is picked up wherever it appears as a start element inside
                    // the rect and was not matched by the branches above.
                    if (reader.Reader.LocalName == OdfElements.ELEMENT_GLUE_POINT && reader.Reader.NamespaceURI == OdfNamespaces.DRAWING)
                    {
                        GluePoint gluePoint = new GluePoint(reader);
                        gluePoints.Add(gluePoint);
                    }
                }

                // This runs after every node, including the first one. For a self-closing
                // <draw:rect .../>, IsEmptyElement is true on the first pass, so the loop exits
                // without reading past the element.
                if (reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == namespaceURI)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true)
                    {
                        break;
                    }
                }

                // Advances to the next node. Without this call the loop would examine the same
                // node again and never finish.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Gets all element childs in list
        /// </summary>
        /// <returns>The list of IContentElement interface objects</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // Builds a flattened list in which each direct child is followed by its own
            // descendants. For example, one list holding two paragraphs yields the list first,
            // then the entries returned by list.GetContentElements().
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IDrawText element in content)
            {
                // As a side effect, each direct child is given this rectangle as its parent every
                // time the elements are enumerated.
                element.SetParent(this);
                contentElements.Add(element);

                foreach (IContentElement paragraph in element.GetContentElements())
                {
                    contentElements.Add(paragraph);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Gets the parent of the element.
        /// </summary>
        /// <returns>The parent element as IContentElement interface object</returns>
        public override IContentElement GetParent()
        {
            // Returns the inherited parent field; this class itself never assigns it.
            return parent;
        }        

        /// <summary>
        /// Creates a new Rectangle as a copy of this Rectangle.
        /// </summary>
        /// <returns>A new Rectangle object.</returns>
        public new Rectangle Clone()
        {
            // The copy gets no parent. Each child object is copied through its own Clone, and
            // optional Size values are copied only when they are set.
            Rectangle drawing = new Rectangle();

            foreach (IDrawText element in content)
            {
                drawing.content.Add(element.Clone());
            }

            if (cornerRadius != null)
            {
                drawing.cornerRadius = cornerRadius.Clone();
            }

            foreach (IEventListener eventListener in eventListeners)
            {
                drawing.eventListeners.Add(eventListener.Clone());
            }

            foreach (GluePoint gluePoint in gluePoints)
            {
                drawing.gluePoints.Add(gluePoint.Clone());
            }

            if (height != null)
            {
                drawing.height = height.Clone();
            }

            // Strings are immutable, so assigning them directly is enough to keep the copy
            // independent of the original.
            drawing.name = name;

            drawing.relativeWidth = relativeWidth;
            drawing.relativeHeight = relativeHeight;

            drawing.styleName = styleName;
            drawing.textStylename = textStylename;
            drawing.layer = layer;
            drawing.transform = transform;
            drawing.id = id;
            drawing.zIndex = zIndex;

            if (posX != null)
            {
                drawing.posX = posX.Clone();
            }

            if (posY != null)
            {
                drawing.posY = posY.Clone();
            }

            if (width != null)
            {
                drawing.width = width.Clone();
            }

            return drawing;
        }

        /// <summary>
        /// Lets code that holds only a Shape obtain a Rectangle copy, because the public Clone
        /// hides the base method with new instead of overriding it.
        /// </summary>
        internal override Shape CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// Converts this instance to its equivalent XML string representation.
        /// </summary>
        /// <returns>An XML string representation of this instance</returns>
        public override string ToString()
        {
            // Attributes are concatenated in a fixed order that differs from the order Parse reads
            // them. String values are XML-escaped, while Size values are written through their own
            // ToString.
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " draw:name=\"" + Utils.ConvertToXmlEscapeString(name) + "\"";
            }

            if (styleName != null)
            {
                attributes = attributes + " draw:style-name=\"" + Utils.ConvertToXmlEscapeString(styleName) + "\"";
            }

            if (textStylename != null)
            {
                attributes = attributes + " draw:text-style-name=\"" + Utils.ConvertToXmlEscapeString(textStylename) + "\"";
            }

            if (layer != null)
            {
                attributes = attributes + " draw:layer=\"" + Utils.ConvertToXmlEscapeString(layer) + "\"";
            }

            if (transform != null)
            {
                attributes = attributes + " draw:transform=\"" + Utils.ConvertToXmlEscapeString(transform) + "\"";
            }

            // Any negative z-index is treated as unset and omitted, while 0 is written as
            // draw:z-index="0".
            if (zIndex > -1)
            {
                attributes = attributes + " draw:z-index=\"" + zIndex.ToString() + "\"";
            }

            if (id != null)
            {
                attributes = attributes + " draw:id=\"" + Utils.ConvertToXmlEscapeString(id) + "\"";
            }

            if (posX != null)
            {
                attributes = attributes + " svg:x=\"" + posX.ToString() + "\"";
            }

            if (posY != null)
            {
                attributes = attributes + " svg:y=\"" + posY.ToString() + "\"";
            }

            if (relativeHeight != null)
            {
                attributes = attributes + " style:rel-height=\"" + Utils.ConvertToXmlEscapeString(relativeHeight) + "\"";
            }

            if (relativeWidth != null)
            {
                attributes = attributes + " style:rel-width=\"" + Utils.ConvertToXmlEscapeString(relativeWidth) + "\"";
            }

            if (width != null)
            {
                attributes = attributes + " svg:width=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                attributes = attributes + " svg:height=\"" + height.ToString() + "\"";
            }

            if (cornerRadius != null)
            {
                attributes = attributes + " draw:corner-radius=\"" + cornerRadius.ToString() + "\"";
            }

            // The element always gets separate start and end tags, even with no children. For
            // example, a rectangle with only name r1 produces <draw:rect
            // draw:name="r1"></draw:rect>.
            string xml = "<draw:rect" + attributes + ">";

            // The wrapper element is written only when at least one listener exists, so an empty
            // list produces no office:event-listeners element at all.
            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            // Children are always written as event listeners first, then glue points, then text
            // content, whatever their order in the source document.
            for (int i = 0; i < gluePoints.Count; i++)
            {
                xml += gluePoints[i].ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }

            xml += "</draw:rect>";

            return xml;
        }

        /// <summary>
        /// Gets the content collection. This list contains Paragraph and List objects.
        /// </summary>
        public IList<IDrawText> Content
        {
            // Returns the live list, so adding or removing items through this property changes
            // what ToString and Clone see.
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Gets the event listener list
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get
            {
                return eventListeners;
            }
        }

        /// <summary>
        /// Gets the gluepoint list.
        /// </summary>
        public IList<GluePoint> GluePoints
        {
            get
            {
                return gluePoints;
            }
        }

        /// <summary>
        /// Gets or sets the relative width. It can be an integer value or a percentage.
        /// </summary>
        public string RelativeWidth
        {
            // No format check is made; the value is stored as given and escaped on output.
            get
            {
                return relativeWidth;
            }
            set
            {
                relativeWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative height. It can be an integer value or a percentage.
        /// </summary>
        public string RelativeHeight
        {
            get
            {
                return relativeHeight;
            }
            set
            {
                relativeHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the corner radius.
        /// </summary>
        public Size CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            // Setting null removes draw:corner-radius from the XML output.
            set
            {
                cornerRadius = value;
            }
        }
    }
}
