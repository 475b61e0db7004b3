/*
 * Holds the ordered block-level content and the section properties of a glossary entry body. The
 * body can be built in code through the Add overloads, or read from WordprocessingML through the
 * internal reader constructor. When reading, ParseXml walks the reader node by node and builds the
 * matching element type for each recognised start element. Each element is appended to the content
 * list in document order, while a sectPr element replaces the default Section instead. ToString
 * writes the list and then the section back out as a single w:body string, and Clone copies each
 * element and the section. The header, footer and first-page properties all forward to the current
 * Section object, so they depend on that field being non-null.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Sections;
using Independentsoft.Office.Word.HeaderFooter;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents the contents of a glossary document entry (§2.14.3) when the (§2.15.1.40) is specified as a value other than NORMAL.
    /// </summary>
    public class GlossaryDocumentEntryBody
    {
        /// <summary>
        /// Keeps elements in the order they were added or parsed, and ToString emits them in that
        /// same order. Parsed bookmark, permission, revision and comment-range markers sit here
        /// alongside paragraphs and tables, not in a separate list.
        /// </summary>
        private IList<IBlockElement> content = new List<IBlockElement>();
        /// <summary>
        /// Starts as an empty Section, so the header and footer properties work on a freshly
        /// constructed body. It is replaced wholesale when parsing meets a sectPr element or when
        /// the Section setter is used.
        /// </summary>
        private Section section = new Section();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public GlossaryDocumentEntryBody()
        {
        }

        /// <summary>
        /// Builds the body directly from the reader. Parsing consumes nodes until it reaches the
        /// end of the w:body element, so the caller's reader is left positioned on that end tag, or
        /// on an empty body element.
        /// </summary>
        internal GlossaryDocumentEntryBody(InternalXmlReader reader)
        {
            ParseXml(reader);
        }

        /// <summary>
        /// Add content.
        /// </summary>
        /// <param name="paragraph">Content.</param>
        public void Add(Paragraph paragraph)
        {
            // Each typed overload only narrows what the compiler accepts before handing off to
            // AddContent. The IBlockElement overload accepts any block element, including the
            // marker types that parsing produces.
            AddContent(paragraph);
        }

        /// <summary>
        /// Add content.
        /// </summary>
        /// <param name="table">Content.</param>
        public void Add(Table table)
        {
            AddContent(table);
        }

        /// <summary>
        /// Add content.
        /// </summary>
        /// <param name="customXml">Content.</param>
        public void Add(CustomXml customXml)
        {
            AddContent(customXml);
        }

        /// <summary>
        /// Add content.
        /// </summary>
        /// <param name="structuredDocumentTag">Content.</param>
        public void Add(StructuredDocumentTag structuredDocumentTag)
        {
            AddContent(structuredDocumentTag);
        }

        /// <summary>
        /// Add content.
        /// </summary>
        /// <param name="contentElement">Content.</param>
        public void Add(IBlockElement contentElement)
        {
            AddContent(contentElement);
        }

        /// <summary>
        /// This is the single path all Add overloads take. It performs no null or duplicate check,
        /// so the same instance can appear in the list more than once.
        /// </summary>
        private void AddContent(IBlockElement element)
        {
            content.Add(element);
        }

        private void ParseXml(InternalXmlReader reader)
        {
            // Each pass inspects the reader's current node once and builds at most one element.
            // The pass then either stops at the body end or reads one node further, so the loop's
            // only exit is the body test below.
            while (true)
            {
                // A match needs both the local name and the namespace. For example, a "p" element
                // in a namespace other than Namespace.W matches no branch and is simply passed
                // over by Read.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sectPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The section is stored in its own field rather than added to content. If
                    // several sectPr elements occur, each one overwrites the last, so only the
                    // final one survives.
                    section = new Section(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tbl" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Table table = new Table(reader);
                    content.Add(table);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXml customXml = new CustomXml(reader);
                    content.Add(customXml);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    StructuredDocumentTag structuredDocumentTag = new StructuredDocumentTag(reader);
                    content.Add(structuredDocumentTag);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    ProofingError proofingError = new ProofingError(reader);
                    content.Add(proofingError);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(reader);
                    content.Add(rangePermissionEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    RangePermissionStart rangePermissionStart = new RangePermissionStart(reader);
                    content.Add(rangePermissionStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    DeletedRunContent deletedRunContent = new DeletedRunContent(reader);
                    content.Add(deletedRunContent);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    InsertedRunContent insertedRunContent = new InsertedRunContent(reader);
                    content.Add(insertedRunContent);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRunContent moveFromRunContent = new MoveFromRunContent(reader);
                    content.Add(moveFromRunContent);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRunContent moveToRunContent = new MoveToRunContent(reader);
                    content.Add(moveToRunContent);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    // Math elements are matched against Namespace.M rather than Namespace.W, so
                    // oMath and oMathPara from the math namespace land in the same content list as
                    // the text elements.
                    Independentsoft.Office.Word.Math.OfficeMath officeMath = new Independentsoft.Office.Word.Math.OfficeMath(reader);
                    content.Add(officeMath);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    Independentsoft.Office.Word.Math.MathParagraph mathParagraph = new Independentsoft.Office.Word.Math.MathParagraph(reader);
                    content.Add(mathParagraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);
                    content.Add(bookmarkEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    BookmarkStart bookmarkStart = new BookmarkStart(reader);
                    content.Add(bookmarkStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(reader);
                    content.Add(moveFromRangeEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(reader);
                    content.Add(moveFromRangeStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(reader);
                    content.Add(moveToRangeEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeStart moveToRangeStart = new MoveToRangeStart(reader);
                    content.Add(moveToRangeStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(reader);
                    content.Add(customXmlDeletionEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(reader);
                    content.Add(customXmlDeletionStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(reader);
                    content.Add(customXmlInsertionEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(reader);
                    content.Add(customXmlInsertionStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(reader);
                    content.Add(customXmlMoveFromEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(reader);
                    content.Add(customXmlMoveFromStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(reader);
                    content.Add(customXmlMoveToEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(reader);
                    content.Add(customXmlMoveToStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
                    content.Add(commentRangeStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CommentRangeEnd commentRangeEnd = new CommentRangeEnd(reader);
                    content.Add(commentRangeEnd);
                }

                // This end test runs after the dispatch on every pass, including passes that just
                // built an element. For example, a self-closing w:body gives IsEmptyElement true
                // on the first pass, so the loop exits with content empty and the default Section
                // kept.
                if (reader.XmlReader.LocalName == "body" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // Read moves to the next node in document order, which includes stepping into
                    // the children of unrecognised elements. A recognised element nested inside an
                    // unknown wrapper is therefore still found and added at top level. After a
                    // match, the loop reads on from wherever that element's constructor left the
                    // reader.
                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Gets all content elements. Some elements such paragraph of table may contain another content elements.
        /// </summary>
        /// <returns>List of content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Flattens the tree into one list with each block placed immediately before its own
            // descendants. For example, content [P1, T1], where P1 yields [r1] and T1 yields [row,
            // cell], gives [P1, r1, T1, row, cell]. The descendant order is whatever each
            // element's GetContentElements returns.
            IList<IContentElement> result = new List<IContentElement>();

            foreach (IBlockElement blockElement in content)
            {
                result.Add(blockElement);

                foreach (IContentElement contentElement in blockElement.GetContentElements())
                {
                    result.Add(contentElement);
                }
            }

            return result;
        }

        /// <summary>
        /// Creates new copy of the current glossary document entry body.
        /// </summary>
        /// <returns>New item.</returns>
        public GlossaryDocumentEntryBody Clone()
        {
            // The copy is built through the default constructor and then filled directly through
            // the private fields, bypassing the Add overloads.
            GlossaryDocumentEntryBody entryBody = new GlossaryDocumentEntryBody();

            foreach (IBlockElement element in content)
            {
                // Each element supplies its own copy through Clone. A null entry in content would
                // throw NullReferenceException here, whereas ToString simply skips such an entry.
                entryBody.content.Add(element.Clone());
            }

            // This call throws NullReferenceException if Section was set to null. The default
            // Section created by the constructor is discarded and replaced by this copy.
            entryBody.section = section.Clone();

            return entryBody;
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // 16384 is only the builder's initial character capacity and sets no limit, since the
            // StringBuilder grows past it as needed.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(16384);

            // All content is written before the section, so the section's output always ends up as
            // the last child inside w:body.
            builder.Append("<w:body>");

            for (int i = 0; i < content.Count; i++)
            {
                // Null entries are omitted from the output rather than causing an exception.
                if (content[i] != null)
                {
                    builder.Append(content[i].ToString());
                }
            }

            // A null section, which is possible only through the setter, produces a body with no
            // section output at all.
            if (section != null)
            {
                builder.Append(section.ToString());
            }

            builder.Append("</w:body>");

            return builder.ToString();
        }

        /// <summary>
        /// Gets paragraphs, tables and rows.
        /// </summary>
        public IList<IBlockElement> Content
        {
            get
            {
                // Returns the live list itself, not a copy. Adding or removing items through it
                // changes what ToString, Clone and GetContentElements see.
                return content;
            }
        }

        /// <summary>
        /// Gets or sets section.
        /// </summary>
        public Section Section
        {
            get
            {
                return section;
            }
            set
            {
                // The setter accepts null. After that, ToString leaves out the section, but Clone
                // and every header and footer property below dereference section and throw
                // NullReferenceException.
                section = value;
            }
        }

        /// <summary>
        /// Gets or sets header (<see cref="Independentsoft.Office.Word.HeaderFooter.Header"/>) of document.
        /// </summary>
        public Independentsoft.Office.Word.HeaderFooter.Header Header
        {
            get
            {
                // Reads straight from the current Section object. Replacing Section through its
                // setter therefore changes what every forwarding property below returns.
                return section.Header;
            }
            set
            {
                // Writes into whichever Section object is current. Assigning a new Section
                // afterwards drops this header from the body's output.
                section.Header = value;
            }
        }

        /// <summary>
        /// Gets or sets the header (<see cref="Independentsoft.Office.Word.HeaderFooter.Header"/>) that is used for the first page.
        /// </summary>
        public Independentsoft.Office.Word.HeaderFooter.Header FirstPageHeader
        {
            get
            {
                // Like the other forwarding properties, this reads the current Section and is not
                // stored on the body itself.
                return section.FirstPageHeader;
            }
            set
            {
                section.FirstPageHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets the header (<see cref="Independentsoft.Office.Word.HeaderFooter.Header"/>) that is used for the even page.
        /// </summary>
        public Independentsoft.Office.Word.HeaderFooter.Header EvenPageHeader
        {
            get
            {
                return section.EvenPageHeader;
            }
            set
            {
                section.EvenPageHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets footer (<see cref="Independentsoft.Office.Word.HeaderFooter.Footer"/>) of document.
        /// </summary>
        public Independentsoft.Office.Word.HeaderFooter.Footer Footer
        {
            get
            {
                // Footers follow the same forwarding pattern as headers, with no state kept on the
                // body itself.
                return section.Footer;
            }
            set
            {
                section.Footer = value;
            }
        }

        /// <summary>
        /// Gets or sets footer (<see cref="Independentsoft.Office.Word.HeaderFooter.Footer"/>) of the first page.
        /// </summary>
        public Independentsoft.Office.Word.HeaderFooter.Footer FirstPageFooter
        {
            get
            {
                return section.FirstPageFooter;
            }
            set
            {
                section.FirstPageFooter = value;
            }
        }

        /// <summary>
        /// Gets or sets footer (<see cref="Independentsoft.Office.Word.HeaderFooter.Footer"/>) of the even page.
        /// </summary>
        public Independentsoft.Office.Word.HeaderFooter.Footer EvenPageFooter
        {
            get
            {
                return section.EvenPageFooter;
            }
            set
            {
                section.EvenPageFooter = value;
            }
        }

        /// <summary>
        /// Different headers and footers for the first page.
        /// </summary>
        public ExtendedBoolean FirstPageHeadersAndFooters
        {
            get
            {
                // Only forwards the ExtendedBoolean to the section, without checking it against
                // the first-page header and footer values above.
                return section.FirstPageHeadersAndFooters;
            }
            set
            {
                section.FirstPageHeadersAndFooters = value;
            }
        }
    }
}
