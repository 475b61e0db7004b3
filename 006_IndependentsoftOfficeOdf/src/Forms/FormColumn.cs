/*
 * Holds one form:column element's name, control implementation, label and text style name. It
 * reads them from an XmlReader positioned on the element and writes them back as XML text. The
 * internal constructor parses, while the public one leaves every field null for callers to fill
 * through the properties. ToString emits only the non-null attributes, so an absent attribute
 * stays absent on output, and Clone copies the four strings into a fresh instance.
 */
using System.Xml;
using System.Xml.Schema;

namespace Independentsoft.Office.Odf.Forms
{
    public class FormColumn
    {
        private string name;
        private string controlImplementation;
        private string label;
        private string style;

        public FormColumn()
        {
        }

        internal FormColumn(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first, while the reader still sits on the start tag. The loop then
        /// reads past any children until it reaches this element's end tag, or stops at once on a
        /// self-closing element. Either way it leaves the reader on that closing node for the
        /// caller.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "column";
            string mainNamespace = "urn:oasis:names:tc:opendocument:xmlns:form:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            controlImplementation = reader.XmlReader.GetAttribute("control-implementation", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            label = reader.XmlReader.GetAttribute("label", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            // The text-style-name attribute is stored in the style field and written back under
            // the same name.
            style = reader.XmlReader.GetAttribute("text-style-name", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");

            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == mainNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public FormColumn Clone()
        {
            FormColumn copy = new FormColumn();
            copy.controlImplementation = controlImplementation;
            copy.label = label;
            copy.name = name;
            copy.style = style;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes += " form:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (controlImplementation != null)
            {
                attributes += " form:control-implementation=\"" + Util.EncodeEscapeCharacters(controlImplementation) + "\"";
            }

            if (label != null)
            {
                attributes += " form:label=\"" + Util.EncodeEscapeCharacters(label) + "\"";
            }

            if (style != null)
            {
                attributes += " form:text-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            // An explicit end tag is written even though the element never has content; with only
            // name "a" set the result is <form:column form:name="a"></form:column>.
            string xml = "<form:column" + attributes + ">";
            xml += "</form:column>";

            return xml;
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

        public string ControlImplementation
        {
            get
            {
                return controlImplementation;
            }
            set
            {
                controlImplementation = value;
            }
        }

        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        public string Style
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
    }
}
