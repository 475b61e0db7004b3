/*
 * Models a style header, or any element of the same shape whose local name is passed in. It holds
 * a list of body content, three paragraph regions (left, center and right) and a display flag. The
 * internal constructor sets the element name before Parse runs, because Parse uses that name to
 * know where to stop. Parse walks the shared OdfReader forward and hands each recognized child
 * start element to that type's reader constructor. ToString writes the model back as markup, Clone
 * copies every list item by calling its Clone, and GetContentElements flattens the content tree
 * while making this header the parent of its direct items.
 */
using System.Xml;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Implements IContentElement, so a header can take part in the parent chain and in the
    /// flattened element lists that GetContentElements builds.
    /// </summary>
    public class Header : IContentElement
    {
        /// <summary>
        /// Starts as true. Parse changes it only when the attribute is present and not empty, and
        /// ToString writes the attribute only when the value is false.
        /// </summary>
        private bool display = true;
        /// <summary>
        /// Stays null until something calls the explicit IContentElement.SetParent on this header.
        /// </summary>
        private IContentElement parent;
        /// <summary>
        /// Keeps items in the order they were added or read. Every Add overload and the parse
        /// branches outside the regions append here.
        /// </summary>
        private IList<IHeaderFooterContent> content = new List<IHeaderFooterContent>();
        /// <summary>
        /// The region lists hold only text:p paragraphs. Parse skips any other child of a region
        /// element without storing it.
        /// </summary>
        private IList<Paragraph> leftRegion  = new List<Paragraph>();
        private IList<Paragraph> rightRegion  = new List<Paragraph>();
        private IList<Paragraph> centerRegion = new List<Paragraph>();
        /// <summary>
        /// This is the local name in the style namespace, used both for the parse stop tag and for
        /// the tags written by ToString. Headers built with the public constructor always write the
        /// "header" element name.
        /// </summary>
        internal string name = "header";

        /// <summary>
        /// The name stays "header", display stays true and all four lists start empty.
        /// </summary>
        public Header()
        {

        }

        /// <summary>
        /// The reader is expected to be on the opening tag, because Parse reads the display
        /// attribute from the current node. The name must be assigned before Parse, since Parse
        /// copies it as the stop tag.
        /// </summary>
        internal Header(OdfReader reader, string end)
        {
            name = end;

            Parse(reader);

        }

        /// <summary>
        /// Each typed overload only appends to content. The region lists are filled through their
        /// properties or by parsing.
        /// </summary>
        public void Add(Change change)
        {
            content.Add(change);
        }

        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

        public void Add(Heading heading)
        {
            content.Add(heading);
        }

        public void Add(IndexOfIllustrations index)
        {
            content.Add(index);
        }

        public void Add(List list)
        {
            content.Add(list);
        }

        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        public void Add(Section section)
        {
            content.Add(section);
        }

        public void Add(Table table)
        {
            content.Add(table);
        }

        public void Add(TableOfContents toc)
        {
            content.Add(toc);
        }

        /// <summary>
        /// Accepts any IHeaderFooterContent, including types that have no typed overload here.
        /// </summary>
        public void Add(IHeaderFooterContent headerContent)
        {
            content.Add(headerContent);
        }

        private void Parse(OdfReader reader)
        {
            // For example, a header built with "header-left" stops at the end tag or empty tag of
            // style:header-left.
            string stopName = name;
            string stopNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            string attrDisplay = reader.reader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // An absent or empty attribute leaves display at its default of true.
            if (attrDisplay != null && attrDisplay.Length > 0)
            {
                display = Enumerations.Parser.ToBool(attrDisplay);
            }

            // Each pass tests the current node against the known children, then checks for the
            // stop tag, then reads one node. Child constructors consume their own subtree from the
            // shared reader.
            while (true)
            {
                // Matching uses the local name and the namespace URI, never the prefix, so any
                // prefix bound to these namespaces is accepted.
                if (reader.reader.IsStartElement() && reader.reader.LocalName == "p" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);                    
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "h" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Heading heading = new Heading(reader);
                    content.Add(heading);
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "list" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "table-of-content" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TableOfContents toc = new TableOfContents(reader);
                    content.Add(toc);
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "illustration-index" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    IndexOfIllustrations index = new IndexOfIllustrations(reader);
                    content.Add(index);
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "section" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Section section = new Section(reader);
                    content.Add(section);
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "table" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    Table table = new Table(reader);
                    content.Add(table);
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "left" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {                    
                    // Collects only paragraphs until the end tag of style:left. An empty
                    // style:left element leaves this loop on its first pass, because
                    // IsEmptyElement is true.
                    while (true)
                    {
                        if (reader.reader.IsStartElement() && reader.reader.LocalName == "p" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            leftRegion.Add(paragraph);
                        }

                        // The check runs after any paragraph constructor has advanced the reader,
                        // so the loop ends on the node that actually closes the region.
                        if(reader.reader.LocalName == "left" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        reader.reader.Read();
                    }

                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "right" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Same scan as the left region, with the result stored in rightRegion.
                    while (true)
                    {
                        if (reader.reader.IsStartElement() && reader.reader.LocalName == "p" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            rightRegion.Add(paragraph);
                        }

                        if (reader.reader.LocalName == "right" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        reader.reader.Read();
                    }
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "center" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Same scan as the left region, with the result stored in centerRegion.
                    while (true)
                    {
                        if (reader.reader.IsStartElement() && reader.reader.LocalName == "p" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            centerRegion.Add(paragraph);
                        }

                        if (reader.reader.LocalName == "center" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        reader.reader.Read();
                    }
                }

                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "change" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Change change = new Change(reader);
                    content.Add(change);
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "change-start" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ChangeStart changeStart = new ChangeStart(reader);
                    content.Add(changeStart);
                }
                else if (reader.reader.IsStartElement() && reader.reader.LocalName == "change-end" && reader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ChangeEnd changeEnd = new ChangeEnd(reader);
                    content.Add(changeEnd);
                }

                // The stop check runs after dispatch, so an empty header element ends parsing at
                // once with everything left empty. A region loop that ends on its own closing tag
                // does not match here, because that local name differs.
                if (reader.reader.LocalName == stopName && reader.reader.NamespaceURI == stopNamespace && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement == true))
                {
                    break;
                }

                reader.reader.Read();
            }
        }

        /// <summary>
        /// Builds a pre-order list: each direct item, followed by whatever that item's own
        /// GetContentElements returns. For example, content [P, T], where T returns [C1, C2], gives
        /// [P, T, C1, C2]. Paragraphs in the three regions are not included.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                // Only direct items get this header as their parent. Deeper items keep whatever
                // parent their own containers set.
                element.SetParent(this);
                elements.Add(element);

                foreach (IContentElement child in element.GetContentElements())
                {
                    elements.Add(child);
                }
            }

            return elements;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit interface implementation, so it can be called only through an IContentElement
        /// reference.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The copy keeps the name, so a clone of a parsed variant writes the same tag. The parent
        /// is not copied and stays null.
        /// </summary>
        public Header Clone()
        {
            Header copy = new Header();

            foreach (Paragraph paragraph in centerRegion)
            {
                copy.centerRegion.Add(paragraph.Clone());
            }

            foreach (IHeaderFooterContent element in content)
            {
                copy.content.Add(element.Clone());
            }

            copy.display = display;

            foreach (Paragraph paragraph in leftRegion)
            {
                copy.leftRegion.Add(paragraph.Clone());
            }

            foreach (Paragraph paragraph in rightRegion)
            {
                copy.rightRegion.Add(paragraph.Clone());
            }

            copy.name = name;

            return copy;
        }

        /// <summary>
        /// The output order is fixed as content, then left, center and right regions, whatever the
        /// order in the source. A true display writes no attribute, so reading the output back
        /// gives true again.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Only false produces the attribute, which matches the default of true used when
            // parsing.
            if (display == false)
            {
                attributes += " style:display=\"false\"";
            }

            // The style prefix is written literally, so the output relies on the enclosing
            // document binding style to the style namespace.
            string xml = "<style:" + name + attributes + ">";

            // Each item's own ToString supplies its markup, in list order.
            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }

            // An empty region writes no element, so an empty style:left in the source is dropped
            // on output.
            if (leftRegion.Count > 0)
            {
                xml += "<style:left>";

                for (int i = 0; i < leftRegion.Count; i++)
                {
                    xml += leftRegion[i].ToString();
                }

                xml += "</style:left>";
            }

            if (centerRegion.Count > 0)
            {
                xml += "<style:center>";

                for (int i = 0; i < centerRegion.Count; i++)
                {
                    xml += centerRegion[i].ToString();
                }

                xml += "</style:center>";
            }

            if (rightRegion.Count > 0)
            {
                xml += "<style:right>";

                for (int i = 0; i < rightRegion.Count; i++)
                {
                    xml += rightRegion[i].ToString();
                }

                xml += "</style:right>";
            }

            xml += "</style:" + name + ">";

            return xml;
        }

        /// <summary>
        /// Setting false adds style:display="false" to the next ToString output.
        /// </summary>
        public bool Display
        {
            get { return display; }
            set { display = value; }
        }

        /// <summary>
        /// Returns the live list, so changes made through it show up in ToString, Clone and
        /// GetContentElements.
        /// </summary>
        public IList<IHeaderFooterContent> Content
        {
            get { return content; }
        }

        /// <summary>
        /// Live list. Paragraphs added here are written inside style:left by ToString.
        /// </summary>
        public IList<Paragraph> LeftRegion
        {
            get { return leftRegion; }
        }

        public IList<Paragraph> RightRegion
        {
            get { return rightRegion; }
        }

        public IList<Paragraph> CenterRegion
        {
            get { return centerRegion; }
        }
    }
}
