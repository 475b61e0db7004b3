/*
 * Models an ODF draw:caption shape. It reads the shape's attributes and child elements from the
 * document's XmlReader, keeps them in its own fields and in fields inherited from Shape, and
 * writes them back out as an XML string. The internal constructor runs Parse, which consumes the
 * reader up to the caption's closing tag. Text content, event listeners and glue points are each
 * stored in a list, and GetContentElements, Clone and ToString all walk these lists in stored
 * order. ToString writes an attribute only when its field is set, so absent attributes survive a
 * read-write round trip as absent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Independentsoft.Office.Odf.Annotations;
using Independentsoft.Office.Odf.Enums;
using Independentsoft.Office.Odf.Events;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Formatting;
using Independentsoft.Office.Odf.Measurements;
using Independentsoft.Office.Odf.OleObjects;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Represents a caption.
    /// </summary>
    public class Caption : Shape
    {
        /// <summary>
        /// Kept as raw strings from the style namespace, not parsed into Size; ToString writes them
        /// back encoded but otherwise unchanged.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// Stays null when the attribute is missing or empty, and ToString then omits
        /// draw:corner-radius.
        /// </summary>
        private Size cornerRadius;
        private Size captionPointX;
        private Size captionPointY;
        /// <summary>
        /// The three lists are created with the object and are never replaced, so they are never
        /// null. Parse, the Add overloads and callers holding the returned lists are the only
        /// things that fill them.
        /// </summary>
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        private IList<IDrawText> content = new List<IDrawText>();

        /// <summary>
        /// Initializes a new instance of the Caption class.
        /// </summary>
        public Caption() { }

        /// <summary>
        /// Gets the list of child elements.
        /// </summary>
        public IList<IDrawText> Content
        {
            // Returns the live list rather than a copy, so items a caller adds or removes here
            // change what ToString and Clone produce.
            get{return content;}
        }

        /// <summary>
        /// Gets the list of event listeners.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get { return eventListeners; }
        }

        /// <summary>
        /// Gets the list of glue points.
        /// </summary>
        public IList<GluePoint> GluePoints
        {
            get { return gluePoints; }
        }

        /// <summary>
        /// Gets or sets the caption relative width value.
        /// </summary>
        public string RelativeWidth
        {
            get { return relativeWidth; }
            set { relativeWidth = value; }
        }

        /// <summary>
        /// Gets or sets the caption relative height value.
        /// </summary>
        public string RelativeHeight
        {
            get { return relativeHeight; }
            set { relativeHeight = value; }
        }

        /// <summary>
        /// Gets or sets the caption corner radius value.
        /// </summary>
        public Size CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; }
        }

        /// <summary>
        /// Gets or sets the caption point X value.
        /// </summary>
        public Size CaptionPointX
        {
            get { return captionPointX; }
            set { captionPointX = value; }
        }

        /// <summary>
        /// Gets or sets the caption point Y value.
        /// </summary>
        public Size CaptionPointY
        {
            get { return captionPointY; }
            set { captionPointY = value; }
        }

        /// <summary>
        /// The reader must already sit on the draw:caption start element, because Parse reads the
        /// attributes before it moves the reader anywhere.
        /// </summary>
        internal Caption(InternalDocument document)
        {
            Parse(document);
        }

        /// <summary>
        /// Adds a list.
        /// </summary>
        /// <param name="list">list to add.</param>
        public void Add(List list)
        {
            // The list, paragraph and IDrawText overloads all append to the same content list, so
            // the order of calls sets the order of the written children.
            content.Add(list);
        }

        /// <summary>
        /// Adds a paragraph.
        /// </summary>
        /// <param name="paragraph">paragraph to add.</param>
        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        /// <summary>
        /// Adds a drawing text. 
        /// </summary>
        /// <param name="drawText">drawing text to add.</param>
        public void Add(IDrawText drawText)
        {
            content.Add(drawText);
        }

        /// <summary>
        /// Fills this object from the current reader position and leaves the reader on the
        /// caption's end tag, or on the element itself when it is self-closing.
        /// </summary>
        private void Parse(InternalDocument document)
        {
            // These two values are used only by the end-of-element test at the bottom of the loop.
            string xname = "caption";

            string xmlns = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // GetAttribute returns null for a missing attribute. The string fields therefore stay
            // null, which is what ToString checks to decide whether to omit them.
            name = document.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            style = document.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyle = document.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            layer = document.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            id = document.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            transform = document.XmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            // Unlike the other attributes, rel-width and rel-height are looked up in the style
            // namespace.
            relativeWidth = document.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = document.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // Numeric and length attributes are first read as strings and converted only when they
            // are non-empty. An empty value leaves the field as it was, the same as a missing one.
            string zIndexValue = document.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string cWidth = document.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string cHeight = document.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string radius = document.XmlReader.GetAttribute("corner-radius", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string xPos = document.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yPos = document.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            // These locals named x and y hold the caption-point values and hide the inherited x
            // and y fields. That is why the assignments below use this.x and this.y for the svg
            // position.
            string x = document.XmlReader.GetAttribute("caption-point-x", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string y = document.XmlReader.GetAttribute("caption-point-y", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            // When z-index is missing, zIndex keeps its inherited value. ToString writes it only
            // when it is above -1.
            if (zIndexValue != null && zIndexValue.Length > 0)
            {
                this.zIndex = OdfEncoder.ParseInt(zIndexValue);
            }

            if (cWidth != null && cWidth.Length > 0)
            {
                this.width = new Size(cWidth);
            }

            if (cHeight != null && cHeight.Length > 0)
            {
                this.height = new Size(cHeight);
            }

            if (radius != null && radius.Length > 0)
            {
                this.cornerRadius = new Size(radius);
            }

            if (xPos != null && xPos.Length > 0)
            {
                // this.x refers to the inherited svg:x field. Without the prefix the name would
                // refer to the local caption-point string.
                this.x = new Size(xPos);
            }

            if (yPos != null && yPos.Length > 0)
            {
                this.y = new Size(yPos);
            }

            if (x != null && x.Length > 0)
            {
                this.captionPointX = new Size(x);
            }

            if (y != null && y.Length > 0)
            {
                this.captionPointY = new Size(y);
            }

            // Each pass looks at the current node and hands recognised children to their own
            // constructors, which share this reader. It then tests for the caption's end and
            // advances one node. Any node that is not recognised is simply skipped over.
            while (true)
            {
                // Each branch checks IsStartElement, so end tags and text nodes that happen to
                // share a local name are not treated as new children.
                if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "p" && document.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(document);
                    content.Add(paragraph);
                }
                else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "list" && document.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(document);
                    content.Add(list);
                }
                else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "event-listeners" && document.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Scans inside office:event-listeners. Only script listeners are collected,
                    // and any other child element in that block is passed over.
                    while (true)
                    {
                        if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "script" && document.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:event-listeners:1.0")
                        {
                            ScriptEventListener eventListener = new ScriptEventListener(document);
                            eventListeners.Add(eventListener);
                        }

                        // The IsEmptyElement case covers a self-closing office:event-listeners,
                        // which has no end tag to wait for.
                        if (document.XmlReader.LocalName == "event-listeners" && document.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" &&
                            (document.XmlReader.NodeType == XmlNodeType.EndElement || document.XmlReader.IsEmptyElement == true))
                        {
                            break;
                        }

                        document.XmlReader.Read();
                    }
                }
                else
                {
                    // Glue points are checked only when none of the branches above matched.
                    if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "glue-point" && document.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        GluePoint point = new GluePoint(document);
                        gluePoints.Add(point);
                    }
                }

                // Matching both the end tag and an empty element means a self-closing draw:caption
                // also stops here. Without the empty case the loop would read on into the sibling
                // content.
                if (document.XmlReader.LocalName == xname && document.XmlReader.NamespaceURI == xmlns &&
                    (document.XmlReader.NodeType == XmlNodeType.EndElement || document.XmlReader.IsEmptyElement))
                {
                    break;
                }

                document.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets the collection of child elements.
        /// </summary>
        /// <returns>Collection of child elements.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // Flattens the tree in pre-order. For content [p1, list1], the result is p1, then p1's
            // descendants, then list1, then list1's descendants.
            IList<IContentElement> childs = new List<IContentElement>();

            foreach (IDrawText drawText in content)
            {
                // Sets each direct child's parent to this caption on every call, so the child's
                // GetParent points here even for items added through Add.
                drawText.SetParent(this);
                childs.Add(drawText);

                foreach (IContentElement item in drawText.GetContentElements())
                {
                    childs.Add(item);
                }
            }

            return childs;
        }

        /// <summary>
        /// Gets the parent element.
        /// </summary>
        /// <returns>Parent element.</returns>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        public Caption Clone()
        {
            // Builds a new Caption with no reader, then copies the fields one by one. The parent
            // field is not set on the clone.
            Caption clone = new Caption();

            if (captionPointX != null)
            {
                // Each non-null Size goes through its own Clone. A null Size stays null on the
                // clone, since calling Clone on it would throw.
                clone.captionPointX = captionPointX.Clone();
            }

            if (captionPointY != null)
            {
                clone.captionPointY = captionPointY.Clone();
            }

            // List items are copied through each item's Clone into the clone's fresh lists,
            // keeping their order.
            foreach(IDrawText item in content)
            {
                clone.content.Add(item.Clone());
            }
            
            if (cornerRadius != null)
            {
                clone.cornerRadius = cornerRadius.Clone();
            }

            foreach(IEventListener item in eventListeners)
            {
                clone.eventListeners.Add(item.Clone());
            }

            foreach (GluePoint item in gluePoints)
            {
                clone.gluePoints.Add(item.Clone());
            }

            if (height != null)
            {
                clone.height = height.Clone();
            }

            // Strings are assigned directly. This is enough because .NET strings are immutable.
            clone.name = name;
            clone.style = style;
            clone.transform = transform;
            clone.relativeHeight = relativeHeight;
            clone.relativeWidth = relativeWidth;
            clone.textStyle = textStyle;
            clone.layer = layer;
            clone.id = id;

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

            // zIndex is a value type and is copied as is, including a value of -1 that ToString
            // leaves out.
            clone.zIndex = zIndex;

            return clone;
        }

        /// <summary>
        /// Lets code that holds a Shape get a copy through the base type. It returns the same
        /// result as the public Clone.
        /// </summary>
        internal override Shape InternalClone()
        {
            return Clone();
        }

        /// <summary>
        /// Gets a string that represents the current element.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // Collects the attribute text. Each fragment starts with its own leading space, and
            // string values go through OdfEncoder.Encode, while Size values use their own
            // ToString.
            string s = "";

            if (name != null)
            {
                s = s + " draw:name=\"" + OdfEncoder.Encode(name) + "\"";
            }
            if (transform != null)
            {
                s = s + " draw:transform=\"" + OdfEncoder.Encode(transform) + "\"";
            }
            if (style != null)
            {
                s = s + " draw:style-name=\"" + OdfEncoder.Encode(style) + "\"";
            }
            if (textStyle != null)
            {
                s = s + " draw:text-style-name=\"" + OdfEncoder.Encode(textStyle) + "\"";
            }
            if (layer != null)
            {
                s = s + " draw:layer=\"" + OdfEncoder.Encode(layer) + "\"";
            }
            // Zero is a valid z-index and is written as draw:z-index="0". Only negative values are
            // left out.
            if (zIndex > -1)
            {
                s = s + " draw:z-index=\"" + zIndex.ToString() + "\"";
            }
            if (id != null)
            {
                s = s + " draw:id=\"" + OdfEncoder.Encode(id) + "\"";
            }
            if (x != null)
            {
                s = s + " svg:x=\"" + x.ToString() + "\"";
            }
            if (y != null)
            {
                s = s + " svg:y=\"" + y.ToString() + "\"";
            }
            // rel-height is written before rel-width. The order has no effect on the meaning of
            // the XML attributes.
            if (relativeHeight != null)
            {
                s = s + " style:rel-height=\"" + OdfEncoder.Encode(relativeHeight) + "\"";
            }
            if (relativeWidth != null)
            {
                s = s + " style:rel-width=\"" + OdfEncoder.Encode(relativeWidth) + "\"";
            }
            if (width != null)
            {
                s = s + " svg:width=\"" + width.ToString() + "\"";
            }
            if (height != null)
            {
                s = s + " svg:height=\"" + height.ToString() + "\"";
            }
            if (cornerRadius != null)
            {
                s = s + " draw:corner-radius=\"" + cornerRadius.ToString() + "\"";
            }
            if (captionPointX != null)
            {
                s = s + " draw:caption-point-x=\"" + captionPointX.ToString() + "\"";
            }
            if (captionPointY != null)
            {
                s = s + " draw:caption-point-y=\"" + captionPointY.ToString() + "\"";
            }

            // The opening tag is always written as a start and end pair, never self-closing, even
            // when the caption has no attributes or children.
            string value = "<draw:caption " + s + ">";

            // The office:event-listeners wrapper is written only when there is at least one
            // listener, so an empty list produces no element.
            if (eventListeners.Count > 0)
            {
                value += "<office:event-listeners>";
                for (int i = 0; i < eventListeners.Count; i++)
                {
                    value += eventListeners[i].ToString();
                }
                value += "</office:event-listeners>";
            }

            // Children are always written as event listeners, then glue points, then text content,
            // whatever order they had in the source document.
            for (int i = 0; i < gluePoints.Count; i++)
            {
                value += gluePoints[i].ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                // Each content item's ToString must return its own complete XML, because it is
                // joined into the output without escaping.
                value += content[i].ToString();
            }

            value += "</draw:caption>";

            return value;
        }
    }
}
