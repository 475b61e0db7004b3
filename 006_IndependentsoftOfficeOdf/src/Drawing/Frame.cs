/*
 * Represents a draw:frame: positioning and sizing attributes, content items such as text boxes,
 * images and embedded objects, event listeners, glue points, a title and description, and
 * unrecognized child elements kept as raw XML. The internal constructor parses all of this from a
 * reader standing on the frame's start tag, and ToString rebuilds the element from the same state.
 * Clone makes a deep copy. GetContentElements flattens the content tree and links each direct item
 * back to this frame.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
    public class Frame : Shape
    {
        private string classNames;
        private AnchorType anchorType;
        private int anchorPageNumber;
        /// <summary>
        /// Relative width and height are kept as the raw style:rel-width and style:rel-height
        /// strings and are never parsed.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        private Size minWidth;
        private Size minHeight;
        private string copyOf;
        /// <summary>
        /// Kept as the raw attribute string and written back unchanged with the loext prefix.
        /// </summary>
        private string mayBreakBetweenPages;
        private string alternativeText;
        private string title;
        /// <summary>
        /// Raw XML of children one level below the frame that no known branch in Parse claimed.
        /// ToString appends them unchanged after all other children, so they survive a read-write
        /// round trip, though their position may move.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        /// <summary>
        /// Text boxes, images, objects and OLE objects, in the order they were parsed or added;
        /// ToString writes them in this order.
        /// </summary>
        private IList<FrameContentElement> content = new List<FrameContentElement>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();

        public Frame()
        {
        }

        internal Frame(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Every Add overload appends to the same content list, so output order follows call order
        /// whatever the item type.
        /// </summary>
        public void Add(Image image)
        {
            content.Add(image);
        }

        public void Add(Object obj)
        {
            content.Add(obj);
        }

        public void Add(TextBox textBox)
        {
            content.Add(textBox);
        }

        public void Add(OleObject oleObject)
        {
            content.Add(oleObject);
        }

        public void Add(FrameContentElement contentElement)
        {
            content.Add(contentElement);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "frame";
            // Depth of the frame's own start tag, captured before any Read call. The catch-all
            // branch below uses it to tell direct children (depth + 1) from deeper elements.
            int depth = reader.XmlReader.Depth;
            string ns = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // The id is taken from draw:id first, and from xml:id only when draw:id is absent;
            // ToString later writes the same value under both names.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            layer = reader.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyle = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            classNames = reader.XmlReader.GetAttribute("class-names", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            transform = reader.XmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            copyOf = reader.XmlReader.GetAttribute("copy-of", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            mayBreakBetweenPages = reader.XmlReader.GetAttribute("may-break-between-pages", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");

            // Numeric, enum and size attributes are first read as strings. Each is converted below
            // only when present and non-empty, so a missing or empty attribute leaves the field at
            // its default.
            string zIndexString = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string anchorTypeString = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberString = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string minWidthString = reader.XmlReader.GetAttribute("min-width", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string minHeightString = reader.XmlReader.GetAttribute("min-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string xString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            if (zIndexString != null && zIndexString.Length > 0)
            {
                zIndex = Util.ParseInteger(zIndexString);
            }

            if (anchorTypeString != null && anchorTypeString.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeString);
            }

            if (anchorPageNumberString != null && anchorPageNumberString.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberString);
            }

            // Lengths such as min-width, width and x go through the Size constructor, unlike the
            // relative sizes, which stay plain strings.
            if (minWidthString != null && minWidthString.Length > 0)
            {
                minWidth = new Size(minWidthString);
            }

            if (minHeightString != null && minHeightString.Length > 0)
            {
                minHeight = new Size(minHeightString);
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

            // Walks the frame's subtree one node per iteration, starting on the frame's start tag
            // itself. A self-closing frame matches none of the child branches, since its depth is
            // not depth + 1. It then meets the end check on the first pass and exits without
            // reading further.
            while (true)
            {
                // Each known child is handed to its own parsing constructor along with the shared
                // reader, so where the reader stands afterwards depends on that constructor. Known
                // names are matched at any depth, before the depth-limited catch-all.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-box" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    TextBox textBox = new TextBox(reader);
                    content.Add(textBox);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "image" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Image image = new Image(reader);
                    content.Add(image);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Object obj = new Object(reader);
                    content.Add(obj);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object-ole" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    OleObject oleObject = new OleObject(reader);
                    content.Add(oleObject);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    // Title and desc text are stored as plain strings and escaped again when
                    // written out.
                    title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Inner loop over the event-listeners container: every script:event-listener
                    // start tag inside becomes a ScriptEventListener. It stops on the container's
                    // end tag, or at once when the container is self-closing, and the outer loop
                    // then reads past it.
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
                    GluePoint gluePoint = new GluePoint(reader);
                    gluePoints.Add(gluePoint);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.Depth == depth + 1)
                {
                    string xml = Util.ReadCurrentElementXml(reader);

                    if (xml != null && xml.Length > 0)
                    {
                        verbatimChildren.Add(xml);
                    }
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a flat list in which each direct content item is followed at once by everything
        /// its own GetContentElements returns. As a side effect each direct item's parent is set to
        /// this frame, so those links exist only after this method has run. Nested items are not
        /// re-parented here.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                element.SetParent(this);
                elements.Add(element);

                foreach (IContentElement childElement in element.GetContentElements())
                {
                    elements.Add(childElement);
                }
            }

            return elements;
        }

        /// <summary>
        /// Returns the parent field inherited from Shape; Clone does not copy it.
        /// </summary>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Deep copy: lists get new instances with each item cloned, Size values are cloned when
        /// present, and strings and value fields are copied directly. The parent link is not
        /// copied.
        /// </summary>
        public new Frame Clone()
        {
            Frame frame = new Frame();

            foreach (string item in verbatimChildren)
            {
                frame.verbatimChildren.Add(item);
            }

            frame.alternativeText = this.alternativeText;
            frame.title = this.title;
            frame.anchorPageNumber = this.anchorPageNumber;
            frame.anchorType = this.anchorType;
            frame.classNames = this.classNames;

            foreach (FrameContentElement item in content)
            {
                // CloneFrameContentElement lets each content item copy itself as its concrete
                // subtype, without this method knowing which subtype it is.
                frame.content.Add(item.CloneFrameContentElement());
            }

            frame.copyOf = this.copyOf;
            frame.mayBreakBetweenPages = this.mayBreakBetweenPages;

            foreach (IEventListener item in eventListeners)
            {
                frame.eventListeners.Add(item.Clone());
            }

            foreach (GluePoint item in gluePoints)
            {
                frame.gluePoints.Add(item.Clone());
            }

            // Null sizes stay null in the copy, so attributes absent from the original remain
            // absent when the clone is written.
            if (height != null)
            {
                frame.height = height.Clone();
            }

            frame.id = this.id;
            frame.layer = this.layer;

            if (minHeight != null)
            {
                frame.minHeight = minHeight.Clone();
            }

            if (minWidth != null)
            {
                frame.minWidth = minWidth.Clone();
            }

            frame.name = this.name;
            frame.relativeHeight = this.relativeHeight;
            frame.relativeWidth = this.relativeWidth;
            frame.style = this.style;
            frame.textStyle = this.textStyle;
            frame.transform = this.transform;

            if (width != null)
            {
                frame.width = width.Clone();
            }

            if (x != null)
            {
                frame.x = x.Clone();
            }

            if (y != null)
            {
                frame.y = y.Clone();
            }

            frame.zIndex = this.zIndex;
            return frame;
        }

        /// <summary>
        /// Lets code holding a Shape reference get a Frame copy through the base type.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes are appended in a fixed order, each only when set. Child elements follow in
        /// this order: event listeners, glue points, content items, title, description, then
        /// verbatim children. String attributes are escaped, while Size values use their own
        /// ToString.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // The id is written under both xml:id and draw:id, so either name finds it when read
            // back; Parse prefers draw:id.
            if (id != null)
            {
                attributes += " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
                attributes += " draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (name != null)
            {
                attributes += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (layer != null)
            {
                attributes += " draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"";
            }

            if (style != null)
            {
                attributes += " draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (textStyle != null)
            {
                attributes += " draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"";
            }

            if (classNames != null)
            {
                attributes += " draw:class-names=\"" + Util.EncodeEscapeCharacters(classNames) + "\"";
            }

            // Zero is a valid z-index and is written; only negative values are treated as unset.
            if (zIndex > -1)
            {
                attributes += " draw:z-index=\"" + zIndex.ToString() + "\"";
            }

            if (transform != null)
            {
                attributes += " draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"";
            }

            // NotSet writes nothing; any other value is turned back into its attribute text by
            // EnumUtil.
            if (anchorType != AnchorType.NotSet)
            {
                attributes += " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
            }

            // Only positive values are written, so 0 means no anchor page. For example,
            // anchorPageNumber 3 yields text:anchor-page-number="3".
            if (anchorPageNumber > 0)
            {
                attributes += " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }

            if (x != null)
            {
                attributes += " svg:x=\"" + x.ToString() + "\"";
            }

            if (y != null)
            {
                attributes += " svg:y=\"" + y.ToString() + "\"";
            }

            if (relativeHeight != null)
            {
                attributes += " style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"";
            }

            if (relativeWidth != null)
            {
                attributes += " style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"";
            }

            if (minWidth != null)
            {
                attributes += " fo:min-width=\"" + minWidth.ToString() + "\"";
            }

            if (minHeight != null)
            {
                attributes += " fo:min-height=\"" + minHeight.ToString() + "\"";
            }

            if (width != null)
            {
                attributes += " svg:width=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                attributes += " svg:height=\"" + height.ToString() + "\"";
            }

            if (copyOf != null)
            {
                attributes += " draw:copy-of=\"" + Util.EncodeEscapeCharacters(copyOf) + "\"";
            }

            if (mayBreakBetweenPages != null)
            {
                attributes += " loext:may-break-between-pages=\"" + Util.EncodeEscapeCharacters(mayBreakBetweenPages) + "\"";
            }

            // The start tag is never self-closing, so even a frame with no children is written as
            // an open and close tag pair.
            string value = "<draw:frame" + attributes + ">";

            // The event-listeners wrapper is written only when at least one listener exists, so no
            // empty container appears.
            if (eventListeners.Count > 0)
            {
                value += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    value += eventListeners[i].ToString();
                }
                value += "</office:event-listeners>";
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                value += gluePoints[i].ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                value += content[i].ToString();
            }

            if (title != null)
            {
                value += "<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>";
            }

            if (alternativeText != null)
            {
                value += "<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>";
            }

            // Verbatim children come last, regardless of where they appeared in the source frame.
            foreach (string item in verbatimChildren)
            {
                value += item;
            }

            value += "</draw:frame>";
            return value;
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it show up in ToString, Clone
        /// and GetContentElements.
        /// </summary>
        public IList<FrameContentElement> Content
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

        public string ClassNames
        {
            get
            {
                return classNames;
            }
            set
            {
                classNames = value;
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
        /// ToString writes this only when it is above zero.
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

        public Size MinWidth
        {
            get
            {
                return minWidth;
            }
            set
            {
                minWidth = value;
            }
        }

        public Size MinHeight
        {
            get
            {
                return minHeight;
            }
            set
            {
                minHeight = value;
            }
        }

        public string CopyOf
        {
            get
            {
                return copyOf;
            }
            set
            {
                copyOf = value;
            }
        }

        /// <summary>
        /// Written as svg:desc, the same element that Parse reads back into this field.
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
    }
}
