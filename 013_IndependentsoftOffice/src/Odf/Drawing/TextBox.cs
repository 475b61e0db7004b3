/*
 * Holds the body of an ODF drawing text box as an ordered list of text-content items, together
 * with an optional chain target name, a corner radius and minimum and maximum sizes. The list is
 * filled either through the Add overloads or by the internal constructor, which parses a
 * draw:text-box element from an XmlReader and turns each recognised child element into its
 * matching object. ToString writes the same data back out as a draw:text-box element, with each
 * item's own XML nested inside in list order. GetContentElements flattens the item tree and
 * records this box as each direct item's parent, and Clone deep-copies the items and the Size
 * values.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Represents a text box in a text document.
    /// </summary>
    public class TextBox : FrameContentElement
    {
        /// <summary>
        /// Name of the next box in the chain, written out as draw:chain-next-name; null means the
        /// attribute is left out. When parsing, an attribute that is present but empty is still
        /// stored here as an empty string.
        /// </summary>
        private string chain;
        /// <summary>
        /// These five Size fields stay null unless set or parsed from a non-empty attribute, and
        /// null means ToString writes no attribute for them.
        /// </summary>
        private Size cornerRadius;
        private Size minHeight;
        private Size minWidth;
        private Size maxHeight;
        private Size maxWidth;
        /// <summary>
        /// Ordered item list that is serialised, cloned and flattened in this order; the Content
        /// property returns this same list, not a copy.
        /// </summary>
        private IList<ITextContent> content = new List<ITextContent>();

        /// <summary>
        /// Initializes a new instance of the TextBox class.
        /// </summary>
        public TextBox()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the draw:text-box start element, because Parse
        /// reads the attributes from the current node before it walks the children.
        /// </summary>
        internal TextBox(XmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Adds a tracked change to content of the text box.
        /// </summary>
        /// <param name="change">A change tracking container.</param>
        public void Add(Change change)
        {
            // The typed Add overloads all append to the same list, so items of different kinds
            // keep the order in which they were added.
            content.Add(change);
        }

        /// <summary>
        /// Adds a tracked change end.
        /// </summary>
        /// <param name="changeEnd">A tracked change end.</param>
        public void Add(ChangeEnd changeEnd)
        {
            content.Add(changeEnd);
        }

        /// <summary>
        /// Adds a tracked change start.
        /// </summary>
        /// <param name="changeStart">A tracked change start.</param>
        public void Add(ChangeStart changeStart)
        {
            content.Add(changeStart);
        }

        /// <summary>
        /// Adds a shape to content of the text box.
        /// </summary>
        /// <param name="shape">A shape.</param>
        public void Add(Shape shape)
        {
            content.Add(shape);
        }

        /// <summary>
        /// Adds an index to content of the text box.
        /// </summary>
        /// <param name="index">An index.</param>
        public void Add(IndexOfIllustrations index)
        {
            content.Add(index);
        }

        /// <summary>
        /// Adds a heading to content of the text box.
        /// </summary>
        /// <param name="heading">A heading.</param>
        public void Add(Heading heading)
        {
            content.Add(heading);
        }

        /// <summary>
        /// Adds a list to content of the text box.
        /// </summary>
        /// <param name="list">A list.</param>
        public void Add(List list)
        {
            content.Add(list);
        }

        /// <summary>
        /// Adds a paragraph to content of the text box.
        /// </summary>
        /// <param name="paragraph">A paragraph.</param>
        public void Add(Paragraph paragraph)
        {
            content.Add(paragraph);
        }

        /// <summary>
        /// Adds a section to content of the text box.
        /// </summary>
        /// <param name="section">A section.</param>
        public void Add(Section section)
        {
            content.Add(section);
        }

        /// <summary>
        /// Adds a soft page break to content of the text box.
        /// </summary>
        /// <param name="softPageBreak">A soft page break.</param>
        public void Add(SoftPageBreak softPageBreak)
        {
            content.Add(softPageBreak);
        }

        /// <summary>
        /// Adds a table to content of the text box.
        /// </summary>
        /// <param name="table">A table.</param>
        public void Add(Table table)
        {
            content.Add(table);
        }

        /// <summary>
        /// Adds a table of contents to content of the text box.
        /// </summary>
        /// <param name="toc">A table of contents.</param>
        public void Add(TableOfContents toc)
        {
            content.Add(toc);
        }

        /// <summary>
        /// Adds content of the text box.
        /// </summary>
        /// <param name="textContent">A text content element.</param>
        public void Add(ITextContent textContent)
        {
            // Accepts any text-content item, including the shape kinds that Parse adds and that
            // have no typed overload here.
            content.Add(textContent);
        }

        /// <summary>
        /// Reads the attributes first, while the reader is still on the text-box element, and then
        /// walks forward node by node. Each recognised child element is handed to its type's reader
        /// constructor, and the walk stops at this box's end tag. A short form like
        /// &lt;draw:text-box/&gt; ends on the first pass with an empty list.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            // Element and attribute matching compares both the local name and these namespace
            // URIs, so prefixes in the source document do not matter.
            string textNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            string drawNamespace = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
            string tableNamespace = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";
            string foNamespace = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";

            // GetAttribute returns null when the attribute is absent, which leaves the chain
            // unset.
            chain = reader.GetAttribute("chain-next-name", drawNamespace);

            // The size values are read as raw strings first so that missing or empty values can be
            // skipped below rather than handed to the Size constructor.
            string cornerRadiusValue = reader.GetAttribute("corner-radius", drawNamespace);
            string minHeightValue = reader.GetAttribute("min-height", foNamespace);
            string minWidthValue = reader.GetAttribute("min-width", foNamespace);
            string maxHeightValue = reader.GetAttribute("max-height", foNamespace);
            string maxWidthValue = reader.GetAttribute("max-width", foNamespace);

            // Only non-empty strings are parsed into a Size, so an attribute written as
            // corner-radius="" leaves the field null and it is not written back out.
            if (cornerRadiusValue != null && cornerRadiusValue.Length > 0)
            {
                cornerRadius = new Size(cornerRadiusValue);
            }

            if (minHeightValue != null && minHeightValue.Length > 0)
            {
                minHeight = new Size(minHeightValue);
            }

            if (minWidthValue != null && minWidthValue.Length > 0)
            {
                minWidth = new Size(minWidthValue);
            }

            if (maxHeightValue != null && maxHeightValue.Length > 0)
            {
                maxHeight = new Size(maxHeightValue);
            }

            if (maxWidthValue != null && maxWidthValue.Length > 0)
            {
                maxWidth = new Size(maxWidthValue);
            }

            // Each pass first checks whether the current node is a child to build, then whether it
            // is this box's closing tag, and only then advances. A child constructor may move the
            // reader, so the end test looks at wherever that child left it.
            while (true)
            {
                // An element whose name matches none of these branches is not built into an
                // object; the loop just reads past it, so elements nested inside it are still
                // visited and matched on later passes.
                if (reader.IsStartElement() && reader.LocalName == "p" && reader.NamespaceURI == textNamespace)
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.IsStartElement() && reader.LocalName == "h" && reader.NamespaceURI == textNamespace)
                {
                    Heading heading = new Heading(reader);
                    content.Add(heading);
                }
                else if (reader.IsStartElement() && reader.LocalName == "table" && reader.NamespaceURI == tableNamespace)
                {
                    Table table = new Table(reader);
                    content.Add(table);
                }
                else if (reader.IsStartElement() && reader.LocalName == "list" && reader.NamespaceURI == textNamespace)
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.IsStartElement() && reader.LocalName == "table-of-content" && reader.NamespaceURI == textNamespace)
                {
                    TableOfContents tableOfContents = new TableOfContents(reader);
                    content.Add(tableOfContents);
                }
                else if (reader.IsStartElement() && reader.LocalName == "illustration-index" && reader.NamespaceURI == textNamespace)
                {
                    IndexOfIllustrations illustrationIndex = new IndexOfIllustrations(reader);
                    content.Add(illustrationIndex);
                }
                else if (reader.IsStartElement() && reader.LocalName == "section" && reader.NamespaceURI == textNamespace)
                {
                    Section section = new Section(reader);
                    content.Add(section);
                }
                else if (reader.IsStartElement() && reader.LocalName == "soft-page-break" && reader.NamespaceURI == textNamespace)
                {
                    // A soft page break carries no data, so it is built without the reader and
                    // nothing is consumed for it.
                    SoftPageBreak sbreak = new SoftPageBreak();
                    content.Add(sbreak);
                }
                else if (reader.IsStartElement() && reader.LocalName == "frame" && reader.NamespaceURI == drawNamespace)
                {
                    Frame frame = new Frame(reader);
                    content.Add(frame);
                }
                else if (reader.IsStartElement() && reader.LocalName == "a" && reader.NamespaceURI == drawNamespace)
                {
                    HyperlinkFrame hyperlink = new HyperlinkFrame(reader);
                    content.Add(hyperlink);
                }
                else if (reader.IsStartElement() && reader.LocalName == "rect" && reader.NamespaceURI == drawNamespace)
                {
                    Rectangle rectangle = new Rectangle(reader);
                    content.Add(rectangle);
                }
                else if (reader.IsStartElement() && reader.LocalName == "line" && reader.NamespaceURI == drawNamespace)
                {
                    Line line = new Line(reader);
                    content.Add(line);
                }
                else if (reader.IsStartElement() && reader.LocalName == "polyline" && reader.NamespaceURI == drawNamespace)
                {
                    Polyline polyline = new Polyline(reader);
                    content.Add(polyline);
                }
                else if (reader.IsStartElement() && reader.LocalName == "polygon" && reader.NamespaceURI == drawNamespace)
                {
                    Polygon polygon = new Polygon(reader);
                    content.Add(polygon);
                }
                else if (reader.IsStartElement() && reader.LocalName == "regular-polygon" && reader.NamespaceURI == drawNamespace)
                {
                    RegularPolygon regularPolygon = new RegularPolygon(reader);
                    content.Add(regularPolygon);
                }
                else if (reader.IsStartElement() && reader.LocalName == "path" && reader.NamespaceURI == drawNamespace)
                {
                    Path path = new Path(reader);
                    content.Add(path);
                }
                else if (reader.IsStartElement() && reader.LocalName == "circle" && reader.NamespaceURI == drawNamespace)
                {
                    // The fully qualified name selects the drawing namespace's Circle type for
                    // this branch.
                    Independentsoft.Office.Odf.Drawing.Circle circle = new Independentsoft.Office.Odf.Drawing.Circle(reader);
                    content.Add(circle);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ellipse" && reader.NamespaceURI == drawNamespace)
                {
                    Ellipse ellipse = new Ellipse(reader);
                    content.Add(ellipse);
                }
                else if (reader.IsStartElement() && reader.LocalName == "connector" && reader.NamespaceURI == drawNamespace)
                {
                    Connector connector = new Connector(reader);
                    content.Add(connector);
                }
                else if (reader.IsStartElement() && reader.LocalName == "caption" && reader.NamespaceURI == drawNamespace)
                {
                    Caption caption = new Caption(reader);
                    content.Add(caption);
                }
                else if (reader.IsStartElement() && reader.LocalName == "measure" && reader.NamespaceURI == drawNamespace)
                {
                    Measure measure = new Measure(reader);
                    content.Add(measure);
                }
                else if (reader.IsStartElement() && reader.LocalName == "control" && reader.NamespaceURI == drawNamespace)
                {
                    Control control = new Control(reader);
                    content.Add(control);
                }
                else if (reader.IsStartElement() && reader.LocalName == "page-thumbnail" && reader.NamespaceURI == drawNamespace)
                {
                    PageThumbnail pageThumbnail = new PageThumbnail(reader);
                    content.Add(pageThumbnail);
                }
                else if (reader.IsStartElement() && reader.LocalName == "g" && reader.NamespaceURI == drawNamespace)
                {
                    Group group = new Group(reader);
                    content.Add(group);
                }
                else if (reader.IsStartElement() && reader.LocalName == "verbatim-text-content" && reader.NamespaceURI == drawNamespace)
                {
                    VerbatimContent verbatimContent = new VerbatimContent(reader);
                    content.Add(verbatimContent);
                }
                else if (reader.IsStartElement() && reader.LocalName == "change" && reader.NamespaceURI == textNamespace)
                {
                    Change change = new Change(reader);
                    content.Add(change);
                }
                else if (reader.IsStartElement() && reader.LocalName == "change-start" && reader.NamespaceURI == textNamespace)
                {
                    ChangeStart changeStart = new ChangeStart(reader);
                    content.Add(changeStart);
                }
                else if (reader.IsStartElement() && reader.LocalName == "change-end" && reader.NamespaceURI == textNamespace)
                {
                    ChangeEnd changeEnd = new ChangeEnd(reader);
                    content.Add(changeEnd);
                }

                // The loop ends either on the draw:text-box end tag or on an empty draw:text-box
                // element, which has no separate end tag. Without the empty-element test, a
                // short-form box would make the loop read on into the elements that follow it.
                if (reader.LocalName == "text-box" && reader.NamespaceURI == drawNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Moves to the next node in document order. Children are recognised only when the
                // reader lands on their start tag during this walk.
                reader.Read();
            }
        }

        /// <summary>
        /// Gets all the direct contents of the current element.
        /// </summary>
        /// <returns>A list of direct contents.</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // Builds a pre-order list in which each direct item is followed by everything its own
            // GetContentElements returns. For example, content [Paragraph A, Table B], where B
            // yields [Row R], gives [A, B, R]. The returned list is new on each call, but the
            // items in it are the live objects.
            IList<IContentElement> elements = new List<IContentElement>();

            // The foreach casts each stored item to IContentElement, so every item placed in the
            // list must also implement that interface.
            foreach (IContentElement element in content)
            {
                // The parent link is set only on direct items, and it is refreshed on every call;
                // deeper items are left to their own containers.
                element.SetParent(this);
                elements.Add(element);

                foreach (IContentElement innerElement in element.GetContentElements())
                {
                    elements.Add(innerElement);
                }
            }

            return elements;
        }

        /// <summary>
        /// Clones this instance
        /// </summary>
        /// <returns>A TextBox.</returns>
        public TextBox Clone()
        {
            // The copy gets its own item list and its own Size objects, so changes to the clone's
            // content or sizes do not reach this instance. The chain name is copied as a string
            // reference.
            TextBox textBox = new TextBox();
            textBox.chain = chain;

            foreach (ITextContent textContent in content)
            {
                // Each item is cloned through its own Clone, keeping the original order.
                textBox.content.Add(textContent.Clone());
            }

            // Null sizes are skipped so that an unset value stays unset in the copy instead of
            // causing a call on null.
            if (cornerRadius != null)
            {
                textBox.cornerRadius = cornerRadius.Clone();
            }

            if (maxHeight != null)
            {
                textBox.maxHeight = maxHeight.Clone();
            }

            if (maxWidth != null)
            {
                textBox.maxWidth = maxWidth.Clone();
            }

            if (minHeight != null)
            {
                textBox.minHeight = minHeight.Clone();
            }

            if (minWidth != null)
            {
                textBox.minWidth = minWidth.Clone();
            }

            return textBox;
        }

        /// <summary>
        /// Lets code that works with frame content in general obtain a full TextBox copy through
        /// the same deep clone.
        /// </summary>
        internal override FrameContentElement CloneContent()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the XML representation of this text box.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            // The attributes are gathered into one string, each with its own leading space, and
            // that string is placed inside the opening tag further down. With nothing set, the
            // result is the bare tag <draw:text-box>.
            string value = "";

            if (chain != null)
            {
                // Only the chain name goes through Util.Escape; the Size values are inserted
                // exactly as their ToString produces them.
                value = value + " draw:chain-next-name=\"" + Util.Escape(chain) + "\"";
            }

            if (minHeight != null)
            {
                // Attributes are always written in the order chain, min-height, min-width,
                // max-height, max-width, corner-radius, whatever order they had in the parsed
                // source.
                value = value + " fo:min-height=\"" + minHeight.ToString() + "\"";
            }

            if (minWidth != null)
            {
                value = value + " fo:min-width=\"" + minWidth.ToString() + "\"";
            }

            if (maxHeight != null)
            {
                value = value + " fo:max-height=\"" + maxHeight.ToString() + "\"";
            }

            if (maxWidth != null)
            {
                value = value + " fo:max-width=\"" + maxWidth.ToString() + "\"";
            }

            if (cornerRadius != null)
            {
                value = value + " draw:corner-radius=\"" + cornerRadius.ToString() + "\"";
            }

            // An explicit end tag is always written, so an empty box comes out as
            // <draw:text-box></draw:text-box>. For example, MinHeight set to a Size that prints as
            // 2cm, with no content, gives <draw:text-box fo:min-height="2cm"></draw:text-box>.
            string result = "<draw:text-box" + value + ">";

            int i = 0;

            for (i = 0; i < content.Count; i++)
            {
                // Each item supplies its own complete XML through ToString, and the items are
                // simply joined in list order with no separators.
                result += content[i].ToString();
            }

            result += "</draw:text-box>";

            return result;
        }

        /// <summary>
        /// Gets content of the text box.
        /// </summary>
        public IList<ITextContent> Content
        {
            // Returns the live list, so adding or removing through this property changes what
            // ToString, Clone and GetContentElements see.
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Gets or sets the name of the next chained element.
        /// </summary>
        public string Chain
        {
            get
            {
                return chain;
            }
            // Setting null removes draw:chain-next-name from the output, while an empty string
            // still writes the attribute with an empty value.
            set
            {
                chain = value;
            }
        }

        /// <summary>
        /// Gets or sets the radius of the corners of the rectangle.
        /// </summary>
        public Size CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            // Setting any of these Size properties to null removes the matching attribute from the
            // output and leaves the value unset in clones.
            set
            {
                cornerRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum height of the text box.
        /// </summary>
        public Size MinHeight
        {
            get
            {
                return minHeight;
            }
            set
            {
                minHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum width of the text box.
        /// </summary>
        public Size MinWidth
        {
            get
            {
                return minWidth;
            }
            set
            {
                minWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum height of the text box.
        /// </summary>
        public Size MaxHeight
        {
            get
            {
                return maxHeight;
            }
            set
            {
                maxHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum width of the text box.
        /// </summary>
        public Size MaxWidth
        {
            get
            {
                return maxWidth;
            }
            set
            {
                maxWidth = value;
            }
        }
    }
}
