/*
 * Models one text:section of an ODF text body: an ordered list of child content plus the section's
 * name, style, protection, display mode, condition and optional section source. The internal
 * constructor fills it from an XML reader positioned on the section's start tag: Parse reads the
 * attributes, then builds a typed child for each recognised element until the matching end tag.
 * ToString writes the section back as XML, with the source first and then each child in list
 * order. Clone makes a deep copy. GetContentElements flattens the tree and points each direct
 * child's parent at this section.
 */
namespace Independentsoft.Office.Odf
{
    using Independentsoft.Office.Odf.Drawing;
    using Independentsoft.Office.Odf.Styles;
    using System.Collections.Generic;

    /// <summary>
    /// A section can itself sit in text, index, cell and header/footer content, and it can contain
    /// further sections, so sections nest to any depth.
    /// </summary>
    public class Section : ITextContent, IIndexContent, IContentElement, ICellContent, IHeaderFooterContent
    {
        string name;
        bool isProtected;
        string protectionKey;
        string style;
        /// <summary>
        /// Defaults to True; displaySet records whether the value was read from the file or set
        /// through Display, so ToString can write an explicit True back out.
        /// </summary>
        SectionDisplayType display = SectionDisplayType.True;
        bool displaySet = false;
        string condition;
        /// <summary>
        /// Held apart from content: ToString writes it before every child, and a second
        /// text:section-source read by Parse replaces the first.
        /// </summary>
        SectionSource source;
        /// <summary>
        /// Holds all children in document order; this order is the order ToString writes them and
        /// the order GetContentElements visits them.
        /// </summary>
        IList<ITextContent> content = new List<ITextContent>();
        /// <summary>
        /// Stays null until the containing element passes itself to SetParent; Clone does not copy
        /// it.
        /// </summary>
        IContentElement parent;

        public Section()
        {
        }

