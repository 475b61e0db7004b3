/*
 * Represents an OpenDocument draw:ellipse shape as a mutable object that can be loaded from XML,
 * deep-copied and written back as XML text. The internal constructor hands the reader to Parse,
 * which fills this class's fields and the ones inherited from Shape (id, name, layer, style,
 * position and size) from attributes, then walks the child elements until the ellipse's own end.
 * Paragraphs, lists, event listeners, glue points, title and description become typed members, and
 * any other child element is kept as a raw XML string. ToString rebuilds the element from the same
 * fields, and Clone copies them so the copy can be edited on its own.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    public class Ellipse : Shape
    {	
        private string title;
        private string alternativeText;
        private string relativeWidth;
        private string relativeHeight;
        private string centerX;
        private string centerY;
        private Size radiusX;
        private Size radiusY;
        private Kind kind;
        private Styles.AnchorType anchorType;
        private int anchorPageNumber;
        /// <summary>
        /// Raw XML of child elements Parse does not recognise, written back unchanged right after
        /// the opening tag so unknown content survives a load and save.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        /// <summary>
        /// double.MinValue marks an angle as unset: ToString writes the attribute only when the
        /// value is greater, so a shape with no angles gets no start-angle or end-angle.
        /// </summary>
        private double startAngle = double.MinValue;
        private double endAngle = double.MinValue;

        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        /// <summary>
        /// Text items drawn inside the ellipse, in document order; ToString writes them last, after
        /// glue points.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();

        public Ellipse()
        {
        }

        /// <summary>
        /// Used while reading a document: the reader must be positioned on the draw:ellipse start
        /// element, and when this returns it is left on that element's end tag (or on the element
        /// itself if it was empty).
        /// </summary>
        internal Ellipse(InternalXmlReader reader)
        {		
            Parse(reader);		
        }

        /// <summary>
        /// Returns the live list, so items added or removed here change what ToString writes and
        /// what GetContentElements returns.
        /// </summary>
        public IList<IDrawText> Content
        {
            get
            {  
                return content;
            }       
        }

        /// <summary>
        /// Paragraph and List both land in the same content list as any other IDrawText, so their
        /// output order is simply the order of the calls.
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
                this.relativeWidth = value;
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
                this.relativeHeight = value;
            }
        }

        public string CenterX
        {
            get
            {
                return centerX;
            }
            set
            {
                this.centerX = value;
            }
        }

        public string CenterY
        {
            get
            {
                return centerY;
            }
            set
            {
                this.centerY = value;
            }
        }

        public Size RadiusX
        {
            get
            {
                return radiusX;
            }
            set
            {
                this.radiusX = value;
            }
        }

        public Size RadiusY
        {
            get
            {
                return radiusY;
            }
            set
            {
                this.radiusY = value;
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
                this.kind = value;
            }
        }

        public double StartAngle
        {
            get
            {
                return startAngle;
            }
            set
            {
                this.startAngle = value;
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
                this.endAngle = value;
            }
        }

        public Styles.AnchorType AnchorType
        {
            get
            {
                return anchorType;
            }
            set
            {
                this.anchorType = value;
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
                this.anchorPageNumber = value;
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
                this.title = value;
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
                this.alternativeText = value;
            }
        }

        /// <summary>
        /// Reads every attribute first, while the reader still sits on the ellipse start tag,
        /// because the child loop below moves the reader away and the attributes could no longer be
        /// read.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "ellipse";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // The draw:id attribute wins; xml:id is only read when draw:id is absent, and either
            // one ends up in the single id field.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }
            
            // These plain string attributes are kept exactly as read, so an attribute that is
            // present but empty is stored as an empty string and written back; only an absent
            // attribute gives null.
            layer = reader.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyle = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            transform = reader.XmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            centerX = reader.XmlReader.GetAttribute("cx", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            centerY = reader.XmlReader.GetAttribute("cy", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string zIndexString = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string radiusXString = reader.XmlReader.GetAttribute("rx", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string radiusYString = reader.XmlReader.GetAttribute("ry", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string kindString = reader.XmlReader.GetAttribute("kind", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string startAngleString = reader.XmlReader.GetAttribute("start-angle", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string endAngleString = reader.XmlReader.GetAttribute("end-angle", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string xString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string anchorTypeString = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberString = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Typed values are converted only when the attribute is present and non-empty, so a
            // missing or blank attribute leaves the field at its default.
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

            if (radiusXString != null && radiusXString.Length > 0)
            {
                radiusX = new Size(radiusXString);
            }

            if (radiusYString != null && radiusYString.Length > 0)
            {                
                radiusY = new Size(radiusYString);
            }

            if (kindString != null && kindString.Length > 0)
            {
                kind = EnumUtil.ParseKind(kindString);
            }

            if (startAngleString != null && startAngleString.Length > 0)
            {
                // Invariant culture means "45.5" is read as forty-five and a half on any machine;
                // malformed text makes double.Parse throw a FormatException, which ends the whole
                // parse.
                startAngle = double.Parse(startAngleString, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (endAngleString != null && endAngleString.Length > 0)
            {
                endAngle = double.Parse(endAngleString, System.Globalization.CultureInfo.InvariantCulture);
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

            // Each pass inspects the current node, hands it to the matching reader if it is a
            // known child, then checks for the ellipse's end tag before advancing with Read.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(reader);
                    this.content.Add(paragraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    this.content.Add(list);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listeners" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Inner loop that collects every script:event-listener inside
                    // office:event-listeners and stops on the container's end tag, or at once if
                    // the container is written as an empty element.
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
                    this.gluePoints.Add(gluePoint);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    // svg:title and svg:desc map to Title and AlternativeText; ToString writes
                    // them back under the same element names.
                    title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    if (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace))
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // Ending on IsEmptyElement as well as EndElement handles a self-closing
                // draw:ellipse, which never produces an end tag; for example, for <draw:ellipse/>
                // the first pass skips the catch-all because of the name check and then breaks
                // here without reading further.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Flattens the content tree: each direct item is tagged with this ellipse as its parent
        /// and added, followed at once by the items it returns itself. With content [P, L] where L
        /// returns [I1, I2], the result is P, then whatever P returns, then L, I1, I2.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement contentElement in content)
            {
                contentElement.SetParent(this);
                contentElements.Add(contentElement);

                foreach (IContentElement childContentElement in contentElement.GetContentElements())
                {
                    contentElements.Add(childContentElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Returns the parent set on this shape by its container; Clone does not assign it on the
        /// copy.
        /// </summary>
        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Deep copy: content items, event listeners, glue points and every non-null Size are
        /// cloned so edits to the copy do not reach this object, while strings and value fields are
        /// assigned directly.
        /// </summary>
        public Ellipse Clone()
        {
            Ellipse copy = new Ellipse();           

            copy.centerX = this.centerX;
            copy.centerY = this.centerY;

            foreach (IDrawText drawText in content)
            {
                copy.content.Add(drawText.Clone());
            }

            copy.endAngle = this.endAngle;

            foreach (IEventListener eventListener in eventListeners)
            {
                copy.eventListeners.Add(eventListener.Clone());
            }
            
            foreach (GluePoint gluePoint in gluePoints)
            {
                copy.gluePoints.Add(gluePoint.Clone());
            }        

            // Size fields may be null when the attribute was never set, so each is cloned only
            // when present and otherwise left at the copy's default.
            if (height != null)
            {
                copy.height = height.Clone();
            }

            copy.id = this.id;
            copy.kind = this.kind;
            copy.layer = this.layer;
            copy.name = this.name;

            if (radiusX != null)
            {
                copy.radiusX = radiusX.Clone();
            }

            if (radiusY != null)
            {
                copy.radiusY = radiusY.Clone();
            }
            
            copy.relativeHeight = this.relativeHeight;
            copy.relativeWidth = this.relativeWidth;
            copy.startAngle = this.startAngle;
            copy.style = this.style;
            copy.textStyle = this.textStyle;
            copy.transform = this.transform;
            
            if (width != null)
            {
                copy.width = width.Clone();
            }

            if (x != null)
            {
                copy.x = x.Clone();
            }

            if (y != null)
            {
                copy.y = y.Clone();
            }

            copy.zIndex = this.zIndex;
            copy.anchorType = this.anchorType;
            copy.anchorPageNumber = this.anchorPageNumber;
            copy.title = this.title;
            copy.alternativeText = this.alternativeText;

            // Verbatim children are strings, so adding the same references still gives the copy a
            // separate list that can change on its own.
            foreach (string verbatimChild in verbatimChildren)
            {
                copy.verbatimChildren.Add(verbatimChild);
            }

            return copy;
        }

        /// <summary>
        /// Lets code holding only a Shape reference get a typed copy through Clone.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the element by string concatenation in a fixed order: attributes, then verbatim
        /// children, title, description, event listeners, glue points and content. This order
        /// applies whatever order the source XML used, so a round trip can reorder children.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // The one id value is written under both xml:id and draw:id, so a shape read with only
            // one of them is saved with both.
            if (id != null)
            {
                // String attributes are passed through EncodeEscapeCharacters before being placed
                // inside double quotes; Size values below are written through their own ToString
                // without this call.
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

            // Enum and number fields use "unset" values instead of null: anchor type and kind are
            // skipped when None, the page number when it is zero or negative, and the z-index when
            // it is below zero.
            if (anchorType != Styles.AnchorType.None)
            {
                attributes += " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
            }

            if (anchorPageNumber > 0)
            {
                attributes += " text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }

            if (zIndex > -1)
            {
                attributes += " draw:z-index=\"" + zIndex.ToString() + "\"";
            }

            if (transform != null)
            {
                attributes += " draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"";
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

            if (width != null)
            {
                attributes += " svg:width=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                attributes += " svg:height=\"" + height.ToString() + "\"";
            }            

            if (centerX != null)
            {
                attributes += " svg:cx=\"" + Util.EncodeEscapeCharacters(centerX) + "\"";
            }

            if (centerY != null)
            {
                attributes += " svg:cy=\"" + Util.EncodeEscapeCharacters(centerY) + "\"";
            }

            if (radiusX != null)
            {
                attributes += " svg:rx=\"" + radiusX.ToString() + "\"";
            }

            if (radiusY != null)
            {
                attributes += " svg:ry=\"" + radiusY.ToString() + "\"";
            }

            if (kind != Kind.None)
            {
                attributes += " draw:kind=\"" + EnumUtil.ParseKind(kind) + "\"";
            }

            if (startAngle > double.MinValue)
            {
                // Invariant culture keeps the decimal point as "." in the output, so an angle of
                // 45.5 is written as draw:start-angle="45.5" even where the current culture would
                // use a comma, matching how Parse reads it.
                attributes += " draw:start-angle=\"" + startAngle.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (endAngle > double.MinValue)
            {
                attributes += " draw:end-angle=\"" + endAngle.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // The element always gets separate opening and closing tags, never a self-closing
            // form, even with no children.
            string table = "<draw:ellipse" + attributes + ">";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                table += verbatimChildren[i];
            }

            if (title != null)
            {
                table += "<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>";
            }

            if (alternativeText != null)
            {
                table += "<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>";
            }                                                

            // The office:event-listeners wrapper is written only when there is at least one
            // listener, so an ellipse without listeners has no empty container.
            if (eventListeners.Count > 0)
            {
                table += "<office:event-listeners>";
                for (int i = 0; i < eventListeners.Count; i++)
                {
                    table += eventListeners[i].ToString();
                }
                table += "</office:event-listeners>";
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                table += gluePoints[i].ToString();
            }

            // Each content item writes its own XML through ToString, after every other child,
            // matching the flattening order used by GetContentElements.
            for (int i = 0; i < content.Count; i++)
            {
                table += content[i].ToString();
            }

            table += "</draw:ellipse>";

            return table;
        }
    }
}
