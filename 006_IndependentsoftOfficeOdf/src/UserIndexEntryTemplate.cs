/*
 * Holds one text:user-index-entry-template: the outline level and paragraph style it applies to,
 * and an ordered list of entry pieces that say how an index line is built. Parse turns each
 * recognised child element into its matching entry class and appends it, so the list keeps
 * document order. ToString writes the same pieces back in list order inside the template element,
 * and Clone copies each piece through its interface Clone.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class UserIndexEntryTemplate
    {
        /// <summary>
        /// Kept as the raw attribute string, not parsed as a number, so it is written back exactly
        /// as read.
        /// </summary>
        private string outlineLevel;
        private string style;
        /// <summary>
        /// Created with the object and exposed only through a getter, so callers add or remove
        /// pieces in place and the list itself is never null.
        /// </summary>
        private IList<ITableOfContentsEntryTemplateContent> content = new List<ITableOfContentsEntryTemplateContent>();

        public UserIndexEntryTemplate()
        {
        }

        internal UserIndexEntryTemplate(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "user-index-entry-template";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            outlineLevel = reader.XmlReader.GetAttribute("outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Five child kinds are recognised: span, tab stop, chapter, page number and text
            // entries. Any other element inside the template is passed over by the Read below.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-span" && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    SpanIndexEntry item = new SpanIndexEntry(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-tab-stop" && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    TabStopIndexEntry item = new TabStopIndexEntry(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-chapter" && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    ChapterIndexEntry item = new ChapterIndexEntry(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-page-number" && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    PageNumberIndexEntry item = new PageNumberIndexEntry(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-text" && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    TextIndexEntry item = new TextIndexEntry(reader);
                    content.Add(item);
                }

                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public UserIndexEntryTemplate Clone()
        {
            UserIndexEntryTemplate clone = new UserIndexEntryTemplate();

            // Each piece goes through its own Clone into the copy's fresh list, so the two
            // templates never share one list.
            foreach (ITableOfContentsEntryTemplateContent item in content)
            {
                clone.content.Add(item.Clone());
            }

            clone.outlineLevel = outlineLevel;
            clone.style = style;

            return clone;
        }

        public override string ToString()
        {
            string root = "";

            // Both attributes are always written, as empty strings when the values are null,
            // unlike the optional attributes of UserIndex.
            root += " text:outline-level=\"" + (outlineLevel != null ? Util.EncodeEscapeCharacters(outlineLevel) : "") + "\"";
            root += " text:style-name=\"" + (style != null ? Util.EncodeEscapeCharacters(style) : "") + "\"";

            string tmp = "<text:user-index-entry-template" + root + ">";

            for (int i = 0; i < content.Count; i++)
            {
                tmp += content[i].ToString();
            }

            tmp += "</text:user-index-entry-template>";

            return tmp;
        }

        public IList<ITableOfContentsEntryTemplateContent> Content
        {
            get { return content; }
        }

        public string OutlineLevel
        {
            get { return outlineLevel; }
            set { outlineLevel = value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }
    }
}
