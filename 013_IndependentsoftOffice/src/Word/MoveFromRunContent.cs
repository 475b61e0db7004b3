/*
 * Represents a tracked "moved from" span of run-level WordprocessingML content and converts it
 * between XML and an object tree. An internal constructor hands a positioned reader to Parse.
 * Parse reads the author, id and date attributes, then walks the element's children, building one
 * typed object for each recognized W or M namespace child and appending it to the inherited
 * Content list in document order. The public constructor and Add build the same list by hand
 * instead. GetContentElements flattens that list together with each item's descendants, Clone
 * copies it item by item, and ToString writes it back as a w:moveFrom element whose children
 * appear in list order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Author, id, date and the Content list are inherited members. Parse, Add and Clone fill the
    /// same list that ToString and GetContentElements later read, so everything added by any route
    /// shows up in both the serialized XML and the flattened element list.
    /// </summary>
    public class MoveFromRunContent : RunTrackChange
    {
        /// <summary>
        /// Creates a new MoveFromRunContent instance
        /// </summary>
        public MoveFromRunContent() : base()
        {
        }

        /// <summary>
        /// Used when loading a document. The reader must already be positioned on the w:moveFrom
        /// start element, because Parse reads the three attributes from the current node before it
        /// moves anywhere.
        /// </summary>
        internal MoveFromRunContent(InternalXmlReader reader)
        {
            // When Parse stops at its break, the reader is left on the closing moveFrom tag, or on
            // the element itself if it is self-closing. If the input runs out first, the loop ends
            // because Read returns false.
            Parse(reader);
        }

        /// <summary>
        /// Adds any content element to content element list
        /// <para>Can be either <see cref="Run" />, <see cref="Independentsoft.Office.Word.CustomMarkup.SmartTag" />, <see cref="CustomXmlRun" />, 
        /// <see cref="StructuredDocumentTagRun" />, <see cref="ProofingError" />, <see cref="BookmarkEnd" />, 
        /// <see cref="RangePermissionEnd" />, <see cref="RangePermissionStart" />, <see cref="DeletedRunContent" />, <see cref="InsertedRunContent" />, 
        /// <see cref="BookmarkStart" />, <see cref="MoveFromRangeEnd" />, <see cref="MoveFromRangeStart" />, <see cref="MoveToRangeEnd" />,
        /// <see cref="MoveToRangeStart" />, <see cref="Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd" />, <see cref="Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart" />,
        /// <see cref="Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd" />, <see cref="Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart" />, 
        /// <see cref="Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd" />, <see cref="Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart" />, 
        /// <see cref="Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd" />, <see cref="Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart" />,
        /// <see cref="CommentRangeStart" />, <see cref="CommentRangeEnd" />,
        /// <see cref="Independentsoft.Office.Word.Math.Accent" />, <see cref="Independentsoft.Office.Word.Math.Bar" />, <see cref="Independentsoft.Office.Word.Math.BorderBox" />, <see cref="Independentsoft.Office.Word.Math.Box" />, 
        /// <see cref="Independentsoft.Office.Word.Math.Delimiter" />, <see cref="Independentsoft.Office.Word.Math.Fraction" />, <see cref="Independentsoft.Office.Word.Math.Function" />, <see cref="Independentsoft.Office.Word.Math.GroupCharacter" />, 
        /// <see cref="Independentsoft.Office.Word.Math.LowerLimit" />, <see cref="Independentsoft.Office.Word.Math.UpperLimit" />, <see cref="Independentsoft.Office.Word.Math.Matrix" />, <see cref="Independentsoft.Office.Word.Math.Nary" />, <see cref="Independentsoft.Office.Word.Math.Phantom" />, 
        /// <see cref="Independentsoft.Office.Word.Math.MathRun" />, <see cref="Independentsoft.Office.Word.Math.Radical" />, <see cref="Independentsoft.Office.Word.Math.PreSubSuperscript" />, <see cref="Independentsoft.Office.Word.Math.Subscript" />, <see cref="Independentsoft.Office.Word.Math.SubSuperscript" />, 
        /// <see cref="Independentsoft.Office.Word.Math.Superscript" />, <see cref="Independentsoft.Office.Word.Math.EquationArray" />, <see cref="Independentsoft.Office.Word.Math.MathParagraph" /> or <see cref="Independentsoft.Office.Word.Math.OfficeMath" /></para>
        /// </summary>
        /// <param name="contentElement">A contentElement to add</param>
        public void Add(IRunTrackChangeContent contentElement)
        {
            // Appends to the end of the list with no null or type check, so the order of calls
            // becomes the order of output. ToString calls ToString on every entry, so a null added
            // here makes serialization throw a NullReferenceException.
            Content.Add(contentElement);
        }

        /// <summary>
        /// Reads the attributes first, then examines nodes one Read at a time. Each start element
        /// is compared against a fixed list of local name and namespace pairs, and the first match
        /// builds the corresponding object from the reader and appends it. Matching uses both name
        /// and namespace, so w:r becomes a Run while m:r skips that block and reaches the later
        /// MathRun check. Nodes that match nothing, such as text or unknown elements, are stepped
        /// over one Read at a time. The loop therefore walks into them rather than skipping their
        /// whole subtree.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Local name that ends the scan. It must stay equal to the element name that ToString
            // writes, or a round trip would not find its own closing tag.
            string elementName = "moveFrom";
            // The attributes and most children are looked up in the W namespace. The math children
            // are compared against Namespace.M instead.
            string ns = Namespace.W;

            // GetAttribute returns null when the attribute is absent. Author then stays null, and
            // ToString omits w:author.
            author = reader.XmlReader.GetAttribute("author", ns);

            // Read as text first, so an absent attribute can be told apart from a present one
            // before any number parsing happens.
            string idValue = reader.XmlReader.GetAttribute("id", ns);

            // An absent or empty id leaves id unchanged. ToString later writes it only when the
            // value is zero or greater.
            if (idValue != null && idValue.Length > 0)
            {
                // long.Parse reads the text as an integer, so "42" becomes 42. It throws
                // FormatException for text such as "abc" and OverflowException for values beyond
                // the range of long, and either exception aborts the whole parse.
                id = long.Parse(idValue);
            }

            // As with id, the value is checked for presence before it is converted.
            string dateValue = reader.XmlReader.GetAttribute("date", ns);

            // An absent or empty date leaves the field unchanged. ToString treats
            // DateTime.MinValue as meaning no date.
            if (dateValue != null && dateValue.Length > 0)
            {
                // The invariant culture makes the result independent of the machine's regional
                // settings. Text that cannot be parsed throws FormatException and ends the parse.
                date = DateTime.Parse(dateValue, CultureInfo.InvariantCulture);
            }

            // A do-while is used so the first pass examines the moveFrom element itself before any
            // Read. That is how a self-closing moveFrom is caught by the end test on the very
            // first pass, with nothing further read. A continue inside the body jumps straight to
            // the while condition, so after each recognized child the reader advances with Read
            // before the next round of checks.
            do
            {
                // Every block below repeats the same guard and start-element test. Only the local
                // name, namespace and created type differ between them.
                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    // XmlReader.IsStartElement first calls MoveToContent. On a whitespace or
                    // comment node it moves the reader forward to the next content node before
                    // testing, and every later check in the same pass then sees that node.
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Trace for w:r in the W namespace: this test matches, a Run is built from
                        // the reader and appended, and continue sends control to Read. The next
                        // pass then starts at whatever node follows the reader's new position.
                        if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == ns)
                        {
                            // Each child constructor receives the same reader object. The reader's
                            // position after the constructor returns decides what the following
                            // Read lands on.
                            Run run = new Run(reader);
                            Content.Add(run);
                            // The continue skips all remaining name tests and the end test for
                            // this pass.
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The qualified name selects the SmartTag type from the CustomMarkup
                        // namespace.
                        if (reader.XmlReader.LocalName == "smartTag" && reader.XmlReader.NamespaceURI == ns)
                        {
                            Word.CustomMarkup.SmartTag smartTag = new Word.CustomMarkup.SmartTag(reader);
                            Content.Add(smartTag);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Inside a moveFrom, a w:customXml element is built as the run-level
                        // CustomXmlRun type.
                        if (reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CustomXmlRun customXml = new CustomXmlRun(reader);
                            Content.Add(customXml);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // A w:sdt element here becomes the run-level StructuredDocumentTagRun.
                        if (reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == ns)
                        {
                            StructuredDocumentTagRun structuredDocumentTag = new StructuredDocumentTagRun(reader);
                            Content.Add(structuredDocumentTag);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // A proofing error marker becomes its own list entry, so it keeps its
                        // position among the runs.
                        if (reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == ns)
                        {
                            ProofingError proofingError = new ProofingError(reader);
                            Content.Add(proofingError);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The permission end and start markers become separate entries, so one
                        // range can open and close at different points in the list.
                        if (reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == ns)
                        {
                            RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(reader);
                            Content.Add(rangePermissionEnd);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == ns)
                        {
                            RangePermissionStart rangePermissionStart = new RangePermissionStart(reader);
                            Content.Add(rangePermissionStart);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Nested revisions are kept as their own objects. A w:del inside the moved
                        // span becomes a DeletedRunContent entry rather than being merged into the
                        // surrounding runs.
                        if (reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == ns)
                        {
                            DeletedRunContent del = new DeletedRunContent(reader);
                            Content.Add(del);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // A nested w:ins is handled the same way, as an InsertedRunContent entry.
                        if (reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == ns)
                        {
                            InsertedRunContent ins = new InsertedRunContent(reader);
                            Content.Add(ins);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // A nested w:moveTo also becomes its own object, so the destination side
                        // of a move can sit inside this span.
                        if (reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == ns)
                        {
                            MoveToRunContent moveTo = new MoveToRunContent(reader);
                            Content.Add(moveTo);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // First of the checks in the M namespace. An m:oMath element becomes an
                        // OfficeMath entry within the run content.
                        if (reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.OfficeMath officeMath = new Word.Math.OfficeMath(reader);
                            Content.Add(officeMath);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // An m:oMathPara element becomes a MathParagraph entry.
                        if (reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.MathParagraph mathParagraph = new Word.Math.MathParagraph(reader);
                            Content.Add(mathParagraph);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Each test needs an exact name, so the order of the bookmarkEnd and
                        // bookmarkStart blocks does not change which type is built.
                        if (reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == ns)
                        {
                            BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);
                            Content.Add(bookmarkEnd);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == ns)
                        {
                            BookmarkStart bookmarkStart = new BookmarkStart(reader);
                            Content.Add(bookmarkStart);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The move range markers are stored as point entries. A start marker and
                        // its end marker can arrive in separate passes with runs between them.
                        if (reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == ns)
                        {
                            MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(reader);
                            Content.Add(moveFromRangeEnd);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == ns)
                        {
                            MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(reader);
                            Content.Add(moveFromRangeStart);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == ns)
                        {
                            MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(reader);
                            Content.Add(moveToRangeEnd);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == ns)
                        {
                            MoveToRangeStart moveToRangeStart = new MoveToRangeStart(reader);
                            Content.Add(moveToRangeStart);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The custom XML range markers are mapped by name: customXmlDelRangeEnd
                        // becomes CustomXmlDeletionEnd, and the later blocks follow the same
                        // pattern for insertion and the move markers.
                        if (reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(reader);
                            Content.Add(customXmlDeletionEnd);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(reader);
                            Content.Add(customXmlDeletionStart);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(reader);
                            Content.Add(customXmlInsertionEnd);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(reader);
                            Content.Add(customXmlInsertionStart);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(reader);
                            Content.Add(customXmlMoveFromEnd);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(reader);
                            Content.Add(customXmlMoveFromStart);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(reader);
                            Content.Add(customXmlMoveToEnd);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(reader);
                            Content.Add(customXmlMoveToStart);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Comment range markers are stored as entries in list order, so a comment
                        // can start and end around specific runs.
                        if (reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
                            Content.Add(commentRangeStart);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == ns)
                        {
                            CommentRangeEnd commentRangeEnd = new CommentRangeEnd(reader);
                            Content.Add(commentRangeEnd);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // From here on, each check matches an M namespace element and builds the
                        // corresponding math object from Word.Math.
                        if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Accent accent = new Word.Math.Accent(reader);
                            Content.Add(accent);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Bar bar = new Word.Math.Bar(reader);
                            Content.Add(bar);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.BorderBox borderBox = new Word.Math.BorderBox(reader);
                            Content.Add(borderBox);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Box box = new Word.Math.Box(reader);
                            Content.Add(box);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The single-letter name d is matched only in the M namespace, where it
                        // becomes a Delimiter. A w:d element would not match here.
                        if (reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Delimiter delimiter = new Word.Math.Delimiter(reader);
                            Content.Add(delimiter);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.EquationArray equationalArray = new Word.Math.EquationArray(reader);
                            Content.Add(equationalArray);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The single-letter name f is likewise tied to Namespace.M, and builds a
                        // Fraction.
                        if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Fraction fraction = new Word.Math.Fraction(reader);
                            Content.Add(fraction);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Function function = new Word.Math.Function(reader);
                            Content.Add(function);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.GroupCharacter groupCharacter = new Word.Math.GroupCharacter(reader);
                            Content.Add(groupCharacter);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "limLow" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.LowerLimit lowerLimit = new Word.Math.LowerLimit(reader);
                            Content.Add(lowerLimit);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "limUpp" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.UpperLimit upperLimit = new Word.Math.UpperLimit(reader);
                            Content.Add(upperLimit);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // m:m becomes a Matrix. The namespace test keeps it apart from any W
                        // element of the same local name.
                        if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Matrix matrix = new Word.Math.Matrix(reader);
                            Content.Add(matrix);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Nary nary = new Word.Math.Nary(reader);
                            Content.Add(nary);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "phant" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Phantom phant = new Word.Math.Phantom(reader);
                            Content.Add(phant);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Only m:r reaches this branch and becomes a MathRun. A w:r start element
                        // already matched the first block and continued before getting here.
                        if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.MathRun run = new Word.Math.MathRun(reader);
                            Content.Add(run);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "rad" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Radical radical = new Word.Math.Radical(reader);
                            Content.Add(radical);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "sPre" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.PreSubSuperscript preSubSuperscript = new Word.Math.PreSubSuperscript(reader);
                            Content.Add(preSubSuperscript);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Subscript subscript = new Word.Math.Subscript(reader);
                            Content.Add(subscript);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "sSubSup" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.SubSuperscript subSuperscript = new Word.Math.SubSuperscript(reader);
                            Content.Add(subSuperscript);
                            continue;
                        }
                    }
                }

                if (reader.XmlReader.LocalName != null && reader.XmlReader.NamespaceURI != null)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Last of the name tests. An m:sSup element becomes a Superscript entry.
                        if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            Word.Math.Superscript superscript = new Word.Math.Superscript(reader);
                            Content.Add(superscript);
                        }
                    }
                }

                // The scan stops either on the closing w:moveFrom tag or on the opening tag when
                // it is self-closing. Both the name and the W namespace must match. For example,
                // m:moveFrom would not stop it, and neither would a closing tag with any other
                // name.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    // Break rather than continue, so no further Read happens and the reader stays
                    // on this node for the caller.
                    break;
                }
            } while (reader.XmlReader.Read());
        }

        /// <summary>
        /// Returns all content elements
        /// </summary>
        /// <returns>All content elements</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // A new list is built on every call, so adding to or removing from the returned list
            // does not change Content.
            IList<IContentElement> contentElements = new List<IContentElement>();

            // Walks the direct children in stored order, which is document order after Parse.
            foreach (IRunTrackChangeContent contentElement in Content)
            {
                contentElements.Add(contentElement);

                // Each child is followed immediately by the elements it reports itself. With
                // Content holding runA and a smartTag, the result is runA, runA's elements, the
                // smartTag, then the smartTag's elements.
                foreach (IContentElement element in contentElement.GetContentElements())
                {
                    contentElements.Add(element);
                }
            }

            // For an empty Content the result is an empty list, not null.
            return contentElements;
        }

        /// <summary>
        /// Returns a copy of MoveFromRunContent instance
        /// </summary>
        /// <returns>A copy of MoveFromRunContent instance</returns>
        public MoveFromRunContent Clone()
        {
            // Built through the public constructor, then given this instance's values field by
            // field.
            MoveFromRunContent clone = new MoveFromRunContent();
            // Strings are immutable, so both instances can share the same author value.
            clone.author = author;

            foreach (IRunTrackChangeContent item in Content)
            {
                // Each item contributes its own Clone, so the copy gets its own new list in the
                // same order. How deep each copy goes depends on each item's Clone.
                clone.Content.Add(item.Clone());
            }

            // DateTime is a value type, so assigning it copies the value.
            clone.date = date;

            // The long id is copied by value as well.
            clone.id = id;

            return clone;
        }

        internal override RunTrackChange CloneRunTrackChange()
        {
            // Lets callers that hold only the base RunTrackChange type obtain a copy that is still
            // a MoveFromRunContent.
            return Clone();
        }

        /// <summary>
        /// Returns the string representation of the current instance
        /// </summary>
        /// <returns>The string representation of the current instance</returns>
        public override string ToString()
        {
            // Builds the XML text by appending pieces in order: start tag, optional attributes,
            // children, end tag.
            StringBuilder stringBuilder = new StringBuilder();
            // The w prefix is declared on the element itself, so the resulting fragment carries
            // its own declaration for the attributes written below.
            stringBuilder.Append("<w:moveFrom xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"");

            if (author != null)
            {
                // Author is written only when it is not null. The value passes through
                // Util.EncodeEscapeCharacters before it is placed inside the double quotes.
                stringBuilder.Append(" w:author=\"" + Util.EncodeEscapeCharacters(author) + "\"");
            }

            // Only values of zero or more are written. An id of 0 gives w:id="0", while -1 leaves
            // the attribute out.
            if (id > -1)
            {
                stringBuilder.Append(" w:id=\"" + id.ToString() + "\"");
            }

            // DateTime.MinValue serves as the no-date marker, matching a Parse that never found a
            // date attribute.
            if (date != DateTime.MinValue)
            {
                // The "s" format writes year-month-day, a T, then hours, minutes and seconds. It
                // drops fractions of a second and any offset, so those parts do not survive a
                // round trip.
                stringBuilder.Append(" w:date=\"" + date.ToString("s", CultureInfo.InvariantCulture) + "\"");
            }

            // The start tag is always closed with ">" and followed by an explicit end tag. An
            // empty Content therefore produces an open and close pair rather than a self-closing
            // element, and Parse accepts both forms.
            stringBuilder.Append(">");

            // Children are written in list order, so the order set by Parse or by Add calls is
            // kept in the output.
            for (int i = 0; i < this.Content.Count; i++)
            {
                stringBuilder.Append(Content[i].ToString());
            }

            // The closing tag uses the same name that Parse watches for to end its scan.
            stringBuilder.Append("</w:moveFrom>");
            return stringBuilder.ToString();
        }
    }
}
