using Independentsoft.Office.Odf.Events;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a script.
    /// </summary>
    public class Script
    {
        private string content;
        private string language;

        /// <summary>
        /// Creates new script.
        /// </summary>
    	public Script()
        {
        }

        internal Script(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The language attribute is read from the script namespace even though the element is in
        /// the office namespace.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "script";
            string elementNs = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";
           
            language = reader.XmlReader.GetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                
            // ReadInnerXml returns the raw markup, not unescaped text. Reading it through a subtree
            // leaves the reader on the element's end. ToString writes it back unescaped for the same reason.
            using (XmlReader subtree = reader.XmlReader.ReadSubtree())
            {
                subtree.Read();
                content = subtree.ReadInnerXml();
            }

            while(true)
            {
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNs && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones object instance.
        /// </summary>
        /// <returns>Cloned object instance.</returns>
        public Script Clone()
        {
            Script result = new Script();
            result.content = content;
            result.language = language;

            return result;
        }

        public override string ToString()
        {
            string attributes = "";

            // A null language is written as "ooo:Basic", so the attribute is never left out.
            attributes += " script:language=\"" + (language != null ? Util.EncodeEscapeCharacters(language) : "ooo:Basic") + "\"";

            string tempString = "<office:script" + attributes + ">";

            if(content != null)
            {
                tempString += content;
            }

            tempString += "</office:script>";

            return tempString;
        }

        /// <summary>
        /// Gets or sets element's content.
        /// </summary>
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }

          /// <summary>
        /// Gets or sets value of the element's ODF script:language attribute.
        /// </summary>
        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }
    }
}
