/*
 * Models a regular polygon drawing shape with its text content, event listeners and glue points,
 * which can be loaded from XML, deep-copied or written back out as XML. The internal constructor
 * hands the reader to ParseShape, which reads the element's attributes and then walks its child
 * nodes into three lists. ToString rebuilds the element from those same fields and lists.
 * GetContentElements flattens the text content and sets this shape as the parent of each top-level
 * item. Clone copies every field and list into a new instance so that the two shapes share no
 * mutable child objects.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Represents a regular polygon shape in a drawing.
    /// </summary>
    public class RegularPolygon : Shape
    {
        /// <summary>
        /// Kept as raw strings: the parser stores the attribute text unchanged, and ToString writes
        /// it back escaped, with no check on its format.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        /// <summary>
        /// Only a true value reaches the output, because ToString omits the concave attribute when
        /// this is false.
        /// </summary>
        private bool isConcave;
        /// <summary>
        /// Starts at 0 on a new instance. Because ToString writes the corners attribute whenever
        /// the value is above -1, a count of 0 is written unless the count is set negative.
        /// </summary>
        private int cornerCount;
        /// <summary>
        /// These three lists are created with the instance, so they are never null. The public
        /// properties hand them out directly, so changes made through the properties show up in
        /// Clone and ToString.
        /// </summary>
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();       
        /// <summary>
        /// Holds paragraphs, lists and any other IDrawText in insertion order, and ToString writes
        /// them in that order.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();

        /// <summary>
        /// Constructor
        /// </summary>
        public RegularPolygon()
        { 
        }

        /// <summary>
        /// The reader must be positioned on the regular polygon start element when this runs,
        /// because ParseShape reads attributes from the current node before moving forward.
        /// </summary>
        internal RegularPolygon(XmlReaderWrapper reader)
        {
            ParseShape(reader);
        }

        /// <summary>
        /// Add a new list to the shape.
        /// </summary>
        /// <param name="list"> List to add</param>
        public void Add(List list)
        {
            // All three Add overloads append to the same content list, so paragraphs and lists
            // stay interleaved in the order they were added.
            content.Add(list);
        }

        /// <summary>
        /// Add a new paragraph to the shape.
        /// </summary>
        /// <param name="paragraph"> Paragraph to add</param>
        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        /// <summary>
        /// Add text content such as list or paragraph to the shape.
        /// </summary>
        /// <param name="drawText"> Draw content to add</param>
        public void Add(IDrawText drawText)
        {
            content.Add(drawText);
        }

        /// <summary>
        /// Leaves the reader on the polygon's end element, or on the element itself when it is
        /// empty.
        /// </summary>
        private void ParseShape(XmlReaderWrapper reader)
        {
            id = reader.Reader.GetAttribute(ConstDocument.SvgId, ConstNamespace.Draw);
            layer = reader.Reader.GetAttribute(ConstDocument.DrawLayer, ConstNamespace.Draw);
            style = reader.Reader.GetAttribute(ConstDocument.DrawStyleName, ConstNamespace.Draw);
            textStyle = reader.Reader.GetAttribute(ConstDocument.DrawTextStyleName, ConstNamespace.Draw);
            transform = reader.Reader.GetAttribute(ConstDocument.DrawTransform, ConstNamespace.Draw);
            name = reader.Reader.GetAttribute(ConstDocument.DrawName, ConstNamespace.Draw);
            // The relative width and height are looked up in the Style namespace, unlike the other
            // attributes read here.
            relativeWidth = reader.Reader.GetAttribute(ConstDocument.SvgRelativeWidth, ConstNamespace.Style);
            relativeHeight = reader.Reader.GetAttribute(ConstDocument.SvgRelativeHeight, ConstNamespace.Style);

            // These values need conversion, so they are read into locals first. A missing (null)
            // or empty attribute is skipped, and the matching field keeps its current value.
            string zIndex = reader.Reader.GetAttribute(ConstDocument.DrawZIndex, ConstNamespace.Draw);
            string width = reader.Reader.GetAttribute(ConstDocument.SvgWidth, ConstNamespace.Svg);
            string height = reader.Reader.GetAttribute(ConstDocument.SvgHeight, ConstNamespace.Svg);
            string concave = reader.Reader.GetAttribute(ConstDocument.DrawConcave, ConstNamespace.Draw);
            string cornerCount = reader.Reader.GetAttribute(ConstDocument.DrawCorners, ConstNamespace.Draw);
            string x = reader.Reader.GetAttribute(ConstDocument.SvgX, ConstNamespace.Svg);
            string y = reader.Reader.GetAttribute(ConstDocument.SvgY, ConstNamespace.Svg);

            if (zIndex != null && zIndex.Length > 0)
            {
                this.zIndex = Util.ParseInt(zIndex);
            }

            if (width != null && width.Length > 0)
            {
                this.width = new Size(width);
            }

            if (height != null && height.Length > 0)
            {
                this.height = new Size(height);
            }

            if (concave != null && concave.Length > 0)
            {
                isConcave = Util.ParseBoolean(concave);
            }

            if (cornerCount != null && cornerCount.Length > 0)
            {
                this.cornerCount = Util.ParseInt(cornerCount);
            }

            if (x != null && x.Length > 0)
            {
                this.x = new Size(x);
            }

            if (y != null && y.Length > 0)
            {
                this.y = new Size(y);
            }

            // Visits nodes one Read at a time and dispatches on the start elements it recognises;
            // any other node is passed over. The end test below runs on every pass, so an empty
            // polygon element ends the loop on the first pass without reading past it.
            while (true)
            {
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ConstDocument.TextP && reader.Reader.NamespaceURI == ConstNamespace.Text)
                {
                    Paragraph paragraph = new Paragraph(reader);

                    content.Add(paragraph);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ConstDocument.TextList && reader.Reader.NamespaceURI == ConstNamespace.Text)
                {
                    List list = new List(reader);

                    content.Add(list);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ConstDocument.OfficeEventListeners && reader.Reader.NamespaceURI == ConstNamespace.Office)
                {
                    // Gathers only script event listeners inside the event-listeners wrapper and
                    // skips any other child. The loop stops on the wrapper's end tag, or on the
                    // wrapper itself when it is empty, and the outer loop's Read then moves past
                    // it.
                    while (true)
                    {
                        if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ConstDocument.ScriptEventListener && reader.Reader.NamespaceURI == ConstNamespace.Script)
                        {
                            ScriptEventListener eventListener = new ScriptEventListener(reader);

                            eventListeners.Add(eventListener);
                        }

                        if (reader.Reader.LocalName == ConstDocument.OfficeEventListeners && reader.Reader.NamespaceURI == ConstNamespace.Office && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Reader.Read();
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == ConstDocument.DrawGluePoint && reader.Reader.NamespaceURI == ConstNamespace.Draw)
                {
                    GluePoint gluePoint = new GluePoint(reader);

                    gluePoints.Add(gluePoint);
                }

                // Matching on the polygon's own name and namespace, together with end-or-empty, is
                // what stops the loop. A nested element with a different name cannot end it early.
                if (reader.Reader.LocalName == ConstDocument.DrawRegularPolygon && reader.Reader.NamespaceURI == ConstNamespace.Draw && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Returns a list of all text content such as paragraphs and lists.
        /// </summary>
        /// <returns>Collection of content elements</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // Builds a flat list: each top-level text item, followed by whatever that item's own
            // GetContentElements returns. For example, a paragraph and a list holding two items
            // give four entries, if the list reports its two items as its children.
            IList<IContentElement> returnList = new List<IContentElement>();

            foreach (IDrawText drawText in content)
            {
                IContentElement element = drawText;
                // Sets the parent on each top-level item every time this runs. Nested children get
                // no parent from this method.
                element.SetParent(this);
                returnList.Add(drawText);

                foreach (IContentElement child in drawText.GetContentElements())
                {
                    returnList.Add(child);
                }
            }

            return returnList;
        }

        /// <summary>
        /// Returns a parent content element.
        /// </summary>
        /// <returns>Text content area, cell, header or footer</returns>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Creates a new copy of the shape.
        /// </summary>
        /// <returns>Copy of the shape</returns>
        public RegularPolygon Clone()
        {
            // Each child object and each Size value is copied through its own Clone, so editing
            // the copy does not change this shape. Strings are assigned directly, and the parent
            // is not carried over.
            RegularPolygon copy = new RegularPolygon();

            foreach (IDrawText drawText in content)
            {
                copy.content.Add(drawText.Clone());
            }

            copy.cornerCount = cornerCount;

            foreach (IEventListener eventListener in eventListeners)
            {
                copy.eventListeners.Add(eventListener.Clone());
            }

            foreach (GluePoint gluePoint in gluePoints)
            {
                copy.gluePoints.Add(gluePoint.Clone());
            }

            if (height != null)
            {
                copy.height = height.Clone();
            }

            copy.id = id;
            copy.isConcave = isConcave;
            copy.layer = layer;
            copy.name = name;
            copy.relativeHeight = relativeHeight;
            copy.relativeWidth = relativeWidth;
            copy.style = style;
            copy.textStyle = textStyle;
            copy.transform = transform;

            if (x != null)
            {
                copy.x = x.Clone();
            }

            if (y != null)
            {
                copy.y = y.Clone();
            }

            if (width != null)
            {
                copy.width = width.Clone();
            }

            copy.zIndex = zIndex;

            return copy;
        }

        /// <summary>
        /// Lets code that holds only a Shape reference get a full RegularPolygon copy through the
        /// same Clone logic.
        /// </summary>
        internal override Shape ShapeClone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the shape.
        /// </summary>
        /// <returns>A string that represents the shape.</returns>
        public override string ToString()
        {
            // Each attribute is appended only when set: strings when non-null, Size values when
            // non-null, and numbers when above -1. String values pass through
            // EncodeEscapeCharacters, while Size values and numbers are written through their own
            // ToString.
            string attributes = "";

            if (id != null)
            {
                attributes = attributes + " " + ConstDocument.SvgId + "=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (name != null)
            {
                attributes = attributes + " " + ConstDocument.DrawName + "=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (layer != null)
            {
                attributes = attributes + " " + ConstDocument.DrawLayer + "=\"" + Util.EncodeEscapeCharacters(layer) + "\"";
            }

            if (style != null)
            {
                attributes = attributes + " " + ConstDocument.DrawStyleName + "=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (textStyle != null)
            {
                attributes = attributes + " " + ConstDocument.DrawTextStyleName + "=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"";
            }

            // The z-index attribute is written only for values of zero or more, so a negative
            // z-index leaves it out.
            if (zIndex > -1)
            {
                attributes = attributes + " " + ConstDocument.DrawZIndex + "=\"" + zIndex.ToString() + "\"";
            }

            if (transform != null)
            {
                attributes = attributes + " " + ConstDocument.DrawTransform + "=\"" + Util.EncodeEscapeCharacters(transform) + "\"";
            }

            if (x != null)
            {
                attributes = attributes + " " + ConstDocument.SvgX + "=\"" + x.ToString() + "\"";
            }

            if (y != null)
            {
                attributes = attributes + " " + ConstDocument.SvgY + "=\"" + y.ToString() + "\"";
            }

            if (relativeHeight != null)
            {
                attributes = attributes + " " + ConstDocument.SvgRelativeHeight + "=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"";
            }

            if (relativeWidth != null)
            {
                attributes = attributes + " " + ConstDocument.SvgRelativeWidth + "=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"";
            }

            if (width != null)
            {
                attributes = attributes + " " + ConstDocument.SvgWidth + "=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                attributes = attributes + " " + ConstDocument.SvgHeight + "=\"" + height.ToString() + "\"";
            }

            if (isConcave)
            {
                attributes = attributes + " " + ConstDocument.DrawConcave + "=\"true\"";
            }

            // Example: with a corner count of 5 and IsConcave false, the corners attribute is
            // written with the value 5 and the concave attribute is left out entirely.
            if (cornerCount > -1)
            {
                attributes = attributes + " " + ConstDocument.DrawCorners + "=\"" + cornerCount.ToString() + "\"";
            }

            // Children are always written in this order: the event-listeners wrapper (only when
            // there is at least one listener), then the glue points, then the text content. This
            // order does not depend on how the nodes were ordered in the parsed XML.
            StringBuilder builder = new StringBuilder("<" + ConstDocument.DrawRegularPolygon + attributes + ">");

            if (eventListeners.Count > 0)
            {
                builder.Append("<" + ConstDocument.OfficeEventListeners + ">");

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    builder.Append(eventListeners[i].ToString());
                }

                builder.Append("</" + ConstDocument.OfficeEventListeners + ">");
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                builder.Append(gluePoints[i].ToString());
            }

            for (int i = 0; i < content.Count; i++)
            {
                builder.Append(content[i].ToString());
            }

            builder.Append("</" + ConstDocument.DrawRegularPolygon + ">");

            return builder.ToString();
        }

        /// <summary>
        /// Gets the collection of text content such as paragraphs and lists.
        /// </summary>
        public IList<IDrawText> Content
        {
            // Returns the live list, so items added or removed here change what Clone copies and
            // what ToString writes.
            get { return content; }
        }

        /// <summary>
        /// Gets the collection of event listeners.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get { return eventListeners; }
        }

        /// <summary>
        /// Gets the collection of glue points.
        /// </summary>
        public IList<GluePoint> GluePoints
        {
            get { return gluePoints; }
        }

        /// <summary>
        /// Gets or sets the relative width value in the format XX%.
        /// </summary>
        public string RelativeWidth
        {
            get
            {
                return relativeWidth;
            }
            set
            {
                // Stored as given with no check of the percentage format, and escaped only when
                // ToString writes it.
                relativeWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative height value in the format XX%.
        /// </summary>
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
        /// Specifies whether the shape is concave. True if the shape is concave, otherwise false.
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
        /// Gets or sets a corner count to render a regular polygon.
        /// </summary>
        public int CornerCount
        {
            get
            {
                return cornerCount;
            }
            set
            {
                // Accepts any integer. Setting a negative value is the only way to leave the
                // corners attribute out of ToString's output.
                cornerCount = value;
            }
        }
    }
}
