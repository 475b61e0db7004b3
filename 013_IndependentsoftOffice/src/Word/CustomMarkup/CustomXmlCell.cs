/*
 * Represents a custom XML wrapper that sits at table-cell level. It stores a list of cell content
 * items (cells, nested wrappers, structured document tags, revision and range markers, math), plus
 * an element name, a namespace URI and a properties object. An instance is either built empty and
 * filled through the Add overloads, or parsed by Load from a reader positioned on a w:customXml
 * start element. Load hands each recognized child start element to the matching type's reader
 * constructor. ToString writes the wrapper back as WordprocessingML markup, GetContentElements
 * flattens the nested content, and Clone deep-copies content and properties.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
    /// <summary>
    /// Implementing ICellContent lets this wrapper stand among a row's cells and also nest inside
    /// another CustomXmlCell.
    /// </summary>
    public class CustomXmlCell : Tables.ICellContent, IContentElement
    {
		public CustomXmlCell()
		{
		}

		/// <summary>
		/// The reader must be positioned on the w:customXml start element, because Load takes its
		/// depth and attributes from the current node.
		/// </summary>
		internal CustomXmlCell(InternalXmlReader reader)
		{
			Load(reader);
		}

		/// <summary>
		/// The three typed overloads accept only these types at compile time and all route to the
		/// interface overload below.
		/// </summary>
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
		/// Any ICellContent is accepted without a check, and the list keeps insertion order, which
		/// is also the order ToString writes the items.
		/// </summary>
		public void Add(Tables.ICellContent cellContent)
		{
			content.Add(cellContent);
		}

		private void Load(InternalXmlReader reader)
		{
			// The start element's depth separates descendants (deeper) from the wrapper's own end
			// tag (same depth) in the loop below.
			string elementName = "customXml";
			int elementDepth = reader.XmlReader.Depth;

			// Both attributes are looked up in the W namespace, and an absent attribute yields
			// null, so ToString later omits it.
			name = reader.XmlReader.GetAttribute("element", Independentsoft.Office.Namespace.W);
			@namespace = reader.XmlReader.GetAttribute("uri", Independentsoft.Office.Namespace.W);

			do
			{
				// The start node itself sits at elementDepth and is skipped here. Unrecognized
				// elements add nothing, but the loop still visits their descendants, and any of
				// those that match a branch below are picked up.
				if (reader.XmlReader.Depth > elementDepth)
				{
					// A tagPr replaces the current properties object, so if several appear, the
					// last one wins.
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tagPr" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						properties = new CustomXmlProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tc" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						// Each branch matches both the local name and the namespace, and the
						// constructed object reads its own element from the shared reader before
						// being appended in document order.
						Tables.Cell cell = new Tables.Cell(reader);                  
						content.Add(cell);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						// A nested customXml recurses into a new instance whose Load stops on its
						// own end tag at a greater depth, so this outer loop is not ended by it.
						CustomXmlCell customXmlCell = new CustomXmlCell(reader);                    
						content.Add(customXmlCell);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						StructuredDocumentTagCell structuredDocumentTagCell = new StructuredDocumentTagCell(reader);                    
						content.Add(structuredDocumentTagCell);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						ProofingError proofingError = new ProofingError(reader);                    
						content.Add(proofingError);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						RangePermissionStart rangePermissionStart = new RangePermissionStart(reader);                    
						content.Add(rangePermissionStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(reader);                    
						content.Add(rangePermissionEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						DeletedRunContent deletedRunContent = new DeletedRunContent(reader);                    
						content.Add(deletedRunContent);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						InsertedRunContent insertedRunContent = new InsertedRunContent(reader);                    
						content.Add(insertedRunContent);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveFromRunContent moveFromRunContent = new MoveFromRunContent(reader);                    
						content.Add(moveFromRunContent);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveToRunContent moveToRunContent = new MoveToRunContent(reader);                    
						content.Add(moveToRunContent);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.M)
					{
						// Both math branches test the M namespace rather than W.
						Math.OfficeMath officeMath = new Math.OfficeMath(reader);                    
						content.Add(officeMath);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.M)
					{
						Math.MathParagraph mathParagraph = new Math.MathParagraph(reader);                    
						content.Add(mathParagraph);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);                   
						content.Add(bookmarkEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						BookmarkStart bookmarkStart = new BookmarkStart(reader);                 
						content.Add(bookmarkStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(reader);               
						content.Add(moveFromRangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(reader);          
						content.Add(moveFromRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(reader);     
						content.Add(moveToRangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveToRangeStart moveToRangeStart = new MoveToRangeStart(reader);        
						content.Add(moveToRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(reader);
						content.Add(customXmlDeletionEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(reader);
						content.Add(customXmlDeletionStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(reader);
						content.Add(customXmlInsertionEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(reader);
						content.Add(customXmlInsertionStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(reader);
						content.Add(customXmlMoveFromEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(reader);
						content.Add(customXmlMoveFromStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(reader);
						content.Add(customXmlMoveToEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(reader);
						content.Add(customXmlMoveToStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
						content.Add(commentRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CommentRangeEnd commentRangeEnd = new CommentRangeEnd(reader);
						content.Add(commentRangeEnd);
					}
				}

				// The loop ends on the wrapper's own end tag, or at once for a self-closing
				// element. For example, with <w:customXml w:element="x"/> the first pass finds
				// equal depth and IsEmptyElement true, so it breaks before any Read and no content
				// is added. The reader is left on that node for the caller.
				if (reader.XmlReader.Depth == elementDepth && reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// The EOF test in the loop condition also ends parsing if the input stops before
				// the closing tag.
				reader.XmlReader.Read();
			} while (!reader.XmlReader.EOF);
		}

		/// <summary>
		/// Flattens the content in pre-order: each item comes first, then that item's own elements.
		/// For content [cell A, wrapper B holding cell C], the result is A, A's elements, B, then
		/// B's elements, which include C and C's elements.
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
        /// Each item is copied through its own Clone, so the copy shares no content objects with
        /// the original. properties is never null here, since it starts initialized, has no setter,
        /// and Load only assigns new instances.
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
			copy.properties = properties.Clone();

			return copy;
		}

		/// <summary>
		/// The explicit interface implementation lets callers holding an ICellContent get a copy
		/// while the public Clone keeps its concrete return type.
		/// </summary>
		Tables.ICellContent Tables.ICellContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Markup is built as w:customXml with uri written before element, and
			// SecurityElement.Escape escapes quotes, ampersands and angle brackets in the
			// attribute values.
			string element = "<w:customXml";

			if (@namespace != null)
			{
				element += " w:uri=\"" + SecurityElement.Escape(@namespace) + "\"";
			}

			if (name != null)
			{
				element += " w:element=\"" + SecurityElement.Escape(name) + "\"";
			}

			element += ">";

			// The properties markup is written before any content, so tagPr precedes the children
			// as Load expects when reading it back.
			string propertiesValue = properties.ToString();

			if (propertiesValue != "")
			{
				element += propertiesValue;
			}

			// Null entries in the content list are skipped instead of written.
			for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    element += content[i].ToString();
                }
			}

			// A closing tag is always written, even when there is no content.
			element += "</w:customXml>";

			return element;
		}

		/// <summary>
		/// Name is written as the w:element attribute and is read from it by Load; null leaves the
		/// attribute out.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Namespace is written as the w:uri attribute; null leaves the attribute out.
		/// </summary>
		public string Namespace
		{
			get { return @namespace; }
			set { @namespace = value; }
		}

		/// <summary>
		/// The live list is returned, so changes made through it show up in ToString, Clone and
		/// GetContentElements.
		/// </summary>
		public IList<Tables.ICellContent> Content
		{
			get { return content; }
		}

		/// <summary>
		/// There is no setter, but the returned object can still be changed in place.
		/// </summary>
		public CustomXmlProperties Properties
		{
			get { return properties; }
		}

		private string name = null;
		private string @namespace = null;
		/// <summary>
		/// The list starts empty, so a wrapper with no content still serializes as an open and a
		/// close tag.
		/// </summary>
		private IList<Tables.ICellContent> content = new List<Tables.ICellContent>();
		private CustomXmlProperties properties = new CustomXmlProperties();
	}
}
