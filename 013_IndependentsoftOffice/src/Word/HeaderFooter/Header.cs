/*
 * Holds one document header as an ordered list of block elements, together with the header's
 * mc:Ignorable value and a header type. A header is either built empty and filled through the Add
 * overloads, or created internally from raw part bytes, which Parse scans for known
 * WordprocessingML and math elements. The element types handled in this file can each turn
 * themselves into an element of the list. The same list drives GetContentElements, Clone and
 * ToString, which writes the header back out as a w:hdr XML string. A parsed header also keeps the
 * Relationship it was read with and exposes it internally through Wordprocessing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Word.HeaderFooter
{
    /// <summary>
    /// Represents a document header.
    /// </summary>
    public class Header
    {
        /// <summary>
        /// Raw mc:Ignorable value; null means the attribute was absent or never set, and ToString
        /// then leaves it out of the output.
        /// </summary>
        private string ignorable;
        /// <summary>
        /// Parse never changes this, so a parsed header keeps Default unless the Type setter or
        /// Clone assigns another value.
        /// </summary>
        private HeaderFooterType type = HeaderFooterType.Default;
        /// <summary>
        /// Block order is both the order elements were read or added and the order ToString writes
        /// them; Content hands out this same list, not a copy.
        /// </summary>
        private IList<IBlockElement> blocks = new List<IBlockElement>();
        /// <summary>
        /// Assigned only in Parse, so it stays null for headers made with the public constructor or
        /// by Clone.
        /// </summary>
        Relationship wordprocessingMLNamespaceManager;
  
        /// <summary>
        /// Constructor.
        /// </summary>
        public Header() 
        {
        }//Header

        /// <summary>
        /// Adds new paragraph.
        /// </summary>
        /// <param name="paragraph">              New paragraph</param>
        public void Add(Paragraph paragraph)
        {
            // The Paragraph overload exists for convenience; it ends in the same list append as
            // the other two.
            AddBlock(paragraph);
        }//Add

        /// <summary>
        /// Adds new ttable.
        /// </summary>
        /// <param name="table">              New table</param>
        public void Add(Independentsoft.Office.Word.Tables.Table table)
        {
            AddBlock(table);
        }//Add

        /// <summary>
        /// Adds new content element.
        /// </summary>
        /// <param name="contentElement">              New content element</param>
        public void Add(IBlockElement contentElement)
        {
            AddBlock(contentElement);
        }//Add

   
        /// <summary>
        /// All three Add overloads end here and append at the end of the list, with no null or
        /// duplicate check; a null entry is skipped by ToString, but GetContentElements and Clone
        /// call members on every entry, so they need non-null entries.
        /// </summary>
        private void AddBlock(IBlockElement block)
        {
            blocks.Add(block);
        }//AddBlock

        /// <summary>
        /// Used for headers loaded from an existing part: data is the part's XML bytes, and the
        /// Relationship is handed on to the reader and every element constructor.
        /// </summary>
        internal Header(byte[] data, Relationship wordprocessingMLNamespaceManager)
        {
            Parse(data, wordprocessingMLNamespaceManager);
        }

        private void Parse(byte[] data, Relationship wordprocessingMLNamespaceManager)
        {
            // Stored before reading so that Wordprocessing is available even if parsing later
            // throws.
            this.wordprocessingMLNamespaceManager = wordprocessingMLNamespaceManager;

            MemoryStream stream = new MemoryStream(data);

            try
            {

                // Every element constructor below receives this wrapper rather than the bare
                // XmlReader, so they share one reading position.
                InternalXmlReader xmlReader = new InternalXmlReader(stream, this.wordprocessingMLNamespaceManager);

                // IsStartElement first moves past the XML declaration and whitespace to the first
                // content node; the Ignorable attribute is read only when that node is w:hdr, and
                // otherwise ignorable stays null while the scan below still runs.
                if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "hdr" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // The lookup uses the namespace URI in Namespace.MC, so the attribute is found
                    // whatever prefix the part binds to that namespace.
                    ignorable = xmlReader.XmlReader.GetAttribute("Ignorable", Namespace.MC);
                }

                // Read walks every node in document order, including children of elements that
                // match nothing here, so a recognised element nested inside an unrecognised one is
                // still picked up; unrecognised elements themselves are dropped.
                while (xmlReader.XmlReader.Read())
                {
                    // Each branch compares local name and namespace URI, never the prefix, so w:p
                    // written with any prefix bound to Namespace.W matches.
                    if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "p" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Paragraph paragraph = new Paragraph(xmlReader);
                        blocks.Add(paragraph);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "tbl" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Created from the same reader as paragraphs; how far the constructor
                        // advances the reader decides whether paragraphs inside the table are seen
                        // again by this loop.
                        Word.Tables.Table table = new Word.Tables.Table(xmlReader);
                        blocks.Add(table);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXml" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.CustomXml custonXml = new Word.CustomMarkup.CustomXml(xmlReader);
                        blocks.Add(custonXml);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "sdt" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.StructuredDocumentTag structuredDocumentTag = new Word.CustomMarkup.StructuredDocumentTag(xmlReader);
                        blocks.Add(structuredDocumentTag);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "proofErr" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        ProofingError proofingError = new ProofingError(xmlReader);
                        blocks.Add(proofingError);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "permEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(xmlReader);
                        blocks.Add(rangePermissionEnd);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "permStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        RangePermissionStart rangePermissionStart = new RangePermissionStart(xmlReader);
                        blocks.Add(rangePermissionStart);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "del" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Revision wrappers (del, ins, moveFrom, moveTo) are kept as blocks in
                        // their own right, each with its own wrapper type.
                        DeletedRunContent deletedRunContent = new DeletedRunContent(xmlReader);
                        blocks.Add(deletedRunContent);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "ins" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        InsertedRunContent insertedRunContent = new InsertedRunContent(xmlReader);
                        blocks.Add(insertedRunContent);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveFrom" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveFromRunContent moveFromRunContent = new MoveFromRunContent(xmlReader);
                        blocks.Add(moveFromRunContent);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveTo" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveToRunContent moveToRunContent = new MoveToRunContent(xmlReader);
                        blocks.Add(moveToRunContent);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "oMath" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
                    {
                        // The two math elements are matched against Namespace.M rather than
                        // Namespace.W, so a w:oMath would not be recognised.
                        Independentsoft.Office.Word.Math.OfficeMath officeMath = new Independentsoft.Office.Word.Math.OfficeMath(xmlReader);
                        blocks.Add(officeMath);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "oMathPara" && xmlReader.XmlReader.NamespaceURI == Namespace.M)
                    {
                        Independentsoft.Office.Word.Math.MathParagraph mathParagraph = new Independentsoft.Office.Word.Math.MathParagraph(xmlReader);
                        blocks.Add(mathParagraph);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "bookmarkEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Bookmark, move-range, custom XML range and comment range markers are
                        // stored as separate entries in the list, in the order they appear, not
                        // attached to the paragraphs around them.
                        BookmarkEnd bookmarkEnd = new BookmarkEnd(xmlReader);
                        blocks.Add(bookmarkEnd);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "bookmarkStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        BookmarkStart bookmarkStart = new BookmarkStart(xmlReader);
                        blocks.Add(bookmarkStart);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveFromRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveFromRangeEnd rangeEnd = new MoveFromRangeEnd(xmlReader);
                        blocks.Add(rangeEnd);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveFromRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveFromRangeStart rangeStart = new MoveFromRangeStart(xmlReader);
                        blocks.Add(rangeStart);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveToRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveToRangeEnd rangeEnd = new MoveToRangeEnd(xmlReader);
                        blocks.Add(rangeEnd);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "moveToRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        MoveToRangeStart rangeStart = new MoveToRangeStart(xmlReader);
                        blocks.Add(rangeStart);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlDelRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.CustomXmlDeletionEnd customXmlDelitionEnd = new Word.CustomMarkup.CustomXmlDeletionEnd(xmlReader);
                        blocks.Add(customXmlDelitionEnd);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlDelRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.CustomXmlDeletionStart customXmlDelitionStart = new Word.CustomMarkup.CustomXmlDeletionStart(xmlReader);
                        blocks.Add(customXmlDelitionStart);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlInsRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.CustomXmlInsertionEnd customXmlInsertionEnd = new Word.CustomMarkup.CustomXmlInsertionEnd(xmlReader);
                        blocks.Add(customXmlInsertionEnd);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlInsRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.CustomXmlInsertionStart customXmlInsertionStart = new Word.CustomMarkup.CustomXmlInsertionStart(xmlReader);
                        blocks.Add(customXmlInsertionStart);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.CustomXmlMoveFromEnd customXmlMoveFromEnd = new Word.CustomMarkup.CustomXmlMoveFromEnd(xmlReader);
                        blocks.Add(customXmlMoveFromEnd);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.CustomXmlMoveFromStart customXmlMoveFromStart = new Word.CustomMarkup.CustomXmlMoveFromStart(xmlReader);
                        blocks.Add(customXmlMoveFromStart);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.CustomXmlMoveToEnd customXmlMoveToEnd = new Word.CustomMarkup.CustomXmlMoveToEnd(xmlReader);
                        blocks.Add(customXmlMoveToEnd);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "customXmlMoveToRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        Word.CustomMarkup.CustomXmlMoveToStart customXmlMoveToStart = new Word.CustomMarkup.CustomXmlMoveToStart(xmlReader);
                        blocks.Add(customXmlMoveToStart);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "commentRangeStart" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CommentRangeStart commentRangeStart = new CommentRangeStart(xmlReader);
                        blocks.Add(commentRangeStart);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "commentRangeEnd" && xmlReader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        CommentRangeEnd commentRangeEnd = new CommentRangeEnd(xmlReader);
                        blocks.Add(commentRangeEnd);
                    }
                }

            }
            finally
            {
                // Disposal happens whether parsing finishes or an element constructor throws; any
                // exception still reaches the caller, and elements already added stay in the list.
                if (stream != null)
                    stream.Dispose();
            }
        }//Parse

        /// <summary>
        /// Returns a new flat list with each block followed by the elements that block itself
        /// reports; for example two blocks, where the first reports two elements and the second
        /// none, give four entries: block one, its two elements, then block two.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList <IContentElement> contentElementList = new List<IContentElement>();

            foreach (IBlockElement blockElement in blocks)
            {
                contentElementList.Add(blockElement);
                // How deep the flattening goes depends on each block's own GetContentElements;
                // this method adds only one level on top.
                foreach (IContentElement contentElement in blockElement.GetContentElements())
                {
                    contentElementList.Add(contentElement);
                }
            }

            // Editing the returned list does not change the header's block list, though the
            // elements in it are the header's own objects.
            return contentElementList;
        }//GetContentElements

        /// <summary>
        /// Creates a deep copy of the Header object.
        /// </summary>
        /// <returns></returns>
        public Header Clone()
        {
            // Starts from the public constructor, so the copy has no Relationship and
            // Wordprocessing returns null for it.
            Header clone = new Header();

            foreach (IBlockElement block in blocks)
            {
                // Each block is cloned through its own Clone, so edits to the copy's blocks leave
                // the original's untouched, as far as those Clone methods copy deeply.
                clone.blocks.Add(block.Clone());
            }

            clone.type = type;
            clone.ignorable = ignorable;

            return clone;
        }//Clone

        /// <summary>
        /// Returns a System.String that represents the current object.
        /// </summary>
        /// <returns>  A string that represents the current object.</returns>
        public override string ToString()
        {
            // Builds the w:hdr markup by string concatenation; the result is the fixed w:hdr and
            // mc:Ignorable names plus whatever each block's ToString produces.
            string value = "<w:hdr";

            if (ignorable != null)
            {
                // The stored value goes through both Util helpers before it is quoted, so a value
                // containing a quote or ampersand does not break the attribute.
                value += " mc:Ignorable=\"" + Util.EncodeEscapeCharacters(Util.RemoveXmlns(ignorable, true)) + "\"";
            }

            value += ">";

            for (int i = 0; i < blocks.Count; i++)
            {
                // Null entries, which Add allows, are skipped here, so an empty or all-null list
                // still yields a well-formed empty w:hdr element.
                if (blocks[i] != null)
                {
                    value += blocks[i].ToString();
                }
            }

            value += "</w:hdr>";

            return value;
        }//ToString
    

        /// <summary>
        /// Gives internal code the Relationship the header was parsed with; null for built or
        /// cloned headers.
        /// </summary>
        internal Relationship Wordprocessing
        {
            get
            {
                return wordprocessingMLNamespaceManager;
            }
        }//Wordprocessing

        /// <summary>
        /// Gets or sets ignorable (Namespace Prefixes Ignored by Application). This identifies prefixes used in WordprocessingML. If this attribute's value contains a single prefix, then only XML elements and XML attributes with that namespace prefix can be ignored. If this attribute's value is the empty string, then no ignore operations are performed for this document and the document is rejected by any prefix being encountered.
        /// </summary>
        public string Ignorable
        {
            get { return ignorable; }
            // Stored as given with no check; null removes the attribute from ToString output and
            // an empty string writes an empty attribute.
            set { ignorable = value; }
        }//Ignorable

        /// <summary>
        /// Gets the content of the header.
        /// </summary>
        public IList<IBlockElement> Content
        {
            // Callers can add, remove or reorder blocks through this list directly, and ToString
            // and Clone see the change.
            get { return blocks; }
        }//Content

        /// <summary>
        /// Gets or sets header type.
        /// </summary>
        public HeaderFooterType Type
        {
            get { return type; }
            // Not written by ToString; the value matters only to code that reads this property.
            set { type = value; }
        }//Type
    }//Header
}//Independentsoft.Office.Word.HeaderFooter
