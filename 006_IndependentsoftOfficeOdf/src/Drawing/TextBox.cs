/*
 * Models an OpenDocument draw:text-box, the text container held inside a frame. Parse reads the
 * chain name and size-limit attributes, then walks every node up to the closing tag. Whenever it
 * meets one of a fixed set of text, index, table, change-tracking or drawing elements, it builds
 * the matching object and appends it to one content list. Unlike the shapes, it keeps no raw copy
 * of elements it does not recognise. ToString writes the attributes and serialised content back
 * out. Clone deep-copies the content and sizes. GetContentElements flattens the content and makes
 * the text box the parent of each direct child.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Derives from FrameContentElement, so a frame can hold it and clone it through
    /// CloneFrameContentElement.
    /// </summary>
    public class TextBox : FrameContentElement
    {
        /// <summary>
        /// Name taken from draw:chain-next-name and written back under that attribute; stored as a
        /// plain, unchecked string.
        /// </summary>
        private string chain;
        /// <summary>
        /// The corner radius and the four min/max limits are Size values; null means the attribute
        /// was absent and is left out on output.
        /// </summary>
        private Size cornerRadius;
        private Size minHeight;
        private Size minWidth;
        private Size maxHeight;
        private Size maxWidth;

        /// <summary>
        /// Single ordered list holding every kind of child, which keeps document order for
        /// ToString.
        /// </summary>
        private IList<ITextContent> content = new List<ITextContent>();

        public TextBox()
        {
            
        }

        /// <summary>
        /// Parse reads attributes from the reader's current node, so the reader must be on the
        /// draw:text-box start tag.
        /// </summary>
        internal TextBox(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Live list; changes made through it are reflected directly in output and flattening.
        /// </summary>
        public IList<ITextContent> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Maps to draw:chain-next-name; the value is escaped on output.
        /// </summary>
        public string Chain
        {
            get
            {
                return chain;
            }
            set
            {
                chain = value;
            }
        }

        public Size CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; }
        }
        public Size MinHeight
        {
            get { return minHeight; }
            set { minHeight = value; }
        }
        public Size MinWidth
        {
            get { return minWidth; }
            set { minWidth = value; }
        }
        public Size MaxHeight
        {
            get { return maxHeight; }
            set { maxHeight = value; }
        }
        public Size MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = value; }
        }

        /// <summary>
        /// Every Add overload appends to the same content list; the typed overloads only restrict
        /// what a caller can pass in.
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

        public void Add(Shape shape)
        {
            content.Add(shape);
        }

        public void Add(IndexOfIllustrations index)
        {
            content.Add(index);
        }

        public void Add(Heading heading)
        {
            content.Add(heading);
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

        public void Add(SoftPageBreak softPageBreak)
        {
            content.Add(softPageBreak);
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
        /// General overload accepting any ITextContent, including types without a dedicated
        /// overload.
        /// </summary>
        public void Add(ITextContent textContent)
        {
            content.Add(textContent);
        }

        /// <summary>
        /// Reads the attributes, then advances one node at a time until the text box's end tag or a
        /// self-closing start tag. Each recognised element is dispatched by local name and
        /// namespace to its constructor, and the result is appended to content.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName    = "text-box";
            string elementNsUri   = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";

            // The chain attribute is stored as read; null when absent.
            chain     = reader.XmlReader.GetAttribute("chain-next-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            // Size attributes are read as strings first, and a Size is built only when the text is
            // present and non-empty.
            string cornerRadiusValue = reader.XmlReader.GetAttribute("corner-radius", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            // The four size limits come from the XSL-FO-compatible namespace and are written back
            // with the fo prefix.
            string minHeightValue = reader.XmlReader.GetAttribute("min-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string minWidthValue = reader.XmlReader.GetAttribute("min-width", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string maxHeightValue = reader.XmlReader.GetAttribute("max-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            string maxWidthValue = reader.XmlReader.GetAttribute("max-width", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");

            if (cornerRadiusValue != null && cornerRadiusValue.Length > 0)
            {
                cornerRadius = new Size(cornerRadiusValue);
            }
            if (minHeightValue  != null && minHeightValue.Length > 0)
            {
                minHeight = new Size(minHeightValue);
            }
            if (minWidthValue  != null && minWidthValue.Length > 0)
            {
                minWidth = new Size(minWidthValue);
            }
            if (maxHeightValue  != null && maxHeightValue.Length > 0)
            {
                maxHeight = new Size(maxHeightValue);
            }
            if (maxWidthValue  != null && maxWidthValue.Length > 0)
            {
                maxWidth = new Size(maxWidthValue);
            }

            // On the first pass the current node is the draw:text-box start tag, which matches no
            // branch. If it is self-closing, the break test below ends the walk at once with
            // content empty.
            while (true)
            {
                // Because the loop reads every node in turn, a recognised element is also
                // collected when it sits inside an element with no branch here, not only when it
                // is a direct child.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // The Paragraph constructor receives the reader on the text:p start tag; the
                    // Read at the bottom then moves one node on from wherever that constructor
                    // left it.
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
                    TableOfContents contents = new TableOfContents(reader);
                    content.Add(contents);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    AlphabeticalIndex alphabeticalIndex = new AlphabeticalIndex(reader);
                    content.Add(alphabeticalIndex);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bibliography" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Bibliography bibliography = new Bibliography(reader);
                    content.Add(bibliography);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TableIndex tableIndex = new TableIndex(reader);
                    content.Add(tableIndex);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "user-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    UserIndex userIndex = new UserIndex(reader);
                    content.Add(userIndex);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ObjectIndex objectIndex = new ObjectIndex(reader);
                    content.Add(objectIndex);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    IndexOfIllustrations illustrationIndex = new IndexOfIllustrations(reader);
                    content.Add(illustrationIndex);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Section section = new Section(reader);
                    content.Add(section);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "soft-page-break" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Built without the reader, so no attributes or children of
                    // text:soft-page-break are read; the loop's Read simply moves past it.
                    SoftPageBreak softPageBreak = new SoftPageBreak();
                    content.Add(softPageBreak);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Frame frame = new Frame(reader);
                    content.Add(frame);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "a" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    HyperlinkFrame hyperlinkFrame = new HyperlinkFrame(reader);
                    content.Add(hyperlinkFrame);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Rectangle rectangle = new Rectangle(reader);
                    content.Add(rectangle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Line line = new Line(reader);
                    content.Add(line);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Polyline polyline = new Polyline(reader);
                    content.Add(polyline);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Polygon polygon = new Polygon(reader);
                    content.Add(polygon);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "regular-polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    RegularPolygon regularPolygon = new RegularPolygon(reader);
                    content.Add(regularPolygon);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Path path = new Path(reader);
                    content.Add(path);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "circle" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Circle circle = new Circle(reader);
                    content.Add(circle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ellipse" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Ellipse ellipse = new Ellipse(reader);
                    content.Add(ellipse);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "connector" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Connector connector = new Connector(reader);
                    content.Add(connector);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "caption" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Caption caption = new Caption(reader);
                    content.Add(caption);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "measure" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Measure measure = new Measure(reader);
                    content.Add(measure);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Control control = new Control(reader);
                    content.Add(control);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "page-thumbnail" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    PageThumbnail pageThumbnail = new PageThumbnail(reader);
                    content.Add(pageThumbnail);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "g" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Group group = new Group(reader);
                    content.Add(group);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custom-shape" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    CustomShape customShape = new CustomShape(reader);
                    content.Add(customShape);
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
                
                // Stops on </draw:text-box>, or on the first pass if the start tag was
                // self-closing.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNsUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // The only place the walk advances; without it the loop would keep looking at the
                // same node.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Depth-first flattening: each direct item is followed by its own descendants. For content
        /// [H1, T1], where T1 yields [R1, C1], the result is [H1, T1, R1, C1].
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            // The foreach casts each ITextContent to IContentElement, so an item that does not
            // implement that interface throws InvalidCastException.
            foreach (IContentElement element in content)
            {
                // Only direct children are made children of this text box; deeper items get their
                // parent from their own containers.
                element.SetParent(this);
                contentElements.Add(element);

                foreach (IContentElement childElement in element.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Builds a new text box with the same chain name, cloned content items and cloned non-null
        /// sizes; null sizes stay null.
        /// </summary>
        public TextBox Clone()
        {
            TextBox textBox = new TextBox();
            textBox.chain = this.chain;
            
            // Items are cloned through ITextContent.Clone, so shapes, for example, return their
            // subclass copy through CloneShape.
            foreach (ITextContent element in content)
            {
                textBox.content.Add(element.Clone());
            }

            if (this.cornerRadius != null)
            {
                textBox.cornerRadius = this.cornerRadius.Clone();
            }
            if (this.maxHeight != null)
            {
                textBox.maxHeight = this.maxHeight.Clone();
            }
            if (this.maxWidth != null)
            {
                textBox.maxWidth = this.maxWidth.Clone();
            }
            if (this.minHeight != null)
            {
                textBox.minHeight = this.minHeight.Clone();
            }
            if (this.minWidth != null)
            {
                textBox.minWidth = this.minWidth.Clone();
            }

            return textBox;
        }

        /// <summary>
        /// Lets frame code clone the text box without knowing its concrete type.
        /// </summary>
        internal override FrameContentElement CloneFrameContentElement()
        {
            return Clone();
        }

        /// <summary>
        /// Writes attributes in a fixed order: chain, min-height, min-width, max-height, max-width,
        /// corner-radius. Then it appends each content item's own serialisation in list order.
        /// </summary>
        public override string ToString()
        {
            string attributesAndNSDeclarations = "";

            //chain
            if (chain != null)
            {
                // Only the chain name is escaped; the Size values are written through their own
                // ToString.
                attributesAndNSDeclarations += (" draw:chain-next-name=\"" + Util.EncodeEscapeCharacters(chain) + "\"");
            }

            if (minHeight != null)
            {
                attributesAndNSDeclarations += (" fo:min-height=\"" + minHeight.ToString() + "\"");
            }

            if (minWidth != null)
            {
                attributesAndNSDeclarations += (" fo:min-width=\"" + minWidth.ToString() + "\"");
            }

            if (maxHeight != null)
            {
                attributesAndNSDeclarations += (" fo:max-height=\"" + maxHeight.ToString() + "\"");
            }

            if (maxWidth != null)
            {
                attributesAndNSDeclarations += (" fo:max-width=\"" + maxWidth.ToString() + "\"");
            }

            if (cornerRadius != null)
            {
                attributesAndNSDeclarations += (" draw:corner-radius=\"" + cornerRadius.ToString() + "\"");
            }

            // Always uses an explicit end tag, even when content is empty.
            string element = "<draw:text-box" + attributesAndNSDeclarations + ">";
         
            for (int i = 0; i < content.Count; i++)
            {
                element += content[i].ToString();
            }
            
            // The closing tag matches the draw:text-box start tag written above.
            element += "</draw:text-box>";

            return element;
        }
    }
}
