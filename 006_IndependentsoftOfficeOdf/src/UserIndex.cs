/*
 * Represents a text:user-index element: its name, style and protection attributes plus an optional
 * source and an optional index body, each parsed and serialized by its own class. Parse reads the
 * attributes off the start tag, then hands the reader to UserIndexSource or IndexBody whenever one
 * of those child elements starts, and stops at the user-index end tag. GetContentElements exposes
 * the body and what it contains to code that walks the content tree. Clone copies without the
 * parent link, and ToString writes the element back with the source before the body.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    public class UserIndex : ITextContent, IIndexContent, IContentElement, ICellContent, IHeaderFooterContent
    {
        private string name;
        private string style;
        private bool isProtected;
        private string protectionKey;
        private UserIndexSource source;
        private IndexBody indexBody;
        /// <summary>
        /// Set through IContentElement.SetParent when the index is placed in a tree; Clone leaves
        /// it null on the copy.
        /// </summary>
        private IContentElement parent;

        public UserIndex()
        {
        }

        internal UserIndex(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The local name holds the element name to stop on, so the name attribute is stored
        /// through this.name.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string name = "user-index";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            this.name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            protectionKey = reader.XmlReader.GetAttribute("protection-key", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string protectedValue = reader.XmlReader.GetAttribute("protected", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // A missing or empty protected attribute leaves isProtected at its default of false.
            if (protectedValue != null && protectedValue.Length > 0)
            {
                isProtected = Util.ParseBoolean(protectedValue);
            }

            while (true)
            {
                // A repeated source or body child replaces the one read before it.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "user-index-source" && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    source = new UserIndexSource(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-body" && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    indexBody = new IndexBody(reader);
                }

                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the body first and then every element the body reports, in one flat list. The
        /// source is not included, and an index without a body yields an empty list.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            if (indexBody != null)
            {
                list.Add(indexBody);

                foreach (IContentElement item in indexBody.GetContentElements())
                {
                    list.Add(item);
                }
            }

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
        /// Source and body are copied through their own Clone methods rather than shared with this
        /// index.
        /// </summary>
        public UserIndex Clone()
        {
            UserIndex clone = new UserIndex();
            clone.name = name;
            clone.style = style;
            clone.isProtected = isProtected;
            clone.protectionKey = protectionKey;

            if (source != null)
            {
                clone.source = source.Clone();
            }

            if (indexBody != null)
            {
                clone.indexBody = indexBody.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Each interface Clone returns the same copy as the public Clone, which lets the index sit
        /// in text, cell, index and header or footer content.
        /// </summary>
        ITextContent ITextContent.Clone()
        {
            return this.Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return this.Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return this.Clone();
        }

        IHeaderFooterContent IHeaderFooterContent.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string root = "";

            // The name attribute is always written; a null name falls back to "user-index".
            root += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "user-index") + "\"";

            if (style != null)
            {
                root += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            // protected appears only when true, matching the false that Parse assumes when it is
            // absent; the key is written whenever it is set, whatever the value of isProtected.
            if (isProtected)
            {
                root += " text:protected=\"true\"";
            }

            if (protectionKey != null)
            {
                root += " text:protection-key=\"" + Util.EncodeEscapeCharacters(protectionKey) + "\"";
            }

            string elements = "";

            if (source != null)
            {
                elements += source.ToString();
            }

            if (indexBody != null)
            {
                elements += indexBody.ToString();
            }

            // Never self-closing: even with no source and no body it writes an empty start and end
            // tag pair.
            return "<text:user-index" + root + ">" + elements + "</text:user-index>";
        }

        public UserIndexSource Source
        {
            get { return source; }
            set { source = value; }
        }

        public IndexBody IndexBody
        {
            get { return indexBody; }
            set { indexBody = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public bool IsProtected
        {
            get { return isProtected; }
            set { isProtected = value; }
        }

        public string ProtectionKey
        {
            get { return protectionKey; }
            set { protectionKey = value; }
        }
    }
}
