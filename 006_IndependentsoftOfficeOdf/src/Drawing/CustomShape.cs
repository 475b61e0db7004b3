/*
 * Models a draw:custom-shape element: a shape that can carry text content, enhanced geometry,
 * event listeners, glue points and table end-anchoring attributes. The internal constructor reads
 * the attributes, then walks the child nodes from an InternalXmlReader. It builds paragraphs,
 * lists, geometry, listeners and glue points, and keeps any unrecognised child as raw XML.
 * GetContentElements flattens the text content for tree walks and sets this shape as the parent of
 * each direct item. Clone builds a copy through each member's Clone, and ToString writes the
 * element back with its children in a fixed order.
 */
using System.Collections.Generic;
using Independentsoft.Office.Odf.Styles;
using System.Text;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// ToString always produces output, even when every attribute is unset; in that case it is a
    /// bare start and end tag pair.
    /// </summary>
    public class CustomShape : Shape
    {
        private string engine;
        private string data;
        private string display;
        private string relativeWidth;
        private string relativeHeight;
        private string title;
        private string alternativeText;
        /// <summary>
        /// The three table-namespace end attributes are kept as raw strings and written back
        /// unchanged, only escaped.
        /// </summary>
        private string endCellAddress;   
        private string endX;
        private string endY;     
        private AnchorType anchorType;
        private int anchorPageNumber;
        private EnhancedGeometry enhancedGeometry;

        /// <summary>
        /// Raw XML of unmodelled child elements, kept in read order and emitted first among the
        /// children.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        /// <summary>
        /// Text items in document order. All Add overloads append to this list, and Content exposes
        /// the same list instance.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();

        public CustomShape()
        {
        }

        internal CustomShape(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The typed overloads store into the same content list as Add(IDrawText).
        /// </summary>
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
            string localName = "custom-shape";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // Depth of the shape's own start tag. The exit check compares against it, so a nested
            // element with the same name at a deeper level does not end the loop early.
            int depth = reader.XmlReader.Depth;

            // The drawing-namespace id takes priority; xml:id is used only when draw:id is absent.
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
            engine = reader.XmlReader.GetAttribute("engine", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            data = reader.XmlReader.GetAttribute("data", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            display = reader.XmlReader.GetAttribute("display", "http://openoffice.org/2010/draw");

            relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            endCellAddress = reader.XmlReader.GetAttribute("end-cell-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");  
            endX = reader.XmlReader.GetAttribute("end-x", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            endY = reader.XmlReader.GetAttribute("end-y", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            string zIndexString = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string xString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string anchorTypeString = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberString = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Absent and empty numeric and size attributes are both skipped, so the fields keep
            // their defaults rather than parsing an empty string.
            if (zIndexString != null && zIndexString.Length > 0)
            {
                zIndex = Util.ParseInteger(zIndexString);
            }

            if (widthString != null && widthString.Length > 0)
            {
                width = new Size(widthString);
            }

            if (heightString != null && heightString.Length > 0)
            {
                height = new Size(heightString);
            }

            if (xString != null && xString.Length > 0)
            {
                x = new Size(xString);
            }

            if (yString != null && yString.Length > 0)
            {
                y = new Size(yString);
            }

            if (anchorTypeString != null && anchorTypeString.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeString);
            }

            if (anchorPageNumberString != null && anchorPageNumberString.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberString);
            }
            
            // Walks nodes one at a time from the shape's start tag. Each branch hands a recognised
            // child to its own parser. After the branches, the depth-aware check tests for the
            // shape's end before reading the next node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Paragraph and List read their own subtrees starting from the current reader
                    // position.
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "enhanced-geometry" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                   // Only one geometry is kept; a later enhanced-geometry child would replace an
                   // earlier one.
                   enhancedGeometry = new EnhancedGeometry(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Consumes the whole office:event-listeners block. Only script:event-listener
                    // children become listeners, and other nodes inside are stepped over. It stops
                    // on the block's closing tag, or on the block itself when it is an empty
                    // element. The outer check then runs on that node.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener eventListener = new ScriptEventListener(reader);
                            eventListeners.Add(eventListener);
                        }

                        if (reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "glue-point" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    GluePoint glue = new GluePoint(reader);
                    gluePoints.Add(glue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    // The first pass lands on the custom-shape start tag itself, and this test
                    // keeps that tag out of the verbatim list.
                    if (reader.XmlReader.LocalName != localName || reader.XmlReader.NamespaceURI != namespaceUri)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }
                
                // Requires the start tag's depth, name and namespace to match, and either an end
                // tag or an empty element with no children to read.
                if (reader.XmlReader.Depth == depth && (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri) && ( reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns each direct item followed by the items its own GetContentElements returns. For a
        /// paragraph holding two spans that would give paragraph, span, span. Only direct items get
        /// their parent set here, and this happens on every call.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement contentElement in content)
            {
                contentElement.SetParent(this);
                contentElements.Add(contentElement);

                foreach(IContentElement u in contentElement.GetContentElements())
                {
                    contentElements.Add(u);
                }
            }

            return contentElements;
        }

        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Content, listeners, glue points, geometry and sizes are copied through their own Clone
        /// methods, and strings by reference. The parent link is not set on the copy.
        /// </summary>
        public CustomShape Clone()
        {
            CustomShape copy = new CustomShape();

            foreach (IDrawText drawText in content)
            {
                copy.content.Add(drawText.Clone());
            }

            foreach (IEventListener iEventListener in eventListeners)
            {
                copy.eventListeners.Add(iEventListener.Clone());
            }

            foreach (GluePoint gluePoint in gluePoints)
            {
                copy.gluePoints.Add(gluePoint.Clone());
            }

            if (enhancedGeometry != null)
            {
                copy.enhancedGeometry = enhancedGeometry.Clone();
            }

            if (height != null)
            {
                copy.height = height.Clone();
            }

            if (width != null)
            {
                copy.width = width.Clone();
            }

            if (x != null)
            {
                copy.x = x.Clone();
            }

            if (y != null)
            {
                copy.y = y.Clone();
            }

            copy.anchorType = anchorType;
            copy.anchorPageNumber = anchorPageNumber;
            copy.alternativeText = alternativeText;
            copy.endCellAddress = endCellAddress;
            copy.endX = endX;
            copy.endY = endY;
            copy.data = data;
            copy.display = display;
            copy.engine = engine;
            copy.id = id;
            copy.layer = layer;
            copy.name = name;
            copy.relativeHeight = relativeHeight;
            copy.relativeWidth = relativeWidth;
            copy.style = style;
            copy.textStyle = textStyle;
            copy.title = title;
            copy.transform = transform;            
            copy.zIndex = zIndex;

            foreach (string verbatimChild in verbatimChildren)
            {
                copy.verbatimChildren.Add(verbatimChild);
            }

            return copy;
        }

        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes are written only when set. The id appears twice, as xml:id and draw:id, and
        /// every string value is escaped.
        /// </summary>
        public override string ToString()
        {
            StringBuilder attributeBuilder = new StringBuilder();

            if (id != null)
            {
                attributeBuilder.Append(" xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"");
                attributeBuilder.Append(" draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"");
            }

            if (name != null)
            {
                attributeBuilder.Append(" draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"");
            }

            if (layer != null)
            {
                attributeBuilder.Append(" draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"");
            }

            if (style != null)
            {
                attributeBuilder.Append(" draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"");
            }

            if (textStyle != null)
            {
                attributeBuilder.Append(" draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"");
            }

            // AnchorType.None suppresses the attribute; any other value is turned back into its
            // attribute text by EnumUtil.
            if (anchorType != AnchorType.None)
            {
                attributeBuilder.Append(" text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"");
            }

            // The default of 0 means no page anchor and is not written.
            if (anchorPageNumber > 0)
            {
                attributeBuilder.Append(" text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"");
            }

            // Zero is a valid z-index and is written; only a negative value leaves the attribute
            // out.
            if (zIndex > -1)
            {
                attributeBuilder.Append(" draw:z-index=\"" + zIndex.ToString() + "\"");
            }

            if (transform != null)
            {
                attributeBuilder.Append(" draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"");
            }

            if (x != null)
            {
                attributeBuilder.Append(" svg:x=\"" + x.ToString() + "\"");
            }

            if (y != null)
            {
                attributeBuilder.Append(" svg:y=\"" + y.ToString() + "\"");
            }

            if (relativeHeight != null)
            {
                attributeBuilder.Append(" style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"");
            }

            if (relativeWidth != null)
            {
                attributeBuilder.Append(" style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"");
            }     

            if (width != null)
            {
                attributeBuilder.Append(" svg:width=\"" + width.ToString() + "\"");
            }

            if (height != null)
            {
                attributeBuilder.Append(" svg:height=\"" + height.ToString() + "\"");
            }

            if (endCellAddress != null)
            {
                attributeBuilder.Append(" table:end-cell-address=\"" + Util.EncodeEscapeCharacters(endCellAddress) + "\"");
            }

            if (endX != null)
            {
                attributeBuilder.Append(" table:end-x=\"" + Util.EncodeEscapeCharacters(endX) + "\"");
            }

            if (endY != null)
            {
                attributeBuilder.Append(" table:end-y=\"" + Util.EncodeEscapeCharacters(endY) + "\"");
            }

            if (engine != null)
            {
                attributeBuilder.Append(" draw:engine=\"" + Util.EncodeEscapeCharacters(engine) + "\"");
            }

            if (data != null)
            {
                attributeBuilder.Append(" draw:data=\"" + Util.EncodeEscapeCharacters(data) + "\"");
            }

            if (display != null)
            {
                attributeBuilder.Append(" drawooo:display=\"" + Util.EncodeEscapeCharacters(display) + "\"");
            }

            // Children are emitted in a fixed order whatever the input order was: verbatim
            // elements, title, description, listeners, glue points, text content, then geometry. A
            // read-then-write pass can therefore reorder children.
            string xml = "<draw:custom-shape" + attributeBuilder.ToString() + ">";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                xml += verbatimChildren[i];
            }

            if (title != null)
            {
                xml += "<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>";
            }

            if (alternativeText != null)
            {
                xml += "<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>";
            }
            
            // An empty listener list writes no wrapper at all, rather than an empty
            // office:event-listeners element.
            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                xml += gluePoints[i].ToString();
            }

            // Each paragraph or list serializes itself, in the order it sits in the content list.
            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }

            // Geometry is written last, after the text content.
            if (enhancedGeometry != null)
            {
                xml += enhancedGeometry.ToString();
            }

            xml += "</draw:custom-shape>";

            return xml;
        }

        public IList<IDrawText> Content
        {
            get { return content; }
        }

        public EnhancedGeometry EnhancedGeometry
        {
            get { return enhancedGeometry; }
            set { enhancedGeometry = value; }
        }

        public IList<IEventListener> EventListeners
        {
            get { return eventListeners; }
        }

        public IList<GluePoint> GluePoints
        {
            get { return gluePoints; }
        }

        public string Engine
        {
            get { return engine; }
            set { engine = value; }
        }

        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public string Display
        {
            get { return display; }
            set { display = value; }
        }

        public string RelativeWidth
        {
            get { return relativeWidth; }
            set { relativeWidth = value; }
        }

        public string RelativeHeight
        {
            get { return relativeHeight; }
            set { relativeHeight = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string AlternativeText
        {
            get { return alternativeText; }
            set { alternativeText = value; }
        }

        public string EndCellAddress
        {
            get { return endCellAddress; }
            set { endCellAddress = value; }
        }

        public string EndX
        {
            get { return endX; }
            set { endX = value; }
        }

        public string EndY
        {
            get { return endY; }
            set { endY = value; }
        }

        public AnchorType AnchorType
        {
            get { return anchorType; }
            set { anchorType = value; }
        }

        public int AnchorPageNumber
        {
            get { return anchorPageNumber; }
            set { anchorPageNumber = value; }
        }
    }
}
