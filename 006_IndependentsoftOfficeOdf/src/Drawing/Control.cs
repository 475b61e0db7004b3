/*
 * Models one draw:control element of an OpenDocument drawing as a shape that points to a form
 * control through an identifier. The internal constructor reads the element's attributes and
 * children from an InternalXmlReader placed on the start tag. Glue points, title and description
 * become typed values, and any other child element is kept as raw XML text. ToString writes the
 * element back, Clone copies every field into a new instance, and CloneShape hands that copy to
 * the Shape base. Fields such as id, name, layer, style, width, x, y and zIndex come from the base
 * class and are shared by all three paths.
 */
using Independentsoft.Office.Odf.Styles;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// A shape with no text content of its own; ToString drops it entirely when it has no control
    /// identifier.
    /// </summary>
    public class Control : Shape
    {
        private string title;
        private string alternativeText;
        private string relativeWidth;
        private string relativeHeight;       
        private string controlID;      
        private AnchorType anchorType;
        private int anchorPageNumber;
        /// <summary>
        /// Raw XML of child elements this class does not model, kept in read order and written back
        /// unchanged right after the start tag.
        /// </summary>
        private IList<string> verbatimChildren = new List<string>();
        private IList<GluePoint> gluePoints = new List<GluePoint>();

        public Control()
        {
        }

        /// <summary>
        /// Expects the reader on the draw:control start tag. Parse leaves it on the matching end
        /// tag, or on that same tag when the element is empty, so the caller advances from there.
        /// </summary>
        internal Control(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "control";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // The drawing-namespace id takes priority; xml:id is read only when draw:id is absent,
            // and ToString later writes the one value under both names.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            if(id == null)
            {
                id = reader.XmlReader.GetAttribute("id", "http://www.w3.org/XML/1998/namespace");
            }

            layer = reader.XmlReader.GetAttribute("layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            textStyle = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            transform = reader.XmlReader.GetAttribute("transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            // Relative sizes stay raw strings, unlike width, height, x and y, which are parsed
            // into Size values below.
            relativeWidth = reader.XmlReader.GetAttribute("rel-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            relativeHeight = reader.XmlReader.GetAttribute("rel-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            controlID = reader.XmlReader.GetAttribute("control", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            string zIndexString = reader.XmlReader.GetAttribute("z-index", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            string widthString = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string heightString = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string anchorTypeString = reader.XmlReader.GetAttribute("anchor-type", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string anchorPageNumberString = reader.XmlReader.GetAttribute("anchor-page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string xString = reader.XmlReader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            string yString = reader.XmlReader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");

            // Absent and empty attributes are both skipped, so the field keeps its default instead
            // of parsing an empty string.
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

            if (anchorTypeString != null && anchorTypeString.Length > 0)
            {
                anchorType = EnumUtil.ParseAnchorType(anchorTypeString);
            }

            if (anchorPageNumberString != null && anchorPageNumberString.Length > 0)
            {
                anchorPageNumber = Util.ParseInteger(anchorPageNumberString);
            }

            if (xString != null && xString.Length > 0)
            {
                x = new Size(xString);
            }

            if (yString != null && yString.Length > 0)
            {
                y = new Size(yString);
            }

            // Walks nodes one by one, starting at the control's own start tag. Each branch handles
            // one child, and the check after the branches decides whether the control's end has
            // been reached before moving to the next node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "glue-point" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    // GluePoint reads its own attributes from the current reader position.
                    GluePoint glue = new GluePoint(reader);
                    gluePoints.Add(glue);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    // The text is stored unescaped here; ToString escapes it again on output.
                    title = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0")
                {
                    alternativeText = reader.ReadString();
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement)
                {
                    // The first pass lands on the draw:control start tag itself, and this test
                    // keeps that tag out of the verbatim list.
                    if (reader.XmlReader.LocalName != localName || reader.XmlReader.NamespaceURI != namespaceUri)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }
                
                // Stops on the closing tag of draw:control, or at once when the element was
                // written as an empty tag and so has no children or end tag.
                if ( ( reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri) && ( reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Controls expose no nested content, so a walk of the document tree gets an empty list
        /// here.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public override IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Strings are copied by reference, while sizes and glue points go through their own Clone
        /// methods. The parent link is not set on the copy.
        /// </summary>
        public Control Clone()
        {
            Control copy = new Control();

            copy.anchorType = anchorType;
            copy.anchorPageNumber = anchorPageNumber;
            copy.controlID = controlID;

            foreach (GluePoint gluePoint in gluePoints)
            {                
                copy.gluePoints.Add(gluePoint.Clone());
            }

            if (height != null)
            {
                copy.height = height.Clone();
            }
            copy.id = id;        
            copy.layer = layer;
            copy.name = name;
            copy.relativeHeight = relativeHeight;
            copy.relativeWidth = relativeWidth;        
            copy.style = style;
            copy.textStyle = textStyle;
            copy.transform = transform;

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

            copy.zIndex = zIndex;
            copy.title = title;
            copy.alternativeText = alternativeText;

            foreach(string verbatimChild in verbatimChildren)
            {
                copy.verbatimChildren.Add(verbatimChild);
            }

            return copy;
        }

        internal override Shape CloneShape()
        {
            return Clone();
        }

        public override string ToString()
        {
            // A null or empty identifier yields an empty string, so such a control is left out of
            // the saved document.
            if(controlID == null || controlID.Length == 0)
            {
                return "";
            }

            StringBuilder attributeBuilder = new StringBuilder();

            if (id != null)
            {
                attributeBuilder.Append(" xml:id=\"" + Util.EncodeEscapeCharacters(id) + "\"");
                attributeBuilder.Append(" draw:id=\"" + Util.EncodeEscapeCharacters(id) + "\"");
            }

            if (name != null)
            {
                attributeBuilder.Append(" draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"");
            }

            if (layer != null)
            {
                attributeBuilder.Append(" draw:layer=\"" + Util.EncodeEscapeCharacters(layer) + "\"");
            }

            if (style != null)
            {
                attributeBuilder.Append(" draw:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"");
            }

            if (textStyle != null)
            {
                attributeBuilder.Append(" draw:text-style-name=\"" + Util.EncodeEscapeCharacters(textStyle) + "\"");
            }

            // Zero is a valid z-index and is written; only a negative value leaves the attribute
            // out.
            if (zIndex > -1)
            {
                attributeBuilder.Append(" draw:z-index=\"" + zIndex.ToString() + "\"");
            }

            if (transform != null)
            {
                attributeBuilder.Append(" draw:transform=\"" + Util.EncodeEscapeCharacters(transform) + "\"");
            }

            if (x != null)
            {
                attributeBuilder.Append(" svg:x=\"" + x.ToString() + "\"");
            }

            if (y != null)
            {
                attributeBuilder.Append(" svg:y=\"" + y.ToString() + "\"");
            }

            if (relativeHeight != null)
            {
                attributeBuilder.Append(" style:rel-height=\"" + Util.EncodeEscapeCharacters(relativeHeight) + "\"");
            }

            if (relativeWidth != null)
            {
                attributeBuilder.Append(" style:rel-width=\"" + Util.EncodeEscapeCharacters(relativeWidth) + "\"");
            }

            if (width != null)
            {
                attributeBuilder.Append(" svg:width=\"" + width.ToString() + "\"");
            }

            if (height != null)
            {
                attributeBuilder.Append(" svg:height=\"" + height.ToString() + "\"");
            }

            // Always true at this point, since the method already returned for a null identifier.
            if (controlID != null)
            {
                attributeBuilder.Append(" draw:control=\"" + Util.EncodeEscapeCharacters(controlID) + "\"");
            }

            // AnchorType.None suppresses the attribute; any other value is turned back into its
            // attribute text by EnumUtil.
            if (anchorType != AnchorType.None)
            {
                attributeBuilder.Append(" text:anchor-type=\"" + EnumUtil.ParseAnchorType(anchorType) + "\"");
            }

            // The default of 0 means no page anchor and is not written.
            if (anchorPageNumber > 0)
            {
                attributeBuilder.Append(" text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"");
            }

            // Children come out in a fixed order whatever the input order was: verbatim elements
            // first, then title, description and glue points.
            string xml = "<draw:control" + attributeBuilder.ToString() + ">";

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

            for (int i = 0; i < gluePoints.Count; i++)
            {
                xml += gluePoints[i].ToString();
            }

            xml += "</draw:control>";

            return xml;
        }

        public IList<GluePoint> GluePoints
        {
            get { return gluePoints; }
        }

        public string RelativeWidth
        {
            get { return relativeWidth; }
            set { relativeWidth = value; }
        }

        public string RelativeHeight
        {
            get { return relativeHeight; }
            set { relativeHeight = value; }
        }

        public string ControlID
        {
            get { return controlID; }
            set { controlID = value; }
        }

        public int AnchorPageNumber
        {
            get { return anchorPageNumber; }
            set { anchorPageNumber = value; }
        }

        public AnchorType AnchorType
        {
            get { return anchorType; }
            set { anchorType = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string AlternativeText
        {
            get { return alternativeText; }
            set { alternativeText = value; }
        }
    }
}
