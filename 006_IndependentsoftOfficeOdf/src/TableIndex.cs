/*
 * Models an ODF text:table-index element: the internal constructor fills it from an
 * InternalXmlReader positioned on the element, Clone produces a detached deep copy, and ToString
 * writes it back as XML markup. Parsing reads the element's attributes first and then walks its
 * child nodes. A text:table-index-source child goes to TableIndexSource and a text:index-body
 * child goes to IndexBody, and each of these reads from the same reader. GetContentElements
 * exposes the index body and its descendants to tree walkers, while the parent link is set from
 * outside through IContentElement.SetParent.
 */
using System.Collections.Generic;
using System.Xml; 
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    public class TableIndex:ITextContent, IIndexContent, IContentElement, ICellContent, IHeaderFooterContent
    {
        private string name;
        private string style;
        private bool isProtected;
        private string protectionKey;
        private TableIndexSource source;
        private IndexBody indexBody;
        /// <summary>
        /// Owning element, assigned only through the explicit IContentElement.SetParent; Clone does
        /// not copy it, so a clone starts with no parent.
        /// </summary>
        private IContentElement parent;

        public TableIndex()
        { 
        }

        /// <summary>
        /// The attribute reads in Parse apply to whatever element the reader is on, so it must be
        /// on the text:table-index start tag when this runs.
        /// </summary>
        internal TableIndex(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "table-index";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0"; 

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");  
            protectionKey = reader.XmlReader.GetAttribute("protection-key", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // The protected flag is parsed only when the attribute is present and non-empty;
            // otherwise isProtected keeps its false default.
            string isProtectedString = reader.XmlReader.GetAttribute("protected", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                   
            if (isProtectedString != null && isProtectedString.Length > 0)
            {
                isProtected = Util.ParseBoolean(isProtectedString);
            }

            // Each pass tests the current node, and IsStartElement first moves past whitespace and
            // comments to the next content node. A recognised child start tag is handed to that
            // child's constructor, which advances the same reader, and the loop resumes wherever
            // that leaves it. Unrecognised children are stepped over node by node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-index-source" && reader.XmlReader.NamespaceURI == ns)
                {
                    // A repeated source child replaces the earlier one, so only the last one read
                    // is kept; the same holds for the index body below.
                    source = new TableIndexSource(reader);  
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-body" && reader.XmlReader.NamespaceURI == ns)
                {
                    indexBody = new IndexBody(reader);
                }

                // Ends at this element's own end tag, or at once for a self-closing
                // text:table-index, which has no end tag to wait for; without the IsEmptyElement
                // test the loop would keep reading past the element.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns &&
                     (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a new list on each call: the index body first, then whatever the body reports as
        /// its own content elements. The source is not included, and the list is empty when there
        /// is no body.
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
        /// Copies the scalar fields and deep-copies source and body through their own Clone
        /// methods; null children stay null, and the parent link is left unset.
        /// </summary>
        public TableIndex Clone()
        {
            TableIndex tableIndex = new TableIndex();
            tableIndex.name = name;
            tableIndex.style = style;
            tableIndex.isProtected = isProtected;
            tableIndex.protectionKey = protectionKey;

            if (source != null)
            {
                tableIndex.source = source.Clone();
            }

            if (indexBody != null)
            {
               tableIndex.indexBody = indexBody.Clone();
            }

            return tableIndex;
        }

        /// <summary>
        /// Each interface's Clone forwards to the public Clone, so every route yields the same kind
        /// of TableIndex copy.
        /// </summary>
        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        IHeaderFooterContent IHeaderFooterContent.Clone()
        {
            return Clone();
        }
        
        /// <summary>
        /// Attributes are written in a fixed order, and the name is always present: a null name
        /// becomes the literal table-index. Style and protection key are left out when null, and
        /// protected appears only when true, so a false value is expressed by omission. For
        /// example, name T1, no style and protected true gives &lt;text:table-index text:name="T1"
        /// text:protected="true"&gt; followed by the source, the body and the closing tag.
        /// </summary>
        public override string ToString()
        {
            string tableIndexString = "";
            tableIndexString = tableIndexString + " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "table-index") + "\"";

            if (style != null)
            {
                tableIndexString = tableIndexString + " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (isProtected)
            {
                tableIndexString += " text:protected=\"true\"";
            }

            if (protectionKey != null)
            {
                tableIndexString = tableIndexString + " text:protection-key=\"" + Util.EncodeEscapeCharacters(protectionKey) + "\"";
            }

            // The source is written before the body, and an open and close tag pair is produced
            // even when both are null.
            string tableIndexElementString = "<text:table-index" + tableIndexString + ">";
            
            if (source != null)
            {
                tableIndexElementString += source.ToString();
            }

            if (indexBody != null)
            {
                tableIndexElementString += indexBody.ToString();
            }
            
            tableIndexElementString += "</text:table-index>";

            return tableIndexElementString;
        }

        public TableIndexSource Source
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
        /// Null is allowed; ToString then writes the default name rather than omitting the
        /// attribute.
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
