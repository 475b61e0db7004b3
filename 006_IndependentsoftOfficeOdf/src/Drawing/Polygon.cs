/*
 * Models an ODF draw:polygon shape. Parse reads the element's attributes and children from an
 * InternalXmlReader, and callers can also build or change a polygon through the Add methods and
 * properties. Clone makes an independent copy, and ToString writes the shape back as a
 * draw:polygon element. Paragraphs and lists go into content, script event listeners and glue
 * points into their own lists, svg:title and svg:desc into strings, and unrecognised children into
 * verbatimChildren as raw XML. When no viewBox is set, ToString derives one from the largest
 * whole-number coordinates in points. GetContentElements exposes the text children as one flat
 * list.
 */
using Independentsoft.Office.Odf.Styles;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    public class Polygon : Shape
    {
        /// <summary>
        /// Text of the svg:title child. It is null when absent, and then no svg:title is written.
        /// </summary>
        private string title;
        private string alternativeText;
        /// <summary>
        /// Raw style:rel-width string. It is kept as read or set and only escaped on output.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// Null and empty both count as unset. ToString then computes a box from points for the
        /// output instead of writing this field.
        /// </summary>
        private string viewBox;
        /// <summary>
        /// Raw draw:points string. While it is null or empty, ToString emits nothing for the
        /// polygon. Without a viewBox, ToString also uses these coordinates to size the box.
        /// </summary>
        private string points;
        private string display;
        /// <summary>
        /// AnchorType.NotSet suppresses the text:anchor-type attribute on output.
        /// </summary>
        private AnchorType anchorType;
        /// <summary>
        /// Written only when greater than zero, so 0 and negative numbers are treated as unset.
        /// </summary>
        private Int32 anchorPageNumber;
        /// <summary>
        /// Outer XML of children Parse does not recognise. ToString writes these strings back
        /// unchanged, ahead of every other child.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        /// <summary>
        /// Text children in document order. GetContentElements flattens this list, Clone copies it
        /// item by item, and ToString writes it as the last group of children.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();

        #region Constructors

        public Polygon() : base()
        {
        }

        /// <summary>
        /// Expects the reader on a draw:polygon start tag. Parse consumes the element through its
        /// end tag, or only the tag when it is self-closing.
        /// </summary>
        internal Polygon(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #endregion

        /// <summary>
        /// Appends to the end of content. Null and repeated objects are not rejected, so the same
        /// list added twice is written twice.
        /// </summary>
        public void Add(List list)
        {
            content.Add(list);
        }

        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        /// <summary>
        /// Adds draw text element.
        /// </summary>
        /// <param name="drawText">an draw text element to add.</param>
        public void Add(IDrawText drawText)
        {
            content.Add(drawText);
        }

        /// <summary>
        /// All attributes are read first, while the reader still sits on the draw:polygon start
        /// tag. The loop then advances one node per Read until the draw:polygon end tag. Each
        /// recognised child is built by its own constructor from the same reader, so the reader
        /// position that constructor leaves determines what the next Read reaches.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "polygon";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // The draw namespace id wins, and xml:id is only a fallback when draw:id is absent. On
            // output the one value is written as both xml:id and draw:id.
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
            // These strings are kept exactly as read, empty strings included. Unlike the numeric,
            // size and anchor attributes below, they are not skipped when empty.
            relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            viewBox = reader.XmlReader.GetAttribute("viewBox", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            points = reader.XmlReader.GetAttribute("points", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            display = reader.XmlReader.GetAttribute("display", "http://openoffice.org/2010/draw");

            // Raw strings are converted only when present and non-empty. An attribute such as
            // width="" leaves width untouched instead of building a Size from an empty string.
            string zIndexString = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string xString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            string anchorTypeString = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberString = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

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

            // The first pass sees the draw:polygon start tag itself. None of the named branches
            // match it, and the name check keeps it out of verbatimChildren. A self-closing
            // polygon ends the loop on that same pass.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph item = new Paragraph(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List item = new List(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Collects each script:event-listener inside the block and stops on the
                    // block's end tag, or immediately when the block is self-closing. Other nodes
                    // within the block are skipped without being stored.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener item = new ScriptEventListener(reader);
                            eventListeners.Add(item);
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
                    GluePoint item = new GluePoint(reader);
                    gluePoints.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    alternativeText = reader.ReadString();
                }
                else if ((reader.XmlReader.IsStartElement()) && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    if (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns))
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                }

                // Checked after every branch, so the loop stops on the draw:polygon end tag or
                // right after a self-closing draw:polygon tag.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Produces a flat list in document order: each top-level content item, then everything
        /// that item's own GetContentElements returns. For example, a list whose call yields three
        /// elements contributes four entries. Each call sets the parent of every top-level item to
        /// this polygon; SetParent is not called on the descendants here.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (var element in content)
            {
                element.SetParent(this);
                contentElements.Add(element);

                foreach (var childElement in element.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }

        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>A new ODF polygon object.</returns>
        public Polygon Clone()
        {
            Polygon polygon = new Polygon();

            foreach (var item in content)
            {
                polygon.content.Add(item.Clone());
            }

            foreach (var ev in eventListeners)
            {
                polygon.eventListeners.Add(ev.Clone());
            }

            foreach (var item in gluePoints)
            {
                polygon.gluePoints.Add(item.Clone());
            }

            if (height != null)
            {
                polygon.height = height.Clone();
            }

            polygon.id = id;
            polygon.layer = layer;
            polygon.name = name;
            polygon.relativeHeight = relativeHeight;
            polygon.relativeWidth = relativeWidth;
            polygon.viewBox = viewBox;
            polygon.points = points;
            polygon.display = display;
            polygon.anchorType = anchorType;
            polygon.anchorPageNumber = anchorPageNumber;
            polygon.style = style;
            polygon.textStyle = textStyle;
            polygon.transform = transform;

            if (width != null)
            {
                polygon.width = width.Clone();
            }

            if (x != null)
            {
                polygon.x = x.Clone();
            }

            if (y != null)
            {
                polygon.y = y.Clone();
            }

            polygon.zIndex = zIndex;
            polygon.title = title;
            polygon.alternativeText = alternativeText;

            foreach (var item in verbatimChildren)
            {
                polygon.verbatimChildren.Add(item);
            }

            return polygon;
        }

        /// <summary>
        /// Lets code that works with Shape copy a polygon without knowing its type. It returns the
        /// same copy as Clone.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Converts an ODF polygon to its equivalent XML string. 
        /// </summary>
        /// <returns>A string that represents the current polygon object.</returns>
        public override string ToString()
        {
            if (points == null || points.Length == 0)
            {
                return "";
            }

            string xml = "";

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

            if (anchorType != AnchorType.NotSet)
            {
                xml += " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
            }

            if (anchorPageNumber > 0)
            {
                xml += " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }

            // A zIndex of 0 is written; only negative values are omitted.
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

            // The derived box is used only for this output. The viewBox field stays unset, so if
            // points later changes, the next call computes a new box.
            string usedViewBox = viewBox;

            if (usedViewBox == null || usedViewBox.Length == 0) 
            { 
                Int32 calculatedWidth = 0;
                Int32 calculatedHeight = 0;

                // Splits on single spaces only. A doubled space gives an empty token, and a
                // comma-and-space separator such as "1, 2" splits one point into two tokens; both
                // cases fail the test below and are skipped.
                string[] pointArray = points.Split(' ');

                foreach (var point in pointArray)
                {
                    string[] coordinates = point.Split(',');

                    // A token counts only when it has exactly one comma and both parts parse as
                    // Int32. Points such as "10.5,20" or "1,2,3" are ignored. Because both maxima
                    // start at 0, negative coordinates never lower them.
                    if (coordinates.Length == 2 && Int32.TryParse(coordinates[0], out Int32 coordX) && Int32.TryParse(coordinates[1], out Int32 coordY))
                    {
                        if (coordX > calculatedWidth)
                        {
                            calculatedWidth = coordX;
                        }

                        if (coordY > calculatedHeight)
                        {
                            calculatedHeight = coordY;
                        }
                    }
                }

                // Example: points "0,0 100,50 30,200" give a maximum x of 100 and a maximum y of
                // 200, so the box is "0 0 100 200". If no token parses, the box is "0 0 0 0".
                usedViewBox = "0 0 " + calculatedWidth.ToString() + " " + calculatedHeight.ToString();
            }

            xml += " svg:viewBox=\"" + Util.EncodeEscapeCharacters(usedViewBox) + "\"";

            // The early return makes this always true here, so draw:points is always written.
            if (points != null)
            {
                xml += " draw:points=\"" + Util.EncodeEscapeCharacters(points) + "\"";
            }

            if (display != null)
            {
                xml += " drawooo:display=\"" + Util.EncodeEscapeCharacters(display) + "\"";
            }

            string streamXml = "<draw:polygon" + xml + ">";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                streamXml += verbatimChildren[i];
            }

            if (title != null)
            {
                streamXml += "<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>";
            }

            if (alternativeText != null)
            {
                streamXml += "<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>";
            }

            // The wrapper is written only when there are listeners. An empty
            // office:event-listeners element read by Parse is not reproduced.
            if (eventListeners.Count > 0)
            {
                streamXml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    streamXml += eventListeners[i].ToString();
                }

                streamXml += "</office:event-listeners>";
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                streamXml += gluePoints[i].ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                streamXml += content[i].ToString();
            }

            streamXml += "</draw:polygon>";

            return streamXml;
        }

        #region Properties

        /// <summary>
        /// Returns the live list rather than a copy, so changes made through it alter what ToString
        /// and GetContentElements see.
        /// </summary>
        public IList<IDrawText> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Gets the list of event listeners.
        /// </summary>
        /// <value>The list of event listeners.</value>
        public IList<IEventListener> EventListeners
        {
            get
            {
                return eventListeners;
            }
        }

        /// <summary>
        /// Gets the list of glue points.
        /// </summary>
        /// <value>The list of glue points.</value>
        public IList<GluePoint> GluePoints
        {
            get
            {
                return gluePoints;
            }
        }


        /// <summary>
        /// Gets or sets the style:rel-width attribute value. 
        /// </summary>
        public string RelativeWidth
        {
            get { return relativeWidth; }
            set { relativeWidth = value; }
        }

        /// <summary>
        /// Gets or sets the style:rel-height attribute value. 
        /// </summary>
        public string RelativeHeight
        {
            get { return relativeHeight; }
            set { relativeHeight = value; }
        }

        /// <summary>
        /// Gets or sets the svg:viewBox attribute value. 
        /// </summary>
        public string ViewBox
        {
            get { return viewBox; }
            set { viewBox = value; }
        }

        /// <summary>
        /// Gets or sets the draw:points attribute value. 
        /// </summary>
        public string Points
        {
            get { return points; }
            set { points = value; }
        }

        /// <summary>
        /// Gets or sets the text:anchor-type attribute specifies how an object is anchored in an ODF Text document. 
        /// </summary>
        public AnchorType AnchorType
        {
            get { return anchorType; }
            set { anchorType = value; }
        }

        /// <summary>
        /// Gets or sets the text:anchor-page-number attribute specifies the page the object is anchored to.
        /// </summary>
        public Int32 AnchorPageNumber
        {
            get { return anchorPageNumber; }
            set { anchorPageNumber = value; }
        }

        /// <summary>
        /// Gets or sets the svg:title element. 
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Gets or sets the svg:desc element. 
        /// </summary>
        public string AlternativeText
        {
            get { return alternativeText; }
            set { alternativeText = value; }
        }

        #endregion
    }
}
