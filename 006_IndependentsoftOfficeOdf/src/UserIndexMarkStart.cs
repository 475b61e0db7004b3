/*
 * Represents a text:user-index-mark-start element: an id, an optional outline level and the name
 * of the index, all read from its attributes, with no child content. It follows the same pattern
 * as UserIndexMark, except that it carries an id in place of a string value. It is written back as
 * a self-closing element.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class UserIndexMarkStart : IParagraphContent, IContentElement
    {
        private string id;
        /// <summary>
        /// -1 means no outline level; only values above zero reach the output.
        /// </summary>
        private int outlineLevel = -1;
        private string indexName;
        private IContentElement parent;

        public UserIndexMarkStart()
        {
        }

        internal UserIndexMarkStart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "user-index-mark-start";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string outlineLevelValue = reader.XmlReader.GetAttribute("outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An absent or empty attribute skips Util.ParseInteger and leaves -1 in place.
            if (outlineLevelValue != null && outlineLevelValue.Length > 0)
            {
                outlineLevel = Util.ParseInteger(outlineLevelValue);
            }

            indexName = reader.XmlReader.GetAttribute("index-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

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
        /// Always returns a new empty list, as the start mark holds no child elements.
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

        /// <summary>
        /// The parent link is not copied; the clone has none until SetParent is called on it.
        /// </summary>
        public UserIndexMarkStart Clone()
        {
            UserIndexMarkStart clone = new UserIndexMarkStart();
            clone.id = id;
            clone.outlineLevel = outlineLevel;
            clone.indexName = indexName;

            return clone;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string root = "";

            // id and index-name are always written, empty when null. For example, id "m1" with
            // level 0 gives text:id="m1" text:index-name="" and no outline-level attribute.
            root += " text:id=\"" + (id != null ? Util.EncodeEscapeCharacters(id) : "") + "\"";

            if (outlineLevel > 0)
            {
                root += " text:outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            root += " text:index-name=\"" + (indexName != null ? Util.EncodeEscapeCharacters(indexName) : "") + "\"";

            return "<text:user-index-mark-start" + root + "/>";
        }

        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public int OutlineLevel
        {
            get { return outlineLevel; }
            set { outlineLevel = value; }
        }

        public string IndexName
        {
            get { return indexName; }
            set { indexName = value; }
        }
    }
}
