using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Fields;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies a paragraph.
    /// </summary>
	public class Paragraph : IBlockContent, IBlockElement, IContentElement
    {
        /// <summary>
        /// Holds the paragraph's children in document order. The list is exposed directly through
        /// Content, so outside code may change it.
        /// </summary>
        private IList<IParagraphContent> content = new List<IParagraphContent>();
        /// <summary>
        /// Never null after construction or parsing. Every formatting property below reads and
        /// writes through this object.
        /// </summary>
        private ParagraphProperties properties = new ParagraphProperties();

        /// <summary>
        /// Revision and identity attributes of the paragraph element itself. Null means the
        /// attribute is absent and will not be written.
        /// </summary>
        private string propertiesRevisionID;

        private string deletionRevisionID;
        private string runRevisionID;
        private string revisionID;
        private string glyphFormattingRevisionID;
        private string paragraphId;
        private string textId;

        /// <summary>
        /// Constructs a new paragraph.
        /// </summary>
        public Paragraph()
        {
        }

        /// <summary>
        /// Used by the document parser. The paragraph is filled entirely from the reader's current
        /// position.
        /// </summary>
        internal Paragraph(InternalXmlReader args)
        {
            ParseElement(args);
        }

        /// <summary>
        /// Adds a run.
        /// </summary>
        /// <param name="run">The run to add</param>
        public void Add(Run run)
        {
            // The cast picks the interface overload below; without it, this call would resolve
            // back to Add(Run) and recurse.
            Add((IParagraphContent)run);
        }

        /// <summary>
        /// Adds a hyperlink.
        /// </summary>
        /// <param name="hyperlink">The hyperlink to add</param>
        public void Add(Hyperlink hyperlink)
        {
            Add((IParagraphContent)hyperlink);
        }

        /// <summary>
        /// Adds a simple field.
        /// </summary>
        /// <param name="simpleField">The simple field to add</param>
        public void Add(SimpleField simpleField)
        {
            Add((IParagraphContent)simpleField);
        }

        /// <summary>
        /// Adds a smart tag.
        /// </summary>
        /// <param name="smartTag">The smart tag to add</param>
        public void Add(SmartTag smartTag)
        {
            Add((IParagraphContent)smartTag);
        }

        /// <summary>
        /// Adds a custom XML run.
        /// </summary>
        /// <param name="customXmlRun">The custom XML run to add</param>
        public void Add(CustomXmlRun customXmlRun)
        {
            Add((IParagraphContent)customXmlRun);
        }

        /// <summary>
        /// Adds a structured document tag run.
        /// </summary>
        /// <param name="structuredDocumentTagRun">The structured document tag run to add</param>
        public void Add(StructuredDocumentTagRun structuredDocumentTagRun)
        {
            Add((IParagraphContent)structuredDocumentTagRun);
        }

        /// <summary>
        /// Every typed Add overload ends up here. Items are appended in call order, and that is the
        /// order ToString writes them. No check is made for null or for duplicates, and a null
        /// entry is skipped when the paragraph is written.
        /// </summary>
        public void Add(IParagraphContent contentElement)
        {
            content.Add(contentElement);
        }

        /// <summary>
        /// Reads one paragraph element. The reader must be on the paragraph's start tag when this
        /// is called, because the attributes are read before the reader moves. The loop then walks
        /// forward until it reaches that paragraph's end tag.
        /// </summary>
        private void ParseElement(InternalXmlReader b)
        {
            // The name that marks the end of this element. Only an end or empty tag with this
            // name, in the Word2006 namespace, stops the loop.
            string startElementLocalName = "p";

            // Every attribute is read while the reader still sits on the start tag. Once the loop
            // calls Read, GetAttribute no longer refers to this element.
            deletionRevisionID = b.XmlReader.GetAttribute("rsidDel", Namespace.W);
            propertiesRevisionID = b.XmlReader.GetAttribute("rsidP", Namespace.W);
            revisionID = b.XmlReader.GetAttribute("rsidR", Namespace.W);
            runRevisionID = b.XmlReader.GetAttribute("rsidRDefault", Namespace.W);
            glyphFormattingRevisionID = b.XmlReader.GetAttribute("rsidRPr", Namespace.W);
            // The paragraph and text IDs live in the Word2012 namespace, unlike the revision IDs
            // above, which are read from Word2006. A missing attribute leaves the field null, and
            // ToString then omits that attribute.
            paragraphId = b.XmlReader.GetAttribute("paraId", Namespace.W14);
            textId = b.XmlReader.GetAttribute("textId", Namespace.W14);

            while (true)
            {
                // Each child constructor receives the same reader and consumes its own element.
                // The end-of-paragraph test below then runs on wherever that constructor left the
                // reader. Elements that match no branch are not stored; the Read at the bottom
                // simply passes over them.
                if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "pPr" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    // A later properties element replaces an earlier one rather than merging with
                    // it, so only the last one read is kept.
                    properties = new ParagraphProperties(b);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "r" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    Run run = new Run(b);
                    content.Add(run);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "smartTag" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    SmartTag smartTag = new SmartTag(b);
                    content.Add(smartTag);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "customXml" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlRun customXmlRun = new CustomXmlRun(b);
                    content.Add(customXmlRun);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "sdt" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    StructuredDocumentTagRun sdtr = new StructuredDocumentTagRun(b);
                    content.Add(sdtr);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "fldSimple" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    SimpleField field = new SimpleField(b);
                    content.Add(field);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "hyperlink" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    Hyperlink hyperlink = new Hyperlink(b);
                    content.Add(hyperlink);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "proofErr" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    ProofingError err = new ProofingError(b);
                    content.Add(err);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "permEnd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    RangePermissionEnd permissionEnd = new RangePermissionEnd(b);
                    content.Add(permissionEnd);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "permStart" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    RangePermissionStart permissionStart = new RangePermissionStart(b);
                    content.Add(permissionStart);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "del" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    DeletedRunContent deleted = new DeletedRunContent(b);
                    content.Add(deleted);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "ins" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    InsertedRunContent inserted = new InsertedRunContent(b);
                    content.Add(inserted);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "moveFrom" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRunContent moveFrom = new MoveFromRunContent(b);
                    content.Add(moveFrom);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "moveTo" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRunContent moveTo = new MoveToRunContent(b);
                    content.Add(moveTo);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "oMath" && b.XmlReader.NamespaceURI == Namespace.M)
                {
                    Math.OfficeMath officeMath = new Math.OfficeMath(b);
                    content.Add(officeMath);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "oMathPara" && b.XmlReader.NamespaceURI == Namespace.M)
                {
                    Math.MathParagraph officeMath = new Math.MathParagraph(b);
                    content.Add(officeMath);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "bookmarkEnd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    BookmarkEnd bookmarkEnd = new BookmarkEnd(b);
                    content.Add(bookmarkEnd);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "bookmarkStart" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    BookmarkStart bookmarkStart = new BookmarkStart(b);
                    content.Add(bookmarkStart);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "moveFromRangeEnd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(b);
                    content.Add(moveFromRangeEnd);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "moveFromRangeStart" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(b);
                    content.Add(moveFromRangeStart);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "moveToRangeEnd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(b);
                    content.Add(moveToRangeEnd);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "moveToRangeStart" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeStart moveToRangeStart = new MoveToRangeStart(b);
                    content.Add(moveToRangeStart);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "customXmlDelRangeEnd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(b);
                    content.Add(customXmlDeletionEnd);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "customXmlDelRangeStart" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(b);
                    content.Add(customXmlDeletionStart);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "customXmlInsRangeEnd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(b);
                    content.Add(customXmlInsertionEnd);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "customXmlInsRangeStart" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(b);
                    content.Add(customXmlInsertionStart);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(b);
                    content.Add(customXmlMoveFromEnd);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "customXmlMoveFromRangeStart" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(b);
                    content.Add(customXmlMoveFromStart);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "customXmlMoveToRangeEnd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(b);
                    content.Add(customXmlMoveToEnd);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "customXmlMoveToRangeStart" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(b);
                    content.Add(customXmlMoveToStart);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "commentRangeStart" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CommentRangeStart commentRangeStart = new CommentRangeStart(b);
                    content.Add(commentRangeStart);
                }
                else if (b.XmlReader.IsStartElement() && b.XmlReader.LocalName == "commentRangeEnd" && b.XmlReader.NamespaceURI == Namespace.W)
                {
                    CommentRangeEnd commentRangeEnd = new CommentRangeEnd(b);
                    content.Add(commentRangeEnd);
                }

                // This is the only exit from the loop. On the first pass the reader is still on
                // the paragraph's start tag, so an empty element such as <w:p/> ends the parse
                // here with no children. Only the local name and namespace are compared, never the
                // depth. The match is against the fixed paragraph name, so any element that ends
                // with that same name and namespace also ends the loop.
                if (b.XmlReader.LocalName == startElementLocalName && b.XmlReader.NamespaceURI == Namespace.W && (b.XmlReader.NodeType == XmlNodeType.EndElement || b.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves past the current node. A child constructor may already have left the
                // reader on its own end tag; this step moves beyond it.
                b.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets all content elements.
        /// </summary>
        /// <returns>A list of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            foreach (IParagraphContent paragraphContent in content)
            {
                list.Add(paragraphContent);
                foreach (IContentElement element in paragraphContent.GetContentElements())
                {
                    list.Add(element);
                }
            }

            return list;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance</returns>
        public Paragraph Clone()
        {
            Paragraph copy = new Paragraph();

            foreach (IParagraphContent paragraphContent in content)
            {
                copy.content.Add(paragraphContent.Clone());
            }

            copy.deletionRevisionID = deletionRevisionID;
            copy.glyphFormattingRevisionID = glyphFormattingRevisionID;
            copy.paragraphId = paragraphId;
            copy.textId = textId;
            copy.properties = properties.Clone();
            copy.propertiesRevisionID = propertiesRevisionID;
            copy.revisionID = revisionID;
            copy.runRevisionID = runRevisionID;

            return copy;
        }

        /// <summary>
        /// Explicit implementation for IBlockElement, so callers holding the interface get the same
        /// deep copy as the public Clone.
        /// </summary>
        IBlockElement IBlockElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a OpenXML representation of this instance.
        /// </summary>
        /// <returns>A OpenXML string representation of this instance</returns>
        public override string ToString()
        {
            string wrPrProps = "";
            if (deletionRevisionID != null)
            {
                wrPrProps += "w:rsidDel=\"" + Util.EncodeEscapeCharacters(deletionRevisionID) + "\" ";
            }

            if (propertiesRevisionID != null)
            {
                wrPrProps += "w:rsidP=\"" + Util.EncodeEscapeCharacters(propertiesRevisionID) + "\" ";
            }

            if (revisionID != null)
            {
                wrPrProps += "w:rsidR=\"" + Util.EncodeEscapeCharacters(revisionID) + "\" ";
            }

            if (runRevisionID != null)
            {
                // The run revision ID is written under the rsidRDefault name, and the glyph
                // formatting ID below under rsidRPr. ParseElement reads these through the
                // Constants names, so the two mappings have to agree for a read-then-write round
                // trip to keep the values.
                wrPrProps += "w:rsidRDefault=\"" + Util.EncodeEscapeCharacters(runRevisionID) + "\" ";
            }

            if (glyphFormattingRevisionID != null)
            {
                wrPrProps += "w:rsidRPr=\"" + Util.EncodeEscapeCharacters(glyphFormattingRevisionID) + "\" ";
            }

            if (paragraphId != null)
            {
                wrPrProps += "w14:paraId=\"" + Util.EncodeEscapeCharacters(paragraphId) + "\" ";
            }

            if (textId != null)
            {
                wrPrProps += "w14:textId=\"" + Util.EncodeEscapeCharacters(textId) + "\" ";
            }

            string value = "<w:p " + wrPrProps + ">";

            // The properties block is written only when its markup is not empty, so a paragraph
            // with default formatting gets no properties element. It is always written before any
            // content, as the markup requires.
            string propStr = properties.ToString();
            if (!ParagraphProperties.IsEmpty(propStr))
            {
                value += propStr;
            }

            // Content is written in list order, which is the order it was read or added. Null
            // entries are skipped rather than written.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    value += content[i].ToString();
                }
            }
            value += "</w:p>";
            return value;
        }
        /// <summary>
        /// Gets a list of paragraph contents.
        /// </summary>
        public IList<IParagraphContent> Content
        {
            get
            {
                return content;
            }
        }
        /// <summary>
        /// Gets or sets the deletion revision ID.
        /// </summary>
        public string DeletionRevisionID
        {
            get
            {
                return deletionRevisionID;
            }
            set
            {
                deletionRevisionID = value;
            }
        }
        /// <summary>
        /// Gets or sets the revision ID.
        /// </summary>
        public string RevisionID
        {
            get
            {
                return revisionID;
            }
            set
            {
                revisionID = value;
            }
        }
        /// <summary>
        /// Gets or sets the paragraph properties revision ID.
        /// </summary>
        public string PropertiesRevisionID
        {
            get
            {
                return propertiesRevisionID;
            }
            set
            {
                propertiesRevisionID = value;
            }
        }
        /// <summary>
        /// Gets or sets the glyph formatting revision ID.
        /// </summary>
        public string GlyphFormattingRevisionID
        {
            get
            {
                return glyphFormattingRevisionID;
            }
            set
            {
                glyphFormattingRevisionID = value;
            }
        }
        /// <summary>
        /// Gets or sets the paragraph ID.
        /// </summary>
        public string ParagraphId
        {
            get
            {
                return paragraphId;
            }
            set
            {
                paragraphId = value;
            }
        }
        /// <summary>
        /// Gets or sets the text ID.
        /// </summary>
        public string TextId
        {
            get
            {
                return textId;
            }
            set
            {
                textId = value;
            }
        }
        /// <summary>
        /// Gets or sets the run revision ID.
        /// </summary>
        public string RunRevisionID
        {
            get
            {
                return runRevisionID;
            }
            set
            {
                runRevisionID = value;
            }
        }
        /// <summary>
        /// Gets or sets a property indicating that paragraph is right to left.
        /// </summary>
        public ExtendedBoolean RightToLeft
        {
            get
            {
                return properties.RightToLeft;
            }
            set
            {
                properties.RightToLeft = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to automatically adjust indent.
        /// </summary>
        public ExtendedBoolean AdjustRightIndent
        {
            get
            {
                return properties.AdjustRightIndent;
            }
            set
            {
                properties.AdjustRightIndent = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating.
        /// </summary>
        public ExtendedBoolean KeepLines
        {
            get
            {
                return properties.KeepLines;
            }
            set
            {
                properties.KeepLines = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating.
        /// </summary>
        public ExtendedBoolean KeepNext
        {
            get
            {
                return properties.KeepNext;
            }
            set
            {
                properties.KeepNext = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating.
        /// </summary>
        public ExtendedBoolean Kinsoku
        {
            get
            {
                return properties.Kinsoku;
            }
            set
            {
                properties.Kinsoku = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating.
        /// </summary>
        public ExtendedBoolean PageBreakBefore
        {
            get
            {
                return properties.PageBreakBefore;
            }
            set
            {
                properties.PageBreakBefore = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating.
        /// </summary>
        public ExtendedBoolean IgnoreSpace
        {
            get
            {
                return properties.IgnoreSpace;
            }
            set
            {
                properties.IgnoreSpace = value;
            }
        }
        /// <summary>
        ///  Gets or sets a value indicating whether the paragraph is snapped to the document grid.
        /// </summary>
        public ExtendedBoolean SnapToGrid
        {
            get
            {
                return properties.SnapToGrid;
            }
            set
            {
                properties.SnapToGrid = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether automatic hyphenation is disabled.
        /// </summary>
        public ExtendedBoolean SuppressAutoHyphens
        {
            get
            {
                return properties.SuppressAutoHyphens;
            }
            set
            {
                properties.SuppressAutoHyphens = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether line numbers are disabled.
        /// </summary>
        public ExtendedBoolean SuppressLineNumbers
        {
            get
            {
                return properties.SuppressLineNumbers;
            }
            set
            {
                properties.SuppressLineNumbers = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether contextual spacing is disabled.
        /// </summary>
        public ExtendedBoolean SuppressOverlap
        {
            get
            {
                return properties.SuppressOverlap;
            }
            set
            {
                properties.SuppressOverlap = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether Japanese wordwrap is disabled.
        /// </summary>
        public ExtendedBoolean WordWrap
        {
            get
            {
                return properties.WordWrap;
            }
            set
            {
                properties.WordWrap = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether first and last character in each line can be hung up into the margin.
        /// </summary>
        public ExtendedBoolean TopLinePunctuation
        {
            get
            {
                return properties.TopLinePunctuation;
            }
            set
            {
                properties.TopLinePunctuation = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether widow control is enabled.
        /// </summary>
        public ExtendedBoolean WidowControl
        {
            get
            {
                return properties.WidowControl;
            }
            set
            {
                properties.WidowControl = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether indents are mirrored for odd/even pages.
        /// </summary>
        public ExtendedBoolean MirrorIndents
        {
            get
            {
                return properties.MirrorIndents;
            }
            set
            {
                properties.MirrorIndents = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether system is allowed to contract and expand spacing in a line to make first and last character to same line.
        /// </summary>
        public ExtendedBoolean AllowPunctuation
        {
            get
            {
                return properties.AllowPunctuation;
            }
            set
            {
                properties.AllowPunctuation = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether character spacing is adjusted at the Latin/East Asian text boundary.
        /// </summary>
        public ExtendedBoolean AdjustSpaceLatinAndEastAsian
        {
            get
            {
                return properties.AdjustSpaceLatinAndEastAsian;
            }
            set
            {
                properties.AdjustSpaceLatinAndEastAsian = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether character spacing is adjusted between East Asian and numeric text.
        /// </summary>
        public ExtendedBoolean AdjustSpaceEastAsianAndNumbers
        {
            get
            {
                return properties.AdjustSpaceEastAsianAndNumbers;
            }
            set
            {
                properties.AdjustSpaceEastAsianAndNumbers = value;
            }
        }

        /// <summary>
        /// Gets or sets information about this instance's shape on the left, right, and inside edges of the page.
        /// </summary>
        public BarBorder BarBorder
        {
            get
            {
                return properties.BarBorder;
            }
            set
            {
                properties.BarBorder = value;
            }
        }
        /// <summary>
        /// Gets or sets information about this instance's shape between each other paragraphs that has it's between edge set related to others.
        /// </summary>
        public BetweenBorder BetweenBorder
        {
            get
            {
                return properties.BetweenBorder;
            }
            set
            {
                properties.BetweenBorder = value;
            }
        }
        /// <summary>
        /// Gets or sets information about this instance's shape on the top edge of the paragraph.
        /// </summary>
        public TopBorder TopBorder
        {
            get
            {
                return properties.TopBorder;
            }
            set
            {
                properties.TopBorder = value;
            }
        }
        /// <summary>
        /// Gets or sets information about this instance's shape on the left edge of the paragraph.
        /// </summary>
        public LeftBorder LeftBorder
        {
            get
            {
                return properties.LeftBorder;
            }
            set
            {
                properties.LeftBorder = value;
            }
        }
        /// <summary>
        /// Gets or sets information about this instance's shape on the bottom edge of the paragraph.
        /// </summary>
        public BottomBorder BottomBorder
        {
            get
            {
                return properties.BottomBorder;
            }
            set
            {
                properties.BottomBorder = value;
            }
        }
        /// <summary>
        /// Gets or sets information about this instance's shape on the right edge of the paragraph.
        /// </summary>
        public RightBorder RightBorder
        {
            get
            {
                return properties.RightBorder;
            }
            set
            {
                properties.RightBorder = value;
            }
        }
        /// <summary>
        /// Gets or sets the DIV ID.
        /// </summary>
        public long DivID
        {
            get
            {
                return properties.DivID;
            }
            set
            {
                properties.DivID = value;
            }
        }

        /// <summary>
        /// Gets or sets paragraph outline level.
        /// </summary>
        public int OutlineLevel
        {
            get
            {
                return properties.OutlineLevel;
            }
            set
            {
                properties.OutlineLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets paragraph style name.
        /// </summary>
        public string StyleName
        {
            get
            {
                return properties.StyleName;
            }
            set
            {
                properties.StyleName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying paragraph frame properties.
        /// </summary>
        public TextFrame Frame
        {
            get
            {
                return properties.Frame;
            }
            set
            {
                properties.Frame = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying shading options for run properties.
        /// </summary>
        public Shading Shading
        {
            get
            {
                return properties.Shading;
            }
            set
            {
                properties.Shading = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying spacing between lines and paragraphs.
        /// </summary>
        public Spacing Spacing
        {
            get
            {
                return properties.Spacing;
            }
            set
            {
                properties.Spacing = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying indentation.
        /// </summary>
        public Indentation Indentation
        {
            get
            {
                return properties.Indentation;
            }
            set
            {
                properties.Indentation = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying justification type.
        /// </summary>
        public HorizontalAlignmentType HorizontalTextAlignment
        {
            get
            {
                return properties.HorizontalTextAlignment;
            }
            set
            {
                properties.HorizontalTextAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying text direction.
        /// </summary>
        public TextDirection TextDirection
        {
            get
            {
                return properties.TextDirection;
            }
            set
            {
                properties.TextDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying textbox tight wrap.
        /// </summary>
        public TextboxTightWrap TextboxTightWrap
        {
            get
            {
                return properties.TextboxTightWrap;
            }
            set
            {
                properties.TextboxTightWrap = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying vertical text alignment.
        /// </summary>
        public VerticalTextAlignment VerticalTextAlignment
        {
            get
            {
                return properties.VerticalTextAlignment;
            }
            set
            {
                properties.VerticalTextAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying multilevel list numbering properties.
        /// </summary>
        public Independentsoft.Office.Word.Numbering.NumberingReference NumberingReference
        {
            get
            {
                return properties.NumberingReference;
            }
            set
            {
                properties.NumberingReference = value;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying section properties.
        /// </summary>
        public Independentsoft.Office.Word.Sections.Section Section
        {
            get
            {
                return properties.Section;
            }
            set
            {
                properties.Section = value;
            }
        }

        /// <summary>
        /// Gets a list of custom tab stops.
        /// </summary>
        public IList<Tab> Tabs
        {
            get
            {
                return properties.Tabs;
            }
        }

        /// <summary>
        /// Gets or sets a value specifying conditional table style formatting properties.
        /// </summary>
        public ConditionalFormatting ConditionalFormatting
        {
            get
            {
                return properties.ConditionalFormatting;
            }
            set
            {
                properties.ConditionalFormatting = value;
            }
        }

        /// <summary>
        /// Gets object containing properties applied to this paragraph's paragraph mark.
        /// </summary>
        public RunProperties ParagraphMarkRunProperties
        {
            get
            {
                return properties.ParagraphMarkRunProperties;
            }
        }

        /// <summary>
        /// Gets or sets object specifying paragraph mark's run properties that have been deleted.
        /// </summary>
        public ParagraphPropertiesRevision Revision
        {
            get
            {
                return properties.Revision;
            }
            set
            {
                properties.Revision = value;
            }
        }
    }
}
