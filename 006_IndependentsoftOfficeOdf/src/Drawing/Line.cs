/*
 * Models a straight line shape (draw:line) between two points, with an optional title,
 * description, event listeners, glue points and text content. The internal constructor parses the
 * element from an InternalXmlReader positioned on its start tag. Any child element Parse doesn't
 * model is kept as raw XML and written back by ToString, so unknown markup survives a load and
 * save. The id, name, layer, styles, transform and z-index fields belong to the Shape base class
 * and are filled here. Clone and CloneShape return a copy with new lists, whose listeners, glue
 * points and text children are cloned.
 */
using System.Collections.Generic;
using System.Xml;

using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Coordinates stay as text with units, such as "0cm", and are never converted to numbers in
    /// this class.
    /// </summary>
    public class Line : Shape
    {
        /// <summary>
        /// Written as an svg:title child, and the alternative text as svg:desc.
        /// </summary>
        private string title;
        private string alternativeText;

        /// <summary>
        /// End points as given in svg:x1, svg:y1, svg:x2 and svg:y2. A null coordinate is written
        /// as "0cm".
        /// </summary>
        private string x1;
        private string y1;
        private string x2;
        private string y2;

        /// <summary>
        /// AnchorType.None means ToString writes no text:anchor-type attribute.
        /// </summary>
        private AnchorType anchorType;
        /// <summary>
        /// Written only when above zero, so the default 0 means no anchor page attribute.
        /// </summary>
        private int anchorPageNumber;
        /// <summary>
        /// Markup of child elements Parse doesn't model. ToString writes it back before every other
        /// child, whatever its position in the source.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();
        private IList<IDrawText> content = new List<IDrawText>();

        public Line()
        {
        }

        internal Line(InternalXmlReader reader)
        {
            Parse(reader);
        }

        public void Add(List list)
        {
            this.content.Add(list);
        }

        public void Add(Paragraph paragraph)
        {
            this.content.Add(paragraph);
        }

        public void Add(IDrawText drawText)
        {
            this.content.Add(drawText);
        }
		
        /// <summary>
        /// Reads the attributes from the start tag, then walks the children one node at a time
        /// until the line's own end tag. Each child type is routed to its own parser or list.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string elementName = "line";
            const string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // draw:id is preferred. xml:id is read only when draw:id is absent.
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
            x1 = reader.XmlReader.GetAttribute("x1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            y1 = reader.XmlReader.GetAttribute("y1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            x2 = reader.XmlReader.GetAttribute("x2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            y2 = reader.XmlReader.GetAttribute("y2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");


            string zIndexString = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string anchorTypeString = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberString = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            
            // Each of these three values is parsed only when its attribute is present and
            // non-empty, so a missing attribute leaves the field at its current value.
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

            // On the first pass the reader is on the line's start tag. Known children are handed
            // to their parsers, and the reader then advances one node per pass.
            while (true)
            {
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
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
                    // Collects script:event-listener entries until the closing
                    // office:event-listeners tag. A self-closing office:event-listeners ends this
                    // loop on its first check, and listener elements in other namespaces are
                    // passed over.
                    while (true)
                    {
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener scriptEventListener = new ScriptEventListener(reader);
                            eventListeners.Add(scriptEventListener);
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
                    // The text of svg:title, read through reader.ReadString. svg:desc below is
                    // read the same way into the alternative text.
                    title = reader.ReadString();
                }
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // The line's own start tag is excluded. Without this check, the first pass
                    // would capture the whole line as one of its own verbatim children.
                    if (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri))
                    {
                        // Util.ReadCurrentElementXml turns the current element into a markup
                        // string, kept as is for output.
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // Ends on the line's end tag. For a self-closing line, it ends on the first pass,
                // since no end tag follows.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the text content depth-first. Each direct child gets this line as its parent and
        /// is followed by the elements it reports. Listeners and glue points are not included.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (IContentElement child in content)
            {
                child.SetParent(this);
                elements.Add(child);
                IList<IContentElement> childContentElements = child.GetContentElements();

                foreach (IContentElement childContentElement in childContentElements)
                {
                    elements.Add(childContentElement);
                }
            }

            return elements;
        }

        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Builds the copy field by field. Text children, event listeners and glue points are
        /// cloned one by one, while the string fields and the verbatim markup strings are shared,
        /// which is harmless because strings are immutable.
        /// </summary>
        public Line Clone()
        {
            Line copy = new Line();

            copy.anchorType = anchorType;
            copy.anchorPageNumber = anchorPageNumber;

            foreach (IDrawText child in content)
            {
                copy.content.Add(child.Clone());
            }
            foreach (IEventListener eventListener in eventListeners)
            {
                copy.eventListeners.Add(eventListener.Clone());
            }
            foreach (GluePoint gluePoint in gluePoints)
            {
                copy.gluePoints.Add(gluePoint.Clone());
            }

            copy.id = id;
            copy.layer = layer;
            copy.name = name;
            copy.style = style;
            copy.textStyle = textStyle;
            copy.transform = transform;
            copy.x1 = x1;
            copy.x2 = x2;
            copy.y1 = y1;
            copy.y2 = y2;
            copy.zIndex = zIndex;
            copy.title = title;
            copy.alternativeText = alternativeText;

            foreach (string verbatimChild in verbatimChildren)
            {
                copy.verbatimChildren.Add(verbatimChild);
            }

            return copy;
        }

        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the attribute string first, then wraps the children in draw:line. Every attribute
        /// value from a string field passes through Util.EncodeEscapeCharacters.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            // The same id is written twice, once as xml:id and once as draw:id.
            if (id != null)
            {
                value = value + " xml:id=\"";
                value += Util.EncodeEscapeCharacters(id);
                value += "\"";
                value = value + " draw:id=\"";
                value += Util.EncodeEscapeCharacters(id);
                value += "\"";
            }

            if (name != null)
            {
                value = value + " draw:name=\"";
                value += Util.EncodeEscapeCharacters(name);
                value += "\"";
            }

            if (layer != null)
            {
                value = value + " draw:layer=\"";
                value += Util.EncodeEscapeCharacters(layer);
                value += "\"";
            }

            if (style != null)
            {
                value = value + " draw:style-name=\"";
                value += Util.EncodeEscapeCharacters(style);
                value += "\"";
            }

            if (textStyle != null)
            {
                value = value + " draw:text-style-name=\"";
                value += Util.EncodeEscapeCharacters(textStyle);
                value += "\"";
            }

            // A value of -1 suppresses draw:z-index, while 0 and above are written.
            if (zIndex > -1)
            {
                value = value + " draw:z-index=\"";
                value += zIndex.ToString();
                value += "\"";
            }

            if (transform != null)
            {
                value = value + " draw:transform=\"";
                value += Util.EncodeEscapeCharacters(transform);
                value += "\"";
            }

            // All four coordinates are always written. A null one becomes "0cm", so a new Line
            // with no coordinates set serializes as a zero-length line at the origin.
            value = value + " svg:x1=\"";
            value += x1 != null ? Util.EncodeEscapeCharacters(x1): "0cm";
            value += "\"";

            value = value + " svg:y1=\"";
            value += y1 != null ? Util.EncodeEscapeCharacters(y1) : "0cm";
            value += "\"";

            value = value + " svg:x2=\"";
            value += x2 != null ? Util.EncodeEscapeCharacters(x2) : "0cm";
            value += "\"";

            value = value + " svg:y2=\"";
            value += y2 != null ? Util.EncodeEscapeCharacters(y2) : "0cm";
            value += "\"";

            if (anchorType != AnchorType.None)
            {
                value = value + " text:anchor-type=\"";
                value += EnumUtil.ParseAnchorType(anchorType);
                value += "\"";
            }

            // Only positive page numbers are written. The default 0 leaves the attribute out.
            if (anchorPageNumber > 0)
            {
                value = value + " text:anchor-page-number=\"";
                value += anchorPageNumber.ToString();
                value += "\"";
            }

            // Children are written in a fixed order: verbatim markup, title, desc, event
            // listeners, glue points, then text content.
            string end = "<draw:line" + value + ">";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                end += verbatimChildren[i];
            }

            if (title != null)
            {
                end = end + "<svg:title>";
                end += Util.EncodeEscapeCharacters(title);
                end += "</svg:title>";
            }

            if (alternativeText != null)
            {
                end = end + "<svg:desc>";
                end += Util.EncodeEscapeCharacters(alternativeText);
                end += "</svg:desc>";
            }

            // The office:event-listeners wrapper is written only when at least one listener
            // exists, so an empty list produces no element.
            if (eventListeners.Count > 0)
            {
                end += "<office:event-listeners>";
                for (int i = 0; i < eventListeners.Count; i++)
                {
                    end += eventListeners[i].ToString();
                }
                end += "</office:event-listeners>";
            }
            for (int i = 0; i < gluePoints.Count; i++)
            {
                end += gluePoints[i].ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                end += content[i].ToString();
            }

            end += "</draw:line>";

            return end;
        }

        public IList<IDrawText> Content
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

        public string X1
        {
            get
            {
                return x1;
            }
            set
            {
                x1 = value;
            }
        }

        public string Y1
        {
            get
            {
                return y1;
            }
            set
            {
                y1 = value;
            }
        }

        public string X2
        {
            get
            {
                return x2;
            }
            set
            {
                x2 = value;
            }
        }

        public string Y2
        {
            get
            {
                return y2;
            }
            set
            {
                y2 = value;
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
    }
}
