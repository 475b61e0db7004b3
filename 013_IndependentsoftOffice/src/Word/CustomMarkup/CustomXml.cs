/*
 * Models a w:customXml block of a WordprocessingML document: it reads one from an XML reader,
 * holds its child blocks in order, and writes them back as markup. Parse moves the reader forward
 * from the opening tag and hands each recognised child start element to that type's reader
 * constructor, stopping at the matching end tag or at once if the tag is empty. The child list is
 * shared by the Add overloads, Parse, Clone, GetContentElements and ToString. The properties
 * object is separate: Parse replaces it when a customXmlPr child is read. ToString writes the
 * element and uri attributes, then non-empty properties, then the children in list order.
 */
using System.Xml;
using System.Collections.Generic;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Math;

namespace Independentsoft.Office.Word.CustomMarkup
{
	/// <summary>
	/// Specifies custom XML.
	/// </summary>
	public class CustomXml : IBlockContent, IBlockElement, IContentElement
	{
		/// <summary>
		/// Holds the w:uri attribute value; null leaves the attribute out of ToString.
		/// </summary>
		private string name;
		/// <summary>
		/// Holds the w:element attribute value; null leaves the attribute out of ToString.
		/// </summary>
		private string nameSpace;
		/// <summary>
		/// Child blocks in document order; ToString writes them in this order.
		/// </summary>
		private IList<IBlockElement> content = new List<IBlockElement>();
		/// <summary>
		/// Starts as an empty instance so ToString and Clone can call into it without a null check;
		/// Parse may replace it.
		/// </summary>
		private CustomXmlProperties properties = new CustomXmlProperties();

		/// <summary>
		/// Initalizes a new instance of the CustomXml class.
		/// </summary>
		public CustomXml()
		{
		}

		/// <summary>
		/// The reader must sit on the customXml start element, because Parse takes the reader's
		/// current depth as this element's own depth.
		/// </summary>
		internal CustomXml(InternalXmlReader doc)
		{
			Parse(doc);
		}

		/// <summary>
		///  Adds a new paragraph to the container.
		/// </summary>
		/// <param name="paragraph">Paragraph</param>
		public void Add(Paragraph paragraph)
		{
			// Every Add overload funnels into AddBlockElement, so the typed overloads differ only
			// in the compile-time type they accept.
			AddBlockElement(paragraph);
		}

		/// <summary>
		/// Adds a table to the container.
		/// </summary>
		/// <param name="table">Table</param>
		public void Add(Table table)
		{
			AddBlockElement(table);
		}

		/// <summary>
		///  Adds a new custom XML to the container.
		/// </summary>
		/// <param name="customXml">Custom XML</param>
		public void Add(CustomXml customXml)
		{
			AddBlockElement(customXml);
		}
		
		/// <summary>
		///  Adds a new structured document tag to the container.
		/// </summary>
		/// <param name="structuredDocumentTag">Structured document tag</param>
		public void Add(StructuredDocumentTag structuredDocumentTag)
		{
			AddBlockElement(structuredDocumentTag);
		}

		/// <summary>
		/// Adds a block element to the container.
		/// </summary>
		/// <param name="contentElement">Block element</param>
		public void Add(IBlockElement contentElement)
		{
			AddBlockElement(contentElement);
		}

		/// <summary>
		/// Appends the reference itself with no null or duplicate check. The same instance added
		/// twice is written twice, and a null entry is skipped by ToString.
		/// </summary>
		private void AddBlockElement(IBlockElement contentElement)
		{
			this.content.Add(contentElement);
		}

