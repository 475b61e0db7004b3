using Independentsoft.Office.Odf;
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
	/// <summary>
	/// Represents header.
	/// </summary>
    public class Header: IContentElement
    {
        /// <summary>
        /// A null value means the display attribute was absent. It is then left out on output
        /// rather than written as false.
        /// </summary>
        private bool? display;
        private IContentElement parent;
        private IList<String> verbatimChildren = new List<String>();
        private IList<IHeaderFooterContent> content = new List<IHeaderFooterContent>();
        /// <summary>
        /// The region lists hold only paragraphs, and each region is written only when it has at
        /// least one.
        /// </summary>
        private IList<Paragraph> leftRegion = new List<Paragraph>();
        private IList<Paragraph> rightRegion = new List<Paragraph>();
        private IList<Paragraph> centerRegion = new List<Paragraph>();

        /// <summary>
        /// This tag name decides both the closing element Parse stops at and the element name
        /// ToString writes.
        /// </summary>
        internal String startTag = "header";

        /// <summary>
        /// Initializes a new instance of the <see cref="Header"></see> class.
        /// </summary>
        public Header()
        {
        }

        /// <summary>
        /// The caller passes the element name, so one class can read any style-namespace element
        /// with this structure. The reader must be on that element.
        /// </summary>
        internal Header(InternalXmlReader reader, string startTag)
        {
            this.startTag = startTag;
            Parse(reader);
        }

        /// <summary>
        /// Adds an instance of the <see cref="Change"></see> class.
        /// </summary>
        /// <param name="change">The <see cref="Change"></see> object to add.</param>
        public void Add(Change change)
        {
            content.Add(change);
        }

        /// <summary>
        /// Adds an instance of the <see cref="ChangeEnd"></see> class.
        /// </summary>
        /// <param name="changeEnd">The <see cref="ChangeEnd"></see> object to add.</param>
        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

        /// <summary>
        /// Adds an instance of the <see cref="ChangeStart"></see> class.
        /// </summary>
        /// <param name="changeStart">The <see cref="ChangeStart"></see> object to add.</param>
        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

        /// <summary>
        /// Adds an instance of the <see cref="Heading"></see> class.
        /// </summary>
        /// <param name="heading">The <see cref="Heading"></see> object to add.</param>
        public void Add(Heading heading)
        {
            content.Add(heading);
        }

        /// <summary>
        /// Adds an instance of the <see cref="IndexOfIllustrations"></see> class.
        /// </summary>
        /// <param name="index">The <see cref="IndexOfIllustrations"></see> object to add.</param>
        public void Add(IndexOfIllustrations index)
        {
            content.Add(index);
        }

        /// <summary>
        /// Adds an instance of the <see cref="List"></see> class.
        /// </summary>
        /// <param name="list">The <see cref="List"></see> object to add.</param>
        public void Add(List list)
        {
            content.Add(list);
        }

        /// <summary>
        /// Adds an instance of the <see cref="Paragraph"></see> class.
        /// </summary>
        /// <param name="paragraph">The <see cref="Paragraph"></see> object to add.</param>
        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        /// <summary>
        /// Adds an instance of the <see cref="Section"></see> class.
        /// </summary>
        /// <param name="section">The <see cref="Section"></see> object to add.</param>
        public void Add(Section section)
        {
            content.Add(section);
        }

        /// <summary>
        /// Adds an instance of the <see cref="Table"></see> class.
        /// </summary>
        /// <param name="table">The <see cref="Table"></see> object to add.</param>
        public void Add(Table table)
        {
            content.Add(table);
        }

        /// <summary>
        /// Adds an instance of the <see cref="TableOfContents"></see> class.
        /// </summary>
        /// <param name="toc">The <see cref="TableOfContents"></see> object to add.</param>
        public void Add(TableOfContents toc)
        {
            content.Add(toc);
        }

        /// <summary>
        /// Adds an instance of the <see cref="IHeaderFooterContent"></see> interface.
        /// </summary>
        /// <param name="headerContent">The <see cref="IHeaderFooterContent"></see> object to add.</param>
        public void Add(IHeaderFooterContent headerContent)
        {
            content.Add(headerContent);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = startTag;
            string endNamespaceURI = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            string attValue = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
 

            // A missing or empty display attribute leaves display null, so the round trip does not
            // add the attribute.
            if (attValue != null && attValue.Length > 0)
            {
                display = Util.ParseBoolean(attValue);
            }

            // The loop reads child elements in order until the closing tag named by startTag.
            // Block content goes to content, region paragraphs go to the region lists, and
            // anything else is stored verbatim.
            while (true)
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
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TableOfContents toc = new TableOfContents(reader);
                    content.Add(toc);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    AlphabeticalIndex index = new AlphabeticalIndex(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bibliography" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Bibliography bibliography = new Bibliography(reader);
                    content.Add(bibliography);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TableIndex index = new TableIndex(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "user-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    UserIndex index = new UserIndex(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ObjectIndex index = new ObjectIndex(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    IndexOfIllustrations index = new IndexOfIllustrations(reader);
                    content.Add(index);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Section section = new Section(reader);
                    content.Add(section);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    Table table = new Table(reader);
                    content.Add(table);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "region-left" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Only text:p children of a region are collected. Other children inside the
                    // region are stepped over and are neither parsed nor stored.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            leftRegion.Add(paragraph);
                        }

                        // The region loop stops on the region's closing tag, or at once if the
                        // region element is self-closing. It then returns to the outer loop
                        // without reading the closing tag again as content.
                        if (reader.XmlReader.LocalName == "region-left" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "region-right" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            rightRegion.Add(paragraph);
                        }

                        if (reader.XmlReader.LocalName == "region-right" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "region-center" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                        {
                            Paragraph paragraph = new Paragraph(reader);
                            centerRegion.Add(paragraph);
                        }

                        if (reader.XmlReader.LocalName == "region-center" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Change change = new Change(reader);
                    content.Add(change);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-start" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ChangeStart changeStart = new ChangeStart(reader);
                    content.Add(changeStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-end" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ChangeEnd changeEnd = new ChangeEnd(reader);
                    content.Add(changeEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // The header element itself is also a start element on the first pass, so it
                    // is excluded to stop it being stored as its own child.
                    if (!(reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == endNamespaceURI))
                    {
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // The check is on the start tag's name in the style namespace. A header element
                // passed in from another namespace would never match it.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == endNamespaceURI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
                {
                    break;
                }

                reader.XmlReader.Read();

            }

        }

        /// <summary>
        /// Gets the child content elements.
        /// </summary>
        /// <returns>The list of content elements that children element can have.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // The list is built depth-first. Each direct child is followed at once by all of its
            // own descendants.
            IList<IContentElement> content = new List<IContentElement>();

            foreach (IContentElement element in this.content)
            {
                // Only direct children get this header as their parent. Deeper elements are
                // expected to set their own parents in their own GetContentElements.
                element.SetParent(this);
                content.Add(element);

                foreach (IContentElement element2 in element.GetContentElements())
                {
                    content.Add(element2);
                }
            }

            return content;
        }

        /// <summary>
        /// Gets the parent content element.
        /// </summary>
        /// <returns>Parent content element</returns>
        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Makes a copy of the current object.
        /// </summary>
        /// <returns>
        /// A copy of the current object.
        /// </returns>
        public Header Clone()
        {
            // The parent is not copied, so a clone has no parent until GetContentElements is
            // called on its container.
            Header clone = new Header();

            foreach (Paragraph paragraph in this.centerRegion)
            {
                clone.centerRegion.Add(paragraph.Clone());
            }

            foreach (IHeaderFooterContent element in this.content)
            {
                clone.content.Add(element.Clone());
            }

            clone.display = this.display;

            foreach (Paragraph paragraph in this.leftRegion)
            {
                clone.leftRegion.Add(paragraph.Clone());
            }

            foreach (Paragraph paragraph in this.rightRegion)
            {
                clone.rightRegion.Add(paragraph.Clone());
            }

            // The tag name is copied so that a clone writes back under the same element name it
            // was read from.
            clone.startTag = this.startTag;

            foreach (String element in this.verbatimChildren)
            {
                // Verbatim XML strings are immutable, so sharing them between copies is enough.
                clone.verbatimChildren.Add(element);
            }

            return clone;
        }

        /// <summary>
        /// Converts the value of the current object to its equivalent string representation.
        /// </summary>
        /// <returns>
        /// A string representation of the current object.
        /// </returns>
        public override String ToString()
        {
            String xml = "";

            if (display != null)
            {
                xml += " style:display=\"" + (display.Value  ? "true" : "false") + "\"";
            }

            // Output order is verbatim children, then content, then the left, center and right
            // regions. A file read with regions before content is written back in this order.
            String header = "<style:" + startTag + xml + ">";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                header += verbatimChildren[i];
            }

            for (int i = 0; i < content.Count; i++)
            {
                header += content[i].ToString();
            }

            // An empty region is left out entirely rather than written as an empty element.
            if (leftRegion.Count > 0)
            {
                header += "<style:region-left>";

                for (int i = 0; i < leftRegion.Count; i++)
                {
                    header += leftRegion[i].ToString();
                }

                header += "</style:region-left>";
            }

            if (centerRegion.Count > 0)
            {
                header += "<style:region-center>";

                for (int i = 0; i < centerRegion.Count; i++)
                {
                    header += centerRegion[i].ToString();
                }

                header += "</style:region-center>";
            }

            if (rightRegion.Count > 0)
            {
                header += "<style:region-right>";

                for (int i = 0; i < rightRegion.Count; i++)
                {
                    header += rightRegion[i].ToString();
                }

                header += "</style:region-right>";
            }

            header += "</style:" + startTag + ">";

            return header;
        }

        /// <summary>
        /// If the value of this attribute is "false" the header is not visible. If the header is not visible the header content is not shown in the document and no additional content is created.
        /// <para />
        /// If the "style:page-layout" element has this attribute, its value is used as the default for all styles that use that page layout.
        /// <para />
        /// The default value for this attribute is "true".
        /// </summary>
        public bool Display
        {
            get
            {
                // When the attribute was never set, this returns the default value true, and the
                // attribute is then omitted from the output.
                return display != false;
            }
            set
            {
                // Setting the property always makes the attribute appear in the output, even when
                // the value is true.
                display = value;
            }
        }

        /// <summary>
        /// Gets header content.
        /// </summary>
        public IList<IHeaderFooterContent> Content
        {
            // The live list is returned, so items added here are written out. Their parent is set
            // only when GetContentElements runs.
            get { return content; }
        }

        /// <summary>
        /// Returns the content displayed in the left part of the header or footer. The alignment for all paragraphs in this region is left.
        /// </summary>
        public IList<Paragraph> LeftRegion
        {
            get { return leftRegion; }
        }

        /// <summary>
        /// Returns the content displayed in the right part of the header or footer. The alignment for all paragraphs in this region is right.
        /// </summary>
        public IList<Paragraph> RightRegion
        {
            get { return rightRegion; }
        }

        /// <summary>
        /// Returns the content displayed in the center part of the header or footer. The alignment for all paragraphs in this region is centered.
        /// </summary>
        public IList<Paragraph> CenterRegion
        {
            get { return centerRegion; }
        }

    }
}
