/*
 * Models a circle or ellipse shape in an ODF drawing and converts it to and from XML. The internal
 * constructor fills it from an OdfReader placed on the element's start tag: first the attributes,
 * then a walk through the child nodes until the element's own end tag. Paragraphs and lists,
 * script event listeners and glue points are gathered into three lists. ToString writes the same
 * data back as markup, and Clone makes a deep copy. The kind and the two angles use sentinel
 * values (Kind.None, double.MinValue) to mean "not set", so they are left out of the output.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Fields used here but not declared, such as name, id, x, y, width, height, zIndex, layer,
    /// transform and the two style names, are inherited, and this class both parses and serializes
    /// them.
    /// </summary>
    public class Circle : Shape
    {
        /// <summary>
        /// The relative sizes and the center coordinates are kept as raw strings, not parsed into
        /// Size. They are XML-encoded again when written, so any text put here is emitted as it is.
        /// </summary>
        private string relativeWidth;
        private string relativeHeight;
        private string centerX;
        private string centerY;
        /// <summary>
        /// Null means no svg:r attribute, both when reading and when writing.
        /// </summary>
        private Size radius;
        /// <summary>
        /// Kind.None marks "not set", and ToString writes draw:kind only for other values.
        /// </summary>
        private Kind kind = Kind.None;
        /// <summary>
        /// double.MinValue is the "not set" sentinel for both angles. ToString emits an angle only
        /// when it is greater than MinValue, so setting 90 gives draw:start-angle="90", and setting
        /// MinValue again drops the attribute.
        /// </summary>
        private double startAngle = double.MinValue;
        private double endAngle = double.MinValue;
        /// <summary>
        /// All three child lists are created at construction and are not replaced later, so the
        /// getters and ToString can use them without null checks.
        /// </summary>
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        private IList<IDrawText> content = new List<IDrawText>();

        /// <summary>
        /// Initializes a new instance of the Circle class.
        /// </summary>
        public Circle()
        {

        }

        /// <summary>
        /// The reader must be on the circle's start element, because Parse reads its attributes
        /// from the current node before it moves forward.
        /// </summary>
        internal Circle(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Gets content of this shape.
        /// </summary>
        public IList<IDrawText> Content
        {
            // Returns the live list, not a copy, so items added or removed through it change what
            // ToString writes and what Clone copies.
            get { return content; }
        }

        /// <summary>
        /// Add a list object.
        /// </summary>
        /// <param name="list">List object to add.</param>
        public void Add(List list)
        {
            // No null check is made here; the item is appended at the end of the list, and that
            // order is kept in the output.
            content.Add(list);
        }

        /// <summary>
        /// Add a paragraph object.
        /// </summary>
        /// <param name="paragraph">Paragraph object to add.</param>
        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        /// <summary>
        /// Add a paragraph or list object.
        /// </summary>
        /// <param name="drawText">Paragraph or list object to add.</param>
        public void Add(IDrawText drawText)
        {
            // The typed overloads above end in this same list; this one takes any IDrawText.
            content.Add(drawText);
        }

        /// <summary>
        /// Gets a list of event listeners.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            // This is the live list; ToString wraps its items in one event-listeners element only
            // when the list is not empty.
            get { return eventListeners; }
        }

        /// <summary>
        /// Gets a list of glue points.
        /// </summary>
        public IList<GluePoint> GluePoints
        {
            get { return gluePoints; }
        }

        /// <summary>
        /// Reads the element's attributes, then consumes nodes up to and including the circle's end
        /// tag, or stops at once if the element is self-closing.
        /// </summary>
        private void Parse(OdfReader reader)
        {
            // Every GetAttribute call must come before the first Read, since it reads from the
            // current node; after the loop the reader sits on a different node.
            name = reader.Reader.GetAttribute(Constants.Name, NamespaceConstants.Draw);
            drawStyleName = reader.Reader.GetAttribute(Constants.StyleName, NamespaceConstants.Draw);
            drawTextStyleName = reader.Reader.GetAttribute(Constants.TextStyleName, NamespaceConstants.Draw);
            layer = reader.Reader.GetAttribute(Constants.Layer, NamespaceConstants.Draw);
            transform = reader.Reader.GetAttribute(Constants.Transform, NamespaceConstants.Draw);
            id = reader.Reader.GetAttribute(Constants.Id, NamespaceConstants.Draw);
            relativeWidth = reader.Reader.GetAttribute(Constants.RelativeWidth, NamespaceConstants.Style);
            relativeHeight = reader.Reader.GetAttribute(Constants.RelativeHeight, NamespaceConstants.Style);
            centerX = reader.Reader.GetAttribute(Constants.CenterX, NamespaceConstants.Svg);
            centerY = reader.Reader.GetAttribute(Constants.CenterY, NamespaceConstants.Svg);
            string zIndexValue = reader.Reader.GetAttribute(Constants.ZIndex, NamespaceConstants.Draw);
            string widthValue = reader.Reader.GetAttribute(Constants.Width, NamespaceConstants.Svg);
            string heightValue = reader.Reader.GetAttribute(Constants.Height, NamespaceConstants.Svg);
            string radiusValue = reader.Reader.GetAttribute(Constants.Radius, NamespaceConstants.Svg);
            string kindValue = reader.Reader.GetAttribute(Constants.Kind, NamespaceConstants.Draw);
            string startAngleValue = reader.Reader.GetAttribute(Constants.StartAngle, NamespaceConstants.Draw);
            string endAngleValue = reader.Reader.GetAttribute(Constants.EndAngle, NamespaceConstants.Draw);
            string xValue = reader.Reader.GetAttribute(Constants.X, NamespaceConstants.Svg);
            string yValue = reader.Reader.GetAttribute(Constants.Y, NamespaceConstants.Svg);

            // A missing (null) or empty attribute leaves the field at its default, so that value
            // stays "not set" and is skipped on output.
            if (zIndexValue != null && zIndexValue.Length > 0)
            {
                zIndex = StringEncoder.ParseInt(zIndexValue);
            }

            if (widthValue != null && widthValue.Length > 0)
            {
                width = new Size(widthValue);
            }

            if (heightValue != null && heightValue.Length > 0)
            {
                height = new Size(heightValue);
            }

            if (radiusValue != null && radiusValue.Length > 0)
            {
                radius = new Size(radiusValue);
            }

            if (kindValue != null && kindValue.Length > 0)
            {
                kind = EnumUtil.ParseKind(kindValue);
            }

            if (startAngleValue != null && startAngleValue.Length > 0)
            {
                // The invariant culture makes "45.5" parse the same on every machine; text that is
                // not a number makes double.Parse throw, which stops the parse.
                startAngle = double.Parse(startAngleValue, CultureInfo.InvariantCulture);
            }

            if (endAngleValue != null && endAngleValue.Length > 0)
            {
                endAngle = double.Parse(endAngleValue, CultureInfo.InvariantCulture);
            }

            if (xValue != null && xValue.Length > 0)
            {
                x = new Size(xValue);
            }

            if (yValue != null && yValue.Length > 0)
            {
                y = new Size(yValue);
            }

            // Each pass looks at the current node, sends known child start tags to their own
            // constructors, checks for the circle's end, and then moves one node forward.
            while (true)
            {
                if (reader.Reader.IsStartElement() && (reader.Reader.LocalName == ParagraphReader.ElementName) && (reader.Reader.NamespaceURI == NamespaceConstants.Text))
                {
                    Paragraph item = new Paragraph(reader);
                    content.Add(item);
                }
                else if (reader.Reader.IsStartElement() && (reader.Reader.LocalName == ListReader.ElementName) && (reader.Reader.NamespaceURI == NamespaceConstants.Text))
                {
                    List item = new List(reader);
                    content.Add(item);
                }
                else if (reader.Reader.IsStartElement() && (reader.Reader.LocalName == EventListenerReader.ElementName) && (reader.Reader.NamespaceURI == NamespaceConstants.Office))
                {
                    // Scans inside the office event-listeners container and keeps only script
                    // event listeners; other child nodes are passed over by the Read below.
                    while (true)
                    {
                        if (reader.Reader.IsStartElement() && (reader.Reader.LocalName == ScriptEventListenerReader.ElementName) && (reader.Reader.NamespaceURI == NamespaceConstants.Script))
                        {
                            ScriptEventListener eventListener = new ScriptEventListener(reader);
                            eventListeners.Add(eventListener);
                        }

                        // This check is not an else branch, so it also runs right after a listener
                        // is built; it ends the scan on the container's end tag or on a
                        // self-closing container.
                        if ((reader.Reader.LocalName == EventListenerReader.ElementName) && (reader.Reader.NamespaceURI == NamespaceConstants.Office) && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Reader.Read();
                    }
                }
                else if (reader.Reader.IsStartElement() && (reader.Reader.LocalName == GluePointReader.ElementName) && (reader.Reader.NamespaceURI == NamespaceConstants.Draw))
                {
                    GluePoint item = new GluePoint(reader);
                    gluePoints.Add(item);
                }

                // The exit test runs on every node, including the one reached after a child was
                // built. A self-closing circle ends the loop here before any Read.
                if ((reader.Reader.LocalName == ElementName) && (reader.Reader.NamespaceURI == NamespaceConstants.Draw) && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                // Moves to the next node; child elements the loop does not know are passed over
                // node by node.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Flattens the text content in depth-first order: each top-level item first, then
        /// everything it returns. For example, paragraph P with inner elements a and b, followed by
        /// list L, gives [P, a, b, L, …L's elements].
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach(IDrawText t in content)
            {
                IContentElement e = t;
                // Each top-level item's parent is set to this circle on every call; nested items
                // get their parent from their own GetContentElements.
                e.SetParent(this);
                contentElements.Add(t);
                
                foreach (IContentElement c in e.GetContentElements())
                {
                    contentElements.Add(c);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Returns the parent field as it stands, which this class does not set itself.
        /// </summary>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Deep copy: the list items and Size values are copied with their own Clone, while
        /// strings, numbers, the kind and the angles are copied directly. The parent is not copied.
        /// </summary>
        public Circle Clone()
        {
            Circle clone = new Circle();

            if(content != null)
            {
                foreach(IDrawText t in content)
                {
                    clone.content.Add(t.Clone());
                }
            }

            clone.endAngle = endAngle;

            if(eventListeners != null)
            {
                foreach (IEventListener l in eventListeners)
                {
                    clone.eventListeners.Add(l.Clone());
                }
            }

            if(gluePoints != null)
            {
                foreach (GluePoint p in gluePoints)
                {
                    clone.gluePoints.Add(p.Clone());
                }
            }

            // zIndex is copied as it is, so an unset value stays unset in the copy.
            clone.zIndex = zIndex;
            clone.kind = kind;
            clone.transform = transform;

            if (radius != null)
            {
                clone.radius = radius.Clone();
            }

            clone.name = name;
            clone.id = id;

            if (width != null)
            {
                clone.width = width.Clone();
            }

            clone.relativeHeight = relativeHeight;
            clone.relativeWidth = relativeWidth;
            clone.startAngle = startAngle;

            if (x != null)
            {
                clone.x = x.Clone();
            }

            if (y != null)
            {
                clone.y = y.Clone();
            }

            clone.layer = layer;
            clone.drawTextStyleName = drawTextStyleName;
            clone.drawStyleName = drawStyleName;

            if (height != null)
            {
                clone.height = height.Clone();
            }

            if (centerX != null)
            {
                clone.centerX = centerX;
            }

            if (centerY != null)
            {
                clone.centerY = centerY;
            }

            return clone;
        }

        /// <summary>
        /// Lets code that only knows the base Shape copy a circle and still get a Circle back.
        /// </summary>
        internal override Shape CloneInternal()
        {
            return Clone();
        }
        
        /// <summary>
        /// Returns the XML representation of the Circle object.
        /// </summary>
        public override string ToString()
        {
            // Builds the attribute string by concatenation, adding only attributes that are set.
            // String fields go through StringEncoder.Encode, and Size values through their own
            // ToString.
            string attributes = "";

            if(name != null)
            {
                attributes += " draw:name=\"" + StringEncoder.Encode(name) + "\"";
            }

            if(id != null)
            {
                attributes += " draw:id=\"" + StringEncoder.Encode(id) + "\"";
            }

            if(drawStyleName != null)
            {
                attributes += " draw:style-name=\"" + StringEncoder.Encode(drawStyleName) + "\"";
            }
            
            if(drawTextStyleName != null)
            {
                attributes += " draw:text-style-name=\"" + StringEncoder.Encode(drawTextStyleName) + "\"";
            }

            if(layer!=null)
            {
                attributes += " draw:layer=\"" + StringEncoder.Encode(layer) + "\"";
            }

            // Only values of zero or more are written. For example, zIndex 3 gives
            // draw:z-index="3", while a negative value leaves out the attribute.
            if(zIndex > -1)
            {
                attributes += " draw:z-index=\"" + zIndex.ToString() + "\"";
            }

            if(transform != null)
            {
                attributes += " draw:transform=\"" + StringEncoder.Encode(transform) + "\"";
            }

            if(x != null)
            {
                attributes += " svg:x=\"" + x.ToString() + "\"";
            }

            if(y != null)
            {
                attributes += " svg:y=\"" + y.ToString() + "\"";
            }

            if(relativeHeight != null)
            {
                attributes += " style:rel-height=\"" + StringEncoder.Encode(relativeHeight) + "\"";
            }

            if(relativeWidth != null)
            {
                attributes += " style:rel-width=\"" + StringEncoder.Encode(relativeWidth) + "\"";
            }

            if(width != null)
            {
                attributes += " svg:width=\"" + width.ToString() + "\"";
            }

            if(height != null)
            {
                attributes += " svg:height=\"" + height.ToString() + "\"";
            }

            if(centerX != null)
            {
                attributes += " svg:cx=\"" + StringEncoder.Encode(centerX) + "\"";
            }

            if(centerY != null)
            {
                attributes += " svg:cy=\"" + StringEncoder.Encode(centerY) + "\"";
            }
              
            if (radius != null)
            {
                attributes += " svg:r=\"" + radius.ToString() + "\"";
            }

            if (kind != Kind.None)
            {
                attributes += " draw:kind=\"" + EnumUtil.GetString(kind) + "\"";
            }

            if(startAngle > double.MinValue)
            {
                attributes += " draw:start-angle=\"" + startAngle.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if(endAngle > double.MinValue)
            {
                attributes += " draw:end-angle=\"" + endAngle.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            // The start tag is never self-closing, and a matching end tag is always added below,
            // even when there are no children.
            string retval = "<" + ElementName + attributes + ">";

            // The listener container is written only when there is at least one listener; each
            // listener adds its own markup through its ToString.
            if(eventListeners.Count > 0)
            {
                retval += "<" + EventListenerReader.ElementName + ">";
                
                for(int i=0; i<eventListeners.Count; i++)
                {
                    retval += eventListeners[i];
                }

                retval += "</" + EventListenerReader.ElementName + ">";
            }

            // Children are always written as listeners, then glue points, then text content,
            // whatever order they had in the parsed input.
            for (int i = 0; i < gluePoints.Count; i++)
            {
                retval += gluePoints[i];
            }

            for(int i=0; i<content.Count; i++)
            {
                retval += content[i];
            }

            retval += "</" + ElementName + ">";

            return retval;
        }

        /// <summary>
        /// Gets or sets the relative width of the shape.
        /// </summary>
        public string RelativeWidth
        {
            get { return relativeWidth; }
            // No checks are made; null removes style:rel-width from the output, and an empty
            // string writes it with an empty value.
            set { relativeWidth = value; }
        }

        /// <summary>
        /// Gets or sets the relative height of the shape.
        /// </summary>
        public string RelativeHeight
        {
            get { return relativeHeight; }
            set { relativeHeight = value; }
        }

        /// <summary>
        /// Gets or sets the x-coordinate of the center of the circle.
        /// </summary>
        public string CenterX
        {
            get { return centerX; }
            // The value is written as given in svg:cx, after XML encoding, with no unit or number
            // check.
            set { centerX = value; }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of the center of the circle.
        /// </summary>
        public string CenterY
        {
            get { return centerY; }
            set { centerY = value; }
        }

        /// <summary>
        /// Gets or sets the radius of the circle.
        /// </summary>
        public Size Radius
        {
            get { return radius; }
            // Null removes svg:r from the output.
            set { radius = value; }
        }

        /// <summary>
        /// Gets or sets the shape of the circle or ellipse.
        /// </summary>
        public Kind Kind
        {
            get { return kind; }
            // Setting Kind.None removes draw:kind from the output.
            set { kind = value; }
        }

        /// <summary>
        /// Gets or sets the start angle of the circle.
        /// </summary>
        public double StartAngle
        {
            // Returns double.MinValue when no start angle was parsed or set.
            get { return startAngle; }
            set { startAngle = value; }
        }

        /// <summary>
        /// Gets or sets the end angle of the circle.
        /// </summary>
        public double EndAngle
        {
            // Returns double.MinValue when no end angle was parsed or set; any larger value is
            // written.
            get { return endAngle; }
            set { endAngle = value; }
        }
    }
}
