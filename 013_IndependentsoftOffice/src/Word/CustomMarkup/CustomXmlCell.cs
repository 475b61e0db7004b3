using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
    public class CustomXmlCell : Tables.ICellContent, IContentElement
    {
		public CustomXmlCell()
		{
		}

		internal CustomXmlCell(XmlReader reader)
		{
			Load(reader);
		}

		public void Add(Tables.Cell cell)
		{
			Add((Tables.ICellContent)cell);
		}

		public void Add(CustomXmlCell customXmlCell)
		{
			Add((Tables.ICellContent)customXmlCell);
		}

		public void Add(StructuredDocumentTagCell structuredDocumentTagCell)
		{
			Add((Tables.ICellContent)structuredDocumentTagCell);
		}

		/// <summary>
		/// All typed Add overloads end here. Items are appended in call order, which is the order
		/// they are serialized. No duplicate or null check is made.
		/// </summary>
		public void Add(Tables.ICellContent cellContent)
		{
			content.Add(cellContent);
		}

		private void Load(XmlReader reader)
		{
			string elementName = "customXml";
			int elementDepth = reader.Depth;

			// Attributes are read while the reader still sits on the opening customXml tag; after
			// the loop starts moving, they are no longer reachable.
			name = reader.GetAttribute("element", Office.Namespace.w);
			@namespace = reader.GetAttribute("uri", Office.Namespace.w);

			do
			{
				// Only descendants are examined. Each child constructor below consumes its own
				// subtree, so the elements inside it are not matched again here. Children with
				// names not listed are stepped over by Read and not stored.
				if (reader.Depth > elementDepth)
				{
					if (reader.IsStartElement() && reader.LocalName == "tagPr" && reader.NamespaceURI == Office.Namespace.w)
					{
						// A later tagPr replaces an earlier one. If none is present, the default
						// empty properties from the field initializer remain.
						properties = new CustomXmlProperties(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "tc" && reader.NamespaceURI == Office.Namespace.w)
					{
						Tables.Cell cell = new Tables.Cell(reader);                  
						content.Add(cell);
					}
					else if (reader.IsStartElement() && reader.LocalName == "customXml" && reader.NamespaceURI == Office.Namespace.w)
					{
						CustomXmlCell customXmlCell = new CustomXmlCell(reader);                    
						content.Add(customXmlCell);
					}
					else if (reader.IsStartElement() && reader.LocalName == "sdt" && reader.NamespaceURI == Office.Namespace.w)
					{
						StructuredDocumentTagCell structuredDocumentTagCell = new StructuredDocumentTagCell(reader);                    
						content.Add(structuredDocumentTagCell);
					}
					else if (reader.IsStartElement() && reader.LocalName == "proofErr" && reader.NamespaceURI == Office.Namespace.w)
					{
						ProofingError proofingError = new ProofingError(reader);                    
						content.Add(proofingError);
					}
					else if (reader.IsStartElement() && reader.LocalName == "permStart" && reader.NamespaceURI == Office.Namespace.w)
					{
						RangePermissionStart rangePermissionStart = new RangePermissionStart(reader);                    
						content.Add(rangePermissionStart);
					}
					else if (reader.IsStartElement() && reader.LocalName == "permEnd" && reader.NamespaceURI == Office.Namespace.w)
					{
						RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(reader);                    
						content.Add(rangePermissionEnd);
					}
					else if (reader.IsStartElement() && reader.LocalName == "del" && reader.NamespaceURI == Office.Namespace.w)
					{
						DeletedRunContent deletedRunContent = new DeletedRunContent(reader);                    
						content.Add(deletedRunContent);
					}
					else if (reader.IsStartElement() && reader.LocalName == "ins" && reader.NamespaceURI == Office.Namespace.w)
					{
						InsertedRunContent insertedRunContent = new InsertedRunContent(reader);                    
						content.Add(insertedRunContent);
					}
					else if (reader.IsStartElement() && reader.LocalName == "moveFrom" && reader.NamespaceURI == Office.Namespace.w)
					{
						MoveFromRunContent moveFromRunContent = new MoveFromRunContent(reader);                    
						content.Add(moveFromRunContent);
					}
					else if (reader.IsStartElement() && reader.LocalName == "moveTo" && reader.NamespaceURI == Office.Namespace.w)
					{
						MoveToRunContent moveToRunContent = new MoveToRunContent(reader);                    
						content.Add(moveToRunContent);
					}
					else if (reader.IsStartElement() && reader.LocalName == "oMath" && reader.NamespaceURI == Office.Namespace.m)
					{
						Math.OfficeMath officeMath = new Math.OfficeMath(reader);                    
						content.Add(officeMath);
					}
					else if (reader.IsStartElement() && reader.LocalName == "oMathPara" && reader.NamespaceURI == Office.Namespace.m)
					{
						Math.MathParagraph mathParagraph = new Math.MathParagraph(reader);                    
						content.Add(mathParagraph);
					}
					else if (reader.IsStartElement() && reader.LocalName == "bookmarkEnd" && reader.NamespaceURI == Office.Namespace.w)
					{
						BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);                   
						content.Add(bookmarkEnd);
					}
					else if (reader.IsStartElement() && reader.LocalName == "bookmarkStart" && reader.NamespaceURI == Office.Namespace.w)
					{
						BookmarkStart bookmarkStart = new BookmarkStart(reader);                 
						content.Add(bookmarkStart);
					}
					else if (reader.IsStartElement() && reader.LocalName == "moveFromRangeEnd" && reader.NamespaceURI == Office.Namespace.w)
					{
						MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(reader);               
						content.Add(moveFromRangeEnd);
					}
					else if (reader.IsStartElement() && reader.LocalName == "moveFromRangeStart" && reader.NamespaceURI == Office.Namespace.w)
					{
						MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(reader);          
						content.Add(moveFromRangeStart);
					}
					else if (reader.IsStartElement() && reader.LocalName == "moveToRangeEnd" && reader.NamespaceURI == Office.Namespace.w)
					{
						MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(reader);     
						content.Add(moveToRangeEnd);
					}
					else if (reader.IsStartElement() && reader.LocalName == "moveToRangeStart" && reader.NamespaceURI == Office.Namespace.w)
					{
						MoveToRangeStart moveToRangeStart = new MoveToRangeStart(reader);        
						content.Add(moveToRangeStart);
					}
					else if (reader.IsStartElement() && reader.LocalName == "customXmlDelRangeEnd" && reader.NamespaceURI == Office.Namespace.w)
					{
						CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(reader);
						content.Add(customXmlDeletionEnd);
					}
					else if (reader.IsStartElement() && reader.LocalName == "customXmlDelRangeStart" && reader.NamespaceURI == Office.Namespace.w)
					{
						CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(reader);
						content.Add(customXmlDeletionStart);
					}
					else if (reader.IsStartElement() && reader.LocalName == "customXmlInsRangeEnd" && reader.NamespaceURI == Office.Namespace.w)
					{
						CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(reader);
						content.Add(customXmlInsertionEnd);
					}
					else if (reader.IsStartElement() && reader.LocalName == "customXmlInsRangeStart" && reader.NamespaceURI == Office.Namespace.w)
					{
						CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(reader);
						content.Add(customXmlInsertionStart);
					}
					else if (reader.IsStartElement() && reader.LocalName == "customXmlMoveFromRangeEnd" && reader.NamespaceURI == Office.Namespace.w)
					{
						CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(reader);
						content.Add(customXmlMoveFromEnd);
					}
					else if (reader.IsStartElement() && reader.LocalName == "customXmlMoveFromRangeStart" && reader.NamespaceURI == Office.Namespace.w)
					{
						CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(reader);
						content.Add(customXmlMoveFromStart);
					}
					else if (reader.IsStartElement() && reader.LocalName == "customXmlMoveToRangeEnd" && reader.NamespaceURI == Office.Namespace.w)
					{
						CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(reader);
						content.Add(customXmlMoveToEnd);
					}
					else if (reader.IsStartElement() && reader.LocalName == "customXmlMoveToRangeStart" && reader.NamespaceURI == Office.Namespace.w)
					{
						CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(reader);
						content.Add(customXmlMoveToStart);
					}
					else if (reader.IsStartElement() && reader.LocalName == "commentRangeStart" && reader.NamespaceURI == Office.Namespace.w)
					{
						CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
						content.Add(commentRangeStart);
					}
					else if (reader.IsStartElement() && reader.LocalName == "commentRangeEnd" && reader.NamespaceURI == Office.Namespace.w)
					{
						CommentRangeEnd commentRangeEnd = new CommentRangeEnd(reader);
						content.Add(commentRangeEnd);
					}
				}

				// The depth check tells this block's own closing tag apart from a nested
				// customXml's closing tag. A nested block's constructor stops on its own end tag
				// one level deeper, so the outer loop keeps going. For a self-closing
				// <w:customXml/>, this matches on the first pass, so nothing past the element is
				// read.
				if (reader.Depth == elementDepth && reader.LocalName == elementName && reader.NamespaceURI == Office.Namespace.w && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					// The loop exits with the reader on this element's end tag, or on the empty
					// element itself. The caller is left to advance past it.
					break;
				}

				reader.Read();
			} while (!reader.EOF);
		}

		/// <summary>
		/// Builds a flat pre-order list in which each direct item is followed by all of its
		/// descendants. For content [cellA, cellB], where cellA holds two elements, the list is
		/// cellA, its 2 elements, cellB, and then cellB's elements.
		/// </summary>
		public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            foreach (Tables.ICellContent cellContent in content)
            {
                list.Add(cellContent);

                foreach (IContentElement element in cellContent.GetContentElements())
                {
                    list.Add(element);
                }
            }

            return list;
        }

        /// <summary>
        /// Makes a deep copy: every content item and the properties are cloned, so edits to the
        /// copy do not reach this instance. The name and namespace strings are shared, which is
        /// harmless because strings are immutable.
        /// </summary>
        public CustomXmlCell Clone()
		{
			CustomXmlCell copy = new CustomXmlCell();

			foreach (Tables.ICellContent cellContent in content)
			{
				copy.content.Add(cellContent.Clone());
			}

			copy.name = name;
			copy.@namespace = @namespace;
			// properties is set by the initializer and only ever replaced by a parsed instance in
			// Load, so it is not null here.
			copy.properties = properties.Clone();

			return copy;
		}

		/// <summary>
		/// Explicit interface implementation, so that cloning through ICellContent yields this
		/// type's deep copy.
		/// </summary>
		Tables.ICellContent Tables.ICellContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Serializes back to WordprocessingML. The uri attribute is written before element, and
		/// each attribute is only written when it is non-null. The values are XML-escaped so quotes
		/// and angle brackets cannot break the attribute.
		/// </summary>
		public override string ToString()
		{
			string element = "<w:customXml";

			if (@namespace != null)
			{
				element += " w:uri=\"" + SecurityElement.Escape(@namespace) + "\"";
			}

			if (name != null)
			{
				element += " w:element=\"" + SecurityElement.Escape(name) + "\"";
			}

			// The open and close tags are always written as a pair, even when there are no
			// properties or content.
			element += ">";

			string propertiesValue = properties.ToString();

			// An empty properties string means there is nothing to emit, so no tagPr appears in
			// the output.
			if (propertiesValue != "")
			{
				element += propertiesValue;
			}

			for (int i = 0; i < content.Count; i++)
            {
                // Null entries can be put into content through Add or the Content list; they are
                // left out of the output.
                if (content[i] != null)
                {
                    element += content[i].ToString();
                }
			}

			element += "</w:customXml>";

			return element;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Namespace
		{
			get { return @namespace; }
			set { @namespace = value; }
		}

		/// <summary>
		/// Returns the live list, not a copy. Changes made through it alter what ToString writes
		/// and what Clone copies.
		/// </summary>
		public IList<Tables.ICellContent> Content
		{
			get { return content; }
		}

		/// <summary>
		/// There is no setter; callers edit the returned object in place.
		/// </summary>
		public CustomXmlProperties Properties
		{
			get { return properties; }
		}

		private string name = null;
		private string @namespace = null;
		private IList<Tables.ICellContent> content = new List<Tables.ICellContent>();
		private CustomXmlProperties properties = new CustomXmlProperties();
	}
}
