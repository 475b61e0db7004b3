/*
 * Reads, copies and writes one diagram style label: a named element that may hold 3D scene, 3D
 * shape, shape style and text property children. The reader constructor parses the children into
 * fields, Clone deep-copies whichever ones are present, and ToString rebuilds the XML from those
 * fields. The text properties are always present because that field starts with an empty instance,
 * so only the other three children are optional.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class StyleLabel
    {
        private Scene3D scene3d;
        private Shape3D shape3d;
        private ShapeStyle style;
        private string name;
        /// <summary>
        /// Starts non-null so Clone and ToString can use it without a check. The TextProperties
        /// property has no setter, so callers edit this instance in place, and a parsed txPr
        /// replaces it.
        /// </summary>
        private TextProperties textProperties = new TextProperties();

        public StyleLabel()
        {

        }

        internal StyleLabel(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "styleLbl";

            // Read before the loop, while the reader still sits on the styleLbl start tag; a
            // missing attribute leaves name null.
            name = reader.XmlReader.GetAttribute("name");

            // Walks the nodes until the styleLbl end tag and hands each recognized child to its
            // own type's constructor; other nodes are passed over. All four children are matched
            // in the diagram namespace, not the DrawingML main namespace.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    scene3d = new Scene3D(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    shape3d = new Shape3D(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    style = new ShapeStyle(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    textProperties = new TextProperties(reader);
                }

                // The empty-element test lets a self-closing styleLbl stop on the first pass,
                // because it has no end tag to wait for. The reader is left on the closing or
                // self-closing styleLbl tag.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public StyleLabel Clone()
        {
            StyleLabel styleLabel = new StyleLabel();

            if (scene3d != null)
            {
                styleLabel.scene3d = scene3d.Clone();
            }

            if (shape3d != null)
            {
                styleLabel.shape3d = shape3d.Clone();
            }

            if (style != null)
            {
                styleLabel.style = style.Clone();
            }

            // No null check is needed: the field is set at construction and is only ever replaced
            // by a newly parsed instance.
            styleLabel.textProperties = textProperties.Clone();
            styleLabel.name = name;

            return styleLabel;
        }

        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // Output order is fixed as scene3d, sp3d, txPr, then style, whatever order the source
            // used. A null name gives a bare <dgm:styleLbl> start tag.
            string xml = "<dgm:styleLbl" + attributes + ">";

            if (scene3d != null)
            {
                xml += scene3d.ToString();
            }

            if (shape3d != null)
            {
                xml += shape3d.ToString();
            }

            // Always written, so a label with no text settings still carries an empty txPr
            // element.
            string textPropertiesXml = textProperties.ToString();

            xml += textPropertiesXml;

            if (style != null)
            {
                xml += style.ToString();
            }

            xml += "</dgm:styleLbl>";

            return xml;
        }

        public Scene3D Scene3D
        {
            get
            {
                return scene3d;
            }
            set
            {
                scene3d = value;
            }
        }

        public Shape3D Shape3D
        {
            get
            {
                return shape3d;
            }
            set
            {
                shape3d = value;
            }
        }

        public ShapeStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

    }
}
