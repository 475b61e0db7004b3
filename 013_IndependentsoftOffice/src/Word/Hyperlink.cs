/*
 * Models a WordprocessingML w:hyperlink element: a set of link attributes plus an ordered list of
 * child paragraph content. A Hyperlink is filled either through the public Add methods and
 * properties or by the internal constructor. That constructor reads the attributes and child
 * elements from an InternalXmlReader and resolves the r:id through the reader context's
 * relationship table into Target. ToString writes the element back as XML text, and when Target is
 * non-null every call also registers a new external hyperlink relationship with the SharedObjects
 * instance. Clone and GetContentElements walk the same child list, delegating to each child's own
 * Clone and GetContentElements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.CustomMarkup;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represent an hyperlink.
    /// </summary>
    public class Hyperlink : IParagraphContent, IContentElement
    {
        /// <summary>
        /// Read from the w:anchor attribute and written back as w:anchor; null means the attribute
        /// is absent and is not written.
        /// </summary>
        private string anchor;
        /// <summary>
        /// Read from the w:docLocation attribute and written back under that name; null leaves it
        /// out.
        /// </summary>
        private string location;
        /// <summary>
        /// Never read from an attribute directly: the parser fills it with the Target of the
        /// relationship that the r:id attribute points to. ToString turns a non-null value into a
        /// freshly generated relationship id.
        /// </summary>
        private string target;
        /// <summary>
        /// Read from and written to the w:tooltip attribute; null omits it.
        /// </summary>
        private string tooltip;
        /// <summary>
        /// Read from and written to the w:tgtFrame attribute; null omits it.
        /// </summary>
        private string targetFrame;
        /// <summary>
        /// Ordered child items, written out in this order by ToString. The Content property returns
        /// this same list, so edits made through it change the hyperlink directly.
        /// </summary>
        IList<IParagraphContent> content = new List<IParagraphContent>();
        /// <summary>
        /// Three-way flag: False, the default, means no w:history attribute and nothing is written.
        /// True is written as "1", and any other value, such as the Off set when parsing a false
        /// value, is written as "0".
        /// </summary>
        private ExtendedBoolean history = ExtendedBoolean.False;

        /// <summary>
        /// Initializes a new instance of the Hyperlink class.
        /// </summary>
        public Hyperlink()
        {
        }

        /// <summary>
        /// Parsing constructor: expects the reader positioned on the w:hyperlink start element. It
        /// returns with the reader on the matching end tag, or still on the element itself when it
        /// is empty, so the caller's loop continues from there.
        /// </summary>
        internal Hyperlink(InternalXmlReader context)
        {
            // All attribute reading and child parsing happen here, before the constructor returns.
            ParseStartElement(context);
        }

        /// <summary>
        /// Appends a run to the Runs collection.
        /// </summary>
        /// <param name="run">The run to add.</param>
        public void Add(Run run)
        {
            // Runs go into the same Content list as every other item, so the order of calls across
            // all Add overloads is kept.
            AddInContent(run);
        }

        /// <summary>
        /// Appends a smart tag to the SmartTags collection.
        /// </summary>
        /// <param name="smartTag">The smart tag to add.</param>
        public void Add(Independentsoft.Office.Word.CustomMarkup.SmartTag smartTag)
        {
            // Smart tags share the single Content list with runs and other items rather than
            // having a list of their own.
            AddInContent(smartTag);
        }

        /// <summary>
        /// Appends a content element to the Content collection.
        /// </summary>
        /// <param name="contentElement">The content element to add.</param>
        public void Add(IParagraphContent contentElement)
        {
            // Accepts any IParagraphContent with no type or null check; a null entry is stored but
            // skipped by ToString.
            AddInContent(contentElement);
        }

        /// <summary>
        /// Single append point used by all Add overloads; there is no duplicate check, so an
        /// instance added twice is written twice.
        /// </summary>
        private void AddInContent(IParagraphContent content)
        {
            this.content.Add(content);
        }

        /// <summary>
        /// Reads the attributes of the current w:hyperlink node, resolves its relationship id, then
        /// walks the reader forward, building one content object per recognized child start element
        /// until the matching end of this hyperlink is reached.
        /// </summary>
        private void ParseStartElement(InternalXmlReader context)
        {
            // Used only to recognize the closing node of this element at the end of the loop.
            string elementName = "hyperlink";
            // The starting depth separates children, which are deeper, from the hyperlink's own
            // start and end nodes, which are at this depth. This also keeps a nested hyperlink's
            // end tag from stopping the outer loop.
            int elementDepth = context.XmlReader.Depth;
            
            // The namespaced GetAttribute yields null when the attribute is missing, so absent
            // attributes leave the fields null and ToString omits them.
            anchor = context.XmlReader.GetAttribute("anchor", Namespace.W);
            
            location = context.XmlReader.GetAttribute("docLocation", Namespace.W);
            targetFrame = context.XmlReader.GetAttribute("tgtFrame", Namespace.W);
            tooltip = context.XmlReader.GetAttribute("tooltip", Namespace.W);

            // Kept as raw text first so that a missing or empty value can be told apart from an
            // explicit true or false.
            string history = context.XmlReader.GetAttribute("history", Namespace.W);
            // The id lives in the officeDocument relationships namespace, not in the w: namespace,
            // so it is looked up with that URI.
            string id = context.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            // A missing or empty history attribute leaves the field at False, so nothing is
            // written back for it.
            if (history != null && history.Length > 0)
            {
                // A value that Util.ParseBoolean reads as true gives True; any other non-empty
                // value gives Off, which keeps an explicit false distinct from "absent".
                if (Util.ParseBoolean(history))
                {
                    this.history = ExtendedBoolean.True;
                }
                else
                {
                    this.history = ExtendedBoolean.Off;
                }
            }

            // Target is set only when an id is present, the context carries a relationship table,
            // and the lookup yields a non-null item; in every other case Target stays null.
            if (id != null)
            {
                if (context.Relationship != null)
                {
                    RelationshipItem relationship = context.Relationship.Items[id];

                    if (relationship != null)
                    {
                        target = relationship.Target;
                    }
                }
            }
            // Each pass examines the current node and then reads exactly one more node. Child
            // constructors advance the reader through their own elements, so the following Read
            // moves past a child's end.
            while (true)
            {
                // Only start elements deeper than the hyperlink count as children. An unrecognized
                // element is not stored, but the reader then steps into it, so a recognized
                // element nested inside it is still collected here.
                if (context.XmlReader.Depth > elementDepth && context.XmlReader.IsStartElement())
                {
                    // Matching is by local name plus namespace URI, so the prefix used in the
                    // source XML does not matter.
                    if (context.XmlReader.LocalName == "r" && context.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Run r = new Run(context);
                        content.Add(r);
                    }
                    else if (context.XmlReader.IsStartElement())
                    {
                        if (context.XmlReader.LocalName == "smartTag" && context.XmlReader.NamespaceURI == Namespace.W)
                        {
                            Independentsoft.Office.Word.CustomMarkup.SmartTag smartTag = new Independentsoft.Office.Word.CustomMarkup.SmartTag(context);
                            content.Add(smartTag);
                        }
                        else if (context.XmlReader.IsStartElement())
                        {
                            if (context.XmlReader.LocalName == "customXml" && context.XmlReader.NamespaceURI == Namespace.W)
                            {
                                Independentsoft.Office.Word.CustomMarkup.CustomXmlRun customXml = new Independentsoft.Office.Word.CustomMarkup.CustomXmlRun(context);
                                content.Add(customXml);
                            }
                            else if (context.XmlReader.IsStartElement())
                            {
                                if (context.XmlReader.LocalName == "sdt" && context.XmlReader.NamespaceURI == Namespace.W)
                                {
                                    Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTagRun sdt = new Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTagRun(context);
                                    content.Add(sdt);
                                }
                                else if (context.XmlReader.IsStartElement())
                                {
                                    if (context.XmlReader.LocalName == "fldSimple" && context.XmlReader.NamespaceURI == Namespace.W)
                                    {
                                        Independentsoft.Office.Word.Fields.SimpleField simpleField = new Independentsoft.Office.Word.Fields.SimpleField(context);
                                        content.Add(simpleField);
                                    }
                                    else if (context.XmlReader.IsStartElement())
                                    {
                                        // A nested hyperlink is parsed recursively by this same
                                        // constructor, and its own depth check stops it at its own
                                        // end tag.
                                        if (context.XmlReader.LocalName == "hyperlink" && context.XmlReader.NamespaceURI == Namespace.W)
                                        {
                                            Hyperlink h = new Hyperlink(context);
                                            content.Add(h);
                                        }
                                        else if (context.XmlReader.IsStartElement())
                                        {
                                            if (context.XmlReader.LocalName == "proofErr" && context.XmlReader.NamespaceURI == Namespace.W)
                                            {
                                                ProofingError proofingError = new ProofingError(context);
                                                content.Add(proofingError);
                                            }
                                            else if (context.XmlReader.IsStartElement())
                                            {
                                                if (context.XmlReader.LocalName == "permEnd" && context.XmlReader.NamespaceURI == Namespace.W)
                                                {
                                                    RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(context);
                                                    content.Add(rangePermissionEnd);
                                                }
                                                else if (context.XmlReader.IsStartElement())
                                                {
                                                    if (context.XmlReader.LocalName == "permStart" && context.XmlReader.NamespaceURI == Namespace.W)
                                                    {
                                                        RangePermissionStart rangePermissionStart = new RangePermissionStart(context);
                                                        content.Add(rangePermissionStart);
                                                    }
                                                    else if (context.XmlReader.IsStartElement())
                                                    {
                                                        if (context.XmlReader.LocalName == "del" && context.XmlReader.NamespaceURI == Namespace.W)
                                                        {
                                                            DeletedRunContent deletedRunContent = new DeletedRunContent(context);
                                                            content.Add(deletedRunContent);
                                                        }
                                                        else if (context.XmlReader.IsStartElement())
                                                        {
                                                            if (context.XmlReader.LocalName == "ins" && context.XmlReader.NamespaceURI == Namespace.W)
                                                            {
                                                                InsertedRunContent insertedRunContent = new InsertedRunContent(context);
                                                                content.Add(insertedRunContent);
                                                            }
                                                            else if (context.XmlReader.IsStartElement())
                                                            {
                                                                if (context.XmlReader.LocalName == "moveFrom" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                {
                                                                    MoveFromRunContent moveFromRunContent = new MoveFromRunContent(context);
                                                                    content.Add(moveFromRunContent);
                                                                }
                                                                else if (context.XmlReader.IsStartElement())
                                                                {
                                                                    if (context.XmlReader.LocalName == "moveTo" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                    {
                                                                        MoveToRunContent moveToRunContent = new MoveToRunContent(context);
                                                                        content.Add(moveToRunContent);
                                                                    }
                                                                    else if (context.XmlReader.IsStartElement())
                                                                    {
                                                                        // The math elements are matched in the Namespace.M
                                                                        // namespace, unlike every other child here, which
                                                                        // uses Namespace.W.
                                                                        if (context.XmlReader.LocalName == "oMath" && context.XmlReader.NamespaceURI == Namespace.M)
                                                                        {
                                                                            Independentsoft.Office.Word.Math.OfficeMath officeMath = new Independentsoft.Office.Word.Math.OfficeMath(context);
                                                                            content.Add(officeMath);
                                                                        }
                                                                        else if (context.XmlReader.IsStartElement())
                                                                        {
                                                                            if (context.XmlReader.LocalName == "oMathPara" && context.XmlReader.NamespaceURI == Namespace.M)
                                                                            {
                                                                                Independentsoft.Office.Word.Math.MathParagraph mathParagraph = new Independentsoft.Office.Word.Math.MathParagraph(context);
                                                                                content.Add(mathParagraph);
                                                                            }
                                                                            else if (context.XmlReader.IsStartElement())
                                                                            {
                                                                                if (context.XmlReader.LocalName == "bookmarkEnd" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                {
                                                                                    BookmarkEnd bookmarkEnd = new BookmarkEnd(context);
                                                                                    content.Add(bookmarkEnd);
                                                                                }
                                                                                else if (context.XmlReader.IsStartElement())
                                                                                {
                                                                                    if (context.XmlReader.LocalName == "bookmarkStart" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                    {
                                                                                        BookmarkStart bookmarkStart = new BookmarkStart(context);
                                                                                        content.Add(bookmarkStart);
                                                                                    }
                                                                                    else if (context.XmlReader.IsStartElement())
                                                                                    {
                                                                                        if (context.XmlReader.LocalName == "moveFromRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                        {
                                                                                            MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(context);
                                                                                            content.Add(moveFromRangeEnd);
                                                                                        }
                                                                                        else if (context.XmlReader.IsStartElement())
                                                                                        {
                                                                                            if (context.XmlReader.LocalName == "moveFromRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                            {
                                                                                                MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(context);
                                                                                                content.Add(moveFromRangeStart);
                                                                                            }
                                                                                            else if (context.XmlReader.IsStartElement())
                                                                                            {
                                                                                                if (context.XmlReader.LocalName == "moveToRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                {
                                                                                                    MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(context);
                                                                                                    content.Add(moveToRangeEnd);
                                                                                                }
                                                                                                else if (context.XmlReader.IsStartElement())
                                                                                                {
                                                                                                    if (context.XmlReader.LocalName == "moveToRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                    {
                                                                                                        MoveToRangeStart moveToRangeStart = new MoveToRangeStart(context);
                                                                                                        content.Add(moveToRangeStart);
                                                                                                    }
                                                                                                    else if (context.XmlReader.IsStartElement())
                                                                                                    {
                                                                                                        if (context.XmlReader.LocalName == "customXmlDelRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                        {
                                                                                                            Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd customXmlDelRangeEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd(context);
                                                                                                            content.Add(customXmlDelRangeEnd);
                                                                                                        }
                                                                                                        else if (context.XmlReader.IsStartElement())
                                                                                                        {
                                                                                                            if (context.XmlReader.LocalName == "customXmlDelRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                            {
                                                                                                                Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart customXmlDelRangeStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart(context);
                                                                                                                content.Add(customXmlDelRangeStart);
                                                                                                            }
                                                                                                            else if (context.XmlReader.IsStartElement())
                                                                                                            {
                                                                                                                if (context.XmlReader.LocalName == "customXmlInsRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                                {
                                                                                                                    Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd customXmlInsRangeEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd(context);
                                                                                                                    content.Add(customXmlInsRangeEnd);
                                                                                                                }
                                                                                                                else if (context.XmlReader.IsStartElement())
                                                                                                                {
                                                                                                                    if (context.XmlReader.LocalName == "customXmlInsRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                                    {
                                                                                                                        Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart customXmlInsRangeStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart(context);
                                                                                                                        content.Add(customXmlInsRangeStart);
                                                                                                                    }
                                                                                                                    else if (context.XmlReader.IsStartElement())
                                                                                                                    {
                                                                                                                        if (context.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                                        {
                                                                                                                            Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd customXmlMoveFromRangeEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd(context);
                                                                                                                            content.Add(customXmlMoveFromRangeEnd);
                                                                                                                        }
                                                                                                                        else if (context.XmlReader.IsStartElement())
                                                                                                                        {
                                                                                                                            if (context.XmlReader.LocalName == "customXmlMoveFromRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                                            {
                                                                                                                                Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart customXmlMoveFromRangeStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart(context);
                                                                                                                                content.Add(customXmlMoveFromRangeStart);
                                                                                                                            }
                                                                                                                            else if (context.XmlReader.IsStartElement())
                                                                                                                            {
                                                                                                                                if (context.XmlReader.LocalName == "customXmlMoveToRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                                                {
                                                                                                                                    Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd customXmlMoveToRangeEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd(context);
                                                                                                                                    content.Add(customXmlMoveToRangeEnd);
                                                                                                                                }
                                                                                                                                else if (context.XmlReader.IsStartElement())
                                                                                                                                {
                                                                                                                                    if (context.XmlReader.LocalName == "customXmlMoveToRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                                                    {
                                                                                                                                        Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart customXmlMoveToRangeStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart(context);
                                                                                                                                        content.Add(customXmlMoveToRangeStart);
                                                                                                                                    }
                                                                                                                                    else if (context.XmlReader.IsStartElement())
                                                                                                                                    {
                                                                                                                                        if (context.XmlReader.LocalName == "commentRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                                                        {
                                                                                                                                            CommentRangeStart commentRangeStart = new CommentRangeStart(context);
                                                                                                                                            content.Add(commentRangeStart);
                                                                                                                                        }
                                                                                                                                        else if (context.XmlReader.IsStartElement())
                                                                                                                                        {
                                                                                                                                            if (context.XmlReader.LocalName == "commentRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
                                                                                                                                            {
                                                                                                                                                CommentRangeEnd commentRangeEnd = new CommentRangeEnd(context);
                                                                                                                                                content.Add(commentRangeEnd);
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (context.XmlReader.Depth == elementDepth && context.XmlReader.LocalName == elementName && context.XmlReader.NamespaceURI == Namespace.W && (context.XmlReader.NodeType == XmlNodeType.EndElement || context.XmlReader.IsEmptyElement))
                {
                    // Stops on this hyperlink's end tag, or immediately for an empty
                    // <w:hyperlink/>, because on entry the reader sits on that node at
                    // elementDepth with IsEmptyElement true. A non-empty start node fails both
                    // tests and is read past. Breaking skips the final Read, so the reader is left
                    // on this node for the caller.
                    break;
                }

                // Advances one node; whitespace, text and end tags of children fall through both
                // branches and are skipped this way.
                context.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns contained content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // Builds a new list on each call, so changing the result does not change the
            // hyperlink.
            IList<IContentElement> contentElements = new List<IContentElement>();

            // Flattens in pre-order: each direct child, then whatever that child's own
            // GetContentElements returns. For example, child A returning [x, y] followed by child
            // B returning nothing yields [A, x, y, B].
            foreach (IParagraphContent item in content)
            {
                contentElements.Add(item);

                foreach (IContentElement item2 in item.GetContentElements())
                {
                    contentElements.Add(item2);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Creates a new Hyperlink that is a copy of the current instance.
        /// </summary>
        /// <returns>A new copy of this Hyperlink</returns>
        public Hyperlink Clone()
        {
            // The copy shares the attribute strings, which are immutable, but gets a new content
            // list filled with clones, so later edits to either list do not affect the other.
            Hyperlink clone = new Hyperlink();

            clone.anchor = anchor;

            foreach (IParagraphContent item in content)
            {
                // Each child is copied through its own IParagraphContent.Clone, so nested
                // hyperlinks recurse back into this method.
                clone.content.Add(item.Clone());
            }

            clone.history = history;
            clone.location = location;
            clone.target = target;
            clone.targetFrame = targetFrame;
            clone.tooltip = tooltip;

            return clone;
        }

        /// <summary>
        /// Explicit interface implementation lets the public Clone return Hyperlink while still
        /// satisfying IParagraphContent.
        /// </summary>
        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        /// <returns>String that represents the Object</returns>
        public override string ToString()
        {
            // Produces the w:hyperlink XML. When Target is non-null it also registers a
            // relationship with the SharedObjects instance, so this is not a side-effect-free
            // string conversion.
            string relationId = null;

            // Any non-null Target, including an empty string, creates a relationship, and each
            // call creates another one.
            if (target != null)
            {
                SharedObjects writeContext = SharedObjects.GetInstance();
                // The relationship is always created as an external hyperlink relationship
                // carrying Target, whatever form Target has.
                RelationshipItem rel = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink", target, "External");
                // The id is "r" followed by the decimal hash code of the new item; a hash of 12345
                // gives "r12345" and a negative hash such as -12345 gives "r-12345".
                rel.ID = "r" + rel.GetHashCode().ToString();
                relationId = rel.ID;
                // Registered before the string is built, so by the time the returned text is used,
                // the r:id written below already has its entry in writeContext.Hyperlinks.
                writeContext.Hyperlinks.Add(rel);
            }

            // Attributes are appended in a fixed order: tgtFrame, tooltip, docLocation, history,
            // anchor, r:id. The w: and r: prefixes are written literally, with no xmlns
            // declaration in this string.
            string s = "<w:hyperlink";

            if (targetFrame != null)
            {
                // Attribute values set by callers pass through Util.EncodeEscapeCharacters before
                // being placed inside the double quotes.
                s = s + " w:tgtFrame=\"" + Util.EncodeEscapeCharacters(targetFrame) + "\"";
            }

            if (tooltip != null)
            {
                s = s + " w:tooltip=\"" + Util.EncodeEscapeCharacters(tooltip) + "\"";
            }

            if (location != null)
            {
                s = s + " w:docLocation=\"" + Util.EncodeEscapeCharacters(location) + "\"";
            }

            // False writes nothing, True writes "1", and every other ExtendedBoolean value writes
            // "0".
            if (history != ExtendedBoolean.False)
            {
                if (history == ExtendedBoolean.True)
                {
                    s = s + " w:history=\"1\"";
                }
                else
                {
                    s = s + " w:history=\"0\"";
                }
            }

            if (anchor != null)
            {
                s = s + " w:anchor=\"" + Util.EncodeEscapeCharacters(anchor) + "\"";
            }

            // relationId is built here only from "r" and a number, so it is written without
            // escaping.
            if (relationId != null)
            {
                s = s + " r:id=\"" + relationId + "\"";
            }

            // The start tag is always closed with a separate end tag, so an empty hyperlink
            // becomes "<w:hyperlink></w:hyperlink>" rather than a self-closing element.
            s = s + ">";

            // Children are written in list order using each one's own ToString; null entries are
            // skipped.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    s += content[i].ToString();
                }
            }

            s += "</w:hyperlink>";

            return s;
        }

        /// <summary>
        /// Gets the content.
        /// </summary>
        public IList<IParagraphContent> Content
        {
            // Returns the live internal list rather than a copy; adding or removing items here is
            // the same as using Add.
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Gets or sets the anchor.
        /// </summary>
        public string Anchor
        {
            // Written as w:anchor by ToString only when non-null.
            get
            {
                return anchor;
            }
            // Any string is stored as is; escaping happens only at write time.
            set
            {
                anchor = value;
            }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public string Location
        {
            // Holds the w:docLocation value; null omits the attribute.
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        public string Target
        {
            // After parsing this is the relationship's Target, not the r:id text from the XML.
            get
            {
                return target;
            }
            // Setting a non-null value makes every later ToString call register a new external
            // hyperlink relationship.
            set
            {
                target = value;
            }
        }

        /// <summary>
        /// Gets or sets the history.
        /// </summary>
        public ExtendedBoolean History
        {
            // False means "not specified" and is the default for new and parsed instances without
            // the attribute.
            get
            {
                return history;
            }
            // Any ExtendedBoolean is accepted; ToString writes True as "1", treats False as
            // absent, and writes any other value as "0".
            set
            {
                history = value;
            }
        }

        /// <summary>
        /// Gets or sets the target frame.
        /// </summary>
        public string TargetFrame
        {
            // Holds the w:tgtFrame value; null omits the attribute.
            get
            {
                return targetFrame;
            }
            set
            {
                targetFrame = value;
            }
        }

        /// <summary>
        /// Gets or sets the tool tip.
        /// </summary>
        public string ToolTip
        {
            // Holds the w:tooltip value; null omits the attribute.
            get
            {
                return tooltip;
            }
            // Stored unescaped; ToString escapes it when writing.
            set
            {
                tooltip = value;
            }
        }
    }
}
