/*
 * Holds the single id attribute of an ODF text:toc-mark-end element. Parse reads the id and skips
 * to the element's end, Clone copies it, and ToString writes a self-closing element.
 */
using System.Collections.Generic;
using System.Xml; 

namespace Independentsoft.Office.Odf
{
    public class TableOfContentsMarkEnd:IParagraphContent, IContentElement
    {
        private string id;
        private IContentElement parent;

        public TableOfContentsMarkEnd()
        { 
        }

        internal TableOfContentsMarkEnd(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "toc-mark-end";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0"; 

            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Nothing inside the element is kept. The loop only moves the reader to the end tag,
            // or stops at once for a self-closing element.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns &&
                     (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Always a new empty list, because no content children are stored.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
			return new List<IContentElement>();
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
        /// Only the id is copied; the parent link is not.
        /// </summary>
        public TableOfContentsMarkEnd Clone()
        {
            TableOfContentsMarkEnd tableOfContentsMarkEnd = new TableOfContentsMarkEnd();
            tableOfContentsMarkEnd.id = id;
            
            return tableOfContentsMarkEnd;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
        
        /// <summary>
        /// The id attribute is always written, with an empty value when id is null, giving
        /// &lt;text:toc-mark-end text:id=""/&gt;.
        /// </summary>
        public override string ToString()
        {
            string tableOfContentsMarkEndString = "";            
            tableOfContentsMarkEndString = tableOfContentsMarkEndString + " text:id=\"" + (id!=null ? Util.EncodeEscapeCharacters(id) : "") + "\"";
                        
            return "<text:toc-mark-end" + tableOfContentsMarkEndString + "/>";
        }

        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
    }
}
