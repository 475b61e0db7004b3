/*
 * Models an ODF text:table-of-content-entry-template, which gives the paragraph style and outline
 * level for one level of a table of contents. It lists, in order, the parts that make up each
 * entry: chapter, page number, text, span, tab stop, and hyperlink start and end. Parse collects
 * those parts from the reader into the content list, Clone copies them one by one, and ToString
 * writes the element back, filling in a style and an outline level when none is set.
 */
using System.Collections.Generic;
using System.Xml; 

namespace Independentsoft.Office.Odf
{
    public class TableOfContentsEntryTemplate
    {
        private string style;
        private IList<ITableOfContentsEntryTemplateContent> content = new List<ITableOfContentsEntryTemplateContent>();
        /// <summary>
        /// -1 marks an unset level. Parse leaves it there when the attribute is missing or empty,
        /// and ToString writes level 1 in its place.
        /// </summary>
        private int outlineLevel = -1;

        public TableOfContentsEntryTemplate()
        { 
        }

        internal TableOfContentsEntryTemplate(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the attributes first, then collects the recognised parts in document order until
        /// this element's end tag, stopping at once for a self-closing element. Unrecognised
        /// children are skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "table-of-content-entry-template";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0"; 
                        
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");        
                        
            string outlineLevelString = reader.XmlReader.GetAttribute("outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        
            if (outlineLevelString != null && outlineLevelString.Length > 0)
            {
                outlineLevel = Util.ParseInteger(outlineLevelString);
            }

            while (true)
            {
                // Each part constructor reads from the shared reader, and the loop resumes from
                // wherever that constructor leaves it.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-chapter" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ChapterIndexEntry chapter = new ChapterIndexEntry(reader);
                    content.Add(chapter);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-page-number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    PageNumberIndexEntry pageNumber = new PageNumberIndexEntry(reader);
                    content.Add(pageNumber);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TextIndexEntry text = new TextIndexEntry(reader);
                    content.Add(text);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-span" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    SpanIndexEntry span = new SpanIndexEntry(reader);
                    content.Add(span);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-tab-stop" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TabStopIndexEntry tabStop = new TabStopIndexEntry(reader);
                    content.Add(tabStop);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-link-start" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Hyperlink start and end are separate items in the list, and their positions
                    // relative to the other parts are kept as read.
                    HyperlinkStartIndexEntry tabStop = new HyperlinkStartIndexEntry(reader);
                    content.Add(tabStop);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-link-end" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    HyperlinkEndIndexEntry tabStop = new HyperlinkEndIndexEntry(reader);
                    content.Add(tabStop);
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
        /// Copies the level and the style and clones each part into the new template's own list.
        /// </summary>
        public TableOfContentsEntryTemplate Clone()
        {
            TableOfContentsEntryTemplate tableOfContentsEntryTemplate = new TableOfContentsEntryTemplate();

            foreach (ITableOfContentsEntryTemplateContent item in content)
            {
                tableOfContentsEntryTemplate.content.Add(item.Clone());
            }

            tableOfContentsEntryTemplate.outlineLevel = outlineLevel;
            tableOfContentsEntryTemplate.style = style;

            return tableOfContentsEntryTemplate;
        }

        /// <summary>
        /// Both attributes are always written. A null style becomes Standard. Any level above -1 is
        /// written as it is, and -1 or lower becomes 1. For example, outlineLevel -1 gives
        /// text:outline-level="1", 0 gives "0", and 3 gives "3".
        /// </summary>
        public override string ToString()
        {
            string tableOfContentsEntryTemplateString = "";
            tableOfContentsEntryTemplateString = tableOfContentsEntryTemplateString + " text:style-name=\"" + Util.EncodeEscapeCharacters(style!=null ? style : "Standard") + "\"";
            tableOfContentsEntryTemplateString = tableOfContentsEntryTemplateString + " text:outline-level=\"" + (outlineLevel>-1 ? outlineLevel : 1).ToString() + "\"";

            string tableOfContentsEntryTemplateStringElementString = "<text:table-of-content-entry-template" + tableOfContentsEntryTemplateString + ">";
            
            for (int i = 0; i < content.Count; i++)
            {
                tableOfContentsEntryTemplateStringElementString += content[i].ToString();
            }

            tableOfContentsEntryTemplateStringElementString += "</text:table-of-content-entry-template>";

            return tableOfContentsEntryTemplateStringElementString;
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

        /// <summary>
        /// Not range checked, so any integer is stored; ToString writes 1 for any value below 0.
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

        /// <summary>
        /// Getter only, but it returns the live list, so parts are added or removed through it.
        /// </summary>
        public IList<ITableOfContentsEntryTemplateContent> Content
        {
            get
            {
                return content;
            }
        }
    }
}
