/*
 * Models a simple Word field (w:fldSimple) with its instruction text, lock and dirty flags, and a
 * list of paragraph content shown as the field's result. An instance is filled either through the
 * public constructors and Add, or from XML through the internal reader constructor, which calls
 * Parse. Parse reads the attributes, then walks the child elements and builds a typed object for
 * each recognized child; nested simple fields are parsed recursively. ToString writes the state
 * back as Open XML, Clone makes a deep copy, and GetContentElements flattens the child tree into
 * one list.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Specifies a single instruction field.
    /// </summary>
    public class SimpleField : IParagraphContent, IContentElement
    {
        /// <summary>
        /// Parsed form of the instruction; ToString prefers it over codes whenever it is non-null.
        /// </summary>
        private Field field;
        /// <summary>
        /// Raw instruction text; only Parse sets both this and field from the same string, while
        /// the public constructors and setters change one without touching the other.
        /// </summary>
        private string codes;
        private IList<IParagraphContent> content = new List<IParagraphContent>();
        /// <summary>
        /// False means the attribute is absent and is not written; Parse sets True or Off when the
        /// attribute is present, and ToString writes Off as "0".
        /// </summary>
        private ExtendedBoolean locked = ExtendedBoolean.False;
        /// <summary>
        /// Same three-way meaning as locked: False omits w:dirty, True writes "true", Off writes
        /// "0".
        /// </summary>
        private ExtendedBoolean dirty = ExtendedBoolean.False;

        /// <summary>
        /// Create a new instance of the SimpleField class.
        /// </summary>  
        public SimpleField()
        {
        }

        /// <summary>
        /// Create a new instance of the SimpleField class with specified field.
        /// </summary>  
        public SimpleField(Field field)
        {
            // Codes stays null here, so ToString builds w:instr from the Field alone.
            this.field = field;
        }

        /// <summary>
        /// Create a new instance of the SimpleField class with specified codes.
        /// </summary>  
        public SimpleField(string codes)
        {
            // Field stays null here, so ToString writes this string, escaped, as w:instr.
            this.codes = codes;
        }

        /// <summary>
        /// Expects the reader positioned on a w:fldSimple start or empty element; Parse leaves it
        /// on that element's end tag, or on the empty element itself.
        /// </summary>
        internal SimpleField(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Specifies the field's content.
        /// </summary>  
        public IList<IParagraphContent> Content
        {
            get
            {
                // Returns the live list, so callers can add or remove children directly and
                // ToString, Clone and GetContentElements all see the change.
                return content;
            }
        }

        /// <summary>
        /// Specifies the code for the field.
        /// </summary>  
        public Field Field
        {
            get
            {
                return field;
            }
            set
            {
                // Does not update Codes; while Field is non-null, ToString uses Field and ignores
                // Codes.
                field = value;
            }
        }

        /// <summary>
        /// Specifies that field's cached contents should be written out the next time an application re-saves this document.
        /// </summary>  
        public ExtendedBoolean Dirty
        {
            get
            {
                return dirty;
            }
            set
            {
                dirty = value;
            }
        }

        /// <summary>
        /// Specifies that field is locked.
        /// </summary>  
        public ExtendedBoolean Lock
        {
            get
            {
                return locked;
            }
            set
            {
                locked = value;
            }
        }

        /// <summary>
        /// Specifies the field codes.
        /// </summary>  
        public string Codes
        {
            get
            {
                return codes;
            }
            set
            {
                // Has no effect on ToString output unless Field is null.
                codes = value;
            }
        }

        /// <summary>
        /// Adds specified run.
        /// </summary> 
        /// <param name="run">A run</param>
        public void Add(Run run)
        {
            // The cast selects the IParagraphContent overload; without it, overload resolution
            // would pick Add(Run) again and recurse forever.
            Add((IParagraphContent)run);
        }

        /// <summary>
        /// Adds specified smart tag.
        /// </summary> 
        /// <param name="smartTag">Smart tag</param>
        public void Add(SmartTag smartTag)
        {
            // Same cast as in Add(Run), to reach the general overload instead of calling this one
            // again.
            Add((IParagraphContent)smartTag);
        }

        /// <summary>
        /// Adds specified content element.
        /// </summary> 
        /// <param name="contentElement">Field's content element</param>
        public void Add(IParagraphContent contentElement)
        {
            // Appends at the end, so children are serialized in the order they were added.
            content.Add(contentElement);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The element name is kept so the loop below can recognize the matching end tag.
            string localName = reader.XmlReader.LocalName;

            // Depth of the w:fldSimple element itself; anything deeper is a descendant, and the
            // end tag appears at this same depth.
            int startDepth = reader.XmlReader.Depth;

            codes = reader.XmlReader.GetAttribute("instr", Namespace.W);

            // Field and Codes start out describing the same instruction, but they are stored
            // separately from here on.
            field = Field.Parse(codes);

            string dirtyValue = reader.XmlReader.GetAttribute("dirty", Namespace.W);

            // A missing or empty attribute leaves dirty as False, so nothing is written back. If
            // Util.ParseBoolean returns false, for example for "0", dirty becomes Off and ToString
            // writes w:dirty="0" again.
            if (dirtyValue != null && dirtyValue.Length > 0)
            {
                if (Util.ParseBoolean(dirtyValue))
                {
                    dirty = ExtendedBoolean.True;
                }
                else
                {
                    dirty = ExtendedBoolean.Off;
                }
            }

            string lockValue = reader.XmlReader.GetAttribute("fldLock", Namespace.W);

            // Same rule as for dirty: missing or empty leaves False, a false value becomes Off,
            // and a true value becomes True.
            if (lockValue != null && lockValue.Length > 0)
            {
                if (Util.ParseBoolean(lockValue))
                {
                    locked = ExtendedBoolean.True;
                }
                else
                {
                    locked = ExtendedBoolean.Off;
                }
            }

            // Because && binds tighter than ||, the loop stops only at depth startDepth, on a
            // W-namespace node with the same name that is an end element or an empty element. For
            // <w:fldSimple/> the loop never runs. For a non-empty element, the first check sees a
            // non-empty start element, so the loop runs until the matching end tag. A nested
            // fldSimple has a greater depth and cannot end the loop early.
            while (reader.XmlReader.Depth > startDepth || localName != reader.XmlReader.LocalName || reader.XmlReader.NamespaceURI != Namespace.W || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !(reader.XmlReader.IsEmptyElement && reader.XmlReader.NodeType == System.Xml.XmlNodeType.Element))
            {
                // On the first pass the reader is still on the w:fldSimple start element, at
                // startDepth, so nothing is built and Read just moves inside.
                if (reader.XmlReader.Depth > startDepth)
                {
                    // Unrecognized child elements create nothing; the reader simply steps past
                    // them one node at a time.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Run run = new Run(reader);
                        content.Add(run);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "smartTag" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        SmartTag smartTag = new SmartTag(reader);
                        content.Add(smartTag);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CustomXmlRun customXmlRun = new CustomXmlRun(reader);
                        content.Add(customXmlRun);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        StructuredDocumentTagRun sdt = new StructuredDocumentTagRun(reader);
                        content.Add(sdt);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fldSimple" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Recursive parse of a nested field; it stops on its own end tag, which is
                        // deeper than startDepth, so this loop continues after it.
                        SimpleField simpleField = new SimpleField(reader);
                        content.Add(simpleField);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hyperlink" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Hyperlink hyperlink = new Hyperlink(reader);
                        content.Add(hyperlink);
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
                        // Math content is matched in the M namespace; every other child is matched
                        // in the W namespace.
                        Independentsoft.Office.Word.Math.OfficeMath math = new Independentsoft.Office.Word.Math.OfficeMath(reader);
                        content.Add(math);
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
                }

                // Advances exactly one node per pass. After a child constructor returns, this
                // moves past the node the child left the reader on.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a collection of child objects that can be serialized to Open XML string (e.g. <tag>w:r</tag>, <tag>w:hyperlink</tag>, <tag>w:bookmarkStart</tag>).
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // Each direct child is followed by its own flattened descendants. For children [A, B],
            // where A reports [a1] and B reports [], the result is [A, a1, B]. The field itself is
            // not included.
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IParagraphContent item in content)
            {
                contentElements.Add(item);

                // Nested SimpleField children add their own descendants here through this same
                // method, so the list covers the full depth of the tree.
                foreach (IContentElement contentElement in item.GetContentElements())
                {
                    contentElements.Add(contentElement);
                }
            }
            return contentElements;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>   
        /// <returns>A new object that is a copy of this instance</returns>  
        public SimpleField Clone()
        {
            // Starts from the parameterless constructor, so lock and dirty are copied explicitly
            // below rather than left at their defaults.
            SimpleField copy = new SimpleField();
            // Strings are immutable, so sharing the reference gives an independent value.
            copy.codes = codes;

            foreach (IParagraphContent item in content)
            {
                // Each child is copied through IParagraphContent.Clone, so nested fields and runs
                // are deep-copied rather than shared with the original.
                copy.content.Add(item.Clone());
            }

            copy.dirty = dirty;

            // A null Field stays null in the copy; otherwise CloneField supplies a separate Field
            // instance.
            if (field != null)
            {
                copy.field = field.CloneField();
            }

            copy.locked = locked;

            return copy;
        }

        /// <summary>
        /// Explicit interface implementation, so code that only holds an IParagraphContent, such as
        /// the child loop in Clone, still gets a full SimpleField copy.
        /// </summary>
        IParagraphContent IParagraphContent.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary> 
        public override string ToString()
        {
            string result = "";

            // The parsed Field takes precedence over the raw codes string, so changing Codes alone
            // has no effect on the output while Field is set. When both are null, the w:instr
            // attribute is left out.
            if (field != null)
            {
                // The instruction text goes through Util.EncodeEscapeCharacters before it is
                // placed inside the double-quoted attribute value.
                result = result + " w:instr=\"" + Util.EncodeEscapeCharacters(field.ToString()) + "\"";
            }
            else
            {
                if (codes != null)
                {
                    result = result + " w:instr=\"" + Util.EncodeEscapeCharacters(this.codes) + "\"";
                }
            }

            // Attributes are written in a fixed order: w:instr, then w:fldLock, then w:dirty.
            if (locked != ExtendedBoolean.False)
            {
                if (locked == ExtendedBoolean.True)
                {
                    result = result + " w:fldLock=\"true\"";
                }
                else
                {
                    // Any value other than False and True, such as Off, is written as "0".
                    result = result + " w:fldLock=\"0\"";
                }
            }

            if (dirty != ExtendedBoolean.False)
            {
                if (dirty == ExtendedBoolean.True)
                {
                    result = result + " w:dirty=\"true\"";
                }
                else
                {
                    // Mirrors the lock handling: any value other than False and True is written as
                    // "0".
                    result = result + " w:dirty=\"0\"";
                }
            }

            // The element always gets separate open and close tags, even with no children, for
            // example <w:fldSimple w:instr="PAGE"></w:fldSimple>.
            string value = "<w:fldSimple" + result + ">";

            for (int i = 0; i < content.Count; i++)
            {
                // Null entries in the content list are skipped rather than written.
                if (content[i] != null)
                {
                    // Each child supplies its own XML through ToString, so nested fields serialize
                    // recursively inside this element.
                    value += content[i].ToString();
                }
            }

            value += "</w:fldSimple>";

            return value;
        }
    }
}
