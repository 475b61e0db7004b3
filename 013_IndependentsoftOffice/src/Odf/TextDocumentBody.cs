/*
 * Models the body of an ODF text document (the office:body element wrapping office:text), which
 * can be read from XML, built up by code, copied and written back out. Parsing is one forward loop
 * over an InternalXmlReader. Each recognized start element is handed to a constructor that reads
 * it. Body items go into one ordered content list, while pages, the three kinds of variable
 * declarations, forms and tracked changes go into separate fields. ToString writes those fields
 * back in a fixed order ahead of the content items. Clone and GetContentElements walk the same
 * collections to deep-copy the body or to flatten its item tree.
 */
using System;
using System.Text;
using System.Xml;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Forms;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Implements IContentElement so the body can be the root of the parent chain that
    /// GetContentElements sets up for its top-level items.
    /// </summary>
    public class TextDocumentBody : IContentElement
    {
        /// <summary>
        /// Ordered body items. The order of this list is the order in which ToString writes them,
        /// after all declaration blocks.
        /// </summary>
        internal IList<ITextContent> content = new List<ITextContent>();
        /// <summary>
        /// Pages parsed from text:page elements. Only their master page name is read, and ToString
        /// writes all of them inside a single text:page wrapper.
        /// </summary>
        internal IList<Page> pages = new List<Page>();
        /// <summary>
        /// Filled from text:variable-decl children of text:variable-decls. An empty list makes
        /// ToString skip the wrapper element entirely.
        /// </summary>
        internal IList<SimpleVariableDeclaration> simpleVariableDeclarations = new List<SimpleVariableDeclaration>();
        /// <summary>
        /// Filled from text:user-field-decl children of text:user-field-decls. An empty list makes
        /// ToString skip the wrapper element.
        /// </summary>
        internal IList<UserVariableDeclaration> userVariableDeclarations = new List<UserVariableDeclaration>();
        /// <summary>
        /// Filled from text:sequence-decl children of text:sequence-decls. An empty list makes
        /// ToString skip the wrapper element.
        /// </summary>
        internal IList<SequenceVariableDeclaration> sequenceVariableDeclarations = new List<SequenceVariableDeclaration>();
        /// <summary>
        /// Null means no forms block. When set, it is written first inside office:text, and the
        /// last parsed Form element overwrites any earlier one.
        /// </summary>
        internal OfficeForms forms = null;
        /// <summary>
        /// Null means no tracked-changes block. When set, it is written right after forms, and the
        /// last parsed element wins.
        /// </summary>
        internal TrackedChanges trackedChanges = null;
        /// <summary>
        /// Taken from text:global on office:text. ToString writes it only when true, so false is
        /// expressed by leaving the attribute out.
        /// </summary>
        internal bool global = false;
        /// <summary>
        /// Taken from text:use-soft-page-breaks on office:text. Like global, it is written only
        /// when true.
        /// </summary>
        internal bool useSoftPageBreaks = false;
        /// <summary>
        /// Stays null until SetParent is called through the interface. A clone does not carry it
        /// over.
        /// </summary>
        private IContentElement parent = null;
        /// <summary>
        /// Creates an empty body: no content, no declarations, no forms or tracked changes, and
        /// both flags false.
        /// </summary>
        public TextDocumentBody()
        {
        }

        /// <summary>
        /// Reads the body from the reader's current position until the office:body end element (or
        /// an empty office:body) is reached. The reader is left on that node.
        /// </summary>
        internal TextDocumentBody(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each Add overload appends to the end of content, so the order of calls becomes the
        /// output order. Items are stored as given, not copied.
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
        /// Accepts any ITextContent, including kinds without a typed overload. The item is appended
        /// as is, with no check for duplicates or null.
        /// </summary>
        public void Add(ITextContent textContent)
        {
            content.Add(textContent);
        }

        /// <summary>
        /// Works as one else-if chain over the current node. The first matching branch wins, then
        /// the body-end test runs on the same node, then the reader advances. A node that matches
        /// no branch, such as an unrecognized element or text, is passed over by the single Read at
        /// the bottom.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (true)
            {
                // The office:text element only supplies the two attributes. Its children are not
                // consumed here, so the loop goes on to read them as body items.
                if (reader.IsStartElement() && reader.LocalName == "text" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    string globalValue = reader.GetAttribute("global", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    string softPageBreaksValue = reader.GetAttribute("use-soft-page-breaks", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    // A missing or empty attribute leaves the field at its current value (false
                    // after construction) instead of parsing an empty string.
                    if (globalValue != null && globalValue.Length > 0)
                    {
                        global = Util.ParseBoolean(globalValue);
                    }

                    if (softPageBreaksValue != null && softPageBreaksValue.Length > 0)
                    {
                        useSoftPageBreaks = Util.ParseBoolean(softPageBreaksValue);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "p" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // The item's constructor is given the reader and is relied on to read the
                    // element. This loop then resumes from wherever the reader was left.
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.IsStartElement() && reader.LocalName == "h" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Heading heading = new Heading(reader);
                    content.Add(heading);
                }
                else if (reader.IsStartElement() && reader.LocalName == "table" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    Table table = new Table(reader);
                    content.Add(table);
                }
                else if (reader.IsStartElement() && reader.LocalName == "list" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    List list = new List(reader);
                    content.Add(list);
                }
                else if (reader.IsStartElement() && reader.LocalName == "table-of-content" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    TableOfContents tableOfContents = new TableOfContents(reader);
                    content.Add(tableOfContents);
                }
                else if (reader.IsStartElement() && reader.LocalName == "illustration-index" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    IndexOfIllustrations indexOfIllustrations = new IndexOfIllustrations(reader);
                    content.Add(indexOfIllustrations);
                }
                else if (reader.IsStartElement() && reader.LocalName == "text-box" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    // A draw:text-box element is stored as a Drawing.Frame, with the
                    // namespace-qualified name keeping it apart from any other Frame type.
                    Drawing.Frame frame = new Drawing.Frame(reader);
                    content.Add(frame);
                }
                else if (reader.IsStartElement() && reader.LocalName == "a" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    HyperlinkFrame hyperlinkFrame = new HyperlinkFrame(reader);
                    content.Add(hyperlinkFrame);
                }
                else if (reader.IsStartElement() && reader.LocalName == "rect" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Rectangle rectangle = new Rectangle(reader);
                    content.Add(rectangle);
                }
                else if (reader.IsStartElement() && reader.LocalName == "line" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Line line = new Line(reader);
                    content.Add(line);
                }
                else if (reader.IsStartElement() && reader.LocalName == "polyline" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Polyline polyline = new Polyline(reader);
                    content.Add(polyline);
                }
                else if (reader.IsStartElement() && reader.LocalName == "polygon" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Polygon polygon = new Polygon(reader);
                    content.Add(polygon);
                }
                else if (reader.IsStartElement() && reader.LocalName == "regular-polygon" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    RegularPolygon regularPolygon = new RegularPolygon(reader);
                    content.Add(regularPolygon);
                }
                else if (reader.IsStartElement() && reader.LocalName == "path" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Path path = new Path(reader);
                    content.Add(path);
                }
                else if (reader.IsStartElement() && reader.LocalName == "circle" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Circle circle = new Circle(reader);
                    content.Add(circle);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ellipse" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Ellipse ellipse = new Ellipse(reader);
                    content.Add(ellipse);
                }
                else if (reader.IsStartElement() && reader.LocalName == "connector" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Connector connector = new Connector(reader);
                    content.Add(connector);
                }
                else if (reader.IsStartElement() && reader.LocalName == "caption" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Caption caption = new Caption(reader);
                    content.Add(caption);
                }
                else if (reader.IsStartElement() && reader.LocalName == "measure" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Measure measure = new Measure(reader);
                    content.Add(measure);
                }
                else if (reader.IsStartElement() && reader.LocalName == "control" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Drawing.Control control = new Drawing.Control(reader);
                    content.Add(control);
                }
                else if (reader.IsStartElement() && reader.LocalName == "page-thumbnail" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    PageThumbnail pageThumbnail = new PageThumbnail(reader);
                    content.Add(pageThumbnail);
                }
                else if (reader.IsStartElement() && reader.LocalName == "g" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    Group group = new Group(reader);
                    content.Add(group);
                }
                else if (reader.IsStartElement() && reader.LocalName == "custom-shape" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    // Custom shapes have no dedicated type here. They are kept as VerbatimContent,
                    // and this branch runs before the general verbatim test further down.
                    content.Add(new VerbatimContent(reader));
                }
                else if (reader.IsStartElement() && reader.LocalName == "page" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // The reader itself is not handed to Page, so only this one attribute of
                    // text:page is kept. An empty or missing value leaves the new Page's default
                    // master page name.
                    string masterPageName = reader.GetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    Page page = new Page();
                    if (masterPageName != null && masterPageName.Length > 0)
                    {
                        page.MasterPageName = masterPageName;
                    }

                    pages.Add(page);
                }
                else if (reader.IsStartElement() && reader.LocalName == "section" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Section section = new Section(reader);
                    content.Add(section);
                }
                else if (reader.IsStartElement() && reader.LocalName == "soft-page-break" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    SoftPageBreak softPageBreak = new SoftPageBreak();
                    content.Add(softPageBreak);
                }
                else if (reader.IsStartElement() && reader.LocalName == "variable-decls" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // The inner loop walks the children of text:variable-decls until its end
                    // element, or stops at once if the element is empty. Each text:variable-decl
                    // child becomes a SimpleVariableDeclaration, and any other node is stepped
                    // over.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "variable-decl" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                        {
                            SimpleVariableDeclaration declaration = new SimpleVariableDeclaration(reader);
                            simpleVariableDeclarations.Add(declaration);
                        }

                        // This check runs after the child test on every pass, so a self-closing
                        // text:variable-decls is recognized on the first pass before any Read.
                        // After the break, the outer body-end test fails on this node and the
                        // outer Read moves past it.
                        if (reader.LocalName == "variable-decls" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "sequence-decls" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Same pattern as the variable-decls loop, collecting text:sequence-decl
                    // children until text:sequence-decls closes.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "sequence-decl" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                        {
                            SequenceVariableDeclaration declaration = new SequenceVariableDeclaration(reader);
                            sequenceVariableDeclarations.Add(declaration);
                        }

                        if (reader.LocalName == "sequence-decls" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "user-field-decls" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Same pattern again for user field declarations. Each text:user-field-decl
                    // becomes a UserVariableDeclaration.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "user-field-decl" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                        {
                            UserVariableDeclaration declaration = new UserVariableDeclaration(reader);
                            userVariableDeclarations.Add(declaration);
                        }

                        if (reader.LocalName == "user-field-decls" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Form" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // The element name is matched with a capital F in the office namespace. A
                    // lowercase office:forms element does not match here and falls through to the
                    // remaining tests.
                    forms = new OfficeForms(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "tracked-changes" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    trackedChanges = new TrackedChanges(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "change" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Change markers found directly in the body are stored as ordinary content
                    // items, in document order. This is separate from the trackedChanges block.
                    Change change = new Change(reader);
                    content.Add(change);
                }
                else if (reader.IsStartElement() && reader.LocalName == "change-start" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ChangeStart changeStart = new ChangeStart(reader);
                    content.Add(changeStart);
                }
                else if (reader.IsStartElement() && reader.LocalName == "change-end" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    ChangeEnd changeEnd = new ChangeEnd(reader);
                    content.Add(changeEnd);
                }
                else if (reader.IsStartElement() && Util.IsVerbatimBodyElement(reader.LocalName, reader.NamespaceURI))
                {
                    VerbatimContent verbatimContent = new VerbatimContent(reader);
                    content.Add(verbatimContent);
                }

                // The only exit from the loop. It accepts either an office:body end element or a
                // self-closing office:body, and the test is made after any branch has run on the
                // current node.
                if (reader.LocalName == "body" && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Returns a flat list in which each top-level item is followed directly by whatever its
        /// own GetContentElements returns. For example, with content [p, t], where t returns [r,
        /// c], the result is [p, t, r, c]. Only top-level items have their parent set to this body
        /// here, and that happens again on every call.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();
            foreach (ITextContent textContent in content)
            {
                IContentElement element = textContent;
                // SetParent is an IContentElement member, so the call goes through a variable of
                // that interface type.
                IContentElement child = element;
                child.SetParent(this);
                elements.Add(element);
                // The nested list comes from the item itself, so how deep the result goes and what
                // order it uses depend on each item's implementation.
                foreach (IContentElement nested in element.GetContentElements())
                {
                    elements.Add(nested);
                }
            }

            return elements;
        }

        /// <summary>
        /// Returns null unless SetParent has been called through the IContentElement interface.
        /// </summary>
        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit interface implementation, so callers need an IContentElement reference to set
        /// the parent.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Builds a new body and fills its collections by calling Clone on each content item, page,
        /// declaration, forms block and tracked-changes block, keeping list order. Forms and
        /// trackedChanges stay null in the copy when they are null here.
        /// </summary>
        public TextDocumentBody Clone()
        {
            TextDocumentBody body = new TextDocumentBody();
            foreach (ITextContent textContent in content)
            {
                body.content.Add(textContent.Clone());
            }

            if (forms != null)
            {
                body.forms = forms.Clone();
            }

            foreach (Page page in pages)
            {
                body.pages.Add(page.Clone());
            }

            foreach (SequenceVariableDeclaration declaration in sequenceVariableDeclarations)
            {
                body.sequenceVariableDeclarations.Add(declaration.Clone());
            }

            foreach (SimpleVariableDeclaration declaration in simpleVariableDeclarations)
            {
                body.simpleVariableDeclarations.Add(declaration.Clone());
            }

            if (trackedChanges != null)
            {
                body.trackedChanges = trackedChanges.Clone();
            }

            foreach (UserVariableDeclaration declaration in userVariableDeclarations)
            {
                body.userVariableDeclarations.Add(declaration.Clone());
            }

            return body;
        }

        public override string ToString()
        {
            // Collects optional attributes for office:text. For example, global true and
            // useSoftPageBreaks false give office:text text:global="true".
            string attributes = "";
            if (global == true)
            {
                attributes = attributes + " text:global=\"true\"";
            }

            if (useSoftPageBreaks == true)
            {
                attributes += " text:use-soft-page-breaks=\"true\"";
            }

            // Starts with a capacity of 16384 characters, and the builder grows past that as
            // needed.
            StringBuilder builder = new StringBuilder(16384);
            builder.Append("<office:body><office:text" + attributes + ">");
            // The output order is fixed: forms, tracked changes, variable, sequence and user-field
            // declaration blocks, pages, then content items. Reordering these appends changes the
            // XML that is produced.
            if (forms != null)
            {
                builder.Append(forms.ToString());
            }

            if (trackedChanges != null)
            {
                builder.Append(trackedChanges.ToString());
            }

            // Each declaration wrapper is written only when its list is non-empty, so an empty
            // list leaves no empty element behind.
            if (simpleVariableDeclarations.Count > 0)
            {
                builder.Append("<text:variable-decls>");
                for (int i = 0; i < simpleVariableDeclarations.Count; i++)
                {
                    builder.Append(simpleVariableDeclarations[i].ToString());
                }

                builder.Append("</text:variable-decls>");
            }

            if (sequenceVariableDeclarations.Count > 0)
            {
                builder.Append("<text:sequence-decls>");
                for (int i = 0; i < sequenceVariableDeclarations.Count; i++)
                {
                    builder.Append(sequenceVariableDeclarations[i].ToString());
                }

                builder.Append("</text:sequence-decls>");
            }

            if (userVariableDeclarations.Count > 0)
            {
                builder.Append("<text:user-field-decls>");
                for (int i = 0; i < userVariableDeclarations.Count; i++)
                {
                    builder.Append(userVariableDeclarations[i].ToString());
                }

                builder.Append("</text:user-field-decls>");
            }

            // Every page is written inside one shared text:page wrapper, one after another.
            if (pages.Count > 0)
            {
                builder.Append("<text:page>");
                for (int i = 0; i < pages.Count; i++)
                {
                    builder.Append(pages[i].ToString());
                }

                builder.Append("</text:page>");
            }

            // Each content item's ToString output is appended as is, in list order, with no
            // escaping added here.
            int index = 0;
            while (index < content.Count)
            {
                builder.Append(content[index].ToString());
                index++;
            }

            builder.Append("</office:text></office:body>");
            return builder.ToString();
        }

        /// <summary>
        /// Returns the live internal list, so adding or removing through it changes this body
        /// directly.
        /// </summary>
        public IList<ITextContent> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Read by ToString, which writes text:global only when this is true.
        /// </summary>
        public bool Global
        {
            get
            {
                return global;
            }

            set
            {
                global = value;
            }
        }

        /// <summary>
        /// Read by ToString, which writes text:use-soft-page-breaks only when this is true.
        /// </summary>
        public bool UseSoftPageBreaks
        {
            get
            {
                return useSoftPageBreaks;
            }

            set
            {
                useSoftPageBreaks = value;
            }
        }
    }
}
