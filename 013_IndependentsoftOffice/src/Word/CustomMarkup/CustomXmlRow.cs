/*
 * Represents a custom XML element that wraps table rows in a WordprocessingML document. An
 * instance can be read from a reader, built by hand through the Add overloads, deep-copied, or
 * written back as markup. The internal constructor passes the reader to ParseProperties, which
 * reads the name and namespace attributes. It then walks the nested elements, turning each
 * recognized one into an IRowContent object and appending it to content in document order; nested
 * customXml elements recurse into new instances. ToString rebuilds the w:customXml element from
 * the same three fields, and GetContentElements flattens the content tree with each child followed
 * by its descendants.
 */
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using Independentsoft.Office.Word.Drawing;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
	public class CustomXmlRow : IRowContent , IContentElement
	{
		private string name;
		private string nameSpace;
		/// <summary>
		/// Children in the order they were parsed or added; ToString, Clone and GetContentElements
		/// all walk it in this order.
		/// </summary>
		private IList<IRowContent> content = new List<IRowContent>();
		/// <summary>
		/// Starts as an empty instance so ToString and Clone can use it without a null check;
		/// parsing replaces it only when a customXmlPr child is present.
		/// </summary>
		private CustomXmlProperties customXmlProperties = new CustomXmlProperties();
			
		public CustomXmlRow()
		{
			
		}
		
		/// <summary>
		/// Expects the reader to sit on the customXml start element. On return the reader is on the
		/// matching end tag, or still on the element if it was self-closing.
		/// </summary>
		internal CustomXmlRow(InternalXmlReader parser)
		{
			ParseProperties(parser);
		}
		
		/// <summary>
		/// The typed Add overloads only narrow what callers can pass; all of them end in the
		/// IRowContent overload.
		/// </summary>
		public void Add(Row row)
		{
			Add((IRowContent)row);
		}
		
		public void Add(CustomXmlRow customXmlRow)
		{
			Add((IRowContent)customXmlRow);
		}
		
		public void Add(StructuredDocumentTagRow structuredDocumentTagRow)
		{
			Add((IRowContent)structuredDocumentTagRow);
		}
		
		/// <summary>
		/// Appends without any check, so the same object can be added more than once.
		/// </summary>
		public void Add(IRowContent rowContent)
		{
			content.Add(rowContent);
		}
		
		private void ParseProperties(InternalXmlReader parser)
		{
			// The starting depth marks the element's own level. Only deeper nodes are treated as
			// content, and the loop ends when the reader returns to this depth on the closing tag.
			int currentDepth = parser.XmlReader.Depth;
			
			// Both attributes are looked up in the W namespace; a missing attribute gives null,
			// which ToString then leaves out.
			name = parser.XmlReader.GetAttribute("name", Independentsoft.Office.Namespace.W);
			nameSpace = parser.XmlReader.GetAttribute("namespaceuri", Independentsoft.Office.Namespace.W);
			
   			while(true)
			{
				// Any deeper node is tested, not just direct children. Each recognized element's
				// constructor consumes its own subtree, but an unrecognized element is skipped
				// node by node, so a recognized element nested inside it is still picked up here.
				if(parser.XmlReader.Depth > currentDepth)
				{
					if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlPr" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						customXmlProperties = new CustomXmlProperties(parser);
					}	
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "tr" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						Row row = new Row(parser);
					  	content.Add(row);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXml" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						// Recursion for nesting. The inner call stops on its own end tag, which is
						// deeper than currentDepth, so this loop's exit test does not fire on it.
						CustomXmlRow customXmlRow = new CustomXmlRow(parser);
						content.Add(customXmlRow);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "sdt" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						StructuredDocumentTagRow structuredDocumentTagRow = new StructuredDocumentTagRow(parser);
					  	content.Add(structuredDocumentTagRow);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "proofErr" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
					  	ProofingError proofingError = new ProofingError(parser);
						content.Add(proofingError);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "permEnd" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(parser);
						content.Add(rangePermissionEnd);
					}	
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "permStart" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						RangePermissionStart rangePermissionStart = new RangePermissionStart(parser);
						content.Add(rangePermissionStart);
					}		
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "del" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						DeletedRunContent deletedTextContent = new DeletedRunContent(parser);
						content.Add(deletedTextContent);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "ins" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						InsertedRunContent insertedTextContent = new InsertedRunContent(parser);
						content.Add(insertedTextContent);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveFrom" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveFromRunContent moveFromRun = new MoveFromRunContent(parser);
						content.Add(moveFromRun);
					}	
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveTo" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveToRunContent moveToRun = new MoveToRunContent(parser);
						content.Add(moveToRun);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "oMath" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
					{
						OfficeMath officeMath = new OfficeMath(parser);
						content.Add(officeMath);
					}	
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "oMathPara" && parser.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
					{
						MathParagraph mathParagraph = new MathParagraph(parser);
						content.Add(mathParagraph);
					}			
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "bookmarkEnd" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						BookmarkEnd bookmarkEnd = new BookmarkEnd(parser);
						content.Add(bookmarkEnd);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "bookmarkStart" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						BookmarkStart bookmarkStart = new BookmarkStart(parser);
						content.Add(bookmarkStart);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveFromRangeEnd" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(parser);
						content.Add(moveFromRangeEnd);
					}	
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveFromRangeStart" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
					   	MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(parser);
						content.Add(moveFromRangeStart);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveToRangeEnd" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(parser);
						content.Add(moveToRangeEnd);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "moveToRangeStart" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
					   MoveToRangeStart moveToRangeStart = new MoveToRangeStart(parser);
						content.Add(moveToRangeStart);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlDelRangeEnd" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlDeletionEnd customXmlDeleteRangeEnd = new CustomXmlDeletionEnd(parser);
						content.Add(customXmlDeleteRangeEnd);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlDelRangeStart" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlDeletionStart customXmlDeleteRangeStart = new CustomXmlDeletionStart(parser);
						content.Add(customXmlDeleteRangeStart);	 
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlInsRangeEnd" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlInsertionEnd customXmlExtensionRangeEnd = new CustomXmlInsertionEnd(parser);
						content.Add(customXmlExtensionRangeEnd);	 
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlInsRangeStart" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlInsertionStart customXmlExtensionRangeStart = new CustomXmlInsertionStart(parser);
						content.Add(customXmlExtensionRangeStart);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveFromEnd customXmlMoveFromRangeEnd = new CustomXmlMoveFromEnd(parser);
						content.Add(customXmlMoveFromRangeEnd);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlMoveFromRangeStart" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveFromStart customXmlMoveFromRangeStart = new CustomXmlMoveFromStart(parser);
						content.Add(customXmlMoveFromRangeStart);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlMoveToRangeEnd" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveToEnd customXmlMoveToRangeEnd = new CustomXmlMoveToEnd(parser);
						content.Add(customXmlMoveToRangeEnd);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "customXmlMoveToRangeStart" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveToStart customXmlMoveToRangeStart = new CustomXmlMoveToStart(parser);
						content.Add(customXmlMoveToRangeStart);
					}		       
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "commentRangeStart" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
					 	CommentRangeStart commentRangeStart = new CommentRangeStart(parser);
						content.Add(commentRangeStart);
					}
					else if(parser.XmlReader.IsStartElement() && parser.XmlReader.LocalName == "commentRangeEnd" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CommentRangeEnd commentRangeEnd = new CommentRangeEnd(parser);
						content.Add(commentRangeEnd);	 
					}
				}
					         
				// Two exit cases. One is the closing tag at the starting depth. The other is the
				// start element itself when self-closing: for <w:customXml w:name="a"/> the first
				// pass fails the depth test, IsEmptyElement is true, and the method returns with
				// empty content instead of reading past the element.
				if(parser.XmlReader.Depth == currentDepth && parser.XmlReader.LocalName == "customXml" && parser.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement))
				{
					return;
				}
				
				// Advances one node per pass. A subtree already consumed by a child constructor is
				// not re-read, because that constructor leaves the reader at the child's end.
				parser.XmlReader.Read();
			}			
		}
		
		/// <summary>
		/// Depth-first and pre-order, with the instance itself excluded. For example, if content is
		/// [row R] and R reports cells C1 and C2, the result is [R, C1, C2].
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> list = new List<IContentElement>();
			
			foreach(IRowContent content in content)
			{
				list.Add(content);
				
				foreach(IContentElement content2 in content.GetContentElements())
				{
					list.Add(content2);
				}
			}
			
			return list;
		}
		
		/// <summary>
		/// Deep copy: each child is copied through its own Clone and the properties are cloned too,
		/// so editing the copy leaves this instance unchanged. The public constructor is used, so
		/// no parsing happens.
		/// </summary>
		public CustomXmlRow Clone()
		{
			CustomXmlRow customXmlRowCopy = new CustomXmlRow();
			
			foreach(IRowContent content in content)
			{
				customXmlRowCopy.content.Add(content.Clone());
			}

			customXmlRowCopy.name = name;
			customXmlRowCopy.nameSpace = nameSpace;
			customXmlRowCopy.customXmlProperties = customXmlProperties.Clone();
					 
			return customXmlRowCopy;
		}
		
		/// <summary>
		/// Explicit interface member so that a CustomXmlRow held as IRowContent, such as inside
		/// another Clone loop, still yields a full typed copy.
		/// </summary>
		IRowContent IRowContent.Clone()
		{
			return Clone();
		}
		
		/// <summary>
		/// Attribute values pass through Util.EncodeEscapeCharacters so that quotes and markup
		/// characters cannot break the attribute. namespaceUri is written before name, and each is
		/// written only when it is non-null.
		/// </summary>
		public override string ToString() 
		{
			string s = "";
			
			if(nameSpace != null)
			{
				s += " w:namespaceUri=\"" + Util.EncodeEscapeCharacters(nameSpace) + "\"";
			}
			
			if(name != null)
			{
				s += " w:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// The element is always written as an open and close pair, even when it has no
			// properties or content.
			string result = "<w:customXml" + s + ">";
       
			string propertiesString = customXmlProperties.ToString();
				
			// Properties are emitted only when their serialized form is non-empty per
			// CustomXmlProperties.IsEmpty, so the default empty instance adds nothing.
			if(!CustomXmlProperties.IsEmpty(propertiesString))
			{
				result += propertiesString;
			}
				
		  	for(int i = 0; i < content.Count; i++)
		  	{
				// Null entries in content are skipped here rather than written.
				if(content[i] != null)
				{
					result += content[i].ToString();
				}
		  	}
			
			result += "</w:customXml>";
				
			return result;
		}
		
		/// <summary>
		/// Gets or sets name.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
			
		/// <summary>
		/// Gets or sets namespace.
		/// </summary>
		public string Namespace
		{
			get
			{
				return nameSpace;
			}
			set
			{
				nameSpace = value;
			}
		}
		
		/// <summary>
		/// Gets content of row.
		/// </summary>
	   	public IList<IRowContent> Content
		{
			// Returns the live list rather than a copy, so items added or removed through it show
			// up in ToString, Clone and GetContentElements.
			get
			{
				return content;
			}
		}
		
		/// <summary>
		/// Gets CustomXmlProperties of CustomXmlRow.
		/// </summary>
		public CustomXmlProperties Properties
		{
			// Returns the live properties object; there is no setter, so changes are made by
			// editing this instance in place.
			get
			{
				return customXmlProperties;
			}
		}
	}
}
