/*
 * Models a structured document tag that wraps table rows in WordprocessingML, holding its tag
 * properties, optional end-of-tag run properties and an ordered list of row-level children. The
 * internal constructor fills it from a w:sdt element by walking the shared InternalXmlReader
 * forward node by node, and nested w:sdt children recurse through that same constructor. Content
 * can also be built by hand through the Add overloads or the live Content list. ToString writes
 * the structure back out as XML, Clone copies it by cloning each child and both property objects,
 * and GetContentElements flattens the child tree for traversal.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word.CustomMarkup
{
	public class StructuredDocumentTagRow : IRowContent, IContentElement
	{
		/// <summary>
		/// Set during parsing whenever a w:sdtEndPr element is seen, even an empty one; ToString
		/// uses it to write a self-closing w:sdtEndPr when the end run properties serialize as
		/// empty, so that element survives a read-write round trip.
		/// </summary>
		private bool hasEndProperties = false;
        /// <summary>
        /// Children in document order; parsing appends in the order elements are met and ToString
        /// writes them in this same order.
        /// </summary>
        private IList<Independentsoft.Office.Word.Tables.IRowContent> content = new List<Independentsoft.Office.Word.Tables.IRowContent>();
        /// <summary>
        /// Starts as a default instance so ToString and Clone can call it without a null check on
        /// objects made with the public constructor; Parse replaces it only when a w:sdtPr element
        /// is present.
        /// </summary>
        private StructuredDocumentTagProperties properties = new StructuredDocumentTagProperties();
        /// <summary>
        /// Like properties, a default instance that Parse replaces only when a w:rPr is found
        /// inside w:sdtEndPr.
        /// </summary>
        private RunProperties endCharacterRunProperties = new RunProperties();

        /// <summary>
        /// Creates an empty tag with default properties, no children and no end properties flag.
        /// </summary>
        public StructuredDocumentTagRow()
		{
			
		}

		/// <summary>
		/// The reader must be positioned on the w:sdt start element. Parse leaves it on the
		/// matching end tag, or on the element itself when it is self-closing, so the caller's own
		/// loop moves past it with its next Read.
		/// </summary>
		internal StructuredDocumentTagRow(InternalXmlReader reader)
		{
            Parse(reader);
		}


        /// <summary>
        /// All Add overloads funnel into AddContent, and the typed ones only narrow what callers
        /// can pass. Nothing checks for null or duplicates, so the same instance added twice is
        /// written twice.
        /// </summary>
        public void Add(Row row)
        {
            AddContent(row);
        }


        public void Add(CustomXmlRow customXmlRow)
        {
            AddContent(customXmlRow);
        }


        public void Add(StructuredDocumentTagRow structuredDocumentTagRow)
        {
            AddContent(structuredDocumentTagRow);
        }


        public void Add(IRowContent rowContent)
        {
            AddContent(rowContent);
        }


        /// <summary>
        /// Appends to the end, so children keep the order in which they were added.
        /// </summary>
        private void AddContent(IRowContent content)
        {
            this.content.Add(content);  
        }


        /// <summary>
        /// Scans forward from the w:sdt start tag and dispatches on three child sections: w:sdtPr,
        /// w:sdtEndPr and w:sdtContent. Each section handler leaves the reader on that section's
        /// end tag, and the closing check then decides whether the whole tag is finished.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Used only for the closing test below. Nested w:sdt elements are consumed by their
            // own recursive constructor, so their end tags never reach this test.
            string elementName = "sdt";

            while (true)
            {
                // The properties constructor consumes the whole w:sdtPr subtree, so none of its
                // descendants are seen by this loop.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdtPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    properties = new StructuredDocumentTagProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdtEndPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Set before the inner loop so that a self-closing w:sdtEndPr, which breaks
                    // out at once, is still recorded.
                    hasEndProperties = true;

                    // Reads node by node inside w:sdtEndPr, picking up only a w:rPr child. If
                    // several w:rPr children appear, the last one wins.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            endCharacterRunProperties = new RunProperties(reader);
                        }

                        // Matches both an end tag and a self-closing start tag. Without the
                        // IsEmptyElement case, a self-closing w:sdtEndPr would never produce an
                        // end node and the loop would run past it.
                        if (reader.XmlReader.LocalName == "sdtEndPr" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement)))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdtContent" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    // Walks w:sdtContent node by node, turning each recognized child into its
                    // object and appending it in document order. Each child constructor consumes
                    // its own subtree. Unrecognized elements are not skipped as a whole; the loop
                    // reads through their nodes one at a time.
                    while (true)
                    {
                        // Rows, custom XML rows, nested tags, revision wrappers and the range
                        // markers all use the W namespace. The two math elements further down are
                        // matched only in the M namespace.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tr" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            Row row = new Row(reader);
                            content.Add(row);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            CustomXmlRow customXmlRow = new CustomXmlRow(reader);
                            content.Add(customXmlRow);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            // Recursion point: the nested tag parses up to its own closing w:sdt
                            // and returns the reader there, and this loop then reads on from that
                            // tag.
                            StructuredDocumentTagRow structuredDocumentTagRow = new StructuredDocumentTagRow(reader);
                            content.Add(structuredDocumentTagRow);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            ProofingError proofingError = new ProofingError(reader);
                            content.Add(proofingError);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            RangePermissionEnd permissionEnd = new RangePermissionEnd(reader);
                            content.Add(permissionEnd);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            RangePermissionStart permissionStart = new RangePermissionStart(reader);
                            content.Add(permissionStart);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            DeletedRunContent deletedContent = new DeletedRunContent(reader);
                            content.Add(deletedContent);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            InsertedRunContent insertedContent = new InsertedRunContent(reader);
                            content.Add(insertedContent);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            MoveFromRunContent moveFromContent = new MoveFromRunContent(reader);
                            content.Add(moveFromContent);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            MoveToRunContent moveToContent = new MoveToRunContent(reader);
                            content.Add(moveToContent);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            // oMath and oMathPara are the only children matched in the math
                            // namespace; a w:oMath in the W namespace would not match here.
                            OfficeMath officeMath = new OfficeMath(reader);
                            content.Add(officeMath);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
                        {
                            MathParagraph mathParagraph = new MathParagraph(reader);
                            content.Add(mathParagraph);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            BookmarkEnd end = new BookmarkEnd(reader);
                            content.Add(end);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            BookmarkStart start = new BookmarkStart(reader);
                            content.Add(start);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            MoveFromRangeEnd end = new MoveFromRangeEnd(reader);
                            content.Add(end);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            MoveFromRangeStart start = new MoveFromRangeStart(reader);
                            content.Add(start);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            MoveToRangeEnd end = new MoveToRangeEnd(reader);
                            content.Add(end);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            MoveToRangeStart start = new MoveToRangeStart(reader);
                            content.Add(start);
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
                            CommentRangeStart start = new CommentRangeStart(reader);
                            content.Add(start);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                        {
                            CommentRangeEnd end = new CommentRangeEnd(reader);
                            content.Add(end);
                        }

                        // Checked after the dispatch, so after a child has been parsed the reader
                        // sits on that child's end tag and this test fails, letting the loop read
                        // on. Also covers a self-closing w:sdtContent with no children.
                        if (reader.XmlReader.LocalName == "sdtContent" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement)))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Ends parsing on the tag's own closing w:sdt, or immediately if the starting
                // w:sdt was self-closing.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement)))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }


        /// <summary>
        /// Flattens the children depth-first: each child is added and then followed by whatever its
        /// own GetContentElements returns. The tag itself is not included. For example, with
        /// content [rowA, tagB] where tagB holds rowC, the result is rowA, rowA's descendants,
        /// tagB, rowC, then rowC's descendants.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach(IRowContent rowContent in this.content)
            {
                contentElements.Add(rowContent);

                // Nested tags reach this same method through the interface, so any depth of
                // nesting is flattened in one call.
                foreach(IContentElement childElement in rowContent.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }


        /// <summary>
		/// Returns a copy of structured document tag row.
		/// </summary>
		/// <returns>A StructuredDocumentTagRow</returns>
		public StructuredDocumentTagRow Clone()
        {
            // Starts from an empty tag and overwrites each field, so the copy does not share the
            // content list with the source.
            StructuredDocumentTagRow clone = new StructuredDocumentTagRow();

            foreach (IRowContent rowContent in this.content)
            {
                // Each child is copied through its own Clone, so nested tags are copied
                // recursively and the new list holds the returned copies rather than the original
                // children.
                clone.content.Add(rowContent.Clone());
            }

            clone.endCharacterRunProperties = this.endCharacterRunProperties.Clone();
            clone.properties = this.properties.Clone();
            // Copied so that a clone of a tag read with an empty w:sdtEndPr still writes that
            // element.
            clone.hasEndProperties = this.hasEndProperties;

            return clone;
        }


        /// <summary>
        /// Explicit interface implementation that returns the typed copy, so callers holding an
        /// IRowContent get the same result as calling Clone directly.
        /// </summary>
        IRowContent IRowContent.Clone()
        {
            return Clone();
        }

        /// <summary>
		/// Returns a string that represents the structured document tag row.
		/// </summary>
		/// <returns>A string that represents the structured document tag row.</returns>
		public override string ToString()
        {
            // Declares the W namespace on the root so the returned fragment is well-formed XML on
            // its own.
            string xml = "<w:sdt xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\">";
            string propertiesString = properties.ToString();

            // Tag properties are written only when IsEmpty reports their serialized form as
            // non-empty; otherwise w:sdtPr is left out.
            if (!StructuredDocumentTagProperties.IsEmpty(propertiesString))
            {
                xml += propertiesString;
            }

            string endCharacterRunPropertiesString = endCharacterRunProperties.ToString();

            // Three outcomes. Non-empty run properties give a full w:sdtEndPr containing them.
            // Empty run properties with the flag set give a self-closing w:sdtEndPr. Otherwise no
            // w:sdtEndPr is written. The flag matters only in the second case.
            if (!RunProperties.IsEmpty(endCharacterRunPropertiesString))
            {
                xml += "<w:sdtEndPr>";
                xml += endCharacterRunPropertiesString;
                xml += "</w:sdtEndPr>";
            }
            else if (hasEndProperties)
            {
                xml += "<w:sdtEndPr />";
            }

            // w:sdtContent is always written, even with no children, so an empty tag still yields
            // an empty content element.
            xml += "<w:sdtContent>";

            for(int i=0; i<content.Count; ++i)
            {
                // Null entries, which the list and the Add overloads accept, are skipped rather
                // than written.
                if (content[i] != null)
                {
                    // Each child supplies its own XML, and a nested tag repeats the namespace
                    // declaration on its own root.
                    xml += content[i].ToString();
                }
            }

            xml += "</w:sdtContent>";
            xml += "</w:sdt>";

            return xml;
        }


        /// <summary>
		/// Gets the structured document tag row content.
		/// </summary>
		public IList<IRowContent> Content
        {
            // Returns the live list rather than a copy, so adding or removing through it changes
            // what ToString, Clone and GetContentElements see.
            get { return content; }
        }


        /// <summary>
		/// Gets the structured document tag properties.
		/// </summary>
		public StructuredDocumentTagProperties Properties
        {
            // Returns the live object with no setter, so callers edit it in place; only Parse
            // replaces the instance.
            get { return properties; }
        }


        /// <summary>
		/// Gets the end character run properties.
		/// </summary>
		public RunProperties EndCharacterRunProperties
        {
            // Also live and edited in place. Once it serializes as non-empty, ToString writes a
            // full w:sdtEndPr whatever HasEndProperties holds.
            get { return endCharacterRunProperties; }
        }

        /// <summary>
		/// Gets or sets the value indicating whether structured document tag row has end character run properties.
		/// </summary>
		public bool HasEndProperties
        {
            // Getter and setter work on the same flag that Parse sets.
            get { return hasEndProperties; }
            // Changes output only while EndCharacterRunProperties serializes as empty. Setting it
            // true then adds a self-closing w:sdtEndPr, and setting it false removes it.
            set { hasEndProperties = value; }
        }
    }
}
