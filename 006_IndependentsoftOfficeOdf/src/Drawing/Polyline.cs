/*
 * Models a polyline shape from an OpenDocument drawing, read from and written back to a
 * draw:polyline element. The internal constructor passes an XML reader to Parse. Parse copies the
 * element's attributes into the inherited Shape fields and the local fields. It then walks the
 * child nodes, turning paragraphs, lists, event listeners, glue points, title and description into
 * objects and keeping any other child element as raw XML text. ToString rebuilds the element as a
 * string from that same state, deriving a view box from the points when none is set. Clone
 * produces a deep copy of the state, and GetContentElements flattens the text content while
 * attaching each direct child to this shape as its parent.
 */
using Independentsoft.Office.Odf.Styles;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// The fields id, name, layer, style, textStyle, transform, x, y, width, height, zIndex and
    /// parent are used here without being declared, so they come from Shape. The fields below
    /// belong to the polyline only.
    /// </summary>
    public class Polyline : Shape
    {
        private string title;
        private string alternativeText;
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// Kept exactly as read or set. When null or empty, ToString computes a box from the points
        /// for output only and leaves this field unchanged.
        /// </summary>
        private string viewBox;
        /// <summary>
        /// Space-separated "x,y" pairs as read from draw:points. While this is null or empty,
        /// ToString writes nothing at all for the shape.
        /// </summary>
        private string points;
        /// <summary>
        /// Written out only when it differs from AnchorType.None.
        /// </summary>
        private AnchorType anchorType;
        /// <summary>
        /// Written out only when greater than zero, so zero or less means no page anchor in the
        /// output.
        /// </summary>
        private int anchorPageNumber;

        /// <summary>
        /// Child elements that Parse did not recognise, held as XML strings. ToString writes them
        /// back unchanged and ahead of every other child, so unknown markup survives a read and
        /// write.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        /// <summary>
        /// Paragraphs and lists inside the shape, in document order. The three Add overloads and
        /// the Content property all work on this one list.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();

        public Polyline()
        {
        }

        /// <summary>
        /// Parse reads attributes from the reader's current node and then advances until it reaches
        /// the end of draw:polyline, so the reader must be positioned on that element's start tag.
        /// </summary>
        internal Polyline(InternalXmlReader reader)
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
            string localName = "polyline";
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
            viewBox = reader.XmlReader.GetAttribute("viewBox", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            points = reader.XmlReader.GetAttribute("points", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            // The numeric, size and anchor attributes are first read as raw strings. Each is
            // converted below only when present and non-empty, so a missing or empty attribute
            // leaves its field at the existing default.
            string zIndexLv = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string widthLv = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightLv = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string xLv = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yLv = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string anchorTypeLv = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberLv = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (zIndexLv != null && zIndexLv.Length > 0)
            {
                zIndex = Util.ParseInteger(zIndexLv);
            }

            if (widthLv != null && widthLv.Length > 0)
            {
                width = new Size(widthLv);
            }

            if (heightLv != null && heightLv.Length > 0)
            {
                height = new Size(heightLv);
            }

            if (xLv != null && xLv.Length > 0)
            {
                x = new Size(xLv);
            }

            if (yLv != null && yLv.Length > 0)
            {
                y = new Size(yLv);
            }

            if (anchorTypeLv != null && anchorTypeLv.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeLv);
            }

            if (anchorPageNumberLv != null && anchorPageNumberLv.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberLv);
            }

            // Walks the nodes from the start tag onward. Each branch handles one recognised child
            // and receives the shared reader. The check after the branches ends the loop at the
            // closing draw:polyline tag, or on the first pass when the element is self-closing.
            while (true)
            {
                // XmlReader.IsStartElement first moves past whitespace, comments and processing
                // instructions. Because of that, each branch tests the next content node rather
                // than the raw current one.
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
                    // Collects script:event-listener entries until the closing
                    // office:event-listeners tag is reached. It stops at once on an empty
                    // office:event-listeners element. Other nodes inside the wrapper are read past
                    // and dropped.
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

                // IsEmptyElement covers a self-closing draw:polyline, which has no end tag to wait
                // for.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceName && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a flat list in which each direct content item is followed by whatever its own
        /// GetContentElements returns. For example, paragraph P with nothing nested, then list L
        /// returning A and B, gives P, L, A, B. On every call, each direct item's parent is also
        /// set to this shape.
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
        /// Makes an independent copy. Content items, event listeners, glue points and the Size
        /// values are each cloned. Strings and value fields are assigned directly, and the verbatim
        /// XML strings are added as the same string instances. The parent field is not copied.
        /// </summary>
        public Polyline Clone()
        {
            Polyline clone = new Polyline();

            foreach (IDrawText paragraph in content)
            {
                clone.content.Add(paragraph.Clone());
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
            clone.viewBox = viewBox;
            clone.points = points;
            clone.anchorType = anchorType;
            clone.anchorPageNumber = anchorPageNumber;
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
            clone.title = title;
            clone.alternativeText = alternativeText;

            foreach (string child in verbatimChildren)
            {
                clone.verbatimChildren.Add(child);
            }

            return clone;
        }

        /// <summary>
        /// Gives code that holds only a Shape reference a copy made by the same Clone.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Returns an empty string rather than an element when there are no points, so a polyline
        /// without points vanishes from the written document.
        /// </summary>
        public override string ToString()
        {
            if (points == null || points.Length == 0)
            {
                return "";
            }

            string xml = "";

            // The single id value is written twice, as xml:id and as draw:id.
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

            if (anchorType != AnchorType.None)
            {
                xml += " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
            }

            if (anchorPageNumber > 0)
            {
                xml += " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }

            // A z-index of zero or more is written; a negative value leaves the attribute out.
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

            string viewBoxLv = viewBox;

            // Generate the view box from the points when none is set
            if (viewBoxLv == null || viewBoxLv.Length == 0)
            {
                // The derived box always starts at "0 0" and grows to the largest x and y seen.
                // For example, "10,20 300,40 150,400" yields "0 0 300 400". Negative coordinates
                // never raise the maxima. Entries that are not exactly two integers are skipped,
                // such as "1.5,2", or the empty entries produced by doubled spaces. If nothing
                // parses, the box is "0 0 0 0".
                int maxX = 0, maxY = 0;

                foreach (string point in points.Split(' '))
                {
                    string[] coords = point.Split(',');
                    int parsedCoordX, parsedCoordY;

                    if (coords.Length == 2)
                    {
                        if (int.TryParse(coords[0], out parsedCoordX) && int.TryParse(coords[1], out parsedCoordY))
                        {
                            if (parsedCoordX > maxX)
                            {
                                maxX = parsedCoordX;
                            }

                            if (parsedCoordY > maxY)
                            {
                                maxY = parsedCoordY;
                            }
                        }
                    }
                }

                viewBoxLv = "0 0 " + maxX.ToString() + " " + maxY.ToString();
            }

            xml += " svg:viewBox=\"" + Util.EncodeEscapeCharacters(viewBoxLv) + "\"";

            if (points != null)
            {
                xml += " draw:points=\"" + Util.EncodeEscapeCharacters(points) + "\"";
            }

            // Children are written in this order: preserved raw elements, svg:title, svg:desc,
            // event listeners, glue points, then the text content.
            string innerXml = "<draw:polyline" + xml + ">";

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

            // The office:event-listeners wrapper appears only when there is at least one listener.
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

            innerXml += "</draw:polyline>";

            return innerXml;
        }

        /// <summary>
        /// Returns the live list, so changes made through it show up in ToString, Clone and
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
        /// Leaving this null or empty lets ToString derive the box from Points, using the largest
        /// integer coordinates.
        /// </summary>
        public string ViewBox
        {
            get
            {
                return viewBox;
            }
            set
            {
                viewBox = value;
            }
        }

        /// <summary>
        /// Setting this to null or an empty string makes ToString return an empty string for the
        /// whole shape.
        /// </summary>
        public string Points
        {
            get
            {
                return points;
            }
            set
            {
                points = value;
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
        /// Values of zero or less are kept, but ToString does not write them.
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
