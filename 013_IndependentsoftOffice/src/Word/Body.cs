using System;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Sections;
using Independentsoft.Office.Word.HeaderFooter;
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Body element contains document's block-level structures.
	/// </summary>
	/// <remarks>
	/// <para>Body examples</para>
	/// <para>Add new paragraph after paragraphs in Body</para>
	/// <code>
	/// InternalXmlReader document = WordprocessingDocument.Open( "c:\\mydoc.docx" );
	/// Body body = document.GetBody();
	/// body.Add( new Paragraph( "Hello World" ) );
	/// document.Save();
	/// </code>
	/// <para>Add new paragraph before the first paragraph in Body and delete all other content elements</para>
	/// <code>
	/// InternalXmlReader document = WordprocessingDocument.Open( "c:\\mydoc.docx" );
	/// Body body = document.GetBody();
	///
	/// IList&lt;IBlockElement&gt; content = body.Content;
	/// content.Clear();
	/// body.Add( new Paragraph( "Hello World" ) );
	/// 
	/// document.Save();
	/// </code>
	/// </remarks>
	public class Body
	{
		/// <summary>
		/// Holds block elements in document order; the order is kept when writing.
		/// </summary>
		private IList<IBlockElement> content = new List<IBlockElement>();
		/// <summary>
		/// Starts as an empty section, so a new Body still writes a sectPr.
		/// </summary>
		private Section               section = new Section();

		/// <summary>
		/// Creates a new instance of the Body class.
		/// </summary>
		public Body()
		{
		}

		internal Body(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Adds a paragraph to the body.
		/// </summary>
		/// <param name="paragraph">The paragraph to add</param>
		public void Add(Paragraph paragraph)
		{
			DoAdd(paragraph);
		}

		/// <summary>
		/// Adds a table to the body.
		/// </summary>
		/// <param name="table">The table to add</param>
		public void Add(Table table)
		{
			DoAdd(table);
		}

		/// <summary>
		/// Adds a custom XML element to the body.
		/// </summary>
		/// <param name="customXml">The custom XML element to add</param>
		public void Add(CustomXml customXml)
		{
			DoAdd(customXml);
		}

		/// <summary>
		/// Adds a structured document tag to the body.
		/// </summary>
		/// <param name="structuredDocumentTag">The structured document tag to add</param>
		public void Add(StructuredDocumentTag structuredDocumentTag)
		{
			DoAdd(structuredDocumentTag);
		}

		/// <summary>
		/// Adds a content element to the body.
		/// </summary>
		/// <param name="contentElement">The content element to add</param>
		public void Add(IBlockElement contentElement)
		{
			DoAdd(contentElement);
		}

		/// <summary>
		/// Adds without checking for null or duplicates; the same element added twice is written
		/// twice.
		/// </summary>
		private void DoAdd(IBlockElement element)
		{
			content.Add(element);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "body";

			// Loops until the w:body end tag (or an empty w:body) is reached; unrecognised
			// elements are skipped one node at a time, so their children are walked over and any
			// known element nested in them is still added to content.
			while (true) 
			{
				// Branch order matters only where tags could overlap; each test matches one exact
				// prefix, name and namespace, so adding a new element type means adding a branch
				// here and a matching ToString on that type.
				if (reader.XmlReader.IsStartElement("p", Namespace.W))
				{
					Paragraph paragraph = new Paragraph(reader);
					content.Add(paragraph);
				}
				else if (reader.XmlReader.IsStartElement("sectPr", Namespace.W))
				{
					// A later sectPr replaces an earlier one rather than being added to content,
					// so only the last one read is kept and it is always written after all block
					// elements.
					section = new Section(reader);
				}
				else if (reader.XmlReader.IsStartElement("tbl", Namespace.W))
				{
					Table table = new Table(reader);
					content.Add(table);
				}
				else if (reader.XmlReader.IsStartElement("AlternateContent", Namespace.MC))
				{
					AlternateContent alternateContent = new AlternateContent(reader);
					content.Add(alternateContent);
				}
				else if (reader.XmlReader.IsStartElement("customXml", Namespace.W))
				{
                    CustomXml customXml = new CustomXml(reader);
					content.Add(customXml);
				}
                else if (reader.XmlReader.IsStartElement("altChunk", Namespace.W))
				{
                    AltChunk altChunk = new AltChunk(reader);
					content.Add(altChunk);
				}
                else if (reader.XmlReader.IsStartElement("sdt", Namespace.W))
				{
                    StructuredDocumentTag structuredDocumentTag = new StructuredDocumentTag(reader);
					content.Add(structuredDocumentTag);
				}
				else if (reader.XmlReader.IsStartElement("proofErr", Namespace.W))
				{
					ProofingError proofingError = new ProofingError(reader);
					content.Add(proofingError);
				}
				else if (reader.XmlReader.IsStartElement("permEnd", Namespace.W))
				{
					RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(reader);
					content.Add(rangePermissionEnd);
				}
				else if (reader.XmlReader.IsStartElement("permStart", Namespace.W))
				{
					RangePermissionStart rangePermissionStart = new RangePermissionStart(reader);
					content.Add(rangePermissionStart);
				}
				else if (reader.XmlReader.IsStartElement("del", Namespace.W))
				{
					DeletedRunContent deletedRunContent = new DeletedRunContent(reader);
					content.Add(deletedRunContent);
				}
				else if (reader.XmlReader.IsStartElement("ins", Namespace.W))
				{
					InsertedRunContent insertedRunContent = new InsertedRunContent(reader);
					content.Add(insertedRunContent);
				}
				else if (reader.XmlReader.IsStartElement("moveFrom", Namespace.W))
				{
					MoveFromRunContent moveFromRunContent = new MoveFromRunContent(reader);
					content.Add(moveFromRunContent);
				}
				else if (reader.XmlReader.IsStartElement("moveTo", Namespace.W))
				{
					MoveToRunContent moveToRunContent = new MoveToRunContent(reader);
					content.Add(moveToRunContent);
				}
                else if (reader.XmlReader.IsStartElement("oMath", Namespace.M))
				{
                    OfficeMath officeParagraph = new OfficeMath(reader);
                    content.Add(officeParagraph);
				}
                else if (reader.XmlReader.IsStartElement("oMathPara", Namespace.M))
				{
                    MathParagraph officeParagraph = new MathParagraph(reader);
                    content.Add(officeParagraph);
				}
				else if (reader.XmlReader.IsStartElement("bookmarkEnd", Namespace.W))
				{
					BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);
					content.Add(bookmarkEnd);
				}
				else if (reader.XmlReader.IsStartElement("bookmarkStart", Namespace.W))
				{
					BookmarkStart bookmarkStart = new BookmarkStart(reader);
					content.Add(bookmarkStart);
				}
				else if (reader.XmlReader.IsStartElement("moveFromRangeEnd", Namespace.W))
				{
					MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(reader);
					content.Add(moveFromRangeEnd);
				}
				else if (reader.XmlReader.IsStartElement("moveFromRangeStart", Namespace.W))
				{
					MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(reader);
					content.Add(moveFromRangeStart);
				}
				else if (reader.XmlReader.IsStartElement("moveToRangeEnd", Namespace.W))
				{
					MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(reader);
					content.Add(moveToRangeEnd);
				}
				else if (reader.XmlReader.IsStartElement("moveToRangeStart", Namespace.W))
				{
					MoveToRangeStart moveToRangeStart = new MoveToRangeStart(reader);
					content.Add(moveToRangeStart);
				}
				else if (reader.XmlReader.IsStartElement("customXmlDelRangeEnd", Namespace.W))
				{
                    CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(reader);
					content.Add(customXmlDeletionEnd);
				}
				else if (reader.XmlReader.IsStartElement("customXmlDelRangeStart", Namespace.W))
				{
                    CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(reader);
					content.Add(customXmlDeletionStart);
				}
				else if (reader.XmlReader.IsStartElement("customXmlInsRangeEnd", Namespace.W))
				{
                    CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(reader);
					content.Add(customXmlInsertionEnd);
				}
				else if (reader.XmlReader.IsStartElement("customXmlInsRangeStart", Namespace.W))
				{
                    CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(reader);
					content.Add(customXmlInsertionStart);
				}
				else if (reader.XmlReader.IsStartElement("customXmlMoveFromRangeEnd", Namespace.W))
				{
                    CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(reader);
					content.Add(customXmlMoveFromEnd);
				}
				else if (reader.XmlReader.IsStartElement("customXmlMoveFromRangeStart", Namespace.W))
				{
                    CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(reader);
					content.Add(customXmlMoveFromStart);
				}
				else if (reader.XmlReader.IsStartElement("customXmlMoveToRangeEnd", Namespace.W))
				{
                    CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(reader);
					content.Add(customXmlMoveToEnd);
				}
				else if (reader.XmlReader.IsStartElement("customXmlMoveToRangeStart", Namespace.W))
				{
                    CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(reader);
					content.Add(customXmlMoveToStart);
				}
				else if (reader.XmlReader.IsStartElement("commentRangeStart", Namespace.W))
				{
					CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
					content.Add(commentRangeStart);
				}
				else if (reader.XmlReader.IsStartElement("commentRangeEnd", Namespace.W))
				{
					CommentRangeEnd commentRangeRnd = new CommentRangeEnd(reader);
					content.Add(commentRangeRnd);
				}

				// The end check runs after the dispatch so a self-closing w:body stops the loop
				// without another Read; an element-type ctor is assumed to leave the reader on its
				// own end tag, so Read then moves to the next sibling.
				if (reader.XmlReader.LocalName.Equals(endName) && reader.XmlReader.NamespaceURI.Equals(Namespace.W) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Gets all content element in body.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach (IBlockElement element in content)
			{
				// Each block element is listed before its own nested elements, giving a
				// depth-first order in which parents precede children.
				contentElements.Add(element);

				// Relies on every block element returning a non-null list; a null entry in content
				// would throw here, though ToString skips nulls.
				foreach (IContentElement contentElement in element.GetContentElements())
				{
					contentElements.Add(contentElement);
				}
			}

			return contentElements;
		}

		/// <summary>
		/// Creates a new Body instance and copies all properties from the existing Body.
		/// </summary>
		/// <returns>A Body object</returns>
		public Body Clone()
		{
			Body copy = new Body();

			foreach (IBlockElement element in content)
			{
				// Each element is cloned through its own Clone, so the copy shares no block
				// elements with this body.
				copy.content.Add(element.Clone());
			}

			// Throws if Section was set to null, even though ToString allows a null section.
			copy.section = section.Clone();

			return copy;
		}

		/// <summary>
		/// Returns a XML text that represents this instance.
		/// </summary>
		/// <returns>A XML string</returns>
		public override String ToString()
		{
			// The initial capacity of 16 * 1024 characters only avoids early regrowth; larger
			// bodies still grow as needed.
			StringBuilder xml = new StringBuilder(16 * 1024);

			xml.Append("<w:body>");

			for (int i = 0; i < content.Count; i++)
			{
				// Null entries, which callers can add through Content or Add, are skipped rather
				// than written as empty elements.
				if (content[i] != null)
				{
					xml.Append(content[i].ToString());
				}
			}

			// The section is written last because sectPr is the final child of w:body.
			if (section != null)
			{
				xml.Append(section.ToString());
			}

			xml.Append("</w:body>");

			return xml.ToString();
		}

		/// <summary>
		/// Gets the contents (paragraphs and tables) of the body.
		/// </summary>
		public IList<IBlockElement> Content
		{
			get
			{
				// Returns the live list, so changes made through it, such as Clear, affect what
				// ToString writes.
				return content;
			}
		}

		/// <summary>
		/// Gets or sets the section properties.
		/// </summary>
		public Section Section
		{
			get
			{
				return section;
			}
			set
			{
				section = value;
			}
		}

        /// <summary>
		/// Gets or sets the header properties.
		/// </summary>
		public Header Header
        {
            get
            {
                // The header and footer properties forward to the current section; they throw if
                // Section is null, and setting Section replaces the values they return.
                return section.Header;
            }
            set
            {
                section.Header = value;
            }
        }

		/// <summary>
		/// Gets or sets the first page header properties.
		/// </summary>
		public Header FirstPageHeader
        {
            get
            {
                return section.FirstPageHeader;
            }
            set
            {
                section.FirstPageHeader = value;
            }
        }

		/// <summary>
		/// Gets or sets the even page header properties.
		/// </summary>
		public Header EvenPageHeader
        {
            get
            {
                return section.EvenPageHeader;
            }
            set
            {
                section.EvenPageHeader = value;
            }
        }

        /// <summary>
		/// Gets or sets the footer properties.
		/// </summary>
		public Footer Footer
        {
            get
            {
                return section.Footer;
            }
            set
            {
                section.Footer = value;
            }
        }

		/// <summary>
		/// Gets or sets the first page footer properties.
		/// </summary>
		public Footer FirstPageFooter
        {
            get
            {
                return section.FirstPageFooter;
            }
            set
            {
                section.FirstPageFooter = value;
            }
        }

		/// <summary>
		/// Gets or sets the even page footer properties.
		/// </summary>
		public Footer EvenPageFooter
        {
            get
            {
                return section.EvenPageFooter;
            }
            set
            {
                section.EvenPageFooter = value;
            }
        }

        /// <summary>
        /// Gets or sets the first page headers and footers properties.
        /// </summary>
        /// <value>
        /// True to show first page header and footer, false to don't show them. Default is NoValue.
        /// </value>
		public ExtendedBoolean FirstPageHeadersAndFooters
        {
            get
            {
                return section.FirstPageHeadersAndFooters;
            }
            set
            {
                section.FirstPageHeadersAndFooters = value;
            }
        }
	}
}
