/*
 * Models an ODF draw:path shape. Parse reads a draw:path element's attributes and children from an
 * InternalXmlReader, and the Add methods and properties let callers build or change one. Clone
 * makes an independent copy, and ToString writes the shape back as a draw:path element. Paragraphs
 * and lists go into content, script event listeners and glue points into their own lists, and
 * svg:title and svg:desc into strings. Any other child element is kept as raw XML in
 * verbatimChildren so ToString can write it back. GetContentElements exposes the text children as
 * one flat list and sets the top-level items' parent to this path.
 */
using Independentsoft.Office.Odf.Styles;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    public class Path : Shape
    {
        /// <summary>
        /// Text of the svg:title child. It stays null when no title was read or set, and then
        /// ToString writes no svg:title element.
        /// </summary>
        private string title;
        private string alternativeText;
        /// <summary>
        /// Stored as the raw style:rel-width string. It is never parsed or checked, only escaped
        /// when written.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// The svg:d path data. While this is null or empty, ToString returns an empty string, so a
        /// path without data is left out of the output whatever content, listeners or glue points
        /// it holds.
        /// </summary>
        private string data;
        /// <summary>
        /// When null, ToString writes the fixed box "0 0 21600 21600" instead. An empty string is
        /// not replaced and is written as an empty attribute.
        /// </summary>
        private string viewBox;
        /// <summary>
        /// AnchorType.NotSet means unset: ToString then writes no text:anchor-type attribute.
        /// </summary>
        private AnchorType anchorType;
        /// <summary>
        /// Only values above zero are written, so 0 and negative numbers both act as unset.
        /// </summary>
        private Int32 anchorPageNumber;
        /// <summary>
        /// Outer XML of child elements Parse does not recognise, kept as strings. ToString writes
        /// them back unchanged as the first children of the element.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();

        /// <summary>
        /// Text children in document order. GetContentElements flattens this list, Clone copies it
        /// item by item, and ToString writes it as the last group of children.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();

        /// <summary>
        /// Parameter-less constructor.
        /// </summary>
        public Path() : base()
        {
        }

        /// <summary>
        /// Expects the reader on a draw:path start tag. Parse consumes the element through its end
        /// tag, or only the tag when it is self-closing.
        /// </summary>
        internal Path(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Appends after any existing content. Neither null nor a repeated object is rejected, so
        /// adding the same list twice makes ToString write it twice.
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
        /// Reads every attribute first, while the reader is still on the draw:path start tag. It
        /// then walks the following nodes one Read at a time until it reaches the draw:path end
        /// tag. Each recognised child is passed to its own constructor together with the same
        /// reader, so where that constructor leaves the reader decides what the loop's next Read
        /// moves to.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "path";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // draw:id is preferred, and xml:id is read only when draw:id is absent. ToString
            // writes the single stored value under both names.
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
            // These string attributes are stored exactly as read, including empty strings. Only
            // the numeric, size and anchor attributes below are skipped when empty.
            relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            data = reader.XmlReader.GetAttribute("d", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            viewBox = reader.XmlReader.GetAttribute("viewBox", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            // These values are read as raw strings and converted only when present and non-empty.
            // For example, z-index="" leaves zIndex as it was rather than parsing an empty string.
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

            // The first pass runs on the draw:path start tag itself. That tag matches none of the
            // named children and is kept out of verbatimChildren by the name check. If the tag is
            // self-closing, the exit test ends the loop at once.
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
                    // Inner loop over the event-listeners block. It collects each
                    // script:event-listener and stops on the block's end tag, or at once if the
                    // block is self-closing. Any other node inside the block is passed over and
                    // not kept.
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
                    // The title is stored as a plain string and escaped again when ToString writes
                    // it.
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

                // This exit test runs after every branch. The loop therefore ends on the draw:path
                // end tag, or right after a self-closing draw:path start tag.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Flattens the text content in document order. Each top-level item is followed by
        /// everything its own GetContentElements returns. For example, a paragraph whose call
        /// yields two elements gives the result: paragraph, element, element. Every call sets the
        /// parent of each top-level item to this path, including items added after parsing. Here
        /// SetParent is called only on the top-level items.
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
        /// <returns>A new ODF path object.</returns>
        public Path Clone()
        {
            Path path = new Path();

            foreach (var item in content)
            {
                path.content.Add(item.Clone());
            }

            path.data = data;
            path.viewBox = viewBox;
            path.anchorType = anchorType;
            path.anchorPageNumber = anchorPageNumber;

            foreach (var ev in eventListeners)
            {
                path.eventListeners.Add(ev.Clone());
            }

            foreach (var item in gluePoints)
            {
                path.gluePoints.Add(item.Clone());
            }

            if (height != null)
            {
                path.height = height.Clone();
            }

            path.id = id;
            path.layer = layer;
            path.name = name;
            path.relativeHeight = relativeHeight;
            path.relativeWidth = relativeWidth;
            path.style = style;
            path.textStyle = textStyle;
            path.transform = transform;

            if (width != null)
            {
                path.width = width.Clone();
            }

            if (x != null)
            {
                path.x = x.Clone();
            }

            if (y != null)
            {
                path.y = y.Clone();
            }

            path.zIndex = zIndex;
            path.title = title;
            path.alternativeText = alternativeText;

            foreach (var item in verbatimChildren)
            {
                path.verbatimChildren.Add(item);
            }

            return path;
        }

        /// <summary>
        /// Lets code that works with Shape copy a path without knowing its type. It returns the
        /// same copy as Clone.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Converts an ODF path to its equivalent XML string. 
        /// </summary>
        /// <returns>A string that represents the current path object.</returns>
        public override string ToString()
        {
            if (data == null || data.Length == 0)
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

            // A zIndex of 0 is written; only negative values are left out.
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

            // The early return makes this always true here, so svg:d is always written.
            if (data != null)
            {
                xml += " svg:d=\"" + Util.EncodeEscapeCharacters(data) + "\"";
            }

            xml += " svg:viewBox=\"" + (viewBox != null ? Util.EncodeEscapeCharacters(viewBox) : "0 0 21600 21600") + "\"";

            string streamXml = "<draw:path" + xml + ">";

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

            // The wrapper is written only when at least one listener exists. An empty
            // office:event-listeners element read by Parse is therefore not reproduced.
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

            streamXml += "</draw:path>";

            return streamXml;
        }

        #region Properties

        /// <summary>
        /// Returns the live list, not a copy, so callers can add, remove or reorder text children
        /// directly.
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
        /// Gets or sets the svg:d attribute value. 
        /// </summary>
        public string Data
        {
            get { return data; }
            set { data = value; }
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
