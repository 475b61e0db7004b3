/*
 * Reads an ODF draw:path shape from an XML reader, keeps its attributes and child items, and
 * writes it back out as a draw:path element string. Parse takes the attributes from the reader's
 * current node first, then moves forward node by node, putting paragraphs, lists, script event
 * listeners and glue points into their lists until it reaches the path's end tag or a self-closing
 * path. Clone copies the attributes and deep-clones child items and sizes, and GetStructuralClone
 * returns that copy. GetContentElements flattens the text content into one list and makes this
 * path the parent of each direct child.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
    public class Path : Shape
    {
        /// <summary>
        /// Relative sizes stay as raw strings, are never converted, and are written back only when
        /// not null.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// Holds the svg:d path data as read, and is XML-encoded only on output.
        /// </summary>
        private string data;
        private string viewBox;
        /// <summary>
        /// Zero means unset, because ToString writes the anchor page only when the number is
        /// greater than zero.
        /// </summary>
        private int anchorPageNumber = 0;
        /// <summary>
        /// None means no text:anchor-type attribute. It stays None when the attribute is missing or
        /// empty.
        /// </summary>
        private AnchorType anchorType = AnchorType.None;
        /// <summary>
        /// The three lists are created here and are never replaced, so the properties below never
        /// return null.
        /// </summary>
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        private IList<IDrawText> content = new List<IDrawText>();

        public Path()
        {
        }
        /// <summary>
        /// The reader must be positioned on the draw:path start element, because Parse reads the
        /// attributes from the current node before it advances.
        /// </summary>
        internal Path(XmlParser reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// This overload and the next two all append to the same content list, which ToString
        /// writes in insertion order.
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

        private void Parse(XmlParser reader)
        {
            string endName = "path";
            string endNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // All attributes must be read here, before the loop's first Read call, because after
            // that the reader is on a child or end node.
            name = reader.Reader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            displayName = reader.Reader.GetAttribute("display-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            styleName = reader.Reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            id = reader.Reader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            layer = reader.Reader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyleName = reader.Reader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            // Size and number attributes go into temporaries first. A missing or empty value
            // leaves the inherited field unchanged.
            string tempHeight = reader.Reader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string tempWidth = reader.Reader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string tempX = reader.Reader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string tempY = reader.Reader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string tempZIndex = reader.Reader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            relativeWidth = reader.Reader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.Reader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            data = reader.Reader.GetAttribute("d", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            viewBox = reader.Reader.GetAttribute("viewBox", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string tempAnchorType = reader.Reader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string tempAnchorPageNumber = reader.Reader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Int32.Parse throws FormatException on a value such as "1.5" and OverflowException
            // past Int32 range. Null and empty values are skipped.
            if (tempZIndex != null && tempZIndex.Length > 0)
            {
                zindex = Int32.Parse(tempZIndex);
            }

            if (tempHeight != null && tempHeight.Length > 0)
            {
                height = new Size(tempHeight);
            }

            if (tempWidth != null && tempWidth.Length > 0)
            {
                width = new Size(tempWidth);
            }

            if (tempX != null && tempX.Length > 0)
            {
                x = new Size(tempX);
            }

            if (tempY != null && tempY.Length > 0)
            {
                y = new Size(tempY);
            }

            if (tempAnchorType != null && tempAnchorType.Length > 0)
            {
                // Values that AnchorTypeHelper accepts replace the default None.
                anchorType = AnchorTypeHelper.Parse(tempAnchorType);
            }

            if (tempAnchorPageNumber != null && tempAnchorPageNumber.Length > 0)
            {
                anchorPageNumber = Int32.Parse(tempAnchorPageNumber);
            }

            // Each pass inspects the current node, hands any recognised child start element to its
            // constructor, checks whether the node closes the path, and then advances one node.
            // IsStartElement also moves past whitespace and comments to the next content node.
            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "p" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "list" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "event-listener" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:xlink:1.0")
                {
                    // Scans inside the event-listener element and creates a ScriptEventListener
                    // for each script:script start element. It stops at the event-listener end tag
                    // or at the event-listener itself when that element is empty.
                    while (true)
                    {
                        if (reader.Reader.IsStartElement())
                        {
                            if (reader.Reader.LocalName == "script" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                            {
                                ScriptEventListener eventListener = new ScriptEventListener(reader);
                                eventListeners.Add(eventListener);
                            }
                        }

                        // For an empty event-listener this matches on the first pass, so the loop
                        // stops without reading and nothing is added.
                        if (reader.Reader.LocalName == "event-listener" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:xlink:1.0")
                        {
                            if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Reader.Read();
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "glue-point" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    GluePoint gluePoint = new GluePoint(reader);
                    gluePoints.Add(gluePoint);
                }

                // Ends on the path's end tag, or on the start element itself when it is
                // self-closing. For <draw:path svg:d="..."/> the first pass matches no child,
                // IsEmptyElement is true, and the loop breaks without reading further.
                if (reader.Reader.LocalName == endName && reader.Reader.NamespaceURI == endNamespace)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement == true)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Returns a pre-order list: each direct child followed by whatever that child's own
        /// GetContentElements returns. Example: a paragraph P whose elements are [S] and a list L
        /// whose elements are [] yield [P, S, L].
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            // This local shadows the field, which is why the loop reads this.content.
            IList<IContentElement> content = new List<IContentElement>();

            foreach (IDrawText iDrawText in this.content)
            {
                // A content item that does not implement IContentElement throws
                // InvalidCastException here.
                IContentElement contentElement = (IContentElement)iDrawText;
                // Only direct children get their parent set here. Setting the parent of deeper
                // elements is left to each child's own method.
                contentElement.SetParent(this);
                content.Add(contentElement);

                foreach (IContentElement e in contentElement.GetContentElements())
                {
                    content.Add(e);
                }

            }

            return content;
        }

        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Child items and Size values are cloned, so changing the copy does not affect this path.
        /// Strings are copied by reference, which is harmless because strings are immutable. The
        /// parent is not copied, so the clone has none until one is set.
        /// </summary>
        public Path Clone()
        {
            Path clone = new Path();

            foreach (IDrawText drawText in content)
            {
                clone.content.Add(drawText.Clone());
            }

            clone.data = data;
            clone.viewBox = viewBox;
            clone.anchorType = anchorType;
            clone.anchorPageNumber = anchorPageNumber;

            foreach (IEventListener eventListener in eventListeners)
            {
                clone.eventListeners.Add(eventListener.Clone());
            }

            foreach (GluePoint gluePoint in gluePoints)
            {
                clone.gluePoints.Add(gluePoint.Clone());
            }

            // The null checks keep unset sizes unset, and keep Clone from calling Clone on null.
            if (width != null)
            {
                clone.width = width.Clone();
            }

            clone.name = name;
            clone.displayName = displayName;
            clone.id = id;
            clone.relativeHeight = relativeHeight;
            clone.relativeWidth = relativeWidth;
            clone.styleName = styleName;
            clone.layer = layer;
            clone.textStyleName = textStyleName;

            if (height != null)
            {
                clone.height = height.Clone();
            }

            if (x != null)
            {
                clone.x = x.Clone();
            }

            if (y != null)
            {
                clone.y = y.Clone();
            }

            clone.zindex = zindex;

            return clone;
        }

        internal override Shape GetStructuralClone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            // Attributes are added in a fixed order, each only when set. String values pass
            // through StringHelper.EncodeXml, while Size values go through their own ToString and
            // are not encoded.
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " draw:name=\"" + StringHelper.EncodeXml(name) + "\"";
            }

            if (id != null)
            {
                attributes = attributes + " draw:id=\"" + StringHelper.EncodeXml(id) + "\"";
            }

            if (displayName != null)
            {
                attributes = attributes + " draw:display-name=\"" + StringHelper.EncodeXml(displayName) + "\"";
            }

            if (styleName != null)
            {
                attributes = attributes + " draw:style-name=\"" + StringHelper.EncodeXml(styleName) + "\"";
            }

            if (layer != null)
            {
                attributes = attributes + " draw:layer=\"" + StringHelper.EncodeXml(layer) + "\"";
            }

            if (anchorType != AnchorType.None)
            {
                attributes = attributes + " text:anchor-type=\"" + AnchorTypeHelper.ToString(anchorType) + "\"";
            }

            if (anchorPageNumber > 0)
            {
                attributes = attributes + " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }

            // Any zero or positive z-index is written, so a z-index of 0 appears in the output.
            if (zindex > -1)
            {
                attributes = attributes + " draw:z-index=\"" + zindex.ToString() + "\"";
            }

            if (textStyleName != null)
            {
                attributes = attributes + " draw:text-style-name=\"" + StringHelper.EncodeXml(textStyleName) + "\"";
            }

            if (x != null)
            {
                attributes = attributes + " svg:x=\"" + x.ToString() + "\"";
            }

            if (y != null)
            {
                attributes = attributes + " svg:y=\"" + y.ToString() + "\"";
            }

            if (relativeHeight != null)
            {
                attributes = attributes + " style:rel-height=\"" + StringHelper.EncodeXml(relativeHeight) + "\"";
            }

            if (relativeWidth != null)
            {
                attributes = attributes + " style:rel-width=\"" + StringHelper.EncodeXml(relativeWidth) + "\"";
            }

            if (height != null)
            {
                attributes = attributes + " svg:height=\"" + height.ToString() + "\"";
            }

            if (width != null)
            {
                attributes = attributes + " svg:width=\"" + width.ToString() + "\"";
            }

            if (data != null)
            {
                attributes = attributes + " svg:d=\"" + StringHelper.EncodeXml(data) + "\"";
            }

            if (viewBox != null)
            {
                attributes = attributes + " svg:viewBox=\"" + StringHelper.EncodeXml(viewBox) + "\"";
            }

            // Children follow a fixed order: office:events (only when there are listeners), then
            // glue points, then text content. The element always gets a separate closing tag, even
            // when it has no children.
            string dataString = "<draw:path" + attributes + ">";

            if (eventListeners.Count > 0)
            {
                dataString = dataString + "<office:events>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    dataString = dataString + eventListeners[i].ToString();
                }

                dataString = dataString + "</office:events>";
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                dataString = dataString + gluePoints[i].ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                dataString = dataString + content[i].ToString();
            }

            dataString = dataString + "</draw:path>";

            return dataString;
        }

        /// <summary>
        /// Returns the live list, so adding or removing items here changes later ToString output
        /// and clones.
        /// </summary>
        public IList<IDrawText> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Also the live list. Parse only adds ScriptEventListener items, but any IEventListener
        /// can be added.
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
        /// A null value omits svg:d from the output. The string is not checked as path syntax.
        /// </summary>
        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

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
        /// Setting None removes text:anchor-type from the output.
        /// </summary>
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
        /// Zero or negative values are kept but not written by ToString.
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
    }
}
