using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Represents a odf footer element.
    /// </summary>
    public class Footer : IContentElement
    {
        private bool display = true;
        private IContentElement parent;

        private IList<IHeaderFooterContent> content = new List<IHeaderFooterContent>();
        private IList<Paragraph> leftRegion = new List<Paragraph>();
        private IList<Paragraph> rightRegion = new List<Paragraph>();
        private IList<Paragraph> centerRegion = new List<Paragraph>();
        internal string name = "footer";

        /// <summary>
        /// Initializes a new instance of the Footer class.
        /// </summary>
        public Footer()
        {
        }

        /// <summary>
        /// The end tag names the element being read, so one class can parse either a footer or a
        /// footer-left element; name is also written back out by ToString, so the same tag
        /// round-trips.
        /// </summary>
        internal Footer(OdfReader reader, string endTag)
        {
            name = endTag;
            Parse(reader);
        }

        /// <summary>
        /// Adds a change.
        /// </summary>
        /// <param name="change">A change data.</param>
        public void Add(Change change)
        {
            content.Add(change);
        }

        /// <summary>
        /// Adds a change end.
        /// </summary>
        /// <param name="changeEnd">A change end data.</param>
        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

        /// <summary>
        /// Adds a change start.
        /// </summary>
        /// <param name="changeStart">A change start data.</param>
        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

        /// <summary>
        /// Adds a heading.
        /// </summary>
        /// <param name="heading">A heading data.</param>
        public void Add(Heading heading)
        {
            content.Add(heading);
        }

        /// <summary>
        /// Adds an index of illustrations.
        /// </summary>
        /// <param name="index">A odf index of illustrations.</param>
        public void Add(IndexOfIllustrations index)
        {
            content.Add(index);
        }

        /// <summary>
        /// Adds a list.
        /// </summary>
        /// <param name="list">A odf list.</param>
        public void Add(List list)
        {
            content.Add(list);
        }

        /// <summary>
        /// Adds a paragraph.
        /// </summary>
        /// <param name="paragraph">A odf paragraph.</param>
        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        /// <summary>
        /// Adds a section.
        /// </summary>
        /// <param name="section">A odf section data.</param>
        public void Add(Section section)
        {
            content.Add(section);
        }

        /// <summary>
        /// Adds a table.
        /// </summary>
        /// <param name="table">A odf table.</param>
        public void Add(Table table)
        {
            content.Add(table);
        }

        /// <summary>
        /// Adds a table of content.
        /// </summary>
        /// <param name="toc">A odf table of content.</param>
        public void Add(TableOfContents toc)
        {
            content.Add(toc);
        }

        /// <summary>
        /// Adds a header or footer content.
        /// </summary>
        /// <param name="footerContent">A odf header or footer content.</param>
        public void Add(IHeaderFooterContent footerContent)
        {
            content.Add(footerContent);
        }

        /// <summary>
        /// Reads from the reader's current position up to the matching end of the start element, so
        /// the reader must sit on the footer element when this is called. Children are matched by
        /// local name and namespace, and unknown elements are skipped without error.
        /// </summary>
        private void Parse(OdfReader reader)
        {
            string startTag = name;
            string namespaceURI = OdfNamespace.Style;

            // Display is only changed when the attribute is present and non-empty. Otherwise it
            // keeps the default true, which ToString then leaves out of the output.
            string attribute = reader.XmlReader.GetAttribute("display", OdfNamespace.Style);
            if (attribute != null && attribute.Length > 0)
            {
                display = OdfConverter.ToBoolean(attribute);
            }

            do
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    Heading heading = new Heading(reader);
                    content.Add(heading);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    TableOfContents toc = new TableOfContents(reader);
                    content.Add(toc);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    IndexOfIllustrations index = new IndexOfIllustrations(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    Section section = new Section(reader);
                    content.Add(section);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == OdfNamespace.Table)
                {
                    Table table = new Table(reader);
                    content.Add(table);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "region-left" && reader.XmlReader.NamespaceURI == OdfNamespace.Style)
                {
                    // Each region loop consumes the reader up to the region's own end tag, so
                    // paragraphs inside a region go only to that region's list and never to
                    // content. Only text:p children are kept; any other child of a region is
                    // dropped.
                    do
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            leftRegion.Add(paragraph);
                        }

                        // The IsEmptyElement test covers a self-closing region element, which has
                        // no end tag to wait for; without it the loop would read on into the
                        // footer's following siblings.
                        if (reader.XmlReader.LocalName == "region-left" && reader.XmlReader.NamespaceURI == OdfNamespace.Style && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }
                    }
                    while (reader.XmlReader.Read());
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "region-right" && reader.XmlReader.NamespaceURI == OdfNamespace.Style)
                {
                    do
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            rightRegion.Add(paragraph);
                        }

                        if (reader.XmlReader.LocalName == "region-right" && reader.XmlReader.NamespaceURI == OdfNamespace.Style && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }
                    }
                    while (reader.XmlReader.Read());
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "region-center" && reader.XmlReader.NamespaceURI == OdfNamespace.Style)
                {
                    do
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            centerRegion.Add(paragraph);
                        }

                        if (reader.XmlReader.LocalName == "region-center" && reader.XmlReader.NamespaceURI == OdfNamespace.Style && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }
                    }
                    while (reader.XmlReader.Read());
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    Change change = new Change(reader);
                    content.Add(change);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-start" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    ChangeStart changeStart = new ChangeStart(reader);
                    content.Add(changeStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-end" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    ChangeEnd changeEnd = new ChangeEnd(reader);
                    content.Add(changeEnd);
                }

                // This test runs after every branch, so it also sees the node that a child parser
                // left the reader on. Breaking here leaves the reader on the footer's own end tag,
                // or on the footer element when it is self-closing.
                if (reader.XmlReader.LocalName == startTag && reader.XmlReader.NamespaceURI == namespaceURI && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
            }
            while (reader.XmlReader.Read());
        }

        /// <summary>
        /// Returns all content element.
        /// </summary>
        /// <returns>All content element.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // The result is flat and depth-first. Each direct item is followed by all of its
            // descendants, so for two paragraphs holding three spans each there are eight entries.
            // Region paragraphs are not included.
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (IHeaderFooterContent element in content)
            {
                // The parent is set here rather than in Add, so items added through Content or Add
                // only get this footer as parent once this method has been called.
                element.SetParent(this);
                elements.Add(element);

                foreach (IContentElement childElement in element.GetContentElements())
                {
                    elements.Add(childElement);
                }
            }

            return elements;
        }


        /// <summary>
        /// Returns the content element parent.
        /// </summary>
        /// <returns>The content element parent.</returns>
        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Sets the content element parent.
        /// </summary>
        /// <param name="parent">The content element parent.</param>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Returns a copy of this Footer instance.
        /// </summary>
        /// <returns>A copy of this Footer instance.</returns>
        public Footer Clone()
        {
            // Every list is filled with clones of its items, so changes to the copy never reach
            // the original's paragraphs or content. The parent is not copied and stays null.
            Footer clone = new Footer();

            foreach (Paragraph paragraph in centerRegion)
            {
                clone.centerRegion.Add(paragraph.Clone());
            }

            foreach (IHeaderFooterContent headerFooterContent in content)
            {
                clone.content.Add(headerFooterContent.Clone());
            }

            clone.display = display;

            foreach (Paragraph paragraph in leftRegion)
            {
                clone.leftRegion.Add(paragraph.Clone());
            }

            foreach (Paragraph paragraph in rightRegion)
            {
                clone.rightRegion.Add(paragraph.Clone());
            }

            // Copying the name keeps a clone of a footer-left element writing footer-left rather
            // than the default footer.
            clone.name = name;

            return clone;
        }

        /// <summary>
        /// Returns the XML representation of the current odf footer.
        /// </summary>
        /// <returns>The XML representation of the current odf footer.</returns>
        public override string ToString()
        {
            // Display is written only when it is false, since true is the value used on read when
            // the attribute is absent.
            string attributes = "";

            if (!display)
            {
                attributes += " style:display=\"false\"";
            }

            // Output order is always content, then left, then center, then right, whatever order
            // the regions had in the source. A region with no paragraphs is left out entirely
            // instead of being written as an empty element.
            string output = "<style:" + name + attributes + ">";

            for (int i = 0; i < content.Count; i++)
            {
                output += content[i].ToString();
            }

            if (leftRegion.Count > 0)
            {
                output += "<style:region-left>";

                for (int i = 0; i < leftRegion.Count; i++)
                {
                    output += leftRegion[i].ToString();
                }

                output += "</style:region-left>";
            }

            if (centerRegion.Count > 0)
            {
                output += "<style:region-center>";

                for (int i = 0; i < centerRegion.Count; i++)
                {
                    output += centerRegion[i].ToString();
                }

                output += "</style:region-center>";
            }

            if (rightRegion.Count > 0)
            {
                output += "<style:region-right>";

                for (int i = 0; i < rightRegion.Count; i++)
                {
                    output += rightRegion[i].ToString();
                }

                output += "</style:region-right>";
            }

            output += "</style:" + name + ">";

            return output;
        }

        /// <summary>
        /// Gets or sets the value that specifies the display state of the header or footer.
        /// </summary>
        public bool Display
        {
            get { return display; }
            set { display = value; }
        }

        /// <summary>
        /// Gets the content that appears in the header or footer.
        /// </summary>
        public IList<IHeaderFooterContent> Content
        {
            // The live list is returned, so callers can add or remove items directly without using
            // the Add overloads.
            get { return content; }
        }

        /// <summary>
        /// Gets the content that appears in the left region of the header or footer.
        /// </summary>
        public IList<Paragraph> LeftRegion
        {
            get { return leftRegion; }
        }

        /// <summary>
        /// Gets the content that appears in the right region of the header or footer.
        /// </summary>
        public IList<Paragraph> RightRegion
        {
            get { return rightRegion; }
        }

        /// <summary>
        /// Gets the content that appears in the center region of the header or footer.
        /// </summary>
        public IList<Paragraph> CenterRegion
        {
            get { return centerRegion; }
        }
    }
}
