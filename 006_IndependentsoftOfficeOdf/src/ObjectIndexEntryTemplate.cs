/*
 * Models a text:object-index-entry-template: a paragraph style name plus an ordered list of parts
 * (span, tab stop, chapter, page number and text) that describe how one entry of an object index
 * is laid out. Parse reads the style, then turns each recognised child element into the matching
 * entry object and appends it in document order. ToString writes the style and then the parts in
 * list order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public  class ObjectIndexEntryTemplate
    {
        string style;
        /// <summary>
        /// Initialized here so the list exists for both constructors and for Clone, which appends
        /// to it.
        /// </summary>
        IList<ITableOfContentsEntryTemplateContent> content = new List<ITableOfContentsEntryTemplateContent>();

        public ObjectIndexEntryTemplate() 
        {
        }

        internal ObjectIndexEntryTemplate(InternalXmlReader reader)
        {
            Parse(reader);
        }

        void Parse(InternalXmlReader reader)
        {
            string elementName = "object-index-entry-template";
            string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            // The reader must be on the template's start element. Parse ends on its end tag, or on
            // the start tag if the element is empty.
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            while (true)
            {
                // Child elements with any other name are not stored; the Read at the bottom of the
                // loop steps over them node by node.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-span" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    SpanIndexEntry span=new SpanIndexEntry(reader);
                    content.Add(span);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-tab-stop" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    TabStopIndexEntry stop=new TabStopIndexEntry(reader);
                    content.Add(stop);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-chapter" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    ChapterIndexEntry chapter=new ChapterIndexEntry(reader);
                    content.Add(chapter);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-page-number" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    PageNumberIndexEntry number=new PageNumberIndexEntry(reader);
                    content.Add(number);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-text" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    TextIndexEntry text=new TextIndexEntry(reader);
                    content.Add(text);
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public ObjectIndexEntryTemplate Clone()
        {
            ObjectIndexEntryTemplate template = new ObjectIndexEntryTemplate();

            // The copy gets its own list, filled with the Clone result of each part in the same
            // order.
            foreach (ITableOfContentsEntryTemplateContent item in content)
            {
                template.content.Add(item.Clone());
            }
            
            template.style = style;

            return template;
        }

        public override string ToString()
        {
            string attributes = "";

            // text:style-name is always written; a null style yields an empty value,
            // text:style-name="".
            attributes += " text:style-name=\"" + (style != null ? Util.EncodeEscapeCharacters(style) : "") + "\"";

            string xml = "<text:object-index-entry-template" + attributes + ">";

            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }
            
            xml += "</text:object-index-entry-template>";

            return xml;
        }

        /// <summary>
        /// Returns the live list and has no setter. Callers add, remove or reorder parts directly
        /// on it, and ToString writes them in that order.
        /// </summary>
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
