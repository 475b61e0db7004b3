/*
 * Holds the ordered block-level items of a text box and builds them either from code or from XML.
 * The public Add overloads and the internal reader constructor all append to one shared list, so
 * list order is the order in which items were added or met in the markup. Parse walks the reader
 * node by node and turns each recognized w: or m: start element into its model object. It stops at
 * a closing or self-closing txbxContent element. Clone copies the list item by item, ToString
 * joins the items' text, and Content exposes the list itself.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.CustomMarkup;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Instances are mutable: every Add call and any change made through Content alter the same
    /// list that Clone and ToString read.
    /// </summary>
    public class TextBoxContent
    {
        /// <summary>
        /// Backing list for all items. It starts empty and is never replaced, so Content always
        /// returns this same object. List accepts null entries, and ToString skips them.
        /// </summary>
        private IList<IBlockElement> content = new List<IBlockElement>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public TextBoxContent()
        { 
        }

        /// <summary>
        /// Parsing starts at whatever node the reader is on. Parse returns once the reader is on a
        /// txbxContent end tag or on a self-closing txbxContent element, so starting on a
        /// self-closing one gives an empty list after one pass.
        /// </summary>
        internal TextBoxContent(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Add a paragraph in the text box content element.
        /// </summary>
        /// <param name="paragraph">Paragraph to add</param>
        public void Add(Paragraph paragraph)
        {
            // The cast makes the call bind to Add(IBlockElement). Without it, overload resolution
            // would pick this same method again and recurse until the stack overflows. The other
            // typed overloads below rely on the same cast.
            Add((IBlockElement)paragraph);
        }

        /// <summary>
        /// Add a table in the text box content element.
        /// </summary>
        /// <param name="table">Table to add</param>
        public void Add(Tables.Table table)
        {
            Add((IBlockElement)table);
        }

        /// <summary>
        /// Add custom xml content in the text box content element. Content is added at the end.
        /// </summary>
        /// <param name="customXml">Custom xml content to add</param>
        public void Add(CustomXml customXml)
        {
            Add((IBlockElement)customXml);
        }

        /// <summary>
        /// Add structured document tag content in the text box content element. Content is added at the end.
        /// </summary>
        /// <param name="structuredDocumentTag">Structured document tag content to add</param>
        public void Add(StructuredDocumentTag structuredDocumentTag)
        {
            Add((IBlockElement)structuredDocumentTag);
        }

        /// <summary>
        /// Appends at the end without checking the value, so duplicates and null are stored as
        /// given. Every typed overload ends up here.
        /// </summary>
        public void Add(IBlockElement contentElement)
        {
            content.Add(contentElement);
        }

        /// <summary>
        /// The first pass examines the reader's current node before any Read, so the starting
        /// position matters as much as the nodes that follow.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // The loop exits only through the txbxContent check below. Each pass handles the
            // current node and then advances with Read.
            while (true)
            {
                // Each branch requires a start element with a matching local name and namespace,
                // then hands the reader to that type's constructor and appends the result. Names
                // not listed here are not stored. However, the Read at the end of the loop steps
                // into them, so a listed element nested inside an unlisted one is still appended
                // here as if it were a direct child.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Paragraph paragraph = new Paragraph(reader);
                    content.Add(paragraph);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tbl" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Tables.Table table = new Tables.Table(reader);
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
                    // The two math branches match the M namespace instead of W, so an oMath
                    // element in any other namespace falls through unmatched.
                    Math.OfficeMath officeMath = new Math.OfficeMath(reader);
                    content.Add(officeMath);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    Math.MathParagraph mathParagraph = new Math.MathParagraph(reader);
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
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd customXmlDeletionEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd(reader);
                    content.Add(customXmlDeletionEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart customXmlDeletionStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart(reader);
                    content.Add(customXmlDeletionStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd customXmlInsertionEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd(reader);
                    content.Add(customXmlInsertionEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart customXmlInsertionStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart(reader);
                    content.Add(customXmlInsertionStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd customXmlMoveFromEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd(reader);
                    content.Add(customXmlMoveFromEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart customXmlMoveFromStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart(reader);
                    content.Add(customXmlMoveFromStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd customXmlMoveToEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd(reader);
                    content.Add(customXmlMoveToEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart customXmlMoveToStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart(reader);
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

                // This check runs after the dispatch on every pass, including the first. An
                // opening txbxContent tag that has children is therefore simply passed over by
                // Read.
                if (reader.XmlReader.LocalName == "txbxContent" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // A self-closing txbxContent has no end tag, so IsEmptyElement is what ends
                    // the loop in that case. For example, a bare self-closing txbxContent element
                    // yields an empty list after one pass.
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node. After a branch, it steps on from wherever that element's
                // constructor left the reader.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this text box content element.
        /// </summary>
        public TextBoxContent Clone()
        {
            // The copy is built with the default constructor and gets its own list, so later Add
            // calls on either object do not affect the other.
            TextBoxContent textBoxContent = new TextBoxContent();

            // Items are copied in order, each through its own Clone. The copy holds those results
            // rather than the original items.
            foreach (IBlockElement item in content)
            {
                textBoxContent.content.Add(item.Clone());
            }

            return textBoxContent;
        }

        /// <summary>
        /// Returns a string that represents the current content element.
        /// </summary>
        public override string ToString()
        {
            // Builds the text by plain string concatenation over the list in order.
            string text = "";

            for (int i = 0; i < content.Count; i++)
            {
                // Null entries add nothing instead of throwing.
                if (content[i] != null)
                {
                    text += content[i].ToString();
                }
            }

            // One carriage return is appended after all items, even when the list is empty. Items
            // whose text is A and B give AB followed by a carriage return, and an empty list gives
            // just the carriage return.
            text += "\r";

            return text;
        }

        /// <summary>
        /// Returns the live list, not a copy, so items added, removed or reordered through it
        /// change this object and what Clone and ToString see. There is no setter, so the list
        /// object itself cannot be swapped.
        /// </summary>
        public IList<IBlockElement> Content
        {
            get
            {
                return content;
            }
        }
    }
}
