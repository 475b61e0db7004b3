using System.Collections;
using System.Collections.Generic;
using System.Xml;

using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    ///<summary>
    ///Represents a text content element that represents an alphabetical index.
    ///</summary>
	public class AlphabeticalIndex : ITextContent, IIndexContent, ICellContent, IHeaderFooterContent
    {
        ///<summary>
        ///Represents the name of alphabetical index.
        ///</summary>
        string name;
        ///<summary>
        ///Represents the style attribute of this element.
        ///</summary>
        string style;
        ///<summary>
        ///Represents the protected of this element.
        ///</summary>
        bool isProtected;
        ///<summary>
        ///Represents the protection key of this element.
        ///</summary>
        string protectionKey;
        ///<summary>
        ///Source of this alphabetical index.
        ///</summary>
        AlphabeticalIndexSource source;
        ///<summary>
        ///Represents the index body of this element.
        ///</summary>
        IndexBody indexBody;
        private IContentElement parent;

        ///<summary>
        ///Creates a new instance of AlphabeticalIndex class.
        ///</summary>
        public AlphabeticalIndex()
        {
        }

        /// <summary>
        /// Parses from the reader's current position, which must be the start tag of
        /// text:alphabetical-index; on return the reader rests on that element's end tag, or on the
        /// start tag itself if it is empty.
        /// </summary>
        internal AlphabeticalIndex(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "alphabetical-index";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Attributes are read before the loop moves the reader, because GetAttribute only sees
            // the attributes of the current start element. An absent attribute leaves the field
            // null.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            protectionKey = reader.XmlReader.GetAttribute("protection-key", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string isProtectedString = reader.XmlReader.GetAttribute("protected", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An absent or empty protected attribute leaves isProtected false, so a write-back
            // then omits the attribute.
            if (isProtectedString != null && isProtectedString.Length > 0)
            {
                isProtected = Util.ParseBoolean(isProtectedString);
            }

            // Scans forward node by node; each child parser consumes its whole subtree and leaves
            // the reader on its own end tag, so the shared Read at the bottom steps past it.
            // Unrecognised children are skipped over without being stored.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index-source" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // A second source element replaces the first; only the last one read is kept.
                    source = (new AlphabeticalIndexSource(reader));
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-body" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    indexBody = (new IndexBody(reader));
                }

                // The stop test runs after the child checks, so an empty element stops at once
                // without reading past it. Matching both name and namespace keeps a nested element
                // of the same local name in another namespace from ending the scan early.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the index body followed by every element it reports, flattened into one list;
        /// the source is not included. With no body the list is empty, never null.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> targets = new List<IContentElement>();

            if (indexBody != null)
            {
                targets.Add(indexBody);
                foreach (IContentElement element in indexBody.GetContentElements())
                {
                    targets.Add(element);
                }
            }

            return targets;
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
        /// Copies the strings by reference, which is safe because strings are immutable, and clones
        /// source and body deeply. The parent link is not copied, so the copy starts detached.
        /// </summary>
        public AlphabeticalIndex Clone()
        {
            AlphabeticalIndex copy = new AlphabeticalIndex();
            copy.name = name;
            copy.style = style;
            copy.isProtected = isProtected;
            copy.protectionKey = protectionKey;

            if (source != null)
            {
                copy.source = source.Clone();
            }

            if (indexBody != null)
            {
                copy.indexBody = indexBody.Clone();
            }

            return copy;
        }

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
            string attributes = "";

            // The name attribute is always written; with no name set it falls back to the
            // element's own local name as the value.
            attributes += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "alphabetical-index") + "\"";

            if (style != null)
            {
                attributes += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            // False is written by omission rather than as protected="false".
            if (isProtected)
            {
                attributes += " text:protected=\"true\"";
            }

            if (protectionKey != null)
            {
                attributes += " text:protection-key=\"" + Util.EncodeEscapeCharacters(protectionKey) + "\"";
            }

            // The element is always written with an explicit closing tag, even when source and
            // body are both null, so the output is never a self-closing tag.
            string text = "<text:alphabetical-index" + attributes + ">";

            // Source is written before the body, matching the order the children are expected to
            // appear in.
            if (source != null)
            {
                text += source.ToString();
            }

            if (indexBody != null)
            {
                text += indexBody.ToString();
            }

            text += "</text:alphabetical-index>";

            return text;
        }

		///<summary>
        ///Gets or sets the source of alphabetical index element.
        ///</summary>
        public AlphabeticalIndexSource Source
        {
            get { return source; }
            set { source = value; }
        }

        ///<summary>
        ///Gets or sets the index body of alphabetical index element.
        ///</summary>
        public IndexBody IndexBody
        {
            get { return indexBody; }
            set { indexBody = value; }
        }

        ///<summary>
        ///Gets or sets the name of alphabetical index element.
        ///</summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        ///<summary>
        ///Gets or sets the style attribute of this element.
        ///</summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        ///<summary>
        ///Gets or sets the protected of this element.
        ///</summary>
        public bool IsProtected
        {
            get { return isProtected; }
            set { isProtected = value; }
        }

        ///<summary>
        ///Gets or sets the protection key of this element.
        ///</summary>
        public string ProtectionKey
        {
            get { return protectionKey; }
            set { protectionKey = value; }
        }
    }
}
