/*
 * Models a draw:circle drawing shape that can be parsed from XML, built or changed in code,
 * copied, and written back out as an XML string. The internal constructor hands an XmlReader
 * wrapper to Parse. Parse reads the attributes first, then walks the child nodes: text paragraphs,
 * lists, event listeners, glue points, title and description become typed members, and any other
 * child element is kept as raw XML text. Clone and ToString both work from the same set of fields:
 * the ones declared here plus the id, name, style, position, size and z-order fields inherited
 * from Shape. GetContentElements flattens the text content into a single list and sets this shape
 * as the parent of each direct child.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// A Shape whose state is the inherited Shape fields plus the members below; instances are
    /// either created empty by callers or filled by the internal parsing constructor.
    /// </summary>
    public class Circle : Shape
    {
        /// <summary>
        /// Changed only when a non-empty text:anchor-type attribute is parsed or the setter is
        /// used; ToString writes it only when it differs from AnchorType.None.
        /// </summary>
        private AnchorType anchorType;
        private string title;
        private string alternativeText;
        /// <summary>
        /// ToString writes text:anchor-page-number only for values above zero, so zero and negative
        /// numbers produce no attribute.
        /// </summary>
        private int anchorPageNumber;
        /// <summary>
        /// Kept as the raw style:rel-width text and never parsed. An attribute present with an
        /// empty value is stored as an empty string, which is not null, so ToString writes it back
        /// as rel-width="".
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;

        /// <summary>
        /// Outer XML of child elements the parser does not recognise, kept as strings. ToString
        /// writes them back unchanged right after the opening tag, so they come before title, desc
        /// and the other known children whatever their original position.
        /// </summary>
        private IList<string> verbatimChildren       = new List<string>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints          = new List<GluePoint>();
        /// <summary>
        /// Paragraphs and lists inside the shape, in document order. ToString writes them last,
        /// after the glue points.
        /// </summary>
        private IList<IDrawText> content             = new List<IDrawText>();

        public Circle()
        {
            
        }

        /// <summary>
        /// Expects the reader to be on the draw:circle start tag. Parse leaves it on the matching
        /// end tag, or on the start tag itself when the element is empty.
        /// </summary>
        internal Circle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Returns the live list rather than a copy, so items added or removed through it change
        /// what ToString, Clone and GetContentElements see.
        /// </summary>
        public IList<IDrawText> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// All three Add overloads append to the same content list, so the order of the calls is
        /// the order of the output.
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

        /// <summary>
        /// Live list. ToString wraps its items in office:event-listeners only when the list is
        /// non-empty.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get
            {
                return eventListeners;
            }
        }

        /// <summary>
        /// Live list; each glue point is written after the event listeners and before the text
        /// content.
        /// </summary>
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

        /// <summary>
        /// Attributes are read before the child loop starts because XmlReader.GetAttribute only
        /// sees the attributes of the current node, and the first Read moves off the start tag.
        /// Numeric, enum and Size attributes are converted only when present and non-empty, so a
        /// missing one leaves its field unchanged. Plain string attributes are assigned as
        /// returned, which is null when the attribute is absent.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName    = "circle";
            string elementNsUri   = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // draw:id is preferred and xml:id is read only when draw:id is absent. An empty
            // draw:id is not null, so it takes precedence over a non-empty xml:id.
            id               = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            layer            = reader.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            style            = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyle        = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            transform        = reader.XmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            // The name is read from the drawing namespace and written as draw:name.
            name             = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            // The relative sizes live in the style namespace, not in the drawing or svg namespace
            // used by the other attributes.
            relativeWidth    = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight   = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string anchorTypeValue   = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberValue = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string zIndexValue      = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string xValue            = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yValue            = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string widthValue        = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightValue       = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            // The guard stops an empty z-index attribute from reaching Util.ParseInteger and
            // leaves zIndex at whatever value it held before.
            if (zIndexValue != null && zIndexValue.Length > 0)
            {
                zIndex = Util.ParseInteger(zIndexValue);
            }

            if (anchorTypeValue != null && anchorTypeValue.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeValue);
            }

            if (anchorPageNumberValue != null && anchorPageNumberValue.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberValue);
            }

            if (xValue != null && xValue.Length > 0)
            {
                x = new Size(xValue);
            }

            if (yValue != null && yValue.Length > 0)
            {
                y = new Size(yValue);
            }

            if (widthValue != null && widthValue.Length > 0)
            {
                width = new Size(widthValue);
            }

            if (heightValue != null && heightValue.Length > 0)
            {
                height = new Size(heightValue);
            }

            // The loop begins on the draw:circle start tag itself. None of the named branches
            // match it, the generic branch skips it because it is the element being parsed, and
            // the end test stops at once if the tag is empty. IsStartElement calls MoveToContent
            // first, so whitespace and comments between children are passed over.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // The Paragraph constructor receives the reader on the text:p start tag and
                    // does its own reading. Afterwards the end test and Read continue from
                    // wherever it left the reader.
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
                    // Walks the children of office:event-listeners and builds a
                    // ScriptEventListener from each script:event-listener start tag. It stops on
                    // the wrapper's end tag, or at once when the wrapper is empty. Any other
                    // element inside the wrapper is stepped over and not kept.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener eventListener = new ScriptEventListener(reader);
                            eventListeners.Add(eventListener);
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
                    // Holds the text returned by the reader's ReadString for svg:title; if a
                    // second svg:title appears, it replaces the first.
                    title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // Skips only the draw:circle start tag, which this branch sees on the first
                    // pass; every other unrecognised start tag is kept as raw XML.
                    if (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNsUri))
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // Stops on this element's closing tag, or on the start tag when the element is
                // self-closing, and leaves the reader there for the caller.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNsUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves one node forward; every branch that does not break relies on this step to
                // make progress.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a depth-first flattening: each direct content item, then everything its own
        /// GetContentElements returns, then the next item. For example, content [A, B], where A
        /// yields [a1, a2] and B yields nothing, gives [A, a1, a2, B]. The foreach casts each
        /// IDrawText to IContentElement. A new list is built on every call, so changing the result
        /// does not change content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                element.SetParent(this);
                contentElements.Add(element);

                foreach (IContentElement childElement in element.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Returns the parent field inherited from Shape; no code in this class assigns it.
        /// </summary>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Deep copy: content items, event listeners, glue points and the four Size values are each
        /// cloned, so editing the copy's lists or sizes leaves this shape unchanged. Strings,
        /// numbers and enum values are assigned directly. The parent field is not assigned here.
        /// </summary>
        public Circle Clone()
        {
            Circle copy = new Circle();

            foreach (IDrawText drawText in this.content)
            {
                copy.content.Add(drawText.Clone());
            }

            foreach (IEventListener eventListener in this.eventListeners)
            {
                copy.eventListeners.Add(eventListener.Clone());
            }

            foreach (GluePoint gluePoint in this.gluePoints)
            {
                copy.gluePoints.Add(gluePoint.Clone());
            }

            // A null Size stays null on the copy instead of being cloned.
            if (this.height != null)
            {
                copy.height = this.height.Clone();
            }

            copy.id               = this.id;
            copy.layer            = this.layer;
            copy.name             = this.name;
            copy.relativeHeight   = this.relativeHeight;
            copy.relativeWidth    = this.relativeWidth;
            copy.style            = this.style;
            copy.textStyle        = this.textStyle;
            copy.transform        = this.transform;

            if (this.width != null)
            {
                copy.width = this.width.Clone();
            }

            if (this.x != null)
            {
                copy.x = this.x.Clone();
            }

            if (this.y != null)
            {
                copy.y = this.y.Clone();
            }

            copy.zIndex = this.zIndex;

            copy.anchorType       = this.anchorType;
            copy.anchorPageNumber = this.anchorPageNumber;
            copy.title            = this.title;
            copy.alternativeText  = this.alternativeText;

            // Filling a new list, rather than sharing the list object, means raw children added to
            // the copy do not show up on this shape.
            foreach (string element in this.verbatimChildren)
            {
                copy.verbatimChildren.Add(element);
            }

            return copy;
        }

        /// <summary>
        /// Lets code that holds only a Shape reference get a copy through this class's Clone.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the element by string concatenation: the attributes in a fixed order, then the
        /// opening tag, the children, and a separate closing tag. The element is never
        /// self-closing, even with no children. String attributes and the title and desc text go
        /// through Util.EncodeEscapeCharacters; Size values, verbatim children and child objects
        /// are appended as their own ToString renders them.
        /// </summary>
        public override string ToString()
        {
            string attributesAndNSDeclarations = "";

            // id
            if (id != null)
            {
                // One id field is written under both attribute names with the same escaped value.
                attributesAndNSDeclarations += (" xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"");

                attributesAndNSDeclarations += (" draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"");
            }

            // name
            if (name != null)
            {
                attributesAndNSDeclarations += (" draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"");
            }

            // layer
            if (layer != null)
            {
                attributesAndNSDeclarations += (" draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"");
            }

            // style
            if (style != null)
            {
                attributesAndNSDeclarations += (" draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"");
            }

            // textStyle
            if (textStyle != null)
            {
                attributesAndNSDeclarations += (" draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"");
            }

            // ZIndex
            if (zIndex > -1)
            {
                // Only a non-negative z-order is written: zIndex 0 gives draw:z-index="0", while
                // -1 leaves the attribute out.
                attributesAndNSDeclarations += (" draw:z-index=\"" + zIndex.ToString() + "\"");
            }

            // transform
            if (transform != null)
            {
                attributesAndNSDeclarations += (" draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"");
            }

            // x
            if (x != null)
            {
                attributesAndNSDeclarations += (" svg:x=\"" + x.ToString() + "\"");
            }

            // y
            if (y != null)
            {
                attributesAndNSDeclarations += (" svg:y=\"" + y.ToString() + "\"");
            }

            // relativeHeight
            if (relativeHeight != null)
            {
                attributesAndNSDeclarations += (" style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"");
            }
            
            // relativeWidth
            if (relativeWidth != null)
            {
                attributesAndNSDeclarations += (" style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"");
            }

            // width
            if (width != null)
            {
                attributesAndNSDeclarations += (" svg:width=\"" + width.ToString() + "\"");
            }

            // height
            if (height != null)
            {
                attributesAndNSDeclarations += (" svg:height=\"" + height.ToString() + "\"");
            }

            //anchorType
            if (anchorType != AnchorType.None)
            {
                // EnumUtil.ParseAnchorType works in both directions: Parse turns the attribute
                // text into the enum, and this overload turns the enum back into attribute text.
                attributesAndNSDeclarations += (" text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"");
            }

            // anchorPageNumber
            if (anchorPageNumber > 0)
            {
                attributesAndNSDeclarations += (" text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"");
            }

            // After the opening tag the children follow in this order: verbatim children,
            // svg:title, svg:desc, event listeners, glue points, then text content.
            string element = "<draw:circle" + attributesAndNSDeclarations + ">";

            //verbatimChildren

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                element += verbatimChildren[i];
            }

            // title
            if (title != null)
            {
                element += ("<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>");
            }

            // alternativeText
            if (alternativeText != null)
            {
                element += ("<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>");
            }

            // An empty listener list writes nothing at all, not an empty wrapper element.
            if (eventListeners.Count > 0)
            {
                element += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    element+= eventListeners[i].ToString();
                }

                element+= "</office:event-listeners>";
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                element += gluePoints[i].ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                // Each text item renders itself, in the order of the content list.
                element += content[i].ToString();
            }
            
            element += "</draw:circle>";

            return element;
        }
    }
}
