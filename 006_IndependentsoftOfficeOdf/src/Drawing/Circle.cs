/*
 * Models a circle-type drawing element: it reads the draw:circle XML element and writes it back as
 * an XML string. The internal constructor passes the shared reader to Parse. Parse copies the
 * attributes into fields, some inherited from Shape, and then walks the child nodes. Paragraphs
 * and lists go to content; script event listeners, glue points, title and description go to their
 * own fields; any other child element goes to verbatimChildren as raw XML. ToString rebuilds the
 * element from those fields and uses the unset markers (null, double.MinValue, NotSet, zero) to
 * decide which attributes to leave out. Clone makes an independent copy, and GetContentElements
 * flattens the text tree and sets parent links as it goes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// A Shape whose own state holds the circle geometry (center, radius, kind, angles), text
    /// anchoring, accessibility text and the child collections. Position, size, id, style, layer,
    /// transform and z-order live in inherited fields, which Parse, Clone and ToString read and
    /// write directly.
    /// </summary>
    public class Circle : Shape
    {
        /// <summary>
        /// Text children in document order. Add, Parse and Clone append here, and ToString writes
        /// them last inside the element, in this same order.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();
        /// <summary>
        /// Kept as the raw attribute text and written back escaped. The value is never parsed, so
        /// whatever format the input used passes through unchanged.
        /// </summary>
        private String relativeWidth;
        private String relativeHeight;
        /// <summary>
        /// Center coordinates stay raw strings, unlike x, y and radius, which become Size objects.
        /// An empty attribute is kept as an empty string and written back as svg:cx="".
        /// </summary>
        private String centerX;
        private String centerY;
        /// <summary>
        /// Set from svg:r only when that attribute is non-empty. Null means ToString writes no
        /// svg:r.
        /// </summary>
        private Size radius;
        private Kind kind;
        /// <summary>
        /// Raw XML of child elements that Parse does not recognise, kept as strings so ToString can
        /// write them back. They are emitted before every other child, so their position relative
        /// to the recognised children is not preserved.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        /// <summary>
        /// double.MinValue marks an angle as unset. Parse leaves it there when the attribute is
        /// missing or empty, and ToString writes only angles greater than it. Setting the property
        /// back to double.MinValue drops the attribute from the output.
        /// </summary>
        private double startAngle = double.MinValue;
        private double endAngle = double.MinValue;

        private AnchorType anchorType;
        private String title;
        private String alternativeText;
        /// <summary>
        /// Written only when greater than zero. The default 0 and any negative value produce no
        /// text:anchor-page-number attribute.
        /// </summary>
        private int anchorPageNumber;

        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();


        /// <summary>
        /// Creates an empty circle for building in code: the optional attributes start unset and
        /// the child lists start empty.
        /// </summary>
        public Circle()
        {
        }

        /// <summary>
        /// Used when loading. The reader must sit on the draw:circle start element, because Parse
        /// takes the attributes from the current node before it walks the children.
        /// </summary>
        internal Circle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// All three Add overloads append to the same content list, so their calls interleave:
        /// adding a list and then a paragraph writes the list first.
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
        /// Reads the attributes first, while the reader is still on the circle element. It then
        /// loops node by node until the circle's end tag, or stops at once if the element is
        /// self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {

            string elementName = "circle";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // draw:id wins. xml:id is read only when draw:id is absent, and ToString later writes
            // this one value under both names.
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

            centerX = reader.XmlReader.GetAttribute("cx", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            centerY = reader.XmlReader.GetAttribute("cy", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            // Text for the numeric, enum and size attributes is gathered first and converted below
            // only when present and non-empty. An empty attribute therefore leaves the field at
            // its default instead of failing to parse.
            String anchorTypeText = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            String anchorPageNumberText = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            String zIndexText = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            String widthText = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            String heightText = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            String rText = reader.XmlReader.GetAttribute("r", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            String kindText = reader.XmlReader.GetAttribute("kind", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            String startAngleText = reader.XmlReader.GetAttribute("start-angle", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            String endAngleText = reader.XmlReader.GetAttribute("end-angle", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            String xText = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            String yText = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            if (zIndexText != null && zIndexText.Length > 0)
            {
                zIndex = Util.ParseInteger(zIndexText);
            }

            if (anchorTypeText != null && anchorTypeText.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeText);
            }

            if (anchorPageNumberText != null && anchorPageNumberText.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberText);
            }

            if (widthText != null && widthText.Length > 0)
            {
                width = new Size(widthText);
            }

            if (heightText != null && heightText.Length > 0)
            {
                height = new Size(heightText);
            }

            if (rText != null && rText.Length > 0)
            {
                radius = new Size(rText);
            }

            if (kindText != null && kindText.Length > 0)
            {
                kind = EnumUtil.ParseKind(kindText);
            }

            if (startAngleText != null && startAngleText.Length > 0)
            {
                // Invariant culture makes "22.5" parse to 22.5 under any machine locale. Text that
                // is not a number makes double.Parse throw a FormatException, which ends Parse.
                startAngle = double.Parse(startAngleText, CultureInfo.InvariantCulture);
            }

            if (endAngleText != null && endAngleText.Length > 0)
            {
                endAngle = double.Parse(endAngleText, CultureInfo.InvariantCulture);
            }

            if (xText != null && xText.Length > 0)
            {
                x = new Size(xText);
            }

            if (yText != null && yText.Length > 0)
            {
                y = new Size(yText);
            }

            // Each pass classifies the current node, then checks for the circle's own end, then
            // advances one node. IsStartElement first moves the reader past whitespace, comments
            // and similar nodes to the next content node, then tests it.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // The child parser gets the shared reader. The end test and the Read below act
                    // on whatever node it leaves the reader on.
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
                    // Collects every script:event-listener inside office:event-listeners and skips
                    // other nodes there. The loop ends on the container's end tag, or at once if
                    // the container is self-closing.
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
                    // Only the text returned by ReadString is kept. The element does not go to
                    // verbatimChildren, and ToString writes it back as svg:title.
                    this.title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    this.alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement && !(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace))
                {
                    // Catches every other start element except the circle element itself, which
                    // the reader is still on during the first pass. Without that exclusion the
                    // circle would be stored as its own child.
                    verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                }

                // The circle ends at its end tag or, for <draw:circle/>, at the start element
                // itself being empty. Nested elements with other names never match this test.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the live list, so callers can add or remove children and the change shows in
        /// ToString and GetContentElements.
        /// </summary>
        public IList<IDrawText> Content
        {
            get { return content; }
        }

        public IList<IEventListener> EventListeners
        {
            get { return eventListeners; }
        }

        public IList<GluePoint> GluePoints
        {
            get { return gluePoints; }
        }

        public String RelativeWidth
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

        public String RelativeHeight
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

        public String CenterX
        {
            get
            {
                return centerX;
            }
            set
            {
                centerX = value;
            }
        }

        public String CenterY
        {
            get
            {
                return centerY;
            }
            set
            {
                centerY = value;
            }
        }

        public Size Radius
        {
            get
            {
                return radius;
            }
            set
            {
                radius = value;
            }
        }

        public Kind Kind
        {
            get
            {
                return kind;
            }
            set
            {
                kind = value;
            }
        }

        /// <summary>
        /// Returns double.MinValue when no start angle was read or set.
        /// </summary>
        public double StartAngle
        {
            get
            {
                return startAngle;
            }
            set
            {
                startAngle = value;
            }
        }

        public double EndAngle
        {
            get
            {
                return endAngle;
            }
            set
            {
                endAngle = value;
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

        public String Title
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

        public String AlternativeText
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
        /// Flattens the text tree depth first: each direct child is followed by all of its own
        /// descendants. For example, a paragraph P holding a span S, followed by a list L, yields
        /// [P, S, L, then L's items]. The foreach casts each IDrawText to IContentElement.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                // Parent links are set here, as a side effect of listing, not when children are
                // added.
                element.SetParent(this);
                list.Add(element);

                foreach (IContentElement descendant in element.GetContentElements())
                {
                    list.Add(descendant);
                }
            }

            return list;
        }

        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Deep copy. Child elements and Size values get their own Clone, strings and value fields
        /// are copied as they are, and the verbatim strings go into the copy's own list, so editing
        /// one circle leaves the other unchanged. The copy's parent field is left unset.
        /// </summary>
        public Circle Clone()
        {
            Circle copy = new Circle();

            copy.centerX = centerX;
            copy.centerY = centerY;

            foreach (IDrawText item in content)
            {
                copy.content.Add(item.Clone());
            }

            copy.endAngle = endAngle;

            foreach (IEventListener item in eventListeners)
            {
                copy.eventListeners.Add(item.Clone());
            }

            foreach (GluePoint item in gluePoints)
            {
                copy.gluePoints.Add(item.Clone());
            }

            // Size fields are null when their attribute was absent; this check keeps null as null
            // in the copy.
            if (this.height != null)
            {
                copy.height = this.height.Clone();
            }

            copy.id = this.id;
            copy.kind = this.kind;
            copy.layer = this.layer;
            copy.name = this.name;

            if (this.radius != null)
            {
                copy.radius = this.radius.Clone();
            }

            copy.relativeHeight = this.relativeHeight;
            copy.relativeWidth = this.relativeWidth;
            copy.startAngle = this.startAngle;
            copy.style = this.style;
            copy.textStyle = this.textStyle;
            copy.transform = this.transform;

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

            copy.anchorType = anchorType;
            copy.anchorPageNumber = anchorPageNumber;
            copy.title = this.title;
            copy.alternativeText = this.alternativeText;

            foreach (string item in verbatimChildren)
            {
                copy.verbatimChildren.Add(item);
            }

            return copy;
        }

        /// <summary>
        /// Base-class hook that lets code holding a Shape copy it without knowing the concrete
        /// type.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the XML by string concatenation. String attributes pass through
        /// Util.EncodeEscapeCharacters. Size values (x, y, width, height, radius) are written
        /// through their own string form without that call.
        /// </summary>
        public override String ToString()
        {
            String attributes = "";

            if (id != null)
            {
                // One id is written twice, as xml:id and as draw:id, matching the two names Parse
                // accepts.
                attributes = attributes + " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
                attributes = attributes + " draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (name != null)
            {
                attributes = attributes + " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (layer != null)
            {
                attributes = attributes + " draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"";
            }

            if (style != null)
            {
                attributes = attributes + " draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (textStyle != null)
            {
                attributes = attributes + " draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"";
            }

            // z-index is written only when it is zero or more; a negative value means no
            // attribute.
            if (zIndex > -1)
            {
                attributes = attributes + " draw:z-index=\"" + zIndex + "\"";
            }

            if (transform != null)
            {
                attributes = attributes + " draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"";
            }

            if (x != null)
            {
                attributes = attributes + " svg:x=\"" + x + "\"";
            }

            if (y != null)
            {
                attributes = attributes + " svg:y=\"" + y + "\"";
            }

            if (relativeHeight != null)
            {
                attributes = attributes + " style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"";
            }

            if (relativeWidth != null)
            {
                attributes = attributes + " style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"";
            }

            if (width != null)
            {
                attributes = attributes + " svg:width=\"" + width + "\"";
            }

            if (height != null)
            {
                attributes = attributes + " svg:height=\"" + height + "\"";
            }

            if (centerX != null)
            {
                attributes = attributes + " svg:cx=\"" + Util.EncodeEscapeCharacters(centerX) + "\"";
            }

            if (centerY != null)
            {
                attributes = attributes + " svg:cy=\"" + Util.EncodeEscapeCharacters(centerY) + "\"";
            }

            if (radius != null)
            {
                attributes = attributes + " svg:r=\"" + radius + "\"";
            }

            // Enum attributes are skipped when NotSet. Otherwise EnumUtil turns the value back
            // into its attribute text.
            if (kind != Kind.NotSet)
            {
                attributes = attributes + " draw:kind=\"" + EnumUtil.ParseKind(kind) + "\"";
            }

            // A start angle read from "90" becomes 90.0 and is written back as "90" with invariant
            // formatting.
            if (startAngle > double.MinValue)
            {
                attributes = attributes + " draw:start-angle=\"" + startAngle.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (endAngle > double.MinValue)
            {
                attributes = attributes + " draw:end-angle=\"" + endAngle.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (anchorType != AnchorType.NotSet)
            {
                attributes = attributes + " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
            }

            if (anchorPageNumber > 0)
            {
                attributes = attributes + " text:anchor-page-number=\"" + anchorPageNumber + "\"";
            }

            String xml = "<draw:circle" + attributes + ">";

            // Child output order is fixed: unrecognised XML, title, description, event listeners,
            // glue points, then text content.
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

            // The listener container is written only when at least one listener exists, so an
            // empty container in the input is not reproduced.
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

            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }

            xml += "</draw:circle>";

            return xml;
        }
    }
}
