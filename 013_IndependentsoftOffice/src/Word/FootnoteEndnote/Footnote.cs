/*
 * Holds a footnote as an ordered list of block-level elements plus an optional numeric ID and note
 * kind, and converts it to and from WordprocessingML footnote markup. Content is built either
 * through the public Add overloads or by the internal reader constructor, whose Parse consumes the
 * XML from the footnote start tag through its end tag and hands each recognised child tag to that
 * element's own reader-taking constructor. GetContentElements flattens the tree, Clone copies it
 * block by block, and ToString writes it back out. The ID uses int.MinValue to mean "not set" and
 * the kind uses None, and ToString leaves out the matching attribute in either case.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.FootnoteEndnote
{
	public class Footnote
	{
		/// <summary>
		/// int.MinValue marks the ID as unset. ToString writes the attribute only when the ID is
		/// strictly greater, so any long at or below that value, such as -3000000000, is also left
		/// out.
		/// </summary>
		private long id = int.MinValue;
		/// <summary>
		/// None means no w:type attribute is written.
		/// </summary>
		private FootnoteEndnoteType type = FootnoteEndnoteType.None;		
		/// <summary>
		/// Order matters: ToString writes the blocks in list order. The Content property hands out
		/// this same list instance.
		/// </summary>
		private IList<IBlockElement> content = new List<IBlockElement>();

		public Footnote()
		{

		}

		public Footnote(long id)
		{
			this.id = id;
		}

		public Footnote(FootnoteEndnoteType type)
		{
			this.type = type;
		}

		public Footnote(long id, FootnoteEndnoteType type)
		{
			this.id = id;
			this.type = type;
		}
			
		/// <summary>
		/// The reader must be positioned on the footnote start element, because Parse reads the id
		/// and type attributes from the current node before it moves on.
		/// </summary>
		internal Footnote(InternalXmlReader reader)
		{
			Parse(reader);
		}

		public void Add(Paragraph paragraph)
		{
			// The cast is needed so overload resolution picks Add(IBlockElement); without it this
			// call would bind back to Add(Paragraph) and recurse forever.
			Add((IBlockElement)paragraph);
		}

		public void Add(Table table)
		{
			// Same cast as in Add(Paragraph), for the same reason.
			Add((IBlockElement)table);
		}

		public void Add(IBlockElement contentElement)
		{
			// Nothing is checked here, so null and duplicate entries are accepted as given;
			// ToString skips null entries.
			content.Add(contentElement);
		}

		private void Parse(InternalXmlReader reader)
		{
			string startTagName = "footnote";
			// Both attributes are read first, while the reader still sits on the footnote start
			// tag. Later Read calls move it away from that tag.
			string idAttributeValue = reader.XmlReader.GetAttribute("id", Namespace.W);
			string typeAttributeValue = reader.XmlReader.GetAttribute("type", Namespace.W);

			if (idAttributeValue != null && idAttributeValue.Length > 0)
			{
				// An absent or empty id keeps the int.MinValue sentinel. A value that is not a
				// valid long makes long.Parse throw, and parsing stops.
				this.id = long.Parse(idAttributeValue);
			}

			if (typeAttributeValue != null && typeAttributeValue.Length > 0)
			{
				this.type = EnumHelper.GetFootnoteEndnoteType(typeAttributeValue);
			}

			// Each pass examines the current node, adds at most one element, checks for the end of
			// the footnote, then advances with a single Read. On the first pass the current node
			// is the footnote start tag itself, which matches no child name.
			while(true)
			{
				// Matching needs both the local name and the namespace. Elements with any other
				// name are not skipped as a whole: Read steps into them, so a recognised tag
				// nested inside one is still added here as direct content.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					Paragraph paragraph = new Paragraph(reader);
					content.Add(paragraph);						
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tbl" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					Table table = new Table(reader);
					content.Add(table);
				}
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXml customXml = new CustomXml(reader);
                    content.Add(customXml);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    StructuredDocumentTag structuredDocumentTag = new StructuredDocumentTag(reader);
                    content.Add(structuredDocumentTag);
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
                    DeletedRunContent deletedRunContents = new DeletedRunContent(reader);
                    content.Add(deletedRunContents);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    InsertedRunContent insertedRunContents = new InsertedRunContent(reader);
                    content.Add(insertedRunContents);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveFromRunContent moveFromRunContents = new MoveFromRunContent(reader);
                    content.Add(moveFromRunContents);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    MoveToRunContent moveToRunContents = new MoveToRunContent(reader);
                    content.Add(moveToRunContents);
                }                    
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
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
                    CustomXmlInsertionStart customXmlRangeInsertionStart = new CustomXmlInsertionStart(reader);
					content.Add(customXmlRangeInsertionStart);
				}
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveFromEnd customXmlMoveFromRangeEnd = new CustomXmlMoveFromEnd(reader);
                    content.Add(customXmlMoveFromRangeEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveFromStart customXmlMoveFromRangeStart = new CustomXmlMoveFromStart(reader);
                    content.Add(customXmlMoveFromRangeStart);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveToEnd customXmlMoveToRangeEnd = new CustomXmlMoveToEnd(reader);
                    content.Add(customXmlMoveToRangeEnd);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    CustomXmlMoveToStart customXmlMoveToRangeStart = new CustomXmlMoveToStart(reader);
                    content.Add(customXmlMoveToRangeStart);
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

				// Parsing stops either on the closing footnote tag or on a self-closing footnote
				// tag. For example, a self-closing footnote element is empty, so the loop breaks
				// on the first pass with no content added.
				if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				// Only reached while the footnote is still open. It moves one node forward, which
				// may be into a child, past it, or onto the closing tag.
				reader.XmlReader.Read();
			}
		}

		public IList<IContentElement> GetContentElements()
		{
			// The result is pre-order. Each block comes first, followed by whatever that block's
			// own GetContentElements returns. For example, content [P, T] gives P, P's elements,
			// T, T's elements.
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach (IBlockElement child in content)
			{
				contentElements.Add(child);
				foreach (IContentElement element in child.GetContentElements())
				{
					contentElements.Add(element);
				}				
			}

			return contentElements;
		}					

		public Footnote Clone()
		{
			// The default constructor starts with an empty list, so only the copied blocks end up
			// in the clone.
			Footnote footnote = new Footnote();

			foreach (IBlockElement child in content)
			{
				// Each block is copied through its own Clone, so later changes to the clone's list
				// do not touch this footnote's list.
				footnote.content.Add(child.Clone());
			}

			// ID and kind are copied as they are, including the unset sentinel and None.
			footnote.id = id;
			footnote.type = type;

			return footnote;
		}

		/// <summary>
		/// The result is the type attribute, then the id attribute, then each block's own markup in
		/// list order. For example, ID 3 with no kind gives &lt;w:footnote
		/// w:id="3"&gt;…&lt;/w:footnote&gt;. The attribute values are written as given, without
		/// escaping.
		/// </summary>
		public override String ToString()
		{
			// Attributes are built up here and spliced into the start tag. An empty string gives a
			// bare start tag with no attributes.
			string footnote = "";

			if (type != FootnoteEndnoteType.None)
			{
				footnote += " w:type=\"" + EnumHelper.GetString(type) + "\"";
			}

			// This is the same sentinel test as the unset ID. Setting ID to int.MinValue therefore
			// drops the attribute.
			if (id > int.MinValue)
			{
				footnote += " w:id=\"" + id.ToString() + "\"";
			}

			String outerXml = "<w:footnote" + footnote + ">";

			for (int i = 0; i < content.Count; i++)
			{
				if (content[i] != null)
				{
					outerXml += content[i].ToString();
				}
			}

            outerXml += "</w:footnote>";

			return outerXml;
		}

		/// <summary>
		/// The list is returned by reference, so callers can add, remove or reorder blocks
		/// directly, and the changes show in ToString, Clone and GetContentElements.
		/// </summary>
		public IList<IBlockElement> Content
		{
			get
			{
				return content;
			}
		}

		/// <summary>
		/// The setter accepts any long without checking it, and negative values are written out as
		/// they are. Only values at or below int.MinValue suppress the attribute.
		/// </summary>
		public long ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		/// <summary>
		/// Assigning None removes the w:type attribute from the output.
		/// </summary>
		public FootnoteEndnoteType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
	}
}
