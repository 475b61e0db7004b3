/*
 * Represents an ODF text:toc-mark, a paragraph-level mark carrying a string value and an optional
 * outline level. Parse reads the two attributes and then skips to the element's end, Clone copies
 * both values, and ToString always writes a self-closing element.
 */
using System.Collections.Generic;
using System.Xml; 

namespace Independentsoft.Office.Odf
{
    public class TableOfContentsMark:IParagraphContent, IContentElement
    {
        private string value;
        private IContentElement parent;
        /// <summary>
        /// -1 stands for no level; ToString writes the attribute only for values above 0.
        /// </summary>
        private int outlineLevel = -1;

        public TableOfContentsMark()
        { 
        }

        internal TableOfContentsMark(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "toc-mark";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0"; 

            value = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string outlineLevelString = reader.XmlReader.GetAttribute("outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        
            if (outlineLevelString != null && outlineLevelString.Length > 0)
            {
                outlineLevel = Util.ParseInteger(outlineLevelString);
            }

            // No children are kept, so the loop only advances until this element's end tag, or
            // stops at once when the element is self-closing. Anything inside the element is
            // discarded.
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
        /// A mark holds no child elements, so this always returns a new empty list.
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
        /// The parent is not copied, so the clone starts unattached.
        /// </summary>
        public TableOfContentsMark Clone()
        {
            TableOfContentsMark tableOfContentsMark = new TableOfContentsMark();
            tableOfContentsMark.value = value;           
            tableOfContentsMark.outlineLevel = outlineLevel;
		
            return tableOfContentsMark;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
        
        /// <summary>
        /// string-value is always written and is empty when the value is null; outline-level is
        /// left out for 0 and -1. For example, value Intro with level 2 gives &lt;text:toc-mark
        /// text:string-value="Intro" text:outline-level="2"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string tableOfContentsMarkString = "";            
            tableOfContentsMarkString = tableOfContentsMarkString + " text:string-value=\"" + (value!=null ? Util.EncodeEscapeCharacters(value) : "") + "\"";
                        
            if (outlineLevel > 0)
            {
                tableOfContentsMarkString = tableOfContentsMarkString + " text:outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            return "<text:toc-mark" + tableOfContentsMarkString + "/>";
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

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
