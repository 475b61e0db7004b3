/*
 * Models a rectangle shape from an OpenDocument drawing, read from and written back to a draw:rect
 * element. The internal constructor passes an XML reader to Parse. Parse copies the element's
 * attributes, including an optional corner radius, into the inherited Shape fields and the local
 * fields. It then walks the child nodes, turning paragraphs, lists, event listeners, glue points,
 * title and description into objects and keeping any other child element as raw XML text. ToString
 * rebuilds the element from that state, Clone produces a deep copy of it, and GetContentElements
 * flattens the text content while attaching each direct child to this shape.
 */
using Independentsoft.Office.Odf.Styles;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// The fields id, name, layer, style, textStyle, transform, x, y, width, height, zIndex and
    /// parent are used without being declared here, so they come from Shape. The fields below
    /// belong to the rectangle only.
    /// </summary>
    public class Rectangle : Shape
    {
        /// <summary>
        /// Written out only when it differs from AnchorType.None.
        /// </summary>
        private AnchorType anchorType;
        private string title;
        private string alternativeText;
        /// <summary>
        /// Written out only when greater than zero.
        /// </summary>
        private int anchorPageNumber;
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// Null when draw:corner-radius is absent or empty. In that case ToString writes no
        /// corner-radius attribute.
        /// </summary>
        private Size cornerRadius;

        /// <summary>
        /// Child elements that Parse did not recognise, held as XML strings. They are written back
        /// unchanged ahead of all other children, so unknown markup survives a read and write.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        /// <summary>
        /// Paragraphs and lists inside the rectangle, in document order. The Add overloads and the
        /// Content property share this list.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();

        public Rectangle()
        {
        }

        /// <summary>
        /// Parse reads attributes from the current node and then advances to the end of draw:rect,
        /// so the reader must be positioned on that element's start tag.
        /// </summary>
        internal Rectangle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        public void Add(List list)
        {
            content.Add(list);
        }

        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        public void Add(IDrawText drawText)
        {
            content.Add(drawText);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "rect";
            string namespaceName = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
            // The draw:id attribute takes precedence; xml:id is read only when draw:id is absent.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            layer = reader.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyle = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            transform = reader.XmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            
            // These attributes are first read as raw strings. Each is converted below only when
            // present and non-empty, so an absent attribute leaves its field at the existing
            // default.
            string anchorTypeLv = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberLv = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string zIndexLv = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string widthLv = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightLv = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string cornerRadiusLv = reader.XmlReader.GetAttribute("corner-radius", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string xLv = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yLv = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            if (zIndexLv != null && zIndexLv.Length > 0)
            {
                zIndex = Util.ParseInteger(zIndexLv);
            }

            if (anchorTypeLv != null && anchorTypeLv.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeLv);
            }

            if (anchorPageNumberLv != null && anchorPageNumberLv.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberLv);
            }

            if (widthLv != null && widthLv.Length > 0)
            {
                width = new Size(widthLv);
            }

            if (heightLv != null && heightLv.Length > 0)
            {
                height = new Size(heightLv);
            }

            if (cornerRadiusLv != null && cornerRadiusLv.Length > 0)
            {
                cornerRadius = new Size(cornerRadiusLv);
            }

            if (xLv != null && xLv.Length > 0)
            {
                x = new Size(xLv);
            }

            if (yLv != null && yLv.Length > 0)
            {
                y = new Size(yLv);
            }

            // Walks the nodes from the start tag onward, giving each recognised child the shared
            // reader. The check after the branches stops at the closing draw:rect tag, or on the
            // first pass when the element is self-closing.
            while (true)
            {
                // XmlReader.IsStartElement skips whitespace, comments and processing instructions
                // first, so the tests apply to the next content node.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Gathers script:event-listener entries until the closing
                    // office:event-listeners tag, or stops at once if the wrapper is empty.
                    // Anything else inside it is read past and dropped.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener listener = new ScriptEventListener(reader);
                            eventListeners.Add(listener);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "glue-point" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    GluePoint gluePoint = new GluePoint(reader);
                    gluePoints.Add(gluePoint);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.XmlReader.LocalName != localName || reader.XmlReader.NamespaceURI != namespaceName)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // IsEmptyElement handles a self-closing draw:rect, which never produces an end
                // tag.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceName && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns each direct content item followed by the items its own GetContentElements
        /// returns, giving one flat list. On every call, each direct item's parent is set to this
        /// rectangle.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentList = new List<IContentElement>();

            foreach (IContentElement contentElement in content)
            {
                contentElement.SetParent(this);
                contentList.Add(contentElement);

                foreach (IContentElement nestedContentElement in contentElement.GetContentElements())
                {
                    contentList.Add(nestedContentElement);
                }
            }

            return contentList;
        }

        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Content, listeners, glue points, the corner radius and the other Size values are cloned
        /// one by one. Strings and value fields are assigned directly, verbatim XML strings are
        /// added as the same instances, and the parent field is not copied.
        /// </summary>
        public Rectangle Clone()
        {
            Rectangle clone = new Rectangle();

            foreach (IDrawText paragraph in content)
            {
                clone.content.Add(paragraph.Clone());
            }

            if (cornerRadius != null)
            {
                clone.cornerRadius = cornerRadius.Clone();
            }

            foreach (IEventListener listener in eventListeners)
            {
                clone.eventListeners.Add(listener.Clone());
            }

            foreach (GluePoint gluePoint in gluePoints)
            {
                clone.gluePoints.Add(gluePoint.Clone());
            }

            if (height != null)
            {
                clone.height = height.Clone();
            }

            clone.id = id;
            clone.layer = layer;
            clone.name = name;
            clone.relativeHeight = relativeHeight;
            clone.relativeWidth = relativeWidth;
            clone.style = style;
            clone.textStyle = textStyle;
            clone.transform = transform;

            if (width != null)
            {
                clone.width = width.Clone();
            }

            if (x != null)
            {
                clone.x = x.Clone();
            }

            if (y != null)
            {
                clone.y = y.Clone();
            }

            clone.zIndex = zIndex;
            clone.anchorType = anchorType;
            clone.anchorPageNumber = anchorPageNumber;
            clone.title = title;
            clone.alternativeText = alternativeText;

            foreach (string child in verbatimChildren)
            {
                clone.verbatimChildren.Add(child);
            }

            return clone;
        }

        /// <summary>
        /// Gives code holding only a Shape reference a copy made by the same Clone.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// No attribute is required here, so a rectangle with nothing set still produces an empty
        /// draw:rect start and end tag pair.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            // The same id is written both as xml:id and as draw:id.
            if (id != null)
            {
                xml += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
                xml += " draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (name != null)
            {
                xml += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (layer != null)
            {
                xml += " draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"";
            }

            if (style != null)
            {
                xml += " draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (textStyle != null)
            {
                xml += " draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"";
            }

            // Only a z-index of zero or more is written; negative values leave it out.
            if (zIndex > -1)
            {
                xml += " draw:z-index=\"" + zIndex.ToString() + "\"";
            }

            if (transform != null)
            {
                xml += " draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"";
            }

            if (x != null)
            {
                xml += " svg:x=\"" + x.ToString() + "\"";
            }

            if (y != null)
            {
                xml += " svg:y=\"" + y.ToString() + "\"";
            }

            if (relativeHeight != null)
            {
                xml += " style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"";
            }

            if (relativeWidth != null)
            {
                xml += " style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"";
            }

            if (width != null)
            {
                xml += " svg:width=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                xml += " svg:height=\"" + height.ToString() + "\"";
            }

            // The corner radius comes from Size.ToString, so its text form is whatever Size
            // produces.
            if (cornerRadius != null)
            {
                xml += " draw:corner-radius=\"" + cornerRadius.ToString() + "\"";
            }

            // Anchor attributes are written last, after the size and corner radius.
            if (anchorType != AnchorType.None)
            {
                xml += " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
            }
             
            if (anchorPageNumber > 0)
            {
                xml += " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }
                
            // Children are written in this order: preserved raw elements, svg:title, svg:desc,
            // event listeners, glue points, then the text content.
            string innerXml = "<draw:rect" + xml + ">";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                innerXml += verbatimChildren[i];
            }

            if (title != null)
            {
                innerXml += "<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>";
            }

            if (alternativeText != null)
            {
                innerXml += "<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>";
            }

            // The office:event-listeners wrapper is omitted when the list is empty.
            if (eventListeners.Count > 0)
            {
                innerXml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    innerXml += eventListeners[i].ToString();
                }

                innerXml += "</office:event-listeners>";
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                innerXml += gluePoints[i].ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                innerXml += content[i].ToString();
            }

            innerXml += "</draw:rect>";

            return innerXml;
        }

        /// <summary>
        /// Returns the live list, so edits made through it affect ToString, Clone and
        /// GetContentElements.
        /// </summary>
        public IList<IDrawText> Content
        {
            get
            {
                return content;
            }
        }

        public IList<IEventListener> EventListeners
        {
            get
            {
                return eventListeners;
            }
        }

        public IList<GluePoint> GluePoints
        {
            get
            {
                return gluePoints;
            }
        }

        public string RelativeWidth
        {
            get
            {
                return relativeWidth;
            }
            set
            {
                relativeWidth = value;
            }
        }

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
        /// Setting null removes the draw:corner-radius attribute from the output; Clone copies a
        /// non-null value through Size.Clone.
        /// </summary>
        public Size CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            set
            {
                cornerRadius = value;
            }
        }

        public AnchorType AnchorType
        {
            get
            {
                return anchorType;
            }
            set
            {
                anchorType = value;
            }
        }

        /// <summary>
        /// Zero or negative values are kept but are not written by ToString.
        /// </summary>
        public int AnchorPageNumber
        {
            get
            {
                return anchorPageNumber;
            }
            set
            {
                anchorPageNumber = value;
            }
        }

        /// <summary>
        /// Read from an svg:title child and written back as one after passing through
        /// Util.EncodeEscapeCharacters.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Read from an svg:desc child and written back as one after passing through
        /// Util.EncodeEscapeCharacters.
        /// </summary>
        public string AlternativeText
        {
            get
            {
                return alternativeText;
            }
            set
            {
                alternativeText = value;
            }
        }
    }
}
