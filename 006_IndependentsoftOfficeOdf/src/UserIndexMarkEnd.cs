/*
 * Represents a text:user-index-mark-end element, which carries only an id and has no child
 * content. It is parsed from that one attribute, cloned without its parent link, and written back
 * as a self-closing element.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class UserIndexMarkEnd : IParagraphContent, IContentElement
    {
        private string id;
        private IContentElement parent;

        public UserIndexMarkEnd()
        {
        }

        internal UserIndexMarkEnd(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "user-index-mark-end";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // The id is the only attribute read. Reading then moves forward until the element
            // ends, or stops at once if the element is empty.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            while (true)
            {
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list each call, as there are no children.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            return list;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public UserIndexMarkEnd Clone()
        {
            UserIndexMarkEnd clone = new UserIndexMarkEnd();
            clone.id = id;

            return clone;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string root = "";

            // The id attribute is always present in the output, as an empty string when id is
            // null.
            root += " text:id=\"" + (id != null ? Util.EncodeEscapeCharacters(id) : "") + "\"";

            return "<text:user-index-mark-end" + root + "/>";
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
    }
}
