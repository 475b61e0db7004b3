/*
 * Models a drawing equation element with a name and a formula, both kept as the raw attribute
 * strings. The internal constructor fills it from a reader positioned on the element's start tag.
 * ToString writes it back as a self-closing element, and Clone copies both strings into a new
 * instance.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    public class Equation
    {
        private string name;
        private string formula;

        public Equation()
        {
        }

        internal Equation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Leaves the reader on this element's closing tag, or on the start tag itself when it is
        /// self-closing, so the caller's read loop resumes right after it. Any child content is
        /// passed over without being read.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "equation";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            formula = reader.XmlReader.GetAttribute("formula", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Equation Clone()
        {
            Equation equation = new Equation();
            equation.name = this.name;
            equation.formula = this.formula;

            return equation;
        }

        public override string ToString()
        {
            // Attributes whose value is null are left out entirely, so a new Equation with nothing
            // set yields a bare self-closing tag.
            string attributes = "";

            if (name != null)
            {
                attributes += " draw:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (formula != null)
            {
                attributes += " draw:formula=\"" + Util.EncodeEscapeCharacters(formula) + "\"";
            }

            return "<draw:equation" + attributes + "/>";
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

        public string Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
            }
        }
    }
}
