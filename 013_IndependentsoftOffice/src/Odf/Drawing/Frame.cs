/*
 * Represents an OpenDocument draw:frame: it parses one from an ODFXmlReader, holds its attributes
 * and children in memory, and writes it back out as XML text. Load reads the frame's attributes
 * first and then walks forward through its child nodes, passing each recognized child to that
 * child type's reader constructor. The frame keeps three ordered lists: content items, event
 * listeners and glue points. The Add overloads and the live list properties change the same lists
 * that Clone deep-copies and ToString serializes, so list order is also output order.
 * GetContentElements flattens the content tree and sets each direct child's parent to this frame
 * as it goes.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    public class Frame : Shape
    {
        /// <summary>
        /// Raw draw:class-names value; null means the attribute is left out of the output.
        /// </summary>
        private string classNames;
        /// <summary>
        /// None means no text:anchor-type; ToString writes the attribute only when the value
        /// differs from None.
        /// </summary>
        private Independentsoft.Office.Odf.Styles.AnchorType anchorType = Independentsoft.Office.Odf.Styles.AnchorType.None;
        /// <summary>
        /// Zero is the default, and ToString skips any value that is not above zero, so zero and
        /// negative numbers never reach the output.
        /// </summary>
        private int anchorPageNumber;
        /// <summary>
        /// Relative sizes are kept as the raw style:rel-width and style:rel-height strings and are
        /// not parsed into Size.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// Minimum sizes stay null unless set or parsed; null means no fo:min-width or
        /// fo:min-height attribute is written.
        /// </summary>
        private Size minWidth;
        private Size minHeight;
        private string copyOf;
        /// <summary>
        /// Content items in document order; ToString writes them after the glue points.
        /// </summary>
        private IList<FrameContentElement> content = new List<FrameContentElement>();
        /// <summary>
        /// Listeners are written inside a single office:event-listeners wrapper, and only when this
        /// list is not empty.
        /// </summary>
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        /// <summary>
        /// Text of svg:desc and svg:title; null means the element is omitted.
        /// </summary>
        private string alternativeText;
        private string title;

        public Frame()
            : base()
        {
        }

        /// <summary>
        /// Creates a frame from the reader's current element, which must be a draw:frame start tag,
        /// because Load reads the frame's attributes from that position.
        /// </summary>
        internal Frame(ODFXmlReader reader)
        {
            Load(reader);
        }

        /// <summary>
        /// Each Add overload appends to the same content list in call order, so calling order
        /// decides output order. Nothing checks for null or duplicate items.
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

        /// <summary>
        /// Attributes are read before the reader moves, because GetAttribute reads from the current
        /// element. Each one is looked up by local name plus its full namespace URI, so the prefix
        /// used in the source file does not matter.
        /// </summary>
        private void Load(ODFXmlReader reader)
        {
            id = reader.xmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            styleName = reader.xmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyleName = reader.xmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            layer = reader.xmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            classNames = reader.xmlReader.GetAttribute("class-names", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            transform = reader.xmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            name = reader.xmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            relativeWidth = reader.xmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.xmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            copyOf = reader.xmlReader.GetAttribute("copy-of", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string zIndexValue = reader.xmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string anchorTypeValue = reader.xmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberValue = reader.xmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string minWidthValue = reader.xmlReader.GetAttribute("min-width", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string minHeightValue = reader.xmlReader.GetAttribute("min-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string widthValue = reader.xmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightValue = reader.xmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string xValue = reader.xmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yValue = reader.xmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            // Missing or empty numeric and size attributes leave the current value unchanged. A
            // non-numeric z-index or anchor-page-number makes Int32.Parse throw a FormatException,
            // which ends the load.
            if (zIndexValue != null)
            {
                if (zIndexValue.Length > 0)
                {
                    this.zIndex = Int32.Parse(zIndexValue);
                }
            }

            if (anchorTypeValue != null)
            {
                if (anchorTypeValue.Length > 0)
                {
                    this.anchorType = Independentsoft.Office.Odf.Helper.ParseAnchorType(anchorTypeValue);
                }
            }

            if (anchorPageNumberValue != null)
            {
                if (anchorPageNumberValue.Length > 0)
                {
                    this.anchorPageNumber = Int32.Parse(anchorPageNumberValue);
                }
            }

            if (minWidthValue != null)
            {
                if (minWidthValue.Length > 0)
                {
                    this.minWidth = new Size(minWidthValue);
                }
            }

            if (minHeightValue != null)
            {
                if (minHeightValue.Length > 0)
                {
                    this.minHeight = new Size(minHeightValue);
                }
            }

            // Width, height, x and y are fields inherited from Shape. Here they are only set when
            // the attribute text is not empty.
            if (widthValue != null)
            {
                if (widthValue.Length > 0)
                {
                    this.width = new Size(widthValue);
                }
            }

            if (heightValue != null)
            {
                if (heightValue.Length > 0)
                {
                    this.height = new Size(heightValue);
                }
            }

            if (xValue != null)
            {
                if (xValue.Length > 0)
                {
                    this.x = new Size(xValue);
                }
            }

            if (yValue != null)
            {
                if (yValue.Length > 0)
                {
                    this.y = new Size(yValue);
                }
            }

            // On the first pass the reader is still on the frame start tag, which matches no child
            // branch. If that tag is self-closing, the end check below stops the loop before any
            // Read. Each later pass tests the current node, hands recognized children to their own
            // constructors, and otherwise skips the node by reading on.
            while (true)
            {
                // Child constructors such as TextBox receive the shared reader and advance it
                // themselves. This loop then continues from wherever that constructor leaves the
                // reader.
                if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "text-box" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    TextBox text = new TextBox(reader);
                    content.Add(text);
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "image" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Image image = new Image(reader);
                    content.Add(image);
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "object" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Object obj = new Object(reader);
                    content.Add(obj);
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "object-ole" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    OleObject oleObject = new OleObject(reader);
                    content.Add(oleObject);
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "desc" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    // If several svg:desc or svg:title elements are present, each one overwrites
                    // the last, so only the final one is kept.
                    this.alternativeText = reader.ReadString();
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "title" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    this.title = reader.ReadString();
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "event-listeners" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Scans the office:event-listeners subtree and builds a ScriptEventListener
                    // for each script:event-listener child. Other child elements are passed over.
                    // The scan stops on the wrapper's end tag, or right away when the wrapper is
                    // self-closing.
                    while (true)
                    {
                        if (reader.xmlReader.IsStartElement())
                        {
                            if (reader.xmlReader.LocalName == "script" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                            {
                                ScriptEventListener eventListener = new ScriptEventListener(reader);
                                eventListeners.Add(eventListener);
                            }
                        }

                        // This check also runs on the first pass, while the reader is still on the
                        // wrapper start tag. That lets an empty wrapper end the inner loop at
                        // once.
                        if (reader.xmlReader.LocalName == "event-listeners" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                        {
                            if (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.xmlReader.Read();
                    }
                }
                else if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == "glue-point" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    GluePoint gluePoint = new GluePoint(reader);
                    gluePoints.Add(gluePoint);
                }

                // Any draw:frame end tag reached at this level ends the load, as does a
                // self-closing frame. Nested frames inside a child therefore have to be consumed
                // by that child's constructor, or they will end this frame early.
                if (reader.xmlReader.LocalName == "frame" && reader.xmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    if (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node. Together with the child constructors, this is what moves the
                // loop past the frame's content.
                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new flat list in pre-order: each direct content item, followed by whatever
        /// that item's own GetContentElements returns. For example, a frame holding an image and
        /// then a text box that reports two elements gives four entries: image, text box, and the
        /// text box's two elements. Each call also sets every direct item's parent to this frame,
        /// so content added through Add or the Content list gets its parent only when this method
        /// runs.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                element.SetParent(this);
                elements.Add(element);

                foreach (IContentElement el in element.GetContentElements())
                {
                    elements.Add(el);
                }
            }

            return elements;

        }

        /// <summary>
        /// Returns the parent field inherited from Shape. This class never sets it, and Clone does
        /// not copy it.
        /// </summary>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// The getters return the live lists themselves, not copies. Changes made through them
        /// affect later calls to GetContentElements, Clone and ToString.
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

        public Independentsoft.Office.Odf.Styles.AnchorType AnchorType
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

        /// <summary>
        /// Makes a deep copy. Content items, event listeners, glue points and every non-null Size
        /// get their own Clone, while strings and value fields are shared. Null Size fields stay
        /// null in the copy. The parent link is not copied, so the copy starts without one.
        /// </summary>
        public Frame Clone()
        {
            Frame copy = new Frame();

            copy.anchorType = this.anchorType;
            copy.anchorPageNumber = this.anchorPageNumber;
            copy.classNames = this.classNames;

            // Content is copied through CloneInternal, which lets each item produce a copy of its
            // own concrete type.
            foreach (FrameContentElement element in content)
            {
                copy.content.Add(element.CloneInternal());
            }

            copy.copyOf = copyOf;

            foreach (IEventListener eventListener in this.eventListeners)
            {
                copy.eventListeners.Add(eventListener.Clone());
            }

            foreach (GluePoint gluePoint in gluePoints)
            {
                copy.gluePoints.Add(gluePoint.Clone());
            }

            if (y != null)
            {
                copy.y = y.Clone();
            }

            if (x != null)
            {
                copy.x = x.Clone();
            }

            copy.transform = transform;
            copy.name = name;
            copy.layer = layer;
            copy.id = id;
            copy.zIndex = zIndex;
            copy.relativeHeight = relativeHeight;
            copy.relativeWidth = relativeWidth;

            if (width != null)
            {
                copy.width = width.Clone();
            }

            if (height != null)
            {
                copy.height = height.Clone();
            }

            if (minWidth != null)
            {
                copy.minWidth = minWidth.Clone();
            }

            if (minHeight != null)
            {
                copy.minHeight = minHeight.Clone();
            }

            copy.styleName = styleName;
            copy.textStyleName = textStyleName;
            copy.alternativeText = alternativeText;
            copy.title = title;

            return copy;
        }

        /// <summary>
        /// Overrides the Shape-typed clone hook so that code holding a frame as a Shape gets a full
        /// Frame copy from Clone.
        /// </summary>
        internal override Shape CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the draw:frame element as a string. Its attributes come first, followed by event
        /// listeners, glue points, content, title and then description. The prefixes draw, text,
        /// svg, style and fo are written literally, and no namespace declarations are emitted here.
        /// String attributes pass through Util.ToXmlString, while Size values are written with
        /// their own ToString.
        /// </summary>
        public override string ToString()
        {
            string xmlString = "";

            if (id != null)
            {
                xmlString += " draw:id=\"" + Util.ToXmlString(id) + "\"";
            }

            if (name != null)
            {
                xmlString += " draw:name=\"" + Util.ToXmlString(name) + "\"";
            }

            if (styleName != null)
            {
                xmlString += " draw:style-name=\"" + Util.ToXmlString(styleName) + "\"";
            }

            if (textStyleName != null)
            {
                xmlString += " draw:text-style-name=\"" + Util.ToXmlString(textStyleName) + "\"";
            }

            if (layer != null)
            {
                xmlString += " draw:layer=\"" + Util.ToXmlString(layer) + "\"";
            }

            if (classNames != null)
            {
                xmlString += " draw:class-names=\"" + Util.ToXmlString(classNames) + "\"";
            }

            // The zIndex sentinel is -1, so 0 is still written: a frame with zIndex 0 outputs
            // draw:z-index="0".
            if (zIndex > -1)
            {
                xmlString += " draw:z-index=\"" + zIndex.ToString() + "\"";
            }

            if (transform != null)
            {
                xmlString += " draw:transform=\"" + Util.ToXmlString(transform) + "\"";
            }

            if (anchorType != Independentsoft.Office.Odf.Styles.AnchorType.None)
            {
                xmlString += " text:anchor-type=\"" + Helper.ToString(anchorType) + "\"";
            }

            // An anchorPageNumber of 3 becomes text:anchor-page-number="3", while 0 and negative
            // numbers write nothing.
            if (anchorPageNumber > 0)
            {
                xmlString += " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }

            if (x != null)
            {
                xmlString += " svg:x=\"" + x.ToString() + "\"";
            }

            if (y != null)
            {
                xmlString += " svg:y=\"" + y.ToString() + "\"";
            }

            if (relativeHeight != null)
            {
                xmlString += " style:rel-height=\"" + Util.ToXmlString(relativeHeight) + "\"";
            }

            if (relativeWidth != null)
            {
                xmlString += " style:rel-width=\"" + Util.ToXmlString(relativeWidth) + "\"";
            }

            if (minWidth != null)
            {
                xmlString += " fo:min-width=\"" + minWidth.ToString() + "\"";
            }

            if (minHeight != null)
            {
                xmlString += " fo:min-height=\"" + minHeight.ToString() + "\"";
            }

            if (width != null)
            {
                xmlString += " svg:width=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                xmlString += " svg:height=\"" + height.ToString() + "\"";
            }

            if (copyOf != null)
            {
                xmlString += " draw:copy-of=\"" + Util.ToXmlString(copyOf) + "\"";
            }

            // The start tag is always written with a separate end tag, even when the frame has no
            // children.
            string xmlElements = "<draw:frame" + xmlString + ">";

            // If the list is empty, no wrapper element is written at all, so an empty
            // office:event-listeners element is never produced.
            if (eventListeners.Count > 0)
            {
                xmlElements += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xmlElements += eventListeners[i].ToString();
                }

                xmlElements += "</office:event-listeners>";
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                xmlElements += gluePoints[i].ToString();
            }

            // Content items are written in list order, so the order of Add calls or the parse
            // order decides their order in the output.
            for (int i = 0; i < content.Count; i++)
            {
                xmlElements += content[i].ToString();
            }

            // Title is written before description regardless of the order in which they were
            // parsed.
            if (title != null)
            {
                xmlElements += "<svg:title>" + Util.ToXmlString(title) + "</svg:title>";
            }

            if (alternativeText != null)
            {
                xmlElements += "<svg:desc>" + Util.ToXmlString(alternativeText) + "</svg:desc>";
            }

            xmlElements += "</draw:frame>";

            return xmlElements;
        }
    }
}
