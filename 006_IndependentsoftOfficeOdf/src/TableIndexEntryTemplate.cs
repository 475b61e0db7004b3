/*
 * Holds one ODF text:table-index-entry-template: a paragraph style name plus an ordered list of
 * entry parts (span, tab stop, chapter, page number and text) that describe how each entry of a
 * table index is laid out. Parse fills the list from the reader in document order, Clone copies it
 * item by item, and ToString writes the element back with its parts in list order.
 */
using System.Collections.Generic;
using System.Xml; 

namespace Independentsoft.Office.Odf
{
    public class TableIndexEntryTemplate
    {
        private string style;
        /// <summary>
        /// Starts empty and is never replaced, so the Content getter always hands out this same
        /// list for callers to edit.
        /// </summary>
        private IList<ITableOfContentsEntryTemplateContent> content = new List<ITableOfContentsEntryTemplateContent>();

        public TableIndexEntryTemplate()
        { 
        }

        internal TableIndexEntryTemplate(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the style attribute, then collects the recognised child parts in the order they
        /// appear, skipping any other child. The loop stops at this element's end tag, or
        /// immediately when the element is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "table-index-entry-template";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0"; 
                        
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");        

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-span" && reader.XmlReader.NamespaceURI == ns)
                {
                    // Each part's constructor reads from the shared reader, so the loop continues
                    // from wherever that constructor leaves the reader.
                    SpanIndexEntry span = new SpanIndexEntry(reader);
                    content.Add(span);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-tab-stop" && reader.XmlReader.NamespaceURI == ns)
                {
                    TabStopIndexEntry tabStop = new TabStopIndexEntry(reader);
                    content.Add(tabStop);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-chapter" && reader.XmlReader.NamespaceURI == ns)
                {
                    ChapterIndexEntry chapter = new ChapterIndexEntry(reader);
                    content.Add(chapter);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-page-number" && reader.XmlReader.NamespaceURI == ns)
                {
                    PageNumberIndexEntry pageNumber = new PageNumberIndexEntry(reader);
                    content.Add(pageNumber);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-text" && reader.XmlReader.NamespaceURI == ns)
                {
                    TextIndexEntry text = new TextIndexEntry(reader);
                    content.Add(text);
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns &&
                     (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Every part is copied through its own Clone, so the copy gets its own list filled with
        /// clones of the parts, plus the same style name.
        /// </summary>
        public TableIndexEntryTemplate Clone()
        {
            TableIndexEntryTemplate tableOfContentsEntryTemplate = new TableIndexEntryTemplate();

            foreach (ITableOfContentsEntryTemplateContent item in content)
            {
                tableOfContentsEntryTemplate.content.Add(item.Clone());
            }

            tableOfContentsEntryTemplate.style = style;

            return tableOfContentsEntryTemplate;
        }

        /// <summary>
        /// The style-name attribute is always written, and a null style gives an empty value,
        /// style-name="". The parts follow in list order, and an empty list still yields an open
        /// and close tag.
        /// </summary>
        public override string ToString()
        {
            string tableOfContentsEntryTemplateString = "";
            tableOfContentsEntryTemplateString = tableOfContentsEntryTemplateString + " text:style-name=\"" + (style != null ? Util.EncodeEscapeCharacters(style) : "") + "\"";

            string tableOfContentsEntryTemplateElementString = "<text:table-index-entry-template" + tableOfContentsEntryTemplateString + ">";
            
            for (int i = 0; i < content.Count; i++)
            {
                tableOfContentsEntryTemplateElementString += content[i].ToString();
            }

            tableOfContentsEntryTemplateElementString += "</text:table-index-entry-template>";

            return tableOfContentsEntryTemplateElementString;
        }

        public IList<ITableOfContentsEntryTemplateContent> Content
        {
            get
            {
                return content;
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
    }
}
