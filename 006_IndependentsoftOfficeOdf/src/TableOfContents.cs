/*
 * Represents an ODF text:table-of-content element, the parsed form of a document's table of
 * contents. The internal constructor reads it from an InternalXmlReader on the start tag. It
 * passes a text:table-of-content-source child to TableOfContentsSource and a text:index-body child
 * to IndexBody, each of which consumes nodes from the same reader. ToString serialises the element
 * back, Clone makes a detached deep copy, and GetContentElements together with the explicitly
 * implemented SetParent link it into the content tree that other elements walk.
 */
using System.Collections.Generic;
using System.Xml; 
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    public class TableOfContents:ITextContent, IIndexContent, IContentElement, ICellContent, IHeaderFooterContent
    {
        private string name;
        private string style;
        private bool isProtected;
        private string protectionKey;
        private TableOfContentsSource source;
        private IndexBody indexBody;
        /// <summary>
        /// Set only through IContentElement.SetParent, which is implemented explicitly and so is
        /// not part of the public surface; clones start with it null.
        /// </summary>
        private IContentElement parent;
        
        public TableOfContents()
        { 
        }

        internal TableOfContents(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attribute reads apply to the node the reader is currently on, so they must run before
        /// the loop moves the reader.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "table-of-content";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0"; 
            
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");  
            
            protectionKey = reader.XmlReader.GetAttribute("protection-key", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string isProtectedString = reader.XmlReader.GetAttribute("protected", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                   
            // Only a present, non-empty protected attribute is parsed; otherwise the flag stays
            // false.
            if (isProtectedString != null && isProtectedString.Length > 0)
            {
                isProtected = Util.ParseBoolean(isProtectedString);
            }

            // Walks the nodes until this element closes. IsStartElement first skips to the next
            // content node, and a recognised child is parsed by its own constructor on the shared
            // reader. A later duplicate of either child overwrites the earlier one, and all other
            // nodes are stepped over by Read.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content-source" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    source = new TableOfContentsSource(reader);  
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-body" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    indexBody = new IndexBody(reader);
                }

                // The IsEmptyElement arm ends parsing straight away for a self-closing element,
                // which never produces an end tag.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns &&
                     (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a fresh list holding the index body followed by the body's own content elements.
        /// The list is empty when there is no body, and the source is left out.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            if (indexBody != null)
            {
                contentElements.Add(indexBody);

                foreach (IContentElement element in indexBody.GetContentElements())
                {
                    contentElements.Add(element);
                }
            }

            return contentElements;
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
        /// Source and body are deep-copied through their own Clone methods, the strings and the
        /// protected flag are copied as values, and the parent is not carried over.
        /// </summary>
        public TableOfContents Clone()
        {
            TableOfContents tableOfContents = new TableOfContents();
            tableOfContents.name = name;
            tableOfContents.style = style;
            tableOfContents.isProtected = isProtected;
            tableOfContents.protectionKey = protectionKey;

            if (source != null)
            {
                tableOfContents.source = source.Clone();
            }

            if (indexBody != null)
            {
               tableOfContents.indexBody = indexBody.Clone();
            }

            return tableOfContents;
        }

        /// <summary>
        /// These explicit implementations let the object be cloned through any of its content
        /// interfaces, all returning the public Clone result.
        /// </summary>
        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IHeaderFooterContent IHeaderFooterContent.Clone()
        {
            return Clone();
        }
        
        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }
        
        /// <summary>
        /// The name attribute is always present: a null name falls back to Table of Contents, which
        /// is escaped just like a real name. Style and protection key appear only when non-null,
        /// and protected appears only when true. For example, an element parsed with no attributes
        /// is written back as &lt;text:table-of-content text:name="Table of Contents"&gt; plus its
        /// children and the closing tag.
        /// </summary>
        public override string ToString()
        {
            string tableOfContentsString = "";
            tableOfContentsString = tableOfContentsString + " text:name=\"" + Util.EncodeEscapeCharacters(name!=null ? name : "Table of Contents") + "\"";

            if (style != null)
            {
                tableOfContentsString = tableOfContentsString + " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (isProtected)
            {
                tableOfContentsString += " text:protected=\"true\"";
            }

            if (protectionKey != null)
            {
                tableOfContentsString = tableOfContentsString + " text:protection-key=\"" + Util.EncodeEscapeCharacters(protectionKey) + "\"";
            }

            string tableOfContentsElementString = "<text:table-of-content" + tableOfContentsString + ">";
            
            if (source != null)
            {
                tableOfContentsElementString += source.ToString();
            }

            if (indexBody != null)
            {
                tableOfContentsElementString += indexBody.ToString();
            }
            
            tableOfContentsElementString += "</text:table-of-content>";

            return tableOfContentsElementString;
        }

        public TableOfContentsSource Source
        {
            get
            {
                return source;
            }
            set
            {
                source = value;
            }
        }

        public IndexBody IndexBody
        {
            get
            {
                return indexBody;
            }
            set
            {
                indexBody = value;
            }
        }

        /// <summary>
        /// Null is allowed and leads ToString to write the default name.
        /// </summary>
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

        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public bool IsProtected
        {
            get
            {
                return isProtected;
            }
            set
            {
                isProtected = value;
            }
        }

        public string ProtectionKey
        {
            get
            {
                return protectionKey;
            }
            set
            {
                protectionKey = value;
            }
        }
    }
}
