/*
 * Represents a single param element with an optional type and value. Parse reads both attributes,
 * Clone copies them, and ToString writes them back as a self-closing dgm:param.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class Parameter
    {
        private ParameterType type = ParameterType.None;
        private string val;

        public Parameter()
        {
        }

        internal Parameter(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "param";

            val = reader.XmlReader.GetAttribute("val");
            string typeValue = reader.XmlReader.GetAttribute("type");

            // An empty type attribute is treated like a missing one and leaves type at None.
            if (typeValue != null && typeValue.Length > 0)
            {
                type = DiagramsEnumUtil.ParseParameterType(typeValue);
            }

            // No content of the element is kept; the loop only moves the reader to the param end
            // tag, or stops at once when the tag is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Parameter Clone()
        {
            return new Parameter()
            {
                type = this.type,
                val = this.val
            };
        }

        public override string ToString()
        {
            string attributes = "";

            // None marks an absent type and a null val marks an absent value. Either one is left
            // out, so a fresh Parameter serialises as <dgm:param/>.
            if (type != ParameterType.None)
            {
                attributes += " type=\"" + DiagramsEnumUtil.ParseParameterType(type) + "\"";
            }

            if (val != null)
            {
                attributes += " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            return "<dgm:param" + attributes + "/>";
        }

        public ParameterType Type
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

        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
    }
}
