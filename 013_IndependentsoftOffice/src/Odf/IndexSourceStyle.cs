/*
 * Holds one index source style reference, the text:style-name attribute of an index-source-style
 * element, and writes it back as a self-closing element. The reading constructor takes the
 * attribute and then moves the shared reader past the element, so the caller carries on after it.
 * Clone copies the name into a new instance.
 */
namespace Independentsoft.Office.Odf
{
    public class IndexSourceStyle
    {
        private string name;
        public IndexSourceStyle()
        {
        }

        internal IndexSourceStyle(InternalXmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(InternalXmlReader reader)
        {
            name = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An empty element ends the loop at once. Otherwise any child nodes are read past and
            // dropped until the matching end tag, and the reader is left on that end tag.
            while (!(reader.XmlReader.LocalName == "index-source-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) && !(reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == "index-source-style" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0"))
            {
                reader.XmlReader.Read();
            }
        }

        public IndexSourceStyle Clone()
        {
            IndexSourceStyle indexSourceStyle = new IndexSourceStyle();

            indexSourceStyle.name = name;

            return indexSourceStyle;
        }

        public override string ToString()
        {
            string elementString = "";
            // A null name leaves out the attribute, so the output is just
            // <text:index-source-style/>.
            if (name != null)
            {
                elementString += " text:style-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            return "<text:index-source-style" + elementString + "/>";
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
