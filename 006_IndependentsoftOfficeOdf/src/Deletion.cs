/*
 * Represents a tracked-change deletion region of an OpenDocument text document: one change-info
 * record plus the removed content, such as paragraphs, headings, lists, tables, sections, indexes
 * and drawing shapes. Content comes in through the Add overloads, which all append to one ordered
 * list, or through the internal constructor, which walks the XML reader until the end of the
 * text:deletion element. GetContentElements flattens the tree for callers and, as a side effect,
 * sets each direct child's parent link to this object. Clone copies the change info and each item
 * through their own Clone methods. ToString writes the region back out as a text:deletion XML
 * fragment.
 */
using Independentsoft.Office.Odf.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class Deletion : IChangedRegionContent, IContentElement
    {
        /// <summary>
        /// Metadata of the deletion. It is null when none was parsed or set, and then ToString and
        /// GetContentElements leave it out.
        /// </summary>
        private ChangeInfo                 changeInfo;
        /// <summary>
        /// Removed content in document order. This same list is handed out by the Content property,
        /// so edits made there change this object directly.
        /// </summary>
        private IList<ITextContent>        content = new List<ITextContent>();
        /// <summary>
        /// Owner link, assigned only through the explicit IContentElement.SetParent. It stays null
        /// for a new or cloned instance until that is called.
        /// </summary>
        private IContentElement            parent;

        /// <summary>
        /// Creates an empty region with no change info, to be filled through the Add overloads or
        /// the ChangeInfo setter.
        /// </summary>
        public Deletion()
        {

        }

        /// <summary>
        /// Builds the region from XML. The reader must be positioned on the text:deletion start
        /// element, because Parse stops at the first deletion end tag or empty deletion element it
        /// meets.
        /// </summary>
        internal Deletion(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The typed Add overloads all append to the end of the same content list. None of them
        /// checks for null or duplicates, and a null entry would make Clone, ToString and
        /// GetContentElements throw when they reach it.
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

        public void Add(Table table)
        {
            content.Add(table);
        }

        public void Add(TableOfContents toc)
        {
            content.Add(toc);
        }

        /// <summary>
        /// Accepts any ITextContent. GetContentElements casts each item to IContentElement, so an
        /// item that does not implement that interface fails there with an InvalidCastException.
        /// </summary>
        public void Add(ITextContent textContent)
        {
            content.Add(textContent);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The name and namespace of this element serve only the exit test at the bottom of the
            // loop. Child elements are matched against the text, office, table and drawing
            // namespaces separately.
            string localName = "deletion";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Each pass works on one node: it checks whether the node starts a known child and
            // hands the reader to that child's constructor, then checks for the end of this
            // deletion, and only then advances. IsStartElement first moves past whitespace,
            // comments and processing instructions, so the tests see content nodes.
            while (true)
            {
                // On the first pass the reader still sits on text:deletion itself. That node
                // matches no branch and falls through to the exit test.
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-info" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // The field holds a single value, so a later change-info replaces an earlier
                    // one.
                    changeInfo = new ChangeInfo(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Each recognised element is parsed by its own constructor from the shared
                    // reader and then appended. This keeps content in the order of the source XML.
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
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Each index kind maps to its own class. All of them go into the same content
                    // list as paragraphs and tables.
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
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    // Drawing elements are matched in the drawing namespace and built as the fully
                    // qualified Drawing classes. The drawing element named a becomes a
                    // HyperlinkFrame.
                    Independentsoft.Office.Odf.Drawing.Frame frame = new Independentsoft.Office.Odf.Drawing.Frame(reader);
                    content.Add(frame);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "a" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.HyperlinkFrame hyperlinkFrame = new Independentsoft.Office.Odf.Drawing.HyperlinkFrame(reader);
                    content.Add(hyperlinkFrame);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Rectangle rectangle = new Independentsoft.Office.Odf.Drawing.Rectangle(reader);
                    content.Add(rectangle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Line line = new Independentsoft.Office.Odf.Drawing.Line(reader);
                    content.Add(line);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Polyline polyline = new Independentsoft.Office.Odf.Drawing.Polyline(reader);
                    content.Add(polyline);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Polygon polygon = new Independentsoft.Office.Odf.Drawing.Polygon(reader);
                    content.Add(polygon);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "regular-polygon" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.RegularPolygon regularPolygon = new Independentsoft.Office.Odf.Drawing.RegularPolygon(reader);
                    content.Add(regularPolygon);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Path path = new Independentsoft.Office.Odf.Drawing.Path(reader);
                    content.Add(path);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "circle" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Circle circle = new Independentsoft.Office.Odf.Drawing.Circle(reader);
                    content.Add(circle);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ellipse" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Ellipse ellipse = new Independentsoft.Office.Odf.Drawing.Ellipse(reader);
                    content.Add(ellipse);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "connector" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Connector connector = new Independentsoft.Office.Odf.Drawing.Connector(reader);
                    content.Add(connector);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "caption" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Caption caption = new Independentsoft.Office.Odf.Drawing.Caption(reader);
                    content.Add(caption);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "measure" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Measure measure = new Independentsoft.Office.Odf.Drawing.Measure(reader);
                    content.Add(measure);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Control control = new Independentsoft.Office.Odf.Drawing.Control(reader);
                    content.Add(control);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "page-thumbnail" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.PageThumbnail pageThumbnail = new Independentsoft.Office.Odf.Drawing.PageThumbnail(reader);
                    content.Add(pageThumbnail);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "g" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.Group group = new Independentsoft.Office.Odf.Drawing.Group(reader);
                    content.Add(group);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custom-shape" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Independentsoft.Office.Odf.Drawing.CustomShape customShape = new Independentsoft.Office.Odf.Drawing.CustomShape(reader);
                    content.Add(customShape);
                }         
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Sections are tested last. Each branch matches a distinct name and namespace
                    // pair, so the order of the tests does not change which class is built.
                    Section section = new Section(reader);
                    content.Add(section);
                }

                // Parsing ends on an end tag named deletion in the text namespace, or on an empty
                // element such as <text:deletion/>. The test also runs right after a child
                // constructor returns, on whatever node that constructor left the reader on.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances to the next node. For an element that matched no branch, this descends
                // into its children rather than skipping over them.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Flattens the subtree depth first: each content item is followed by whatever its own
        /// GetContentElements returns, and change info with its children comes last. For content
        /// [P], where P yields [S], and change info C yielding [D], the result is [P, S, C, D].
        /// Only direct content items get their parent set here, not the change info.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                // Because the parent is set here, an item added through Add learns its owner only
                // once this method has been called.
                element.SetParent(this);
                elements.Add(element);

                foreach (IContentElement childElement in element.GetContentElements())
                {
                    elements.Add(childElement);
                }
            }

            if (changeInfo != null)
            {
                elements.Add(changeInfo);

                foreach (IContentElement childElement in changeInfo.GetContentElements())
                {
                    elements.Add(childElement);
                }
            }

            return elements;
        }

        /// <summary>
        /// Returns the live list, not a copy. Items that callers add or remove are seen by later
        /// calls to ToString, Clone and GetContentElements.
        /// </summary>
        public IList<ITextContent> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Setting null removes the change-info part from ToString output and from
        /// GetContentElements.
        /// </summary>
        public ChangeInfo ChangeInfo
        {
            set
            {
                changeInfo = value;
            }
            get
            {
                return changeInfo;
            }
        }

        /// <summary>
        /// Returns null until SetParent is called. Clone does not carry this link over.
        /// </summary>
        public IContentElement GetParent()
        {
            return parent;
        }
        /// <summary>
        /// This is an explicit interface member, so only code holding the object as IContentElement
        /// can set the owner.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Builds a new region and fills its private fields directly. The change info and each item
        /// are duplicated through their own Clone methods, and the result keeps the item order but
        /// has no parent.
        /// </summary>
        public Deletion Clone()
        {
            Deletion result = new Deletion();

            if(changeInfo != null)
            {
                result.changeInfo = changeInfo.Clone();
            }

            foreach (ITextContent item in content)
            {
                result.content.Add(item.Clone());
            }

            return result;
        }

        /// <summary>
        /// Explicit IChangedRegionContent form. It forwards to the typed Clone, so both return the
        /// same kind of copy.
        /// </summary>
        IChangedRegionContent IChangedRegionContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Serialises as text:deletion with the change info first and then each item in list order,
        /// whatever position change-info had in the parsed XML. An empty region gives
        /// &lt;text:deletion&gt;&lt;/text:deletion&gt;. No namespace declaration is written, so the
        /// surrounding output must declare the text prefix.
        /// </summary>
        public override string ToString()
        {
            string result = "<text:deletion>";

            if (changeInfo!= null)
            {
                result += changeInfo.ToString();
            }

            // Appends each item's own ToString output in list order, so the XML order matches
            // Content.
            for (int i = 0; i < content.Count; i++)
            {
                result += content[i].ToString();
            }

            result += "</text:deletion>";
          
            return result;
        }
    }
}
