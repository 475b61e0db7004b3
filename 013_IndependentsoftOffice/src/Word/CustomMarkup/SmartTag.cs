/*
 * Models a WordprocessingML smartTag element: its element name and URI, a list of attr properties,
 * and an ordered list of inline children. An instance is either built in code through the Add
 * overloads and properties, or read from XML by the internal constructor. That constructor walks
 * the shared reader and hands each recognized child element to that child type's own reader
 * constructor, so nested content is parsed recursively through one cursor. ToString writes the
 * markup back out, Clone makes a deep copy, and GetContentElements flattens the nested children
 * into one list.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.CustomMarkup
{
    /// <summary>
    /// Implements several content interfaces, so a smart tag can sit inside a paragraph, a content
    /// run or tracked-change run content, and can nest inside another smart tag.
    /// </summary>
    public class SmartTag : IContentRunContent, IParagraphContent, IContentElement, IRunTrackChangeContent
    {
        /// <summary>
        /// Read from and written as the w:element attribute; left null when the attribute is
        /// absent, and ToString then omits it.
        /// </summary>
        private string name;
        /// <summary>
        /// Read from and written as the w:uri attribute; like name, null means the attribute is
        /// left out.
        /// </summary>
        private string nameSpace;
        /// <summary>
        /// Inline children in document order; ToString emits them in this order and Clone copies
        /// them in the same order.
        /// </summary>
        private IList<IParagraphContent> content = new List<IParagraphContent>();
        /// <summary>
        /// Entries of the smartTagPr block, one per w:attr element read, in document order.
        /// </summary>
        private IList<SmartTagProperty> properties = new List<SmartTagProperty>();

        public SmartTag()
        {
        }

        /// <summary>
        /// Precondition: the reader must be positioned on the smartTag start element, because Parse
        /// reads the attributes of the current node and takes its depth as the level at which the
        /// element ends.
        /// </summary>
        internal SmartTag(InternalXmlReader document)
        {
            Parse(document);
        }

        /// <summary>
        /// Each typed overload only narrows at compile time what callers may pass. The cast to
        /// IParagraphContent is what routes the call to the general overload; without it, the call
        /// would resolve back to this same method and recurse.
        /// </summary>
        public void Add(Run run)
        {
            Add(run as IParagraphContent);
        }

        public void Add(Hyperlink hyperlink)
        {
            Add(hyperlink as IParagraphContent);
        }

        public void Add(Independentsoft.Office.Word.Fields.SimpleField simpleField)
        {
            Add(simpleField as IParagraphContent);
        }

        public void Add(SmartTag smartTag)
        {
            Add(smartTag as IParagraphContent);
        }

        public void Add(CustomXmlRun customXmlRun)
        {
            Add(customXmlRun as IParagraphContent);
        }

        public void Add(StructuredDocumentTagRun structuredDocumentTagRun)
        {
            Add(structuredDocumentTagRun as IParagraphContent);
        }

        /// <summary>
        /// Appends the element as given, with no check for null or duplicates; the same instance
        /// can end up in the list more than once.
        /// </summary>
        public void Add(IParagraphContent contentElement)
        {
            content.Add(contentElement);
        }

        /// <summary>
        /// Loops over reader nodes until the matching end of this smartTag. Children are only
        /// considered while the depth is greater than startDepth, which skips the smartTag node
        /// itself on the first pass. A nested smartTag is parsed by a recursive constructor with
        /// its own deeper startDepth, so its end tag never ends the outer loop. Elements not listed
        /// here are stepped over one node at a time; the loop still visits their descendants, so a
        /// recognized element inside an unknown wrapper is added to content as if it were a direct
        /// child.
        /// </summary>
        private void Parse(InternalXmlReader document)
        {
            string elementName = "smartTag";
            int startDepth = document.XmlReader.Depth;

            // XmlReader.GetAttribute returns null when the attribute is missing, which leaves the
            // field null.
            name = document.XmlReader.GetAttribute("element", Independentsoft.Office.Namespace.W);
            nameSpace = document.XmlReader.GetAttribute("uri", Independentsoft.Office.Namespace.W);

            while (true)
            {
                if (document.XmlReader.Depth > startDepth)
                {
                    // The reader is on the smartTagPr start tag here. The inner loop reads forward
                    // through its w:attr children and stops on its end tag, or at once if
                    // smartTagPr is self-closing.
                    if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "smartTagPr" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        while (true)
                        {
                            // Each w:attr becomes one property holding its name, uri and val
                            // attributes; any of them is null when that attribute is absent.
                            if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "attr" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                            {
                                SmartTagProperty property = new SmartTagProperty();
                                property.Name = document.XmlReader.GetAttribute("name", Independentsoft.Office.Namespace.W);
                                property.Namespace = document.XmlReader.GetAttribute("uri", Independentsoft.Office.Namespace.W);
                                property.Value = document.XmlReader.GetAttribute("val", Independentsoft.Office.Namespace.W);
                                properties.Add(property);
                            }

                            // Breaking here leaves the reader on smartTagPr itself, one level
                            // below startDepth. The outer end checks therefore do not match, and
                            // the Read at the bottom of the outer loop moves past it.
                            if (document.XmlReader.LocalName == "smartTagPr" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W && (document.XmlReader.NodeType == XmlNodeType.EndElement || document.XmlReader.IsEmptyElement == true))
                            {
                                break;
                            }

                            document.XmlReader.Read();
                        }
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "r" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        // Each child type's constructor takes over the shared reader and advances
                        // it through its own element. When it returns, control falls through to
                        // the end checks and then to the Read below.
                        Run run = new Run(document);
                        content.Add(run);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "smartTag" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        SmartTag smartTag = new SmartTag(document);
                        content.Add(smartTag);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "customXml" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CustomXmlRun customXml = new CustomXmlRun(document);
                        content.Add(customXml);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "sdt" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        StructuredDocumentTagRun structuredDocumentTag = new StructuredDocumentTagRun(document);
                        content.Add(structuredDocumentTag);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "fldSimple" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        Independentsoft.Office.Word.Fields.SimpleField simpleField = new Independentsoft.Office.Word.Fields.SimpleField(document);
                        content.Add(simpleField);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "hyperlink" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        Hyperlink hyperlink = new Hyperlink(document);
                        content.Add(hyperlink);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "proofErr" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        ProofingError proofingError = new ProofingError(document);
                        content.Add(proofingError);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "permEnd" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        RangePermissionEnd permissionEnd = new RangePermissionEnd(document);
                        content.Add(permissionEnd);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "permStart" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        RangePermissionStart permissionStart = new RangePermissionStart(document);
                        content.Add(permissionStart);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "del" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        DeletedRunContent deletedRunContent = new DeletedRunContent(document);
                        content.Add(deletedRunContent);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "ins" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        InsertedRunContent insertedRunContent = new InsertedRunContent(document);
                        content.Add(insertedRunContent);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "moveFrom" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        MoveFromRunContent moveFromRunContent = new MoveFromRunContent(document);
                        content.Add(moveFromRunContent);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "moveTo" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        MoveToRunContent moveToRunContent = new MoveToRunContent(document);
                        content.Add(moveToRunContent);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "oMath" && document.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
                    {
                        Independentsoft.Office.Word.Math.OfficeMath officeMath = new Independentsoft.Office.Word.Math.OfficeMath(document);
                        content.Add(officeMath);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "oMathPara" && document.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
                    {
                        Independentsoft.Office.Word.Math.MathParagraph mathParagraph = new Independentsoft.Office.Word.Math.MathParagraph(document);
                        content.Add(mathParagraph);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "bookmarkEnd" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        BookmarkEnd bookmarkEnd = new BookmarkEnd(document);
                        content.Add(bookmarkEnd);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "bookmarkStart" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        BookmarkStart bookmarkStart = new BookmarkStart(document);
                        content.Add(bookmarkStart);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "moveFromRangeEnd" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(document);
                        content.Add(moveFromRangeEnd);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "moveFromRangeStart" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(document);
                        content.Add(moveFromRangeStart);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "moveToRangeEnd" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(document);
                        content.Add(moveToRangeEnd);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "moveToRangeStart" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        MoveToRangeStart moveToRangeStart = new MoveToRangeStart(document);
                        content.Add(moveToRangeStart);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "customXmlDelRangeEnd" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(document);
                        content.Add(customXmlDeletionEnd);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "customXmlDelRangeStart" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(document);
                        content.Add(customXmlDeletionStart);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "customXmlInsRangeEnd" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(document);
                        content.Add(customXmlInsertionEnd);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "customXmlInsRangeStart" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(document);
                        content.Add(customXmlInsertionStart);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(document);
                        content.Add(customXmlMoveFromEnd);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "customXmlMoveFromRangeStart" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(document);
                        content.Add(customXmlMoveFromStart);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "customXmlMoveToRangeEnd" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(document);
                        content.Add(customXmlMoveToEnd);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "customXmlMoveToRangeStart" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(document);
                        content.Add(customXmlMoveToStart);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "commentRangeStart" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CommentRangeStart commentRangeStart = new CommentRangeStart(document);
                        content.Add(commentRangeStart);
                    }
                    else if (document.XmlReader.IsStartElement() && document.XmlReader.LocalName == "commentRangeEnd" && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
                    {
                        CommentRangeEnd commentRangeEnd = new CommentRangeEnd(document);
                        content.Add(commentRangeEnd);
                    }
                }

                // Only the end tag at this smartTag's own depth stops the loop. A same-named end
                // tag deeper down belongs to a nested smartTag and is skipped.
                if (document.XmlReader.Depth == startDepth && document.XmlReader.LocalName == elementName && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W && document.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (document.XmlReader.Depth == startDepth && document.XmlReader.LocalName == elementName && document.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W && document.XmlReader.IsEmptyElement == true)
                {
                    break;
                }

                // Every path through the loop that does not break advances exactly one node. This
                // includes the path just after a child constructor has returned.
                document.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a pre-order flattening: each direct child comes first, followed by everything
        /// that child's own GetContentElements returns. For example, if content is [run A,
        /// hyperlink H] and H returns [run B], while A returns an empty list, the result is [A, H,
        /// B]. Properties are not included. Each call builds a new list, so changing it does not
        /// change content.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IParagraphContent contentElement in content)
            {
                contentElements.Add(contentElement);

                foreach (IContentElement element in contentElement.GetContentElements())
                {
                    contentElements.Add(element);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Produces a deep copy: each child is copied through its own Clone, and each property
        /// through SmartTagProperty.Clone. The string fields are assigned directly, which is enough
        /// because strings are immutable. Editing the copy's lists or children therefore leaves
        /// this instance unchanged.
        /// </summary>
        public SmartTag Clone()
        {
            SmartTag smartTag = new SmartTag();

            foreach (IParagraphContent contentElement in content)
            {
                smartTag.content.Add(contentElement.Clone());
            }

            smartTag.name = this.name;
            smartTag.nameSpace = this.nameSpace;

            foreach (SmartTagProperty property in properties)
            {
                smartTag.properties.Add(property.Clone());
            }

            return smartTag;
        }

        /// <summary>
        /// The explicit interface versions return the same deep copy as the public Clone, typed as
        /// the interface, so code holding only the interface can still copy a smart tag.
        /// </summary>
        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }
        
        /// <summary>
        /// Builds the markup by string concatenation. w:uri is written before w:element, and each
        /// value is passed through Util.EncodeEscapeCharacters before it goes into the attribute.
        /// For example, with both fields null and both lists empty, the result is
        /// "&lt;w:smartTag&gt;&lt;/w:smartTag&gt;". A start and end tag are always written, never a
        /// self-closing form.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (nameSpace != null)
            {
                value = value + " w:uri=\"" + Util.EncodeEscapeCharacters(nameSpace) + "\"";
            }

            if (name != null)
            {
                value = value + " w:element=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            string stringValue = "<w:smartTag" + value + ">";

            // The smartTagPr wrapper is written only when there is at least one property. An empty
            // property list therefore produces no smartTagPr element, rather than an empty one.
            if (properties.Count > 0)
            {
                stringValue += "<w:smartTagPr>";

                for (int i = 0; i < properties.Count; ++i)
                {
                    stringValue += properties[i].ToString();
                }

                stringValue += "</w:smartTagPr>";
            }

            // Null entries, which Add allows, are skipped here. Every other child is written in
            // list order by its own ToString.
            for (int i = 0; i < content.Count; ++i)
            {
                if (content[i] != null)
                {
                    stringValue += content[i].ToString();
                }
            }

            stringValue += "</w:smartTag>";

            return stringValue;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Namespace
        {
            get
            {
                return nameSpace;
            }
            set
            {
                nameSpace = value;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy: adding, removing or reordering through it directly
        /// changes what ToString and Clone produce.
        /// </summary>
        public IList<IParagraphContent> Content
        {
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Also the live list; callers edit properties in place through it, since there is no
        /// separate add method for them.
        /// </summary>
        public IList<SmartTagProperty> Properties
        {
            get
            {
                return properties;
            }
        }
    }
}
