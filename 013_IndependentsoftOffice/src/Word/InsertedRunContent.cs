/*
 * Represents a tracked insertion around run-level content. It reads a w:ins element from a
 * forward-only XML reader into an ordered list of child items, and writes that list back out as
 * w:ins markup. Construction from XML goes through Parse, which first reads the author, id and
 * date attributes. It then walks the element's children, hands each recognized child to the
 * constructor of its own type and appends the result. The author, id, date and content members
 * inherited from RunTrackChange are the shared state that parsing fills, Clone copies and ToString
 * serializes, while GetContentElements flattens the tree beneath the insertion.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word
{
    /// <summary>
	/// Content that has been inserted at a specific location in the document as a tracked - change(i.e. insertion).
	/// </summary>
    public class InsertedRunContent : RunTrackChange
    {
        /// <summary>Default constructor</summary> 
        public InsertedRunContent()
        {
        }

        /// <summary>
        /// Builds the object from a reader positioned on the w:ins start element; on return the
        /// reader sits on that element's end tag, or still on the element itself if it was empty.
        /// </summary>
        internal InsertedRunContent(InternalXmlReader parser)
        {
            Parse(parser);
        }

        /// <summary>
        /// Reads the three attributes of the current node; it must run while the reader is still on
        /// the start element, because XmlReader.GetAttribute only sees attributes of the node it is
        /// on.
        /// </summary>
        private void ParseAttributes(InternalXmlReader reader)
        {
            // Attributes are looked up by local name in Namespace.W, so any prefix bound to that
            // namespace matches, while unqualified attributes of the same name do not.
            string author = reader.XmlReader.GetAttribute("author", Namespace.W);
            string id = reader.XmlReader.GetAttribute("id", Namespace.W);
            string date = reader.XmlReader.GetAttribute("date", Namespace.W);

            // Author is stored exactly as read, so a missing attribute leaves it null and ToString
            // then omits w:author.
            this.author = author;

            // An absent or empty id leaves the id member untouched.
            if (id != null && id.Length > 0)
            {
                // A non-numeric or out-of-range value makes long.Parse throw FormatException or
                // OverflowException, which propagates out of the constructor.
                this.id = long.Parse(id);
            }

            if (date != null && date.Length > 0)
            {
                // The invariant culture keeps parsing independent of the machine's locale and
                // matches the culture ToString writes with. An unparsable value throws
                // FormatException, and with default styles a value carrying a UTC designator comes
                // back converted to local time.
                this.date = DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        private void Parse(InternalXmlReader parser)
        {
            // The element's own name and depth are recorded so the loop can recognize its matching
            // end tag; every child node reports a greater depth.
            int depth;
            string localName;
            localName = parser.XmlReader.LocalName;
            depth = parser.XmlReader.Depth;

            // Attributes are taken before the first Read, since moving off the start element would
            // lose access to them.
            ParseAttributes(parser);

            // Each pass inspects the current node and then advances with one Read; the only exit
            // is the break below, reached on this element's closing tag, or at once if the element
            // is empty.
            while (true)
            {
                // Only nodes below the insertion are candidates. The test is depth-only, so a
                // recognized element nested inside an unrecognized one is still collected here,
                // while the unrecognized wrapper itself, text, whitespace and end tags fall
                // through every branch untouched.
                if (parser.XmlReader.Depth > depth)
                {
                    // Each branch matches both local name and namespace URI, then passes the same
                    // reader to the child's constructor to read that child. The result is
                    // appended, so content keeps document order.
                    if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "r" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Run run = new Run(parser);
                        content.Add(run);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "smartTag" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        SmartTag smartTag = new SmartTag(parser);
                        content.Add(smartTag);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXml" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlRun customXmlRun = new CustomXmlRun(parser);
                        content.Add(customXmlRun);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "sdt" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        StructuredDocumentTagRun structuredDocumentTagRun = new StructuredDocumentTagRun(parser);
                        content.Add(structuredDocumentTagRun);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "proofErr" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        ProofingError proofingError = new ProofingError(parser);
                        content.Add(proofingError);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "permStart" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Permission markers are stored as separate start and end items in the
                        // order met; nothing here pairs a start with its end.
                        RangePermissionStart permission = new RangePermissionStart(parser);
                        content.Add(permission);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "permEnd" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        RangePermissionEnd permission = new RangePermissionEnd(parser);
                        content.Add(permission);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "del" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Deletions and insertions may nest inside an insertion.
                        DeletedRunContent deletedRunContent = new DeletedRunContent(parser);
                        content.Add(deletedRunContent);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "ins" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // A nested ins recurses into this same constructor, which records its own
                        // name and depth and stops at its own closing tag.
                        InsertedRunContent insertedRunContent = new InsertedRunContent(parser);
                        content.Add(insertedRunContent);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveFrom" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveFromRunContent moveFromRunContent = new MoveFromRunContent(parser);
                        content.Add(moveFromRunContent);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveTo" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveToRunContent moveToRunContent = new MoveToRunContent(parser);
                        content.Add(moveToRunContent);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "oMath" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
                    {
                        // oMath and oMathPara are matched in the Office Math namespace, not
                        // Namespace.W.
                        OfficeMath officeMath = new OfficeMath(parser);
                        content.Add(officeMath);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "oMathPara" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
                    {
                        MathParagraph mathParagraph = new MathParagraph(parser);
                        content.Add(mathParagraph);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "bookmarkEnd" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Bookmark, move-range, custom XML range and comment-range markers that
                        // follow are likewise kept as independent start and end items in document
                        // order.
                        BookmarkEnd bookmarkEnd = new BookmarkEnd(parser);
                        content.Add(bookmarkEnd);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "bookmarkStart" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        BookmarkStart bookmark = new BookmarkStart(parser);
                        content.Add(bookmark);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveFromRangeEnd" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveFromRangeEnd moveFromRange = new MoveFromRangeEnd(parser);
                        content.Add(moveFromRange);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveFromRangeStart" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveFromRangeStart moveFromRange = new MoveFromRangeStart(parser);
                        content.Add(moveFromRange);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveToRangeEnd" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveToRangeEnd moveToRange = new MoveToRangeEnd(parser);
                        content.Add(moveToRange);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveToRangeStart" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveToRangeStart moveToRange = new MoveToRangeStart(parser);
                        content.Add(moveToRange);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlDelRangeEnd" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlDeletionEnd customXml = new CustomXmlDeletionEnd(parser);
                        content.Add(customXml);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlDelRangeStart" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlDeletionStart customXml = new CustomXmlDeletionStart(parser);
                        content.Add(customXml);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlInsRangeEnd" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlInsertionEnd customXml = new CustomXmlInsertionEnd(parser);
                        content.Add(customXml);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlInsRangeStart" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlInsertionStart customXml = new CustomXmlInsertionStart(parser);
                        content.Add(customXml);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlMoveFromEnd customXml = new CustomXmlMoveFromEnd(parser);
                        content.Add(customXml);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlMoveFromRangeStart" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlMoveFromStart customXml = new CustomXmlMoveFromStart(parser);
                        content.Add(customXml);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlMoveToRangeEnd" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlMoveToEnd customXml = new CustomXmlMoveToEnd(parser);
                        content.Add(customXml);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlMoveToRangeStart" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlMoveToStart customXml = new CustomXmlMoveToStart(parser);
                        content.Add(customXml);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "commentRangeStart" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CommentRangeStart comment = new CommentRangeStart(parser);
                        content.Add(comment);
                    }
                    else if (parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "commentRangeEnd" && parser.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CommentRangeEnd comment = new CommentRangeEnd(parser);
                        content.Add(comment);
                    }
                    else if (parser.XmlReader.LocalName == "acc" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        // From here the math checks test the name before IsStartElement; the order
                        // does not change which branch is taken, because all three conditions must
                        // hold.
                        Independentsoft.Office.Word.Math.Accent accent = new Independentsoft.Office.Word.Math.Accent(parser);
                        content.Add(accent);
                    }
                    else if (parser.XmlReader.LocalName == "bar" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Bar bar = new Independentsoft.Office.Word.Math.Bar(parser);
                        content.Add(bar);
                    }
                    else if (parser.XmlReader.LocalName == "borderBox" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.BorderBox borderBox = new Independentsoft.Office.Word.Math.BorderBox(parser);
                        content.Add(borderBox);
                    }
                    else if (parser.XmlReader.LocalName == "box" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Box box = new Independentsoft.Office.Word.Math.Box(parser);
                        content.Add(box);
                    }
                    else if (parser.XmlReader.LocalName == "d" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Delimiter delimiter = new Independentsoft.Office.Word.Math.Delimiter(parser);
                        content.Add(delimiter);
                    }
                    else if (parser.XmlReader.LocalName == "eqArr" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.EquationArray equationArray = new Independentsoft.Office.Word.Math.EquationArray(parser);
                        content.Add(equationArray);
                    }
                    else if (parser.XmlReader.LocalName == "f" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Fraction fraction = new Independentsoft.Office.Word.Math.Fraction(parser);
                        content.Add(fraction);
                    }
                    else if (parser.XmlReader.LocalName == "func" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Function function = new Independentsoft.Office.Word.Math.Function(parser);
                        content.Add(function);
                    }
                    else if (parser.XmlReader.LocalName == "groupChr" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.GroupCharacter groupCharacter = new Independentsoft.Office.Word.Math.GroupCharacter(parser);
                        content.Add(groupCharacter);
                    }
                    else if (parser.XmlReader.LocalName == "limLow" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.LowerLimit lowerLimit = new Independentsoft.Office.Word.Math.LowerLimit(parser);
                        content.Add(lowerLimit);
                    }
                    else if (parser.XmlReader.LocalName == "limUpp" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.UpperLimit upperLimit = new Independentsoft.Office.Word.Math.UpperLimit(parser);
                        content.Add(upperLimit);
                    }
                    else if (parser.XmlReader.LocalName == "m" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Matrix matrix = new Independentsoft.Office.Word.Math.Matrix(parser);
                        content.Add(matrix);
                    }
                    else if (parser.XmlReader.LocalName == "nary" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Nary nary = new Independentsoft.Office.Word.Math.Nary(parser);
                        content.Add(nary);
                    }
                    else if (parser.XmlReader.LocalName == "phant" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Phantom phantom = new Independentsoft.Office.Word.Math.Phantom(parser);
                        content.Add(phantom);
                    }
                    else if (parser.XmlReader.LocalName == "r" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        // The local name r appears twice: under Namespace.W it becomes a Run
                        // above, under the math namespace it becomes a MathRun here, so only the
                        // namespace test separates them.
                        Independentsoft.Office.Word.Math.MathRun mathRun = new Independentsoft.Office.Word.Math.MathRun(parser);
                        content.Add(mathRun);
                    }
                    else if (parser.XmlReader.LocalName == "rad" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Radical radical = new Independentsoft.Office.Word.Math.Radical(parser);
                        content.Add(radical);
                    }
                    else if (parser.XmlReader.LocalName == "sPre" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.PreSubSuperscript preSubSuperscript = new Independentsoft.Office.Word.Math.PreSubSuperscript(parser);
                        content.Add(preSubSuperscript);
                    }
                    else if (parser.XmlReader.LocalName == "sSub" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Subscript subscript = new Independentsoft.Office.Word.Math.Subscript(parser);
                        content.Add(subscript);
                    }
                    else if (parser.XmlReader.LocalName == "sSubSup" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.SubSuperscript subSuperscript = new Independentsoft.Office.Word.Math.SubSuperscript(parser);
                        content.Add(subSuperscript);
                    }
                    else if (parser.XmlReader.LocalName == "sSup" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && parser.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Word.Math.Superscript superscript = new Independentsoft.Office.Word.Math.Superscript(parser);
                        content.Add(superscript);
                    }
                }

                // Termination check: the node must be at the recorded depth with the same local
                // name in Namespace.W, which a sibling at that depth with a different name does
                // not satisfy.
                if (parser.XmlReader.Depth == depth && parser.XmlReader.LocalName == localName && parser.XmlReader.NamespaceURI == Namespace.W)
                {
                    // A non-empty element ends on its EndElement node. An empty element such as
                    // <w:ins w:id="1"/> has no end node, so IsEmptyElement on the start node ends
                    // parsing before any Read.
                    if (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances to the next node in document order; without it the same node would be
                // inspected on every pass.
                parser.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a flat list in which each direct child is followed by everything its own
        /// GetContentElements reports. For example, with two children where the first reports A and
        /// B and the second reports nothing, the result is first, A, B, second.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            // A new list is built on each call, so changes to the returned list do not alter
            // content.
            IList<IContentElement> list = new List<IContentElement>();

            foreach (IRunTrackChangeContent item in content)
            {
                // The child itself is added before its descendants, so a container always precedes
                // what it contains.
                list.Add(item);

                // Depth below the child is the child's own concern; this loop adds whatever it
                // returns, unfiltered.
                foreach (IContentElement contentElement in item.GetContentElements())
                {
                    list.Add(contentElement);
                }
            }

            // Empty content gives an empty list rather than null.
            return list;
        }

        /// <summary>Adds a run element to this insertion.</summary>
        /// <param name="contentElement">Word content element</param> 
        public void Add(IRunTrackChangeContent contentElement)
        {
            // The element is appended after any existing items, so ToString writes it last.
            Content.Add(contentElement);
        }

        /// <summary>Creates a deep copy of this object.</summary>
        public InsertedRunContent Clone()
        {
            // The parameterless constructor gives an empty instance that is then filled member by
            // member.
            InsertedRunContent cloned = new InsertedRunContent();

            // Strings are immutable, so sharing the author reference has the same effect as
            // copying it.
            cloned.author = author;

            foreach (IRunTrackChangeContent item in content)
            {
                // Each child is replaced by the result of its own Clone, in the same order; how
                // deep that copy goes depends on each child's Clone.
                cloned.content.Add(item.Clone());
            }

            // Date and id are value types, so assignment copies them.
            cloned.date = date;
            cloned.id = id;

            return cloned;
        }

        /// <summary>
        /// Lets code that holds only a RunTrackChange clone it without knowing the concrete type;
        /// the result is the copy Clone returns, typed as the base class.
        /// </summary>
        internal override RunTrackChange CloneRunTrackChange()
        {
            return Clone();
        }

        /// <summary>Returns a string that represents this object.</summary>
        public override string ToString()
        {
            // Attributes are collected first, each with a leading space, then placed inside the
            // opening tag.
            string xml = "";

            if (author != null)
            {
                // The author text goes through Util.EncodeEscapeCharacters before being placed
                // between double quotes.
                xml += " w:author=\"" + Util.EncodeEscapeCharacters(author) + "\"";
            }

            // Only non-negative ids are written: 0 and 5 appear as w:id, while any negative value
            // leaves the attribute out.
            if (id > -1)
            {
                xml += " w:id=\"" + id.ToString() + "\"";
            }

            // The date is written unless it equals DateTime.MinValue, which this method treats as
            // not set.
            if (date.CompareTo(DateTime.MinValue) != 0)
            {
                // The sortable "s" format gives yyyy-MM-ddTHH:mm:ss, so fractional seconds and any
                // time zone designator are dropped; it uses the same invariant culture
                // ParseAttributes reads with.
                xml += " w:date=\"" + date.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // Example: a null author, id 3 and DateTime.MinValue as date give the opening tag
            // <w:ins w:id="3">; with no attributes at all it is just <w:ins>.
            string outerXml = "<w:ins" + xml + ">";

            // Children are written in list order through each one's ToString, so order in content
            // is order in the output.
            for (int i = 0; i < Content.Count; i++)
            {
                outerXml += Content[i].ToString();
            }

            // An empty list still produces a separate closing tag, as in <w:ins w:id="3"></w:ins>,
            // never a self-closing element.
            outerXml += "</w:ins>";

            return outerXml;
        }
    }
}
