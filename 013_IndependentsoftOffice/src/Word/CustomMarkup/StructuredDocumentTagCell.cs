/*
 * Models a content control placed at table-cell level in WordprocessingML. It reads a w:sdt
 * element from an XML reader into tag properties, optional end-run properties and an ordered list
 * of cell-level children, and writes the same structure back out as markup text. Parsing is a
 * single forward pass in Parse, which hands each recognised child element to that child type's
 * reader constructor and recurses for nested w:sdt elements. The fields filled by Parse are the
 * ones read by ToString, Clone and GetContentElements, and the public getters return these live
 * objects rather than copies. A flag records whether w:sdtEndPr was present, so that an empty one
 * can still be written back.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.CustomMarkup
{
    /// <summary>
    /// Represents structured document tag cell.
    /// </summary>
    public class StructuredDocumentTagCell : Tables.ICellContent, IContentElement
    {
        /// <summary>
        /// Set when w:sdtEndPr is read or through the setter. ToString only consults it when the
        /// end run properties serialize to an empty string, and then writes an empty w:sdtEndPr.
        /// </summary>
        private bool hasEndProperties;
        /// <summary>
        /// Ordered children in document order. It starts empty, so a new instance serializes to an
        /// empty w:sdtContent. The list is exposed directly through Content and filled by Add.
        /// </summary>
        private IList<Tables.ICellContent> content = new List<Tables.ICellContent>();
        /// <summary>
        /// This field and the one below start as default objects, so ToString and Clone can use
        /// them without null checks. Parse replaces each only if the matching element appears, and
        /// a repeated element overwrites the earlier one.
        /// </summary>
        private StructuredDocumentTagProperties properties = new StructuredDocumentTagProperties();
        private RunProperties endCharacterRunProperties = new RunProperties();

            /// <summary>
        /// Initializes a new instance of the StructuredDocumentTagCell class.
        /// </summary>
        public StructuredDocumentTagCell()
        {
        }    
 
        /// <summary>
        /// Expects the reader on the opening w:sdt element. Parsing stops at the first closing
        /// w:sdt met at this level, and the reader is left on that closing tag, or on the
        /// self-closing start tag when it is empty.
        /// </summary>
        internal StructuredDocumentTagCell(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Adds content element to content.
        /// </summary>
        /// <param name="contentElement">Content element.</param>
        public void Add(Tables.ICellContent contentElement)
        {
            // Appends to the same list that Content returns. No null or type check is made here,
            // and ToString later skips null entries.
            content.Add(contentElement);
        }

        /// <summary>
        /// Walks the reader forward node by node. w:sdtPr, w:sdtEndPr and w:sdtContent are handled
        /// wherever they appear and in any order, and every other node at this level is stepped
        /// over.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endName = "sdt";

            // Stops on the closing w:sdt, or at once when the opening tag is self-closing, so
            // <w:sdt/> yields default properties and no content. Nested w:sdt tags never reach
            // this test, because the recursive constructor inside the content loop consumes them.
            while (!(reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement))))
            {
                if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "sdtPr" && reader.XmlReader.NamespaceURI == Namespace.W))
                {
                    properties = new StructuredDocumentTagProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "sdtEndPr" && reader.XmlReader.NamespaceURI == Namespace.W))
                {
                    // Set before the children are read, so an empty <w:sdtEndPr/> is still
                    // remembered even though the inner loop then exits at once without reading
                    // anything.
                    hasEndProperties = true;
                    
                    while (!(reader.XmlReader.LocalName == "sdtEndPr" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement))))
                    {
                        // Only w:rPr is kept. Any other child of w:sdtEndPr is passed over by the
                        // Read below.
                        if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            endCharacterRunProperties = new RunProperties(reader);
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "sdtContent" && reader.XmlReader.NamespaceURI == Namespace.W))
                {
                    // Unrecognised nodes are not skipped as whole subtrees. Read moves into their
                    // children, so a listed element nested inside an unknown wrapper is still
                    // added at this level.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "tc" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            Tables.Cell item = new Tables.Cell(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CustomXmlCell item = new CustomXmlCell(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            // A nested content control is parsed recursively through its own
                            // closing w:sdt. That closing tag is therefore never mistaken by the
                            // outer loop for the end of this element.
                            StructuredDocumentTagCell item = new StructuredDocumentTagCell(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            ProofingError item = new ProofingError(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            RangePermissionEnd item = new RangePermissionEnd(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            RangePermissionStart item = new RangePermissionStart(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            DeletedRunContent item = new DeletedRunContent(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            InsertedRunContent item = new InsertedRunContent(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            MoveFromRunContent item = new MoveFromRunContent(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            MoveToRunContent item = new MoveToRunContent(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M))
                        {
                            // The two math elements are matched in the math namespace
                            // (Namespace.M). Every other child name in this loop is matched in
                            // Namespace.W.
                            Math.OfficeMath item = new Math.OfficeMath(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M))
                        {
                            Math.MathParagraph item = new Math.MathParagraph(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            BookmarkEnd item = new BookmarkEnd(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            BookmarkStart item = new BookmarkStart(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            MoveFromRangeEnd item = new MoveFromRangeEnd(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            MoveFromRangeStart item = new MoveFromRangeStart(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            MoveToRangeEnd item = new MoveToRangeEnd(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            MoveToRangeStart item = new MoveToRangeStart(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CustomXmlDeletionEnd item = new CustomXmlDeletionEnd(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CustomXmlDeletionStart item = new CustomXmlDeletionStart(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CustomXmlInsertionEnd item = new CustomXmlInsertionEnd(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CustomXmlInsertionStart item = new CustomXmlInsertionStart(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CustomXmlMoveFromEnd item = new CustomXmlMoveFromEnd(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CustomXmlMoveFromStart item = new CustomXmlMoveFromStart(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CustomXmlMoveToEnd item = new CustomXmlMoveToEnd(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CustomXmlMoveToStart item = new CustomXmlMoveToStart(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CommentRangeStart item = new CommentRangeStart(reader);
                            content.Add(item);
                        }
                        else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W))
                        {
                            CommentRangeEnd item = new CommentRangeEnd(reader);
                            content.Add(item);
                        }

                        // This test runs after the dispatch above, on whatever node a child's
                        // constructor left the reader on. An empty <w:sdtContent/> ends the loop
                        // on its own start tag with nothing added; otherwise the loop ends on the
                        // closing w:sdtContent.
                        if (reader.XmlReader.LocalName == "sdtContent" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || (reader.XmlReader.IsEmptyElement)))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // Moves past the node just handled before the end test repeats. When that test
                // succeeds no further Read happens, which leaves the reader on the closing w:sdt
                // for the caller.
                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// Returns a list of nested content elements. For instance, if a hyperlink contains two runs, the method will return three items in the list (Hyperlink, Run, Run).
        /// </summary>
        /// <returns>List of nested content elements.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Flattens depth-first: each direct child is followed at once by whatever that child's
            // own GetContentElements returns. For children A and B, where A reports [x, y] and B
            // reports nothing, the result is [A, x, y, B]. This tag cell itself is not in the
            // list.
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (Independentsoft.Office.Word.Tables.ICellContent element in content)
            {
                contentElements.Add(element);

                foreach (IContentElement innerElement in element.GetContentElements())
                {
                    contentElements.Add(innerElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Creates a new StructuredDocumentTagCell instance that is a copy of the current instance.
        /// </summary>
        /// <returns>The copy of the current instance.</returns>
        public StructuredDocumentTagCell Clone()
        {
            // Deep copy. The new instance gets its own list, filled in the same order with each
            // child's Clone, plus clones of both property objects, so edits to the copy leave this
            // instance unchanged.
            StructuredDocumentTagCell clone = new StructuredDocumentTagCell();

            foreach (Independentsoft.Office.Word.Tables.ICellContent item in content)
            {
                clone.content.Add(item.Clone());
            }

            clone.endCharacterRunProperties = endCharacterRunProperties.Clone();
            clone.properties = properties.Clone();
            // The flag is copied as well, so a cloned tag with empty end properties still writes
            // an empty w:sdtEndPr when the source would.
            clone.hasEndProperties = hasEndProperties;

            return clone;
        }

        /// <summary>
        /// Explicit interface implementation. Code holding only an ICellContent still gets a copy
        /// of this concrete type through the public Clone.
        /// </summary>
        Tables.ICellContent Tables.ICellContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the WordprocessingML for this StructuredDocumentTagCell, as a String.
        /// </summary>
        /// <returns>The XML for this StructuredDocumentTagCell.</returns>
        public override string ToString()
        {
            // Builds the markup by string concatenation in a fixed order: tag properties, then end
            // properties, then content. Element names carry the w: prefix, and no namespace
            // declaration is written here.
            string outerXml = "<w:sdt>" + "";

            string sdtProperties = properties.ToString();

            // Properties that serialize to empty text are left out entirely instead of being
            // written as an empty w:sdtPr.
            if (!String.IsNullOrEmpty(sdtProperties))
            {
                outerXml += sdtProperties;
            }

            string endProperties = endCharacterRunProperties.ToString();

            // Non-empty end run properties are always wrapped in w:sdtEndPr, even when
            // hasEndProperties is false. The flag only decides whether an empty <w:sdtEndPr /> is
            // written when there is nothing to put inside it.
            if (!String.IsNullOrEmpty(endProperties))
            {
                outerXml = outerXml + "<w:sdtEndPr>" + "" + endProperties + "</w:sdtEndPr>" + "";
            }
            else if (hasEndProperties)
            {
                outerXml += "<w:sdtEndPr />" + "";
            }

            // w:sdtContent is always written, so zero children give <w:sdtContent></w:sdtContent>.
            outerXml += "<w:sdtContent>" + "";

            int i = 0;

            for (i = 0; i < content.Count; i++)
            {
                // Null entries, which Add and Content allow, are skipped instead of being written.
                if (content[i] != null)
                {
                    outerXml += content[i].ToString();
                }
            }

            outerXml += "</w:sdtContent>" + "";
            outerXml += "</w:sdt>" + "";

            return outerXml;
        }
 
        /// <summary>
        /// Gets list of content that this object contains.
        /// </summary>
        public IList<Independentsoft.Office.Word.Tables.ICellContent> Content
        {
            get
            {
                // Returns the live list. Changes made through it alter this instance's output and
                // any clone made afterwards.
                return content;
            }
        }        

        /// <summary>
        /// Gets structured document tag cell properties.
        /// </summary>
        public StructuredDocumentTagProperties Properties
        {
            get
            {
                // Live object, not a copy. There is no setter, so it can only be changed in place,
                // and those changes show up in ToString.
                return properties;
            }
        }

        /// <summary>
        /// Gets end character run properties.
        /// </summary>
        public RunProperties EndCharacterRunProperties
        {
            get
            {
                // Changes made here are written out inside w:sdtEndPr whenever they make the run
                // properties serialize to non-empty text, whatever HasEndProperties says.
                return endCharacterRunProperties;
            }
        }

        /// <summary>
        /// Gets or sets whether structured document tag has end properties.
        /// </summary>
        public bool HasEndProperties
        {
            get
            {
                return hasEndProperties;
            }
            set
            {
                // Setting this to false does not remove w:sdtEndPr from the output when
                // EndCharacterRunProperties serialize to non-empty text. It only controls whether
                // an empty element is written.
                hasEndProperties = value;
            }
        }
    }
}
