/*
 * Models one entry template of a table of contents: a style name, an optional outline level, and
 * an ordered list of entry parts (chapter, page number, entry text, span, tab stop, hyperlink
 * start and end). The reader constructor reads the attributes, then appends each recognised child
 * element in document order until the template's end. Clone deep-copies the parts through each
 * part's own Clone. ToString writes them back in list order. An outline level of -1 means the
 * level is not set.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a table of contents entry template.
    /// </summary>
    public class TableOfContentsEntryTemplate
    {
        /// <summary>
        /// A null style means no style-name attribute is written.
        /// </summary>
        private string style;
        /// <summary>
        /// Created with the object and never reassigned by this class. Content has no setter, so
        /// callers change the parts through the returned list.
        /// </summary>
        private IList<ITableOfContentsEntryTemplateContent> content = new List<ITableOfContentsEntryTemplateContent>();
        /// <summary>
        /// -1 marks "not set". ToString writes the level only when it is above -1, so 0 is written
        /// and negative values are not.
        /// </summary>
        private int outlineLevel = -1;

        /// <summary>
        /// Gets or sets the style name.
        /// </summary>
        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                this.style = value;
            }
        }

        /// <summary>
        /// Gets or sets the outline level.
        /// </summary>
        public int OutlineLevel
        {
            get
            {
                return outlineLevel;
            }
            set
            {
                this.outlineLevel = value;
            }
        }

        /// <summary>
        /// Gets the content.
        /// </summary>
        public IList<ITableOfContentsEntryTemplateContent> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableOfContentsEntryTemplate()
        {
        }

        /// <summary>
        /// Expects the reader on the entry template's start element and leaves it on its end tag,
        /// or on the element if it is self-closing.
        /// </summary>
        internal TableOfContentsEntryTemplate(OdfReader reader)
        {
            ReadAttributes(reader);
        }

        private void ReadAttributes(OdfReader reader)
        {
            this.style = reader.XmlReader.GetAttribute("style-name", OdfNamespace.Text);

            string value = reader.XmlReader.GetAttribute("outline-level", OdfNamespace.Text);

            // A missing or empty value keeps the -1 default instead of calling StringToInt.
            if (value != null && value.Length > 0)
            {
                this.outlineLevel = OdfConverter.StringToInt(value);
            }

            // Ends at the template's closing tag or at a self-closing template, which has no end
            // tag to wait for.
            while (!(reader.XmlReader.LocalName == "table-of-content-entry-template" && reader.XmlReader.NamespaceURI == OdfNamespace.Text && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) && !(reader.XmlReader.LocalName == "table-of-content-entry-template" && reader.XmlReader.NamespaceURI == OdfNamespace.Text && reader.XmlReader.IsEmptyElement))
            {
                // Each recognised start element builds its part from the reader and appends it, so
                // the list follows document order. Unrecognised nodes are skipped by the Read
                // below.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "chapter" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    ChapterIndexEntry chapterIndexEntry = new ChapterIndexEntry(reader);
                    this.content.Add(chapterIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "page-number" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    PageNumberIndexEntry pageNumberIndexEntry = new PageNumberIndexEntry(reader);
                    this.content.Add(pageNumberIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-text" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    TextIndexEntry textIndexEntry = new TextIndexEntry(reader);
                    this.content.Add(textIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-span" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    SpanIndexEntry spanIndexEntry = new SpanIndexEntry(reader);
                    this.content.Add(spanIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-tab-stop" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    TabStopIndexEntry tabStopIndexEntry = new TabStopIndexEntry(reader);
                    this.content.Add(tabStopIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-link-start" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    HyperlinkStartIndexEntry hyperlinkStartIndexEntry = new HyperlinkStartIndexEntry(reader);
                    this.content.Add(hyperlinkStartIndexEntry);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-link-end" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    HyperlinkEndIndexEntry hyperlinkEndIndexEntry = new HyperlinkEndIndexEntry(reader);
                    this.content.Add(hyperlinkEndIndexEntry);
                }

                // Advances one node per pass, including past the end tag of a child just read.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones this object.
        /// </summary>
        /// <returns>Cloned TableOfContentsEntryTemplate object</returns>
        public TableOfContentsEntryTemplate Clone()
        {
            // Parts are cloned in list order, so the copy serialises the same sequence.
            TableOfContentsEntryTemplate clonedTableOfContentsEntryTemplate = new TableOfContentsEntryTemplate();

            foreach (ITableOfContentsEntryTemplateContent item in content)
            {
                clonedTableOfContentsEntryTemplate.content.Add(item.Clone());
            }

            clonedTableOfContentsEntryTemplate.outlineLevel = outlineLevel;
            clonedTableOfContentsEntryTemplate.style = style;

            return clonedTableOfContentsEntryTemplate;
        }

        /// <summary>
        /// Returns the content as XML string.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            string xmlString = "<text:table-of-content-entry-template";

            string attributesString = "";

            if (style != null)
            {
                attributesString = attributesString + " text:style-name=\"" + OdfConverter.EscapeMarkup(style) + "\"";
            }

            // For example, a level of 2 produces text:outline-level="2".
            if (outlineLevel > -1)
            {
                attributesString = attributesString + " text:outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            xmlString = xmlString + attributesString + ">";

            // Each part's ToString output is appended in list order. The element always ends with
            // an explicit closing tag, even when empty.
            foreach (var item in content)
            {
                xmlString = xmlString + item.ToString();
            }

            xmlString = xmlString + "</text:table-of-content-entry-template>";

            return xmlString;
        }
    }
}
