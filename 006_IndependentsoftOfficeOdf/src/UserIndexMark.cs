/*
 * Represents a text:user-index-mark: a mark in a paragraph that carries an entry string for a user
 * index, an optional outline level and the name of the index it belongs to. It is parsed from the
 * element's attributes alone, has no child content, and is written back as a self-closing element.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class UserIndexMark : IParagraphContent, IContentElement
    {
        private string value;
        /// <summary>
        /// -1 stands for no outline level. ToString writes the attribute only for values above
        /// zero, so 0 and other negatives are left out as well.
        /// </summary>
        private int outlineLevel = -1;
        private string indexName;
        private IContentElement parent;

        public UserIndexMark()
        {
        }

        internal UserIndexMark(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "user-index-mark";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            value = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string outlineLevelValue = reader.XmlReader.GetAttribute("outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // A missing or empty attribute keeps the -1 default instead of calling
            // Util.ParseInteger.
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
        /// Returns a new empty list on every call, since the mark has no child elements.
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
        /// Copies the three values but not the parent, so the copy is detached until it is placed
        /// somewhere.
        /// </summary>
        public UserIndexMark Clone()
        {
            UserIndexMark clone = new UserIndexMark();
            clone.value = value;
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

            // string-value and index-name are always written, as empty strings when null. For
            // example, a mark with value "Foo", level 2 and no index name gives
            // text:string-value="Foo" text:outline-level="2" text:index-name="".
            root += " text:string-value=\"" + (value != null ? Util.EncodeEscapeCharacters(value) : "") + "\"";

            if (outlineLevel > 0)
            {
                root += " text:outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            root += " text:index-name=\"" + (indexName != null ? Util.EncodeEscapeCharacters(indexName) : "") + "\"";

            return "<text:user-index-mark" + root + "/>";
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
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
