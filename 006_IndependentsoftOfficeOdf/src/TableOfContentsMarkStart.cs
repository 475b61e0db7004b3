/*
 * Represents an ODF text:toc-mark-start with an id and an optional outline level. Parse reads both
 * attributes and moves the reader to the element's end, Clone copies them without the parent link,
 * and ToString writes a self-closing element.
 */
using System.Collections.Generic;
using System.Xml; 

namespace Independentsoft.Office.Odf
{
    public class TableOfContentsMarkStart:IParagraphContent, IContentElement
    {
        private string id;
        private IContentElement parent;
        /// <summary>
        /// -1 means unset. The level stays -1 when the attribute is missing or empty, and ToString
        /// omits any value that is not above 0.
        /// </summary>
        private int outlineLevel = -1;

        public TableOfContentsMarkStart()
        { 
        }

        internal TableOfContentsMarkStart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "toc-mark-start";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0"; 

            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string outlineLevelString = reader.XmlReader.GetAttribute("outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        
            if (outlineLevelString != null && outlineLevelString.Length > 0)
            {
                outlineLevel = Util.ParseInteger(outlineLevelString);
            }

            // Content inside the element is not kept. The loop only advances to this element's end
            // tag, or exits at once when the element is self-closing.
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
        /// Returns a new empty list each time, since no child content is stored.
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
        
        public TableOfContentsMarkStart Clone()
        {
            TableOfContentsMarkStart tableOfContentsMarkStart = new TableOfContentsMarkStart();
            tableOfContentsMarkStart.id = id;
            tableOfContentsMarkStart.outlineLevel = outlineLevel;
            
            return tableOfContentsMarkStart;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
        
        /// <summary>
        /// id is always written and is empty when null; outline-level is written only for values
        /// above 0. For example, id M1 with level -1 gives &lt;text:toc-mark-start
        /// text:id="M1"/&gt;, while level 2 adds text:outline-level="2".
        /// </summary>
        public override string ToString()
        {
            string tableOfContentsMarkStartString = "";            
            tableOfContentsMarkStartString = tableOfContentsMarkStartString + " text:id=\"" + (id!=null ? Util.EncodeEscapeCharacters(id) : "") + "\"";
                        
            if (outlineLevel > 0)
            {
                tableOfContentsMarkStartString = tableOfContentsMarkStartString + " text:outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            return "<text:toc-mark-start" + tableOfContentsMarkStartString + "/>";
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

        /// <summary>
        /// Any integer is accepted, but only values above 0 reach the output.
        /// </summary>
        public int OutlineLevel
        {
            get
            {
                return outlineLevel;
            }
            set
            {
                outlineLevel = value;
            }
        }
    }
}