		private void Parse(InternalXmlReader docXml)
		{
			// Local name whose end tag, at the starting depth, ends the loop.
			string last = "customXml";
			// Child elements sit deeper than this value; only those deeper nodes are checked for
			// dispatch.
			int depth = docXml.XmlReader.Depth;

			// Both attributes are looked up in the W namespace; GetAttribute returns null when an
			// attribute is absent, so the matching property stays null.
			Name = docXml.XmlReader.GetAttribute("uri", Independentsoft.Office.Namespace.W);
			Namespace = docXml.XmlReader.GetAttribute("element", Independentsoft.Office.Namespace.W);

			// Leaves only through the break below; each pass checks the current node, then
			// advances one node.
			while (true)
			{
				if (docXml.XmlReader.Depth > depth)
				{
					// Matching uses local name plus namespace URI, so the prefix in the source
					// markup does not matter.
					if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "p" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						Paragraph paragraph = new Paragraph(docXml);
						content.Add(paragraph);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "tbl" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						Table table = new Table(docXml);
						content.Add(table);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXml" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXml customXml = new CustomXml(docXml);
						content.Add(customXml);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "sdt" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						StructuredDocumentTag structuredDocumentTag = new StructuredDocumentTag(docXml);
						content.Add(structuredDocumentTag);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "proofErr" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						ProofingError proofingError = new ProofingError(docXml);
						content.Add(proofingError);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "permEnd" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(docXml);
						content.Add(rangePermissionEnd);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "permStart" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						RangePermissionStart rangePermissionStart = new RangePermissionStart(docXml);
						content.Add(rangePermissionStart);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "del" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						DeletedRunContent deletedRunContent = new DeletedRunContent(docXml);
						content.Add(deletedRunContent);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "ins" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						InsertedRunContent insertedRunContent = new InsertedRunContent(docXml);
						content.Add(insertedRunContent);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "moveFrom" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveFromRunContent moveFromRunContent = new MoveFromRunContent(docXml);
						content.Add(moveFromRunContent);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "moveTo" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveToRunContent moveToRunContent = new MoveToRunContent(docXml);
						content.Add(moveToRunContent);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "oMath" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.M)
					{
						OfficeMath officeMath = new OfficeMath(docXml);
						content.Add(officeMath);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "oMathPara" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.M)
					{
						MathParagraph mathParagraph = new MathParagraph(docXml);
						content.Add(mathParagraph);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "bookmarkEnd" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						BookmarkEnd bookmarkEnd = new BookmarkEnd(docXml);
						content.Add(bookmarkEnd);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "bookmarkStart" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						BookmarkStart bookmarkStart = new BookmarkStart(docXml);
						content.Add(bookmarkStart);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "moveFromRangeEnd" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(docXml);
						content.Add(moveFromRangeEnd);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "moveFromRangeStart" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(docXml);
						content.Add(moveFromRangeStart);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "moveToRangeEnd" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(docXml);
						content.Add(moveToRangeEnd);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "moveToRangeStart" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						MoveToRangeStart moveToRangeStart = new MoveToRangeStart(docXml);
						content.Add(moveToRangeStart);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXmlDelRangeEnd" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(docXml);
						content.Add(customXmlDeletionEnd);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXmlDelRangeStart" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(docXml);
						content.Add(customXmlDeletionStart);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXmlInsRangeEnd" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(docXml);
						content.Add(customXmlInsertionEnd);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXmlInsRangeStart" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(docXml);
						content.Add(customXmlInsertionStart);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(docXml);
						content.Add(customXmlMoveFromEnd);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXmlMoveFromRangeStart" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(docXml);
						content.Add(customXmlMoveFromStart);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXmlMoveToRangeEnd" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(docXml);
						content.Add(customXmlMoveToEnd);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXmlMoveToRangeStart" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(docXml);
						content.Add(customXmlMoveToStart);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "commentRangeStart" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CommentRangeStart commentRangeStart = new CommentRangeStart(docXml);
						content.Add(commentRangeStart);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "commentRangeEnd" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						CommentRangeEnd commentRangeEnd = new CommentRangeEnd(docXml);
						content.Add(commentRangeEnd);
					}
					else if (docXml.XmlReader.IsStartElement() && docXml.XmlReader.LocalName == "customXmlPr" && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W)
					{
						// Properties are not added to content; if customXmlPr appears more than
						// once, the last one read wins.
						properties = new CustomXmlProperties(docXml);
					}
				}

				// Stops on the customXml end tag at the starting depth, or on the start tag itself
				// when it is self-closing (<w:customXml/>), which ends the loop on the first pass
				// with no children. A nested customXml end tag is deeper, so it does not match
				// here.
				if (docXml.XmlReader.Depth == depth && docXml.XmlReader.LocalName == last && docXml.XmlReader.NamespaceURI == Independentsoft.Office.Namespace.W && (docXml.XmlReader.NodeType == XmlNodeType.EndElement || docXml.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Returning from the loop leaves the reader on the closing tag, so the caller
				// advances past it.
				docXml.XmlReader.Read();
			}
		}

		/// <summary>
		/// Gets a list of content elements embedded in this element.
		/// </summary>
		/// <returns>A list of content elements.</returns>
		public IList<IContentElement> GetContentElements()
		{
			// Flattens the tree in pre-order: each block comes first, followed by whatever that
			// block's own GetContentElements returns. For example, content [P1, T1] where P1
			// reports [R1] and T1 reports [] gives [P1, R1, T1].
			IList<IContentElement> retVal = new List<IContentElement>();
			
			foreach (IBlockElement element in content)
			{
				retVal.Add(element);

				foreach (IContentElement contentElement in element.GetContentElements())
				{
					retVal.Add(contentElement);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Creates a new CustomXml instance that is the copy of the current instance.
		/// </summary>
		/// <returns>A new CustomXml object that is a copy of this instance.</returns>
		public CustomXml Clone()
		{
			// Deep copy: every child is cloned through IBlockElement.Clone and the properties are
			// cloned, so later edits to the copy's list or properties do not reach this instance.
			CustomXml retVal = new CustomXml();

			foreach (IBlockElement element in content)
			{
				retVal.content.Add(element.Clone());
			}

			// Strings are immutable, so sharing them between original and copy is enough.
			retVal.name = name;
			retVal.nameSpace = nameSpace; 
			retVal.properties = properties.Clone();

			return retVal;
		}

		/// <summary>
		/// Explicit interface implementation, so callers holding an IBlockElement get the same deep
		/// copy that the typed Clone makes.
		/// </summary>
		IBlockElement IBlockElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Builds the markup by string concatenation. For example, Namespace "a" and Name "b" with
		/// no properties or children give &lt;w:customXml w:element="a"
		/// w:uri="b"&gt;&lt;/w:customXml&gt;.
		/// </summary>
		public override string ToString()
		{
			string prop = "";

			// Attribute values pass through Util.EncodeEscapeCharacters before they are placed
			// inside the quotes; element is written before uri.
			if (nameSpace != null)
				prop = prop + " w:element=\"" + Util.EncodeEscapeCharacters(nameSpace) + "\""; 

			if (name != null)
				prop = prop + " w:uri=\"" + Util.EncodeEscapeCharacters(name) + "\"";

			string retVal = "<w:customXml" + prop + ">";

			// Properties are rendered first and kept only when CustomXmlProperties.IsEmpty does
			// not flag the result.
			string propertiesXml = properties.ToString();

			if (!CustomXmlProperties.IsEmpty(propertiesXml))
				retVal += propertiesXml;

			// Null list entries are skipped here rather than rejected on Add.
			for (int i = 0; i < content.Count; i++)
			{
				if (content[i] != null)
					retVal += content[i].ToString();
			}

			// The end tag is always written separately, even when there are no properties or
			// children.
			retVal += "</w:customXml>";

			return retVal;
		}

		/// <summary>
		/// Gets or sets name of custom XML.
		/// </summary>
		public string Name
		{
			get { return name; }
			// Setting null removes the w:uri attribute from the output.
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets the namespace of custom XML.
		/// </summary>
		public string Namespace
		{
			get { return nameSpace; }
			// Setting null removes the w:element attribute from the output.
			set { nameSpace = value; }
		}

		/// <summary>
		/// Gets the content of custom XML.
		/// </summary>
		public IList<IBlockElement> Content
		{
			// Returns the live list rather than a copy, so items added or removed through it
			// change ToString, Clone and GetContentElements.
			get { return content; }
		}

		/// <summary>
		/// Gets the properties of custom XML.
		/// </summary>
		public CustomXmlProperties Properties
		{
			// Returns the live object and there is no setter, so edits are made in place on this
			// instance.
			get { return properties; }
		}
	}
}
