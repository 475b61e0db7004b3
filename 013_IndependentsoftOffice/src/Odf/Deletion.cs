/*
 * Models an OpenDocument text:deletion region: an optional change-info record plus an ordered list
 * of removed content such as paragraphs, headings, tables, lists, indexes, sections and drawing
 * shapes. The content is filled either through the Add overloads or by the internal reader
 * constructor, which walks the XML and builds one child object for each recognised element.
 * GetContentElements flattens the whole subtree into one list and, while doing so, sets each
 * direct child's parent to this deletion. Clone makes a deep copy, and ToString writes the region
 * back out as text:deletion markup with the change info ahead of the content.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{    
    /// <summary>
    /// Implements IChangedRegionContent so that a changed region can clone it without knowing its
    /// concrete type, and IContentElement so that it takes part in the parent/child tree walk.
    /// </summary>
    public class Deletion : IChangedRegionContent, IContentElement
    {
        /// <summary>
        /// Optional; while null, the change info is left out of both ToString and
        /// GetContentElements.
        /// </summary>
        private ChangeInfo          changeInfo;
        /// <summary>
        /// Assigned only through the explicit IContentElement.SetParent, which the containing
        /// element calls; it stays null until then.
        /// </summary>
        private IContentElement     parent;  
        /// <summary>
        /// Keeps elements in insertion or parse order, and ToString and GetContentElements both
        /// follow that order.
        /// </summary>
        private IList<ITextContent> content = new List<ITextContent>();

        /// <summary>
        /// Starts with no change info and no content, for building a deletion in code.
        /// </summary>
        public Deletion()
        {
        }

        internal Deletion(OdfReader reader)
        {
            // Parsing starts at the reader's current node and leaves the reader on the closing
            // text:deletion node.
            ParseElement(reader);
        }

        /// <summary>
        /// Each Add overload only appends to the same content list; the typed overloads differ only
        /// in which static type the compiler picks, so calling Add(a) then Add(b) always yields
        /// content [a, b].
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

        public void Add(Drawing.Shape shape)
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
        /// Catch-all overload for any ITextContent, including drawing shapes that have no dedicated
        /// overload here.
        /// </summary>
        public void Add(ITextContent textContent)
        {
            content.Add(textContent);
        }

        private void ParseElement(OdfReader reader)
        {
            // Used only by the stop test at the bottom of the loop, not by the child branches.
            string elementName      = "text:deletion";
            string namespaceURI     = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // Each pass looks at the current node, builds at most one child from it, checks for
            // the end of the deletion and only then advances the reader.
            while (true)
            {
                // A later change-info element overwrites an earlier one, so only the last one
                // parsed is kept.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "office:change-info" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    changeInfo = new ChangeInfo(reader);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "text:p" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "text:h" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Heading header = new Heading(reader);
                    content.Add(header);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "table:table" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    Table table = new Table(reader);
                    content.Add(table);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "text:list" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "text:table-of-content" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TableOfContents listing = new TableOfContents(reader);
                    content.Add(listing);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "text:illustration-index" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    IndexOfIllustrations index = new IndexOfIllustrations(reader);
                    content.Add(index);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:frame" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    // Drawing elements go into the same content list as text blocks, so their
                    // position among the paragraphs is preserved.
                    Drawing.Frame frame = new Drawing.Frame(reader);
                    content.Add(frame);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:a" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.HyperlinkFrame hyperlinkFrame = new Drawing.HyperlinkFrame(reader);
                    content.Add(hyperlinkFrame);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:rect" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Rectangle rectangle = new Drawing.Rectangle(reader);
                    content.Add(rectangle);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:line" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Line line = new Drawing.Line(reader);
                    content.Add(line);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:polyline" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Polyline polyline = new Drawing.Polyline(reader);
                    content.Add(polyline);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:polygon" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Polygon polygon = new Drawing.Polygon(reader);
                    content.Add(polygon);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:regular-polygon" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.RegularPolygon regularPolygon = new Drawing.RegularPolygon(reader);
                    content.Add(regularPolygon);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:path" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Path path = new Drawing.Path(reader);
                    content.Add(path);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:circle" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Circle circle = new Drawing.Circle(reader);
                    content.Add(circle);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:ellipse" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Ellipse ellipse = new Drawing.Ellipse(reader);
                    content.Add(ellipse);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:connector" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Connector connector = new Drawing.Connector(reader);
                    content.Add(connector);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:caption" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Caption caption = new Drawing.Caption(reader);
                    content.Add(caption);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:measure" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Measure measure = new Drawing.Measure(reader);
                    content.Add(measure);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:control" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Control control = new Drawing.Control(reader);
                    content.Add(control);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:page-thumbnail" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.PageThumbnail pageThumbnail = new Drawing.PageThumbnail(reader);
                    content.Add(pageThumbnail);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:g" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Group group = new Drawing.Group(reader);
                    content.Add(group);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "draw:glue-point" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    // Glue points get no dedicated type and are kept as VerbatimContent.
                    VerbatimContent verbatimContent = new VerbatimContent(reader);
                    content.Add(verbatimContent);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "text:section" && reader.Reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Section section = new Section(reader);
                    content.Add(section);
                }

                // The test covers both an end tag and a self-closing element; for an empty
                // text:deletion the loop stops on its first pass with content still empty.
                if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == namespaceURI && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                // Nodes that match no branch, such as whitespace or unknown elements, are passed
                // over by this read.
                reader.Reader.Read();
            }
        }
       
        /// <summary>
        /// Returns a pre-order flattening: each direct child is followed by all of its own
        /// descendants, and the change info with its descendants comes last. For example, a
        /// paragraph P with children s1 and s2, plus change info C with child d, gives [P, s1, s2,
        /// C, d].
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                // Parents of the direct children are assigned here and not in Add, so GetParent on
                // a child returns this deletion only after this method has run.
                element.SetParent(this);
                contentElements.Add(element);

                foreach (IContentElement subElement in element.GetContentElements())
                {
                    contentElements.Add(subElement);
                }
            }

            // Appended after the content even though ToString writes it first, so list positions
            // differ from the order in the markup.
            if (changeInfo != null)
            {
                contentElements.Add(changeInfo);

                foreach (IContentElement subElement in changeInfo.GetContentElements())
                {
                    contentElements.Add(subElement);
                }
            }

            return contentElements;
        }
      
        /// <summary>
        /// Returns null until the container has called SetParent on this deletion.
        /// </summary>
        public IContentElement GetParent()
        {
            return parent;
        }
        
        /// <summary>
        /// Explicit implementation, so only code that holds the object as IContentElement can
        /// reassign the parent.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Deep copy: the change info and every content element are cloned through their own Clone
        /// methods, while the parent is not carried over and stays null on the copy.
        /// </summary>
        public Deletion Clone()
        {
            Deletion cloned = new Deletion();

            if (changeInfo != null)
            {
                cloned.changeInfo = changeInfo.Clone();
            }
          
            foreach (ITextContent tmp in content)
            {
                cloned.content.Add(tmp.Clone());
            }
            
            return cloned;
        }

        /// <summary>
        /// Lets callers that see only IChangedRegionContent obtain the same deep copy as the public
        /// Clone.
        /// </summary>
        IChangedRegionContent IChangedRegionContent.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Builds the markup by concatenation: opening tag, change info if present, each content
        /// element in list order, then the closing tag. An empty deletion with no change info
        /// yields "&lt;text:deletion&gt;&lt;/text:deletion&gt;".
        /// </summary>
        public override string ToString()
        {
            string val = "<text:deletion>";
            
            if (changeInfo != null)
            {
                val += changeInfo.ToString();
            }

            for (int i = 0; i < content.Count; i++)
            {
                val += content[i].ToString();
            }

            val += "</text:deletion>";

            return val;
        }
     
        /// <summary>
        /// Returns the live list itself, so adding or removing through it changes this deletion
        /// directly.
        /// </summary>
        public IList<ITextContent> Content
        {
            get{return content;}
        } 
        
        /// <summary>
        /// Setting null removes the change info from serialization and from the flattened element
        /// list.
        /// </summary>
        public ChangeInfo ChangeInfo
        {
            get{return changeInfo;}
            set{changeInfo = value;}
        } 
    }
}
