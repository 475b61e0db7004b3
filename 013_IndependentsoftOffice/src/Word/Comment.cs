/*
 * Models a WordprocessingML comment: its author, initials, date and id, plus an ordered list of
 * block-level content. The object can be built in code through the Add overloads, or filled by the
 * internal constructor from an InternalXmlReader that sits on a w:comment start element. Parse
 * reads the attributes, then walks the nodes inside, creating a typed object for each recognised
 * element until the closing comment tag. ToString writes the object back as a w:comment markup
 * string, and Clone copies it by cloning each content element. Author, Date and ID are inherited
 * from TrackChange.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a comment.
    /// </summary>
    public class Comment : TrackChange
    {
        /// <summary>
        /// Author initials; null means ToString writes no w:initials attribute, and Parse stores
        /// null when the attribute is absent.
        /// </summary>
        private string initials;
        /// <summary>
        /// Content in document order, which is also the order ToString writes it in; Content hands
        /// out this same list, so changes made through it show up in the output.
        /// </summary>
        private IList<IBlockElement> contentElements = new List<IBlockElement>();

        /// <summary>
        /// Initializes a new instance of the Comment.
        /// </summary>
        public Comment()
        {
        }
        /// <summary>
        /// Initializes a new instance of the Comment.
        /// </summary>
        /// <param name="id">Revision identifier.</param>
        public Comment(long id)
        {
            // ToString writes w:id only when ID is greater than -1, so a negative id passed here
            // produces a comment without an id attribute.
            ID = id;
        }

        /// <summary>
        /// Expects the reader to be on a w:comment start element; after Parse returns, the reader
        /// rests on that comment's end tag, or on the element itself if it is empty.
        /// </summary>
        internal Comment(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each Add overload appends to the end of the content list in call order, with no checks
        /// on the argument.
        /// </summary>
        public void Add(Paragraph paragraph)
        {
            AddParagraph(paragraph);
        }

        public void Add(Independentsoft.Office.Word.Tables.Table table)
        {
            AddParagraph(table);
        }

        public void Add(Independentsoft.Office.Word.CustomMarkup.CustomXml customXml)
        {
            AddParagraph(customXml);
        }
        
        public void Add(Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTag structuredDocumentTag)
        {
            AddParagraph(structuredDocumentTag);
        }
          
        public void Add(IBlockElement contentElement)
        {
            AddParagraph(contentElement);
        }

        /// <summary>
        /// Accepts any IBlockElement, not just paragraphs; every Add overload funnels through here.
        /// </summary>
        private void AddParagraph(IBlockElement paragraph)
        {
            contentElements.Add(paragraph);
        }

        private void Parse(InternalXmlReader reader)
        {
            // XmlReader.GetAttribute returns null for a missing attribute, so a comment without
            // w:author leaves Author null and ToString then omits it.
            string author = reader.XmlReader.GetAttribute("author", Namespace.W);

            Author = author;

            initials = reader.XmlReader.GetAttribute("initials", Namespace.W);

            // A missing or empty date attribute leaves Date at its current value, so ToString will
            // not invent a date for it.
            string dateText = reader.XmlReader.GetAttribute("date", Namespace.W);

            if (dateText != null && dateText.Length > 0)
            {
                // Parsed with the invariant culture so the stored text is read the same on every
                // machine; text that does not parse throws a FormatException out of the
                // constructor.
                Date = DateTime.Parse(dateText, System.Globalization.CultureInfo.InvariantCulture);
            }

            string idText = reader.XmlReader.GetAttribute("id", Namespace.W);

            if (idText != null && idText.Length > 0)
            {
                // A missing or empty id leaves ID unchanged; for example w:id="5" gives ID 5,
                // while non-numeric text throws out of Int64.Parse.
                ID = Int64.Parse(idText);
            }

            // Each pass tests the current node against the known element names, hands a match to
            // that element's reader constructor, and appends the result; any node that matches
            // nothing is passed over by the Read at the bottom. On the first pass the reader is
            // still on w:comment itself, which matches no branch.
            while (true)
            {
                // The element names are all distinct, so at most one branch runs per pass; all are
                // matched in the W namespace except oMath and oMathPara, which use the M
                // namespace.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Paragraph paragraph = new Paragraph(reader);
                    contentElements.Add(paragraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tbl" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.Tables.Table table = new Independentsoft.Office.Word.Tables.Table(reader);
                    contentElements.Add(table);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXml customXml = new Independentsoft.Office.Word.CustomMarkup.CustomXml(reader);
                    contentElements.Add(customXml);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "structuredDocumentTag" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTag structuredDocumentTag = new Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTag(reader);
                    contentElements.Add(structuredDocumentTag);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    ProofingError proofingError = new ProofingError(reader);
                    contentElements.Add(proofingError);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(reader);
                    contentElements.Add(rangePermissionEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    RangePermissionStart rangePermissionStart = new RangePermissionStart(reader);
                    contentElements.Add(rangePermissionStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Deleted, inserted and moved run content is kept in the same block list as
                    // paragraphs and tables, in the order it appears.
                    DeletedRunContent content = new DeletedRunContent(reader);
                    contentElements.Add(content);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    InsertedRunContent content = new InsertedRunContent(reader);
                    contentElements.Add(content);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRunContent content = new MoveFromRunContent(reader);
                    contentElements.Add(content);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRunContent content = new MoveToRunContent(reader);
                    contentElements.Add(content);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    // Math content is recognised only under the M namespace; an oMath element in
                    // another namespace is skipped like any unknown node.
                    Independentsoft.Office.Word.Math.OfficeMath officeMath = new Independentsoft.Office.Word.Math.OfficeMath(reader);
                    contentElements.Add(officeMath);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    Independentsoft.Office.Word.Math.MathParagraph mathParagraph = new Independentsoft.Office.Word.Math.MathParagraph(reader);
                    contentElements.Add(mathParagraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);
                    contentElements.Add(bookmarkEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    BookmarkStart bookmarkStart = new BookmarkStart(reader);
                    contentElements.Add(bookmarkStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRangeEnd end = new MoveFromRangeEnd(reader);
                    contentElements.Add(end);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRangeStart start = new MoveFromRangeStart(reader);
                    contentElements.Add(start);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeEnd end = new MoveToRangeEnd(reader);
                    contentElements.Add(end);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRangeStart start = new MoveToRangeStart(reader);
                    contentElements.Add(start);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd end = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd(reader);
                    contentElements.Add(end);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart start = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart(reader);
                    contentElements.Add(start);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd end = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd(reader);
                    contentElements.Add(end);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart start = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart(reader);
                    contentElements.Add(start);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd end = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd(reader);
                    contentElements.Add(end);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart start = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart(reader);
                    contentElements.Add(start);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd end = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd(reader);
                    contentElements.Add(end);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart start = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart(reader);
                    contentElements.Add(start);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Comment range markers nested inside the comment body are kept as content
                    // too, so they are written back out by ToString.
                    CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
                    contentElements.Add(commentRangeStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CommentRangeEnd commentRangeEnd = new CommentRangeEnd(reader);
                    contentElements.Add(commentRangeEnd);
                }

                // Checked after the element branches and before Read, so the loop stops with the
                // reader on the comment's end tag. An empty <w:comment/> satisfies IsEmptyElement
                // on the first pass, which ends the loop with no content.
                if (reader.XmlReader.LocalName == "comment" && reader.XmlReader.NamespaceURI == Namespace.W &&
                    (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves on to the next node, covering both unrecognised nodes and whatever node
                // follows an element just parsed.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Content elements are copied through their own Clone, so editing the copy's list or its
        /// elements does not touch the original. The strings are shared, which is harmless because
        /// strings are immutable.
        /// </summary>
        public Comment Clone()
        {
            Comment returnValue = new Comment();
            returnValue.Author = this.Author;

            foreach (IBlockElement contentElement in this.contentElements)
            {
                returnValue.contentElements.Add(contentElement.Clone());
            }

            returnValue.Date = this.Date;
            returnValue.ID = this.ID;
            returnValue.initials = this.initials;

            return returnValue;
        }

        /// <summary>
        /// Builds the markup by string concatenation, writing attributes in a fixed order: author,
        /// date, id, initials.
        /// </summary>
        public override string ToString()
        {
            string returnValue = "<w:comment";

            if (Author != null)
            {
                // Author and initials are passed through Util.EncodeEscapeCharacters before being
                // placed inside the quoted attribute values.
                returnValue += " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
            }

            // DateTime.MinValue is the default for a DateTime, so an unset date writes no
            // attribute. The format has no fractional seconds or offset, so a time such as
            // 10:15:30.750 is written as 10:15:30 and the Kind is not recorded.
            if (Date.CompareTo(DateTime.MinValue) > 0)
            {
                returnValue += " w:date=\"" + Date.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // Zero counts as a valid id; for example ID 0 writes w:id="0", while -1 leaves the
            // attribute out.
            if (ID > -1)
            {
                returnValue += " w:id=\"" + ID + "\"";
            }

            // An empty string still writes w:initials="", because only null suppresses the
            // attribute.
            if (initials != null)
            {
                returnValue += " w:initials=\"" + Util.EncodeEscapeCharacters(initials) + "\"";
            }

            returnValue += ">";

            // Null entries, which can enter through Add or Content, are skipped; every other
            // element supplies its own markup through ToString.
            for(int i = 0; i < contentElements.Count; i++ )
            {
                if (contentElements[i] != null)
                {
                    returnValue += contentElements[i].ToString();
                }
            }

            returnValue += "</w:comment>";

            return returnValue;
        }

        /// <summary>
        /// Gets the contents of the comment.
        /// </summary>
        public IList<IBlockElement> Content
        {
            // Returns the live list rather than a copy, so adding or removing through Content has
            // the same effect as Add.
            get { return contentElements; }
        }

        /// <summary>
        /// Gets or sets the initials of comment author.
        /// </summary>
        public string Initials
        {
            get { return initials; }
            // Setting null removes the attribute from the serialized output; any other value,
            // including an empty string, is written escaped.
            set { initials = value; }
        }
    }
}
