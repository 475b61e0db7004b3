/*
 * Holds a DrawingML gd shape guide as a name and a formula string. The reader constructor copies
 * both attributes as raw text, Clone copies them, and ToString writes a self-closing a:gd element
 * with escaped values.
 */
namespace Independentsoft.Office.Drawing
{
    public class ShapeGuide
    {
        /// <summary>
        /// Null means absent: GetAttribute returns null for a missing attribute, and ToString then
        /// omits it. An empty string is still written, as an empty attribute.
        /// </summary>
        private string formula;
        private string name;

        public ShapeGuide()
        {
        }

        internal ShapeGuide(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "gd";

            formula = reader.XmlReader.GetAttribute("fmla");
            name = reader.XmlReader.GetAttribute("name");

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        public ShapeGuide Clone()
        {
            return new ShapeGuide { formula = formula, name = name };
        }

        public override string ToString()
        {
            string attributesString = "";

            // Values are stored unescaped and escaped only on output, with name written before
            // fmla.
            if (name != null)
            {
                attributesString += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (formula != null)
            {
                attributesString += " fmla=\"" + Util.EncodeEscapeCharacters(formula) + "\"";
            }

            return "<" + "a:" + "gd" + attributesString + "/>";
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }
    }
}
