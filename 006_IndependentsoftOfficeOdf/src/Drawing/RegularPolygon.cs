/*
 * Models a draw:regular-polygon shape. It handles the same positioning, anchoring, text content,
 * listeners and glue points as the other drawing shapes, plus a corner count and a concave flag.
 * Parse is reached through the internal constructor; it reads the attributes from the start tag,
 * then consumes the child nodes up to the element's end tag, sorting them into typed lists and
 * keeping unrecognised elements as raw XML. Clone produces an independent copy of that state, and
 * ToString writes it back as a single XML string. The inherited Shape fields for id, style,
 * position, size and z-order are shared by all three paths.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// A Shape that callers can build empty and fill through its properties, or that the parsing
    /// constructor fills from a document.
    /// </summary>
    public class RegularPolygon : Shape
    {
        /// <summary>
        /// Changed only by the setter or by a non-empty text:anchor-type attribute; ToString omits
        /// it when it equals AnchorType.None.
        /// </summary>
        private AnchorType anchorType;
        private string title;
        private string alternativeText;
        /// <summary>
        /// Written only when greater than zero, so the default of zero means no
        /// text:anchor-page-number attribute.
        /// </summary>
        private int anchorPageNumber;
        /// <summary>
        /// Raw style:rel-width text, stored and written back without conversion; an empty attribute
        /// value is kept as an empty string.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// False unless set or read from a non-empty draw:concave attribute. Because ToString
        /// writes it only when true, false and a missing attribute produce the same output.
        /// </summary>
        private bool isConcave;
        /// <summary>
        /// Minus one after default construction. ToString writes any value above -1 as it stands, so a
        /// new polygon with no corner count set is written with draw:corners="3". Only a negative
        /// value falls back to 3.
        /// </summary>
        private int cornerCount = -1;

        /// <summary>
        /// Serialized child elements the parser did not recognise. They are written back right
        /// after the opening tag, before title and desc, whatever their original position.
        /// </summary>
        private IList<string> verbatimChildren      = new List<string>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints          = new List<GluePoint>();
        /// <summary>
        /// Paragraphs and lists inside the polygon, in the order they were parsed or added.
        /// </summary>
        private IList<IDrawText> content             = new List<IDrawText>();

        public RegularPolygon()
        {

        }

        /// <summary>
        /// Expects the reader on the draw:regular-polygon start tag and leaves it on that element's
        /// end tag, or on the start tag when the element is self-closing.
        /// </summary>
        internal RegularPolygon(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Live list; changes through it are seen by ToString, Clone and GetContentElements.
        /// </summary>
        public IList<IDrawText> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// The three Add overloads append to one shared list, so the order of the calls decides the
        /// output order.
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
        /// Live list. An office:event-listeners wrapper is written around its items only when it is
        /// non-empty.
        /// </summary>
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
        /// Only the value true appears in the output; setting false simply omits draw:concave.
        /// </summary>
        public bool IsConcave
        {
            get
            {
                return isConcave;
            }
            set
            {
                isConcave = value;
            }
        }

        /// <summary>
        /// The setter accepts any int without checks. ToString writes 0, 1 or 2 as given and
        /// replaces any negative value with 3.
        /// </summary>
        public int CornerCount
        {
            get
            {
                return cornerCount;
            }
            set
            {
                cornerCount = value;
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
        /// Attributes are read while the reader is still on the start tag, because
        /// XmlReader.GetAttribute applies only to the current node. Converted attributes (z-index,
        /// anchor, sizes, concave, corners) are parsed only when present and non-empty; string
        /// attributes are assigned even when absent, which stores null.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Used to recognise this element's own start tag, which the generic branch must skip,
            // and its end tag, which ends the loop.
            string elementName    = "regular-polygon";
            string elementNsUri   = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
 
            // The drawing-namespace id wins; xml:id is read only when draw:id is missing entirely,
            // so an empty draw:id still takes precedence.
            id               = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            layer            = reader.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            style            = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyle        = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            transform        = reader.XmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            name             = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            relativeWidth    = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight   = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string anchorTypeValue   = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberValue = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string zIndexValue       = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string widthValue        = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightValue       = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            // draw:concave is converted with Util.ParseBoolean, and draw:corners with
            // Util.ParseInteger.
            string isConcaveValue    = reader.XmlReader.GetAttribute("concave", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string cornerCountValue  = reader.XmlReader.GetAttribute("corners", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string xValue            = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yValue            = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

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

            if (widthValue != null && widthValue.Length > 0)
            {
                width = new Size(widthValue);
            }

            if (heightValue != null && heightValue.Length > 0)
            {
                height = new Size(heightValue);
            }

            if (isConcaveValue != null && isConcaveValue.Length > 0)
            {
                isConcave = Util.ParseBoolean(isConcaveValue);
            }

            if (cornerCountValue != null && cornerCountValue.Length > 0)
            {
                // A present corners attribute overrides the -1 default, and the parsed value is
                // stored without a range check.
                cornerCount = Util.ParseInteger(cornerCountValue);
            }

            if (xValue != null && xValue.Length > 0)
            {
                x = new Size(xValue);
            }

            if (yValue != null && yValue.Length > 0)
            {
                y = new Size(yValue);
            }

            // The first pass sees the polygon's own start tag. No named branch matches it, the
            // generic branch skips it by name, and the end test breaks at once if it is empty.
            // Each later pass handles one node and then calls Read. IsStartElement calls
            // MoveToContent first, so whitespace and comments are skipped.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // The Paragraph constructor is given the reader on the text:p start tag and
                    // advances it itself; this loop continues from where it stops.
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
                    // Collects every script:event-listener inside the wrapper and stops on the
                    // wrapper's end tag, or immediately when the wrapper is self-closing. Other
                    // elements inside the wrapper are read past and dropped.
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
                    // svg:title text is taken through the reader's ReadString; a later svg:title
                    // overwrites an earlier one.
                    title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // Every other start tag is kept as raw XML, except the polygon's own tag seen
                    // on the first pass.
                    if (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNsUri))
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // Breaks on this element's closing tag, or on the start tag when the element is
                // empty, so the reader stays on the polygon's last node.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNsUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node; every pass that does not break needs this step to move
                // forward.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a new list in depth-first order: each direct content item, then the items its own
        /// GetContentElements returns. Content [P, L], where P yields [p1], gives [P, p1, L,
        /// ...whatever L yields]. Each direct item has its parent set to this polygon on every
        /// call, and the foreach casts each IDrawText to IContentElement.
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
        /// Returns the parent field inherited from Shape, which this class never assigns itself.
        /// </summary>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Builds a copy that shares no lists or Size objects with this polygon. Content, listeners
        /// and glue points are cloned item by item, Size values are cloned when non-null, and
        /// strings, numbers, flags and enums are assigned directly. The parent field is left as the
        /// new instance has it.
        /// </summary>
        public RegularPolygon Clone()
        {
            RegularPolygon copy = new RegularPolygon();

            foreach (IDrawText drawText in this.content)
            {
                copy.content.Add(drawText.Clone());
            }

            // Copied as is, including -1, so a copy of a polygon with no corner count set is also
            // written with draw:corners="3".
            copy.cornerCount = this.cornerCount;

            foreach (IEventListener eventListener in this.eventListeners)
            {
                copy.eventListeners.Add(eventListener.Clone());
            }

            foreach (GluePoint gluePoint in this.gluePoints)
            {
                copy.gluePoints.Add(gluePoint.Clone());
            }

            // A missing Size stays null on the copy rather than being cloned.
            if (this.height != null)
            {
                copy.height = this.height.Clone();
            }

            copy.id               = this.id;
            copy.isConcave        = this.isConcave;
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

            // The raw XML strings are added to a fresh list, so adding children to the copy does
            // not affect this polygon.
            foreach (string element in this.verbatimChildren)
            {
                copy.verbatimChildren.Add(element);
            }

            return copy;
        }

        /// <summary>
        /// Gives code holding only a Shape reference a copy through this class's Clone.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Concatenates the attributes in a fixed order, then closes the opening tag and appends
        /// the children and an explicit end tag; the element is never self-closing. Unlike every
        /// other attribute, draw:corners is always written: a cornerCount of 5 gives corners="5",
        /// and -1 gives corners="3". String values are escaped with Util.EncodeEscapeCharacters,
        /// while Size values and child objects are appended as they render themselves.
        /// </summary>
        public override string ToString()
        {
            string attributesAndNSDeclarations = "";

            // id
            if (id != null)
            {
                // One id value is emitted under both xml:id and draw:id.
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
                // zIndex is written only when it is zero or above; -1 omits draw:z-index.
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

            // isConcave
            if (isConcave)
            {
                // The literal "true" is written, since false values never reach this point.
                attributesAndNSDeclarations += (" draw:concave=\"true\"");
            }

            // cornerCount
            attributesAndNSDeclarations += (" draw:corners=\"" + ((cornerCount > -1) ? cornerCount : 3).ToString() + "\"");

            //anchorType
            if (anchorType != AnchorType.None)
            {
                // Turns the enum back into attribute text, the reverse of the overload Parse uses.
                attributesAndNSDeclarations += (" text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"");
            }

            // anchorPageNumber
            if (anchorPageNumber > 0)
            {
                attributesAndNSDeclarations += (" text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"");
            }

            // The children follow in a fixed order: verbatim XML, svg:title, svg:desc, event
            // listeners, glue points, then text content.
            string element = "<draw:regular-polygon" + attributesAndNSDeclarations + ">";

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

            // With no listeners, no wrapper element is written at all.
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
                // Each paragraph or list renders its own XML, in list order.
                element += content[i].ToString();
            }
            
            element += "</draw:regular-polygon>";

            return element;
        }
    }
}
