/*
 * Models an alphabetical-index element that holds a mixed list of block content (paragraphs,
 * headings, tables, lists, sections and nested indexes) plus naming and protection attributes.
 * Parsing records the start depth, reads the attributes, and then hands each deeper start element
 * of a known kind to that kind's constructor, which consumes it from the shared reader. It stops
 * at the closing alphabetical-index at the start depth. GetContentElements flattens the tree and
 * links each direct child back to this instance as parent. Clone deep-copies content and
 * attributes, and ToString writes them back as text:alphabetical-index markup.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class IndexTitle : IIndexContent, IContentElement
    {
        /// <summary>
        /// Keeps child order as read from the document; ToString emits children in this same order.
        /// </summary>
        private IList<IIndexContent> content = new List<IIndexContent>();
        private string name;
        private string style;
        private bool isProtected;
        private string protectionKey;
        /// <summary>
        /// Set only through IContentElement.SetParent, normally by the containing element's
        /// GetContentElements. Clone does not copy it.
        /// </summary>
        private IContentElement parent;

        public IndexTitle()
        {
        }

        internal IndexTitle(InternalXmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(InternalXmlReader reader)
        {
            // The depth of the alphabetical-index start tag. Deeper nodes are content, and the
            // closing tag is found at this same depth.
            int currentDepth = reader.XmlReader.Depth;

            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            protectionKey = reader.XmlReader.GetAttribute("protection-key", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string protectedString = reader.XmlReader.GetAttribute("protected", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An absent or empty protected attribute leaves isProtected false.
            if (protectedString != null && protectedString.Length > 0)
            {
                isProtected = Util.ParseBoolean(protectedString);
            }

            while (true)
            {
                // Only nodes below the start element are treated as content, so the start element
                // itself is not matched as a child. Unknown elements are skipped one node at a
                // time by the Read below.
                if (reader.XmlReader.Depth > currentDepth)
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                    {
                        Paragraph paragraph = new Paragraph(reader);
                        content.Add(paragraph);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                    {
                        Heading heading = new Heading(reader);
                        content.Add(heading);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                    {
                        Table table = new Table(reader);
                        content.Add(table);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                    {
                        List list = new List(reader);
                        content.Add(list);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                    {
                        TableOfContents tableOfContents = new TableOfContents(reader);
                        content.Add(tableOfContents);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                    {
                        IndexOfIllustrations indexOfIllustrations = new IndexOfIllustrations(reader);
                        content.Add(indexOfIllustrations);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                    {
                        Section section = new Section(reader);
                        content.Add(section);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                    {
                        // A nested alphabetical-index becomes another IndexTitle, which parses its
                        // own subtree with its own start depth.
                        IndexTitle tableOfContents = new IndexTitle(reader);
                        content.Add(tableOfContents);
                    }
                }

                // The depth check keeps a nested alphabetical-index end tag from ending this loop
                // early. An empty <text:alphabetical-index/> matches on the first pass, so nothing
                // is read.
                if (reader.XmlReader.Depth == currentDepth && reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            foreach (IIndexContent item in content)
            {
                // Each direct child gets this instance as parent before its descendants are
                // collected. Children further down are linked only by their own
                // GetContentElements.
                IContentElement element = item;
                element.SetParent(this);
                list.Add(item);

                // The result is depth-first: each child is followed by all of its descendants. For
                // example, content [p, t], where t yields [c1, c2], gives [p, p's descendants, t,
                // c1, c2].
                foreach (IContentElement childelement in item.GetContentElements())
                {
                    list.Add(childelement);
                }
            }

            return list;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public IndexTitle Clone()
        {
            IndexTitle indexTitle = new IndexTitle();

            // Children are cloned through IIndexContent.Clone, so the copy shares no content
            // objects with this instance.
            foreach (IIndexContent item in content)
            {
                indexTitle.content.Add(item.Clone());
            }
            indexTitle.name = name;
            indexTitle.style = style;
            indexTitle.isProtected = isProtected;
            indexTitle.protectionKey = protectionKey;

            return indexTitle;
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string elementString = "";
            if (name != null)
            {
                elementString += " text:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }
            if (style != null)
            {
                elementString += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }
            // false is never written, so a title that was never protected and one set to false
            // give the same output.
            if (isProtected == true)
            {
                elementString += " text:protected=\"true\"";
            }
            if (protectionKey != null)
            {
                elementString += " text:protection-key=\"" + Util.EncodeEscapeCharacters(protectionKey) + "\"";
            }

            // Attributes always come out in the order name, style-name, protected, protection-key,
            // whatever order the source used.
            string value = "<text:alphabetical-index" + elementString + ">";

            for (int i = 0; i < content.Count; i++)
            {
                value += content[i].ToString();
            }

            value += "</text:alphabetical-index>";
            return value;
        }

        public IList<IIndexContent> Content
        {
            get { return content; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        public bool IsProtected
        {
            get { return isProtected; }
            set { isProtected = value; }
        }

        public string ProtectionKey
        {
            get { return protectionKey; }
            set { protectionKey = value; }
        }
    }
}
