/*
 * Reads and writes a smartTagType element, which holds a name, a namespace URI and a URL. The
 * internal constructor copies the attributes from a reader on the start tag and advances it to the
 * element's end. ToString writes each attribute back escaped.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents smart tag type.
    /// </summary>
    public class SmartTagType
    {
        /// <summary>
        /// Null means the attribute was absent, and ToString then omits it. An empty string is
        /// still written as an empty attribute.
        /// </summary>
        private string name;
        private string ns;
        private string url;

        /// <summary>
        /// Initializes a new instance of the SmartTagType class.
        /// </summary>
        public SmartTagType()
        {
        }

        internal SmartTagType(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// GetAttribute returns null for missing attributes. The loop advances until the reader is
        /// on the smartTagType end tag, or stays on a self-closing start tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "smartTagType";

            name = reader.XmlReader.GetAttribute("name");
            ns = reader.XmlReader.GetAttribute("namespaceUri");
            url = reader.XmlReader.GetAttribute("url");

            while (true)
            {
                if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S) &&
                    (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new cloned instance of the SmartTagType object.
        /// </summary>
        public SmartTagType Clone()
        {
            // The clone refers to the same immutable strings, so setting a property on either
            // object leaves the other unchanged.
            return new SmartTagType { name = name, ns = ns, url = url };
        }

        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (ns != null)
            {
                attributes += " namespaceUri=\"" + Util.EncodeEscapeCharacters(ns) + "\"";
            }

            if (url != null)
            {
                attributes += " url=\"" + Util.EncodeEscapeCharacters(url) + "\"";
            }

            // Attributes are always written in the order name, namespaceUri, url. For example,
            // name "x" alone gives <smartTagType name="x"/>.
            return "<smartTagType" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets namespace.
        /// </summary>
        public string Namespace
        {
            get { return ns; }
            set { ns = value; }
        }

        /// <summary>
        /// Gets or sets URL.
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
    }
}