        /// <summary>
        /// Expects the reader to stand on the text:section start tag; Parse leaves it on this
        /// section's end tag or on the empty tag itself.
        /// </summary>
        internal Section(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each typed Add overload appends to the same list as Add(ITextContent), in call order;
        /// the overloads only limit what callers can pass.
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

        public void Add(ITextContent textContent)
        {
            this.content.Add(textContent);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "section";
            string namespaceElement = Namespace.TEXT;

            // Depth of the section's own tag; children are read only while the reader is deeper,
            // and the loop ends only when it is back at this depth.
            int depth = reader.XmlReader.Depth;

            // Attributes are read before the loop moves the reader off the start tag; a missing
            // attribute leaves the field null.
            this.style = reader.XmlReader.GetAttribute("style-name", Namespace.TEXT);
            this.name = reader.XmlReader.GetAttribute("name", Namespace.TEXT);
            this.protectionKey = reader.XmlReader.GetAttribute("protection-key", Namespace.TEXT);
            this.condition = reader.XmlReader.GetAttribute("condition", Namespace.TEXT);

            string protectedValue = reader.XmlReader.GetAttribute("protected", Namespace.TEXT);
            string displayValue = reader.XmlReader.GetAttribute("display", Namespace.TEXT);

            // An absent or empty text:protected value leaves isProtected false.
            if (protectedValue != null && protectedValue.Length > 0)
            {
                this.isProtected = Util.ParseBoolean(protectedValue);
            }

            // displaySet is set only when the attribute has a value, so a section without
            // text:display keeps the True default and does not write the attribute back unless
            // Display is assigned.
            if (displayValue != null && displayValue.Length > 0)
            {
                this.display = EnumUtil.ParseSectionDisplayType(displayValue);
                this.displaySet = true;
            }

            // The loop checks the children first, then the end test, and only then reads ahead. An
            // empty <text:section/> therefore passes the end test on the first pass and adds no
            // children.
            while (true)
            {
                // This test also admits elements nested inside a child, so the loop relies on each
                // child constructor reading its own subtree and leaving the reader past it;
                // otherwise grandchildren would also land in content.
                if (reader.XmlReader.Depth > depth)
                {
                    // Each child is matched by local name and namespace; an element that no branch
                    // matches is skipped by the Read below and is lost.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        Paragraph paragraph = new Paragraph(reader);
                        content.Add(paragraph);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        Heading heading = new Heading(reader);
                        content.Add(heading);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == Namespace.TABLE)
                    {
                        Table table = new Table(reader);
                        content.Add(table);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "list" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        List list = new List(reader);
                        content.Add(list);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        TableOfContents toc = new TableOfContents(reader);
                        content.Add(toc);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alphabetical-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        AlphabeticalIndex alphabeticalIndex = new AlphabeticalIndex(reader);
                        content.Add(alphabeticalIndex);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bibliography" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        Bibliography bibliography = new Bibliography(reader);
                        content.Add(bibliography);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        TableIndex tableIndex = new TableIndex(reader);
                        content.Add(tableIndex);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "user-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        UserIndex userIndex = new UserIndex(reader);
                        content.Add(userIndex);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        ObjectIndex objectIndex = new ObjectIndex(reader);
                        content.Add(objectIndex);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        IndexOfIllustrations illustrationIndex = new IndexOfIllustrations(reader);
                        content.Add(illustrationIndex);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        // A nested section parses itself recursively. Its own end tag is deeper
                        // than depth, so it does not satisfy this loop's end test.
                        Section section = new Section(reader);
                        content.Add(section);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "soft-page-break" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        // A soft page break has no attributes or children to keep, so it is built
                        // without the reader.
                        SoftPageBreak softPageBreak = new SoftPageBreak();
                        content.Add(softPageBreak);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var frame = new Independentsoft.Office.Odf.Drawing.Frame(reader);
                        content.Add(frame);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "a" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var hyperlinkFrame = new HyperlinkFrame(reader);
                        content.Add(hyperlinkFrame);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var rect = new Rectangle(reader);
                        content.Add(rect);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var line = new Line(reader);
                        content.Add(line);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var polyline = new Polyline(reader);
                        content.Add(polyline);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "polygon" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var polygon = new Polygon(reader);
                        content.Add(polygon);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "regular-polygon" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var regularPolygon = new RegularPolygon(reader);
                        content.Add(regularPolygon);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var path = new Path(reader);
                        content.Add(path);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "circle" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var circle = new Circle(reader);
                        content.Add(circle);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ellipse" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var ellipse = new Ellipse(reader);
                        content.Add(ellipse);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "connector" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var connector = new Connector(reader);
                        content.Add(connector);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "caption" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var caption = new Caption(reader);
                        content.Add(caption);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "measure" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var measure = new Measure(reader);
                        content.Add(measure);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var control = new Control(reader);
                        content.Add(control);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "page-thumbnail" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var pageThumbnial = new PageThumbnail(reader);
                        content.Add(pageThumbnial);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "g" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var group = new Group(reader);
                        content.Add(group);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "section-source" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        // Not added to content; see the source field.
                        this.source = new SectionSource(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "custom-shape" && reader.XmlReader.NamespaceURI == Namespace.DRAWING)
                    {
                        var customShape = new CustomShape(reader);
                        content.Add(customShape);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        var change = new Change(reader);
                        content.Add(change);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-start" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        var changeStart = new ChangeStart(reader);
                        content.Add(changeStart);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-end" && reader.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        var changeEnd = new ChangeEnd(reader);
                        content.Add(changeEnd);
                    }
                    else if (reader.XmlReader.IsStartElement() && Util.IsVerbatimBodyElement(reader.XmlReader.LocalName, reader.XmlReader.NamespaceURI))
                    {
                        // Elements that Util.IsVerbatimBodyElement accepts are kept as verbatim
                        // content, so at least some otherwise unknown body elements survive a
                        // round trip.
                        var verbatimContent = new VerbatimContent(reader);
                        content.Add(verbatimContent);
                    }
                }

                // The test needs the depth, the name and the namespace to match, and the node must
                // be an end tag or an empty element. An end tag at this depth with another name
                // does not stop the loop.
                if (reader.XmlReader.Depth == depth && reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == namespaceElement && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node per pass, including past the start tag on the first pass.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a pre-order list: each direct child comes first, followed by everything its own
        /// GetContentElements returns. For children A(with x, y) and B this gives A, x, y, B.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                // The foreach casts each ITextContent to IContentElement, so an item that does not
                // implement it throws InvalidCastException here. Only direct children are
                // re-parented by this method.
                element.SetParent(this);
                contentElements.Add(element);
                foreach (IContentElement subElement in element.GetContentElements())
                {
                    contentElements.Add(subElement);
                }
            }

            return contentElements;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// Explicit so that only code holding the IContentElement interface can re-parent a
        /// section; GetContentElements on the container is the path shown here that calls it.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Deep copy: each child is cloned through its own Clone, and a non-null source is cloned
        /// too. The parent link is not copied, so the clone is detached until a container adopts
        /// it.
        /// </summary>
        public Section Clone()
        {
            Section clone = new Section();

            clone.condition = condition;

            foreach (ITextContent element in content)
            {
                // Clones are added straight to the list in the same order, so the copy keeps the
                // original's child order.
                clone.content.Add(element.Clone());
            }

            clone.display = display;
            clone.displaySet = displaySet;
            clone.isProtected = isProtected;
            clone.name = name;
            clone.protectionKey = protectionKey;

            if (source != null)
            {
                clone.source = source.Clone();
            }

            clone.style = style;

            return clone;
        }

        /// <summary>
        /// The four explicit interface Clone methods all return the same deep copy as the public
        /// Clone, whatever interface the caller holds.
        /// </summary>
        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IHeaderFooterContent IHeaderFooterContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the start tag's attributes, then the source, then each child's ToString, then the
        /// closing tag. Example: a new Section with only IsProtected = true gives &lt;text:section
        /// text:name="Section" text:protected="true"&gt;&lt;/text:section&gt;.
        /// </summary>
        public override string ToString()
        {
            string beginElement = "";

            // A non-True display is always written. True is written only when displaySet is true,
            // which keeps an explicit text:display="true" from the input.
            if (displaySet || display != SectionDisplayType.True)
            {
                beginElement += " text:display=\"" + EnumUtil.ParseSectionDisplayType(display) + "\"";
            }

            // text:condition is written only when the display mode is Condition, so a condition
            // kept under another mode is dropped from the output.
            if (display == SectionDisplayType.Condition && condition != null)
            {
                beginElement += " text:condition=\"" + Util.EncodeEscapeCharacters(condition) + "\"";
            }

            // text:name is always written; a null name falls back to the literal "Section", so
            // several unnamed sections all get the same name.
            beginElement += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "Section") + "\"";

            if (style != null)
            {
                beginElement += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (protectionKey != null)
            {
                beginElement += " text:protection-key=\"" + Util.EncodeEscapeCharacters(protectionKey) + "\"";
            }

            if (isProtected) { beginElement += " text:protected=\"true\""; }

            // Attribute order is display, condition, name, style-name, protection-key, protected.
            // Every string value passes through Util.EncodeEscapeCharacters first.
            string xml = "<text:section" + beginElement + ">";

            if (source != null)
            {
                xml += source.ToString();
            }

            // Children are written back to back with no separator, in list order.
            for (int i = 0; i < content.Count; i++)
            {
                xml += content[i].ToString();
            }

            xml += "</text:section>";
            return xml;
        }

        /// <summary>
        /// Returns the live list, so changes made through it act exactly like the Add methods and
        /// show up in ToString and Clone.
        /// </summary>
        public IList<ITextContent> Content
        {
            get { return content; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ProtectionKey
        {
            get { return protectionKey; }
            set { protectionKey = value; }
        }

        public bool IsProtected
        {
            get { return isProtected; }
            set { isProtected = value; }
        }

        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Every assignment, including True, marks the value as specified, so it is then written
        /// explicitly.
        /// </summary>
        public SectionDisplayType Display
        {
            get { return display; }
            set
            {
                display = value;

                displaySet = true;
            }
        }

        /// <summary>
        /// Setting this to false after a Display assignment hides a True display from ToString; a
        /// non-True display is written regardless.
        /// </summary>
        public bool DisplaySpecified
        {
            get { return displaySet; }
            set { displaySet = value; }
        }

        public string Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        /// <summary>
        /// Can be set to null to drop the source from the output; Clone copies it only when
        /// non-null.
        /// </summary>
        public SectionSource Source
        {
            get { return source; }
            set { source = value; }
        }
    }
}
