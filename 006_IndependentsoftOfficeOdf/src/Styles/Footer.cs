/*
 * Models an element in the style namespace whose local name is held in startTag, footer by
 * default. Parse walks the element's children and sorts them three ways. Recognized text and table
 * blocks go into the content list, and text:p elements inside style:region-left, region-center and
 * region-right go into three region lists. Other elements are kept as raw XML strings read by
 * Util.ReadCurrentElementXml. ToString writes the element back in a fixed order: raw children,
 * content, then the left, center and right regions. GetContentElements flattens the content list
 * and sets each direct element's parent, and Clone deep-copies everything except the parent link.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class Footer : IContentElement
	{
		/// <summary>
		/// Nullable so that an absent style:display attribute stays absent on write. The public
		/// property reports absent as the default value true.
		/// </summary>
		private Boolean? display;
        /// <summary>
        /// Holds every recognized block child in document order; all Add overloads append here, so
        /// the order of Add calls is the output order.
        /// </summary>
        private IList<IHeaderFooterContent> content = new List<IHeaderFooterContent>();
        /// <summary>
        /// Region lists hold only paragraphs. They are written after content and are not returned
        /// by GetContentElements, so their paragraphs never get this object as parent.
        /// </summary>
        private IList<Paragraph> leftRegion = new List<Paragraph>();
        private IList<Paragraph> rightRegion = new List<Paragraph>();
        private IList<Paragraph> centerRegion = new List<Paragraph>();
        /// <summary>
        /// Raw XML strings of unrecognized children, written unchanged before content; an unknown
        /// element that followed a paragraph on input is therefore output ahead of it.
        /// </summary>
        private IList<String> verbatimChildren = new List<String>();
        private IContentElement parent = null;

        public Boolean Display
		{
            // Worked cases: null gives true, true gives true, and only false gives false. Setting
            // the property, even to true, makes style:display appear on output.
            get { return display != false; }
			set { display = value; }
		}

		public IList<IHeaderFooterContent> Content
		{
			get { return content; }
		}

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

        /// <summary>
        /// Local name of this element in the style namespace. Parse uses it to find its own end
        /// tag, and ToString uses it for both tags, so it must be set before Parse runs, as the
        /// reader constructor does.
        /// </summary>
        internal String startTag = "footer";

        public Footer()
        { 
        }

        internal Footer(InternalXmlReader reader, String startTag)
        {
            this.startTag = startTag;
            Parse(reader);
        }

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
        /// Accepts any header/footer content; the typed overloads above do the same append with a
        /// narrower parameter type.
        /// </summary>
        public void Add(IHeaderFooterContent footerContent)
        {
            content.Add(footerContent);
        }


        /// <summary>
        /// Starts on the element's own start tag. Each pass either hands the current child to its
        /// type's parsing constructor or, for a region, drains the region with an inner loop. It
        /// then checks for this element's end and reads one node further.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String elementName = startTag;
            String styleNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
            String textNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            String tableNamespace = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

            // The value is stored only when present and non-empty, so an empty attribute leaves
            // display null and it is omitted on write.
            String displayValue = reader.XmlReader.GetAttribute("display", styleNamespace);

            if (displayValue != null && displayValue.Length > 0)
            {
                display = Util.ParseBoolean(displayValue);
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    Paragraph p = new Paragraph(reader);
                    content.Add(p);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    Heading h = new Heading(reader);
                    content.Add(h);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    List l = new List(reader);
                    content.Add(l);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    TableOfContents tableOfContents = new TableOfContents(reader);
                    content.Add(tableOfContents);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    AlphabeticalIndex index = new AlphabeticalIndex(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bibliography" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    Bibliography bibliography = new Bibliography(reader);
                    content.Add(bibliography);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-index" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    TableIndex index = new TableIndex(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "user-index" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    UserIndex index = new UserIndex(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object-index" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    ObjectIndex index = new ObjectIndex(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    IndexOfIllustrations index = new IndexOfIllustrations(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    Section section = new Section(reader);
                    content.Add(section);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == tableNamespace)
                {
                    Table table = new Table(reader);
                    content.Add(table);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "region-left" && reader.XmlReader.NamespaceURI == styleNamespace)
                {
                    // Runs until the region's end tag, or stops at once for an empty region. Every
                    // text:p start tag met on the way is parsed into leftRegion, and other nodes
                    // are read past and dropped.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == textNamespace)
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            leftRegion.Add(paragraph);
                        }

                        if (reader.XmlReader.LocalName == "region-left" && reader.XmlReader.NamespaceURI == styleNamespace)
                        {
                            if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "region-right" && reader.XmlReader.NamespaceURI == styleNamespace)
                {
                    // Same draining as for region-left, collecting paragraphs into rightRegion.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == textNamespace)
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            rightRegion.Add(paragraph);
                        }

                        if (reader.XmlReader.LocalName == "region-right" && reader.XmlReader.NamespaceURI == styleNamespace)
                        {
                            if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "region-center" && reader.XmlReader.NamespaceURI == styleNamespace)
                {
                    // Same draining as for region-left, collecting paragraphs into centerRegion.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == textNamespace)
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            centerRegion.Add(paragraph);
                        }

                        if (reader.XmlReader.LocalName == "region-center" && reader.XmlReader.NamespaceURI == styleNamespace)
                        {
                            if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    Change change = new Change(reader);
                    content.Add(change);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-start" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    ChangeStart changeStart = new ChangeStart(reader);
                    content.Add(changeStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-end" && reader.XmlReader.NamespaceURI == textNamespace)
                {
                    ChangeEnd changeEnd = new ChangeEnd(reader);
                    content.Add(changeEnd);
                }
                else if (reader.XmlReader.IsStartElement())
                {
                    // Skips the element's own start tag, which is the current node on the first
                    // pass, so it is not captured as a child of itself.
                    if (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != styleNamespace)
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // Stops on this element's end tag, or on its start tag when it is empty; e.g.
                // <style:footer/> ends parsing on the first pass with every list empty.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == styleNamespace)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns each content element followed by whatever its own GetContentElements returns, so
        /// a container's descendants come right after it. Parent links are set only on direct
        /// content elements, as a side effect of every call. Region paragraphs and raw children are
        /// not included.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                element.SetParent(this);
                contentElements.Add(element);

                foreach (IContentElement childElement in element.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit implementation, reachable only through an IContentElement reference, as
        /// GetContentElements uses it on its children.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Paragraphs and content items are cloned one by one, and display is copied as the
        /// nullable field rather than through the property. Raw strings can be shared because
        /// strings are immutable. The parent link is not copied and stays null.
        /// </summary>
        public Footer Clone()
        {
            Footer footer = new Footer();

            foreach (Paragraph paragraph in centerRegion)
            {
                footer.centerRegion.Add(paragraph.Clone());
            }

            foreach (IHeaderFooterContent footerContent in content)
            {
                footer.content.Add(footerContent.Clone());
            }

            footer.display = display;

            foreach (Paragraph paragraph in leftRegion)
            {
                footer.leftRegion.Add(paragraph.Clone());
            }

            foreach (Paragraph paragraph in rightRegion)
            {
                footer.rightRegion.Add(paragraph.Clone());
            }

            footer.startTag = startTag;

            foreach (String element in verbatimChildren)
            {
                footer.verbatimChildren.Add(element);
            }

            return footer;
        }

        public override string ToString()
        {
            String attributeCollection = "";

            // Only a parsed or assigned value produces style:display; a fresh footer writes none.
            if (display != null)
            {
                attributeCollection = attributeCollection + " style:display=\"" + (display.Value ? "true" : "false") + "\"";
            }

            // Example: display false and one paragraph give <style:footer style:display="false">,
            // the paragraph's XML, then </style:footer>. An empty footer still writes a start tag
            // and an end tag.
            String contentCollection = "<style:" + startTag + attributeCollection + ">";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                contentCollection = contentCollection + verbatimChildren[i];
            }

            for (int i = 0; i < content.Count; i++)
            {
                contentCollection = contentCollection + content[i].ToString();
            }

            // Regions are written only when non-empty, and always in left, center, right order,
            // whatever order they had on input.
            if (leftRegion.Count > 0)
            {
                contentCollection = contentCollection + "<style:region-left>";

                for (int i = 0; i < leftRegion.Count; i++)
                {
                    contentCollection = contentCollection + leftRegion[i].ToString();
                }

                contentCollection = contentCollection + "</style:region-left>";
            }

            if (centerRegion.Count > 0)
            {
                contentCollection = contentCollection + "<style:region-center>";

                for (int i = 0; i < centerRegion.Count; i++)
                {
                    contentCollection = contentCollection + centerRegion[i].ToString();
                }

                contentCollection = contentCollection + "</style:region-center>";
            }

            if (rightRegion.Count > 0)
            {
                contentCollection = contentCollection + "<style:region-right>";

                for (int i = 0; i < rightRegion.Count; i++)
                {
                    contentCollection = contentCollection + rightRegion[i].ToString();
                }

                contentCollection = contentCollection + "</style:region-right>";
            }

            contentCollection = contentCollection + "</style:" + startTag + ">";

            return contentCollection;
        }

    }
}
