/*
 * Models a connector drawing element: it reads the draw:connector XML element and writes it back
 * as a string. The internal constructor passes the shared reader to Parse. Parse copies the
 * attributes into its own fields and inherited Shape fields, and then walks the children.
 * Paragraphs and lists go to content; script event listeners, glue points, title and description
 * go to their fields; any other child element goes to verbatimChildren as raw XML. ToString
 * rebuilds the element, leaves out attributes still at their unset markers (null, -1, NotSet,
 * zero) and always adds a fixed svg:viewBox. Clone produces an independent deep copy.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// A Shape whose own state holds the connector type, endpoints, end shapes, glue point indexes,
    /// line skew, anchoring and accessibility text. Id, name, style, layer, transform and z-order
    /// come from inherited fields, which Parse, Clone and ToString use directly.
    /// </summary>
    public class Connector : Shape
    {
        /// <summary>
        /// Text children in document order. ToString writes them last, after every other child.
        /// </summary>
        private IList<IDrawText> content = new List<IDrawText>();
        private ConnectorType type;
        /// <summary>
        /// Endpoint coordinates are kept as raw attribute text and written back escaped. They are
        /// never parsed, so any unit format passes through unchanged, and an empty attribute comes
        /// back as an empty value.
        /// </summary>
        private String x1;
        private String y1;
        private String x2;
        private String y2;
        /// <summary>
        /// Shape names for each end, copied as written and emitted as draw:start-shape and
        /// draw:end-shape.
        /// </summary>
        private String startShape;
        private String endShape;
        /// <summary>
        /// -1 marks no glue point, and ToString writes an index only when it is greater than -1.
        /// Index 0 therefore survives: start-glue-point="0" parses to 0 and is written back as "0".
        /// </summary>
        private int startGluePoint = -1;
        private int endGluePoint = -1;
        /// <summary>
        /// Set from draw:line-skew only when that attribute is non-empty. Null leaves the attribute
        /// out of the output.
        /// </summary>
        private Size lineSkew;
        /// <summary>
        /// Raw XML of unrecognised child elements. They are written back first inside the element,
        /// before any recognised child.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();

        private AnchorType anchorType;
        private String title;
        private String alternativeText;
        /// <summary>
        /// Written only when greater than zero, so the default 0 produces no attribute.
        /// </summary>
        private int anchorPageNumber;

        private IList<IEventListener> eventListeners = new List<IEventListener>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();


        /// <summary>
        /// Creates an empty connector for building in code. The glue point indexes start at -1 and
        /// the lists start empty.
        /// </summary>
        public Connector()
        {
        }

        /// <summary>
        /// The reader must sit on the draw:connector start element, since Parse takes the
        /// attributes from the current node.
        /// </summary>
        internal Connector(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Every Add overload appends to the one content list, and output follows the order of the
        /// calls.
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

        /// <summary>
        /// Reads the attributes while the reader is on the connector element. It then walks nodes
        /// until the connector's end tag, or stops at once for a self-closing element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {

            string elementName = "connector";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // draw:id wins, and xml:id is the fallback. ToString writes the one value under both
            // names.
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

            startShape = reader.XmlReader.GetAttribute("start-shape", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            endShape = reader.XmlReader.GetAttribute("end-shape", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            // Typed attributes are converted below only when present and non-empty. An empty value
            // keeps the field's default; for example, an empty start-glue-point leaves -1.
            String anchorTypeText = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            String anchorPageNumberText = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            String zIndexText = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            String typeText = reader.XmlReader.GetAttribute("type", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            String startGluePointText = reader.XmlReader.GetAttribute("start-glue-point", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            String endGluePointText = reader.XmlReader.GetAttribute("end-glue-point", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            String lineSkewText = reader.XmlReader.GetAttribute("line-skew", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if (zIndexText != null && zIndexText.Length > 0)
            {
                zIndex = Util.ParseInteger(zIndexText);
            }

            if (anchorTypeText != null && anchorTypeText.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeText);
            }

            if (anchorPageNumberText != null && anchorPageNumberText.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberText);
            }

            if (typeText != null && typeText.Length > 0)
            {
                // EnumUtil maps the attribute text to a ConnectorType. When the attribute is
                // missing or empty, type keeps its field default.
                type = EnumUtil.ParseConnectorType(typeText);
            }

            if (startGluePointText != null && startGluePointText.Length > 0)
            {
                startGluePoint = Util.ParseInteger(startGluePointText);
            }

            if (endGluePointText != null && endGluePointText.Length > 0)
            {
                endGluePoint = Util.ParseInteger(endGluePointText);
            }

            if (lineSkewText != null && lineSkewText.Length > 0)
            {
                lineSkew = new Size(lineSkewText);
            }

            // Each pass classifies the current node, checks for the connector's own end, then
            // reads one node further. IsStartElement first skips to the next content node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // The child parser shares the reader. The end test and the Read below act on
                    // wherever it leaves the reader.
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
                    // Gathers each script:event-listener within office:event-listeners and ignores
                    // other nodes there. The loop stops on the container's end tag, or at once if
                    // the container is self-closing.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "event-listener" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:script:1.0")
                        {
                            ScriptEventListener listener = new ScriptEventListener(reader);
                            eventListeners.Add(listener);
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
                    // Only the returned text is stored. ToString writes it back as svg:title.
                    this.title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    this.alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement && !(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace))
                {
                    // Any other start element is kept as raw XML, except the connector element
                    // itself, which the reader is still on during the first pass.
                    verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                }

                // The connector ends at its end tag, or immediately when the element was written
                // as <draw:connector/>.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IDrawText> Content
        {
            get { return content; }
        }

        /// <summary>
        /// Live list; changes made through it appear in ToString and Clone.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get { return eventListeners; }
        }

        public IList<GluePoint> GluePoints
        {
            get { return gluePoints; }
        }

        public ConnectorType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public String X1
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

        public String Y1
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

        public String X2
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

        public String Y2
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

        public String StartShape
        {
            get
            {
                return startShape;
            }
            set
            {
                startShape = value;
            }
        }

        public String EndShape
        {
            get
            {
                return endShape;
            }
            set
            {
                endShape = value;
            }
        }

        /// <summary>
        /// Returns -1 when no start glue point was read or set. Assigning -1 removes the attribute
        /// from the output.
        /// </summary>
        public int StartGluePoint
        {
            get
            {
                return startGluePoint;
            }
            set
            {
                startGluePoint = value;
            }
        }

        public int EndGluePoint
        {
            get
            {
                return endGluePoint;
            }
            set
            {
                endGluePoint = value;
            }
        }

        public Size LineSkew
        {
            get
            {
                return lineSkew;
            }
            set
            {
                lineSkew = value;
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

        public String Title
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

        public String AlternativeText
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

        /// <summary>
        /// Flattens the text tree depth first, listing each direct child and then all of its
        /// descendants. It also sets each direct child's parent to this connector as it goes. The
        /// foreach casts each IDrawText to IContentElement.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                element.SetParent(this);
                list.Add(element);

                foreach (IContentElement descendant in element.GetContentElements())
                {
                    list.Add(descendant);
                }
            }

            return list;
        }

        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Deep copy. Text children, event listeners, glue points and lineSkew are cloned, strings
        /// and value fields are copied as they are, and the verbatim strings go into the copy's own
        /// list. The copy's parent field is not set.
        /// </summary>
        public Connector Clone()
        {
            Connector copy = new Connector();

            foreach (IDrawText item in content)
            {
                copy.content.Add(item.Clone());
            }

            copy.endGluePoint = endGluePoint;
            copy.endShape = endShape;

            foreach (IEventListener item in eventListeners)
            {
                copy.eventListeners.Add(item.Clone());
            }

            foreach (GluePoint item in gluePoints)
            {
                copy.gluePoints.Add(item.Clone());
            }

            copy.id = id;
            copy.layer = layer;

            // lineSkew is null when the attribute was absent, and the copy keeps it null.
            if (lineSkew != null)
            {
                copy.lineSkew = lineSkew.Clone();
            }

            copy.name = name;
            copy.startGluePoint = startGluePoint;
            copy.startShape = startShape;
            copy.style = style;
            copy.textStyle = textStyle;
            copy.transform = transform;
            copy.type = type;
            copy.x1 = x1;
            copy.x2 = x2;
            copy.y1 = y1;
            copy.y2 = y2;
            copy.zIndex = zIndex;

            copy.anchorType = anchorType;
            copy.anchorPageNumber = anchorPageNumber;
            copy.title = title;
            copy.alternativeText = alternativeText;

            foreach (string item in verbatimChildren)
            {
                copy.verbatimChildren.Add(item);
            }

            return copy;
        }

        /// <summary>
        /// Lets code that holds a Shape copy a connector without knowing its concrete type.
        /// </summary>
        internal override Shape CloneShape()
        {
            return Clone();
        }

        /// <summary>
        /// Concatenates the XML text. String attributes are escaped with
        /// Util.EncodeEscapeCharacters, while lineSkew is written through its own string form.
        /// </summary>
        public override String ToString()
        {
            String attributes = "";

            if (id != null)
            {
                // The single id is written as both xml:id and draw:id, matching the two names
                // Parse reads.
                attributes = attributes + " xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
                attributes = attributes + " draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
            }

            if (name != null)
            {
                attributes = attributes + " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (layer != null)
            {
                attributes = attributes + " draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"";
            }

            if (style != null)
            {
                attributes = attributes + " draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (textStyle != null)
            {
                attributes = attributes + " draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"";
            }

            // z-index is emitted only for values of zero or more.
            if (zIndex > -1)
            {
                attributes = attributes + " draw:z-index=\"" + zIndex + "\"";
            }

            if (transform != null)
            {
                attributes = attributes + " draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"";
            }

            // Skipped when NotSet. Otherwise EnumUtil converts the type back to attribute text.
            if (type != ConnectorType.NotSet)
            {
                attributes = attributes + " draw:type=\"" + EnumUtil.ParseConnectorType(type) + "\"";
            }

            if (x1 != null)
            {
                attributes = attributes + " svg:x1=\"" + Util.EncodeEscapeCharacters(x1) + "\"";
            }

            if (y1 != null)
            {
                attributes = attributes + " svg:y1=\"" + Util.EncodeEscapeCharacters(y1) + "\"";
            }

            if (x2 != null)
            {
                attributes = attributes + " svg:x2=\"" + Util.EncodeEscapeCharacters(x2) + "\"";
            }

            if (y2 != null)
            {
                attributes = attributes + " svg:y2=\"" + Util.EncodeEscapeCharacters(y2) + "\"";
            }

            if (startShape != null)
            {
                attributes = attributes + " draw:start-shape=\"" + Util.EncodeEscapeCharacters(startShape) + "\"";
            }

            if (endShape != null)
            {
                attributes = attributes + " draw:end-shape=\"" + Util.EncodeEscapeCharacters(endShape) + "\"";
            }

            // Example: endGluePoint 3 writes draw:end-glue-point="3", while the default -1 writes
            // nothing.
            if (startGluePoint > -1)
            {
                attributes = attributes + " draw:start-glue-point=\"" + startGluePoint + "\"";
            }

            if (endGluePoint > -1)
            {
                attributes = attributes + " draw:end-glue-point=\"" + endGluePoint + "\"";
            }

            if (lineSkew != null)
            {
                attributes = attributes + " draw:line-skew=\"" + lineSkew + "\"";
            }

            // The viewBox is added on every call with the same fixed value, whatever the fields
            // hold.
            attributes = attributes + " svg:viewBox=\"0 0 21600 21600\"";

            if (anchorType != AnchorType.NotSet)
            {
                attributes = attributes + " text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"";
            }

            if (anchorPageNumber > 0)
            {
                attributes = attributes + " text:anchor-page-number=\"" + anchorPageNumber + "\"";
            }

            String xml = "<draw:connector" + attributes + ">";

            // Child output order is fixed: unrecognised XML, title, description, event listeners,
            // glue points, then text content.
            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                xml += verbatimChildren[i];
            }

            if (title != null)
            {
                xml += "<svg:title>" + Util.EncodeEscapeCharacters(title) + "</svg:title>";
            }

            if (alternativeText != null)
            {
                xml += "<svg:desc>" + Util.EncodeEscapeCharacters(alternativeText) + "</svg:desc>";
            }

            // The listener container appears only when at least one listener exists, so an empty
            // container in the input is not reproduced.
            if (eventListeners.Count > 0)
            {
                xml += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    xml += eventListeners[i].ToString();
                }

                xml += "</office:event-listeners>";
            }

            for (int i = 0; i < gluePoints.Count; i++)
            {
                xml += gluePoints[i].ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }

            xml += "</draw:connector>";

            return xml;
        }
    }
}
