using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
	/// Represents a row in a table. 
	/// </summary>
	public class Row : IRowContent
	{
		/// <summary>
		/// Optional. It stays null unless read from markup or assigned, and ToString writes nothing
		/// for it while it is null.
		/// </summary>
		private TablePropertyExceptions tablePropertyExceptions;
		/// <summary>
		/// Filled from the "rsidDel" attribute in the main namespace, and written back as w:rsidDel.
		/// </summary>
		private string deletionRevisionID;
		private string propertiesRevisionID;
		private string revisionID;
		private string glyphFormattingRevisionID;
		/// <summary>
		/// The identifier attributes are kept as raw strings. A null value means the attribute is
		/// left out when the row is written.
		/// </summary>
		private string paragraphID;
		private string textID;
		/// <summary>
		/// Holds cells together with inline markup such as bookmarks, revision marks and math, in
		/// document order. That order is the order in which they are written back.
		/// </summary>
		private IList<ICellContent> content = new List<ICellContent>();
		/// <summary>
		/// Always non-null. Both constructors and Clone assign an instance, and there is no setter,
		/// so the forwarding properties below never need a null check.
		/// </summary>
		private RowProperties properties = new RowProperties();

		/// <summary>
		/// Initializes a new instance of the Row class.
		/// </summary>
		public Row()
		{
		}
        
		/// <summary>
		/// Expects the reader to be on the start tag of the row element. When it returns, the
		/// reader is on the matching end tag, or on the tag itself if the row element is empty.
		/// </summary>
		internal Row(InternalXmlReader context)
		{
			Read(context);
		}

		/// <summary>
		/// Adds a cell to the end of the row. 
		/// </summary>
		/// <param name="cell">A cell to add to the end of the row.</param>
		public void Add(Cell cell)
		{
			Add((ICellContent)cell);
		}

		/// <summary>
		/// Adds a custom xml cell to the end of the row. 
		/// </summary>
		/// <param name="customXmlCell">A custom xml cell to add to the end of the row.</param>
		public void Add(CustomMarkup.CustomXmlCell customXmlCell)
		{
			Add((ICellContent)customXmlCell);
		}

        /// <summary>
        /// Adds a structured document tag cell to the end of the row. 
        /// </summary>
        /// <param name="structuredDocumentTagCell">A structured document tag cell to add to the end of the row.</param>
		public void Add(CustomMarkup.StructuredDocumentTagCell structuredDocumentTagCell)
		{
			Add((ICellContent)structuredDocumentTagCell);
		}

		/// <summary>
        /// Adds a cell content to the end of the row. 
        /// </summary>
		/// <param name="cellContent">A cell content to add to the end of the row.</param>
		public void Add(ICellContent cellContent)
		{
			// Null is accepted here. ToString skips null entries, but Clone and GetContentElements
			// call members on every entry.
			content.Add(cellContent);
		}

		/// <summary>
		/// Reads the row attributes first, while the reader is still on the row start tag. The loop
		/// then moves the reader past them.
		/// </summary>
		private void Read(InternalXmlReader context)
		{
			deletionRevisionID = context.XmlReader.GetAttribute("rsidDel", Namespace.W);
			revisionID = context.XmlReader.GetAttribute("rsidR", Namespace.W);
			glyphFormattingRevisionID = context.XmlReader.GetAttribute("rsidTr", Namespace.W);
			propertiesRevisionID = context.XmlReader.GetAttribute("rsidRPr", Namespace.W);
			// paraId and textId are in the 2010 extension namespace, not the main one. They are
			// written back with the w14 prefix.
			paragraphID = context.XmlReader.GetAttribute("paraId", "http://schemas.microsoft.com/office/word/2010/wordml");
			textID = context.XmlReader.GetAttribute("textId", "http://schemas.microsoft.com/office/word/2010/wordml");

			// Walks the row's descendants one node at a time. Each recognised start element is
			// handed to its own constructor, which is expected to consume that element. Anything
			// not recognised is passed over by the Read call at the bottom.
			while(true)
			{
				// Only one branch can run per pass. Every test also checks the namespace, so an
				// element with the same local name in another namespace is ignored.
				if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "trPr" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					// A second row properties element replaces the first rather than merging with
					// it.
					properties = new RowProperties(context);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "tblPrEx" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					tablePropertyExceptions = new TablePropertyExceptions(context);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "tc" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Cell cell = new Cell(context);					
					content.Add(cell);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "customXml" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.CustomXmlCell customXmlCell = new Office.Word.CustomMarkup.CustomXmlCell(context);					
					content.Add(customXmlCell);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "sdt" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.StructuredDocumentTagCell structuredDocumentTagCell = new Office.Word.CustomMarkup.StructuredDocumentTagCell(context);					
					content.Add(structuredDocumentTagCell);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "proofErr" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					ProofingError proofingError = new ProofingError(context);					
					content.Add(proofingError);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "permEnd" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(context);					
					content.Add(rangePermissionEnd);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "permStart" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					RangePermissionStart rangePermissionStart = new RangePermissionStart(context);					
					content.Add(rangePermissionStart);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "del" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					DeletedRunContent deletedRunContent = new DeletedRunContent(context);					
					content.Add(deletedRunContent);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "ins" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					InsertedRunContent insertedRunContent = new InsertedRunContent(context);					
					content.Add(insertedRunContent);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "moveFrom" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveFromRunContent moveFromRunContent = new MoveFromRunContent(context);					
					content.Add(moveFromRunContent);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "moveTo" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveToRunContent moveToRunContent = new MoveToRunContent(context);					
					content.Add(moveToRunContent);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "oMath" && context.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
				{
					Office.Word.Math.OfficeMath officeMath = new Office.Word.Math.OfficeMath(context);					
					content.Add(officeMath);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "oMathPara"  && context.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math")
				{
					Office.Word.Math.MathParagraph mathParagraph = new Office.Word.Math.MathParagraph(context);					
					content.Add(mathParagraph);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "bookmarkEnd" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					BookmarkEnd bookmarkEnd = new BookmarkEnd(context);					
					content.Add(bookmarkEnd);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "bookmarkStart" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					BookmarkStart bookmarkStart = new BookmarkStart(context);					
					content.Add(bookmarkStart);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "moveFromRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(context);					
					content.Add(moveFromRangeEnd);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "moveFromRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(context);					
					content.Add(moveFromRangeStart);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "moveToRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(context);					
					content.Add(moveToRangeEnd);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "moveToRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveToRangeStart moveToRangeStart = new MoveToRangeStart(context);					
					content.Add(moveToRangeStart);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "customXmlDelRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.CustomXmlDeletionEnd customXmlDeletionEnd = new Office.Word.CustomMarkup.CustomXmlDeletionEnd(context);					
					content.Add(customXmlDeletionEnd);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "customXmlDelRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.CustomXmlDeletionStart customXmlDeletionStart = new Office.Word.CustomMarkup.CustomXmlDeletionStart(context);					
					content.Add(customXmlDeletionStart);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "customXmlInsRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.CustomXmlInsertionEnd customXmlInsertionEnd = new Office.Word.CustomMarkup.CustomXmlInsertionEnd(context);					
					content.Add(customXmlInsertionEnd);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "customXmlInsRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.CustomXmlInsertionStart customXmlInsertionStart = new Office.Word.CustomMarkup.CustomXmlInsertionStart(context);					
					content.Add(customXmlInsertionStart);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.CustomXmlMoveFromEnd customXmlMoveFromEnd = new Office.Word.CustomMarkup.CustomXmlMoveFromEnd(context);					
					content.Add(customXmlMoveFromEnd);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "customXmlMoveFromRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.CustomXmlMoveFromStart customXmlMoveFromStart = new Office.Word.CustomMarkup.CustomXmlMoveFromStart(context);					
					content.Add(customXmlMoveFromStart);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "customXmlMoveToRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.CustomXmlMoveToEnd customXmlMoveToEnd = new Office.Word.CustomMarkup.CustomXmlMoveToEnd(context);					
					content.Add(customXmlMoveToEnd);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "customXmlMoveToRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					Office.Word.CustomMarkup.CustomXmlMoveToStart customXmlMoveToStart = new Office.Word.CustomMarkup.CustomXmlMoveToStart(context);					
					content.Add(customXmlMoveToStart);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "commentRangeStart" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					CommentRangeStart commentRangeStart = new CommentRangeStart(context);					
					content.Add(commentRangeStart);
				}
				else if(context.XmlReader.IsStartElement() && context.XmlReader.LocalName == "commentRangeEnd" && context.XmlReader.NamespaceURI == Namespace.W)
				{
					CommentRangeEnd commentRangeEnd = new CommentRangeEnd(context);					
					content.Add(commentRangeEnd);
				}

				// This check runs after the branches, so it also sees the reader where a child
				// constructor left it. For an empty row element (<w:tr/>) no branch matches, and
				// the loop stops on the first pass without reading past the element.
				if(context.XmlReader.LocalName == "tr" && context.XmlReader.NamespaceURI == Namespace.W && (context.XmlReader.NodeType == XmlNodeType.EndElement || context.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				// Advances by one node, so the next pass looks at the node after whatever was just
				// consumed.
				context.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a list of IContentElement contained within the element.
		/// </summary>
		/// <returns>A list of IContentElement contained within the element.</returns>
		public IList<IContentElement> GetContentElements()
		{
			// Flattens the row into one list. Each content item comes first, followed by the
			// elements it reports, so the result is in document order if the children do the same.
			// For example, two cells holding one paragraph each give: cell, paragraph, cell,
			// paragraph.
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach(ICellContent contentElement in content)
			{
				contentElements.Add(contentElement);

				foreach(IContentElement item in contentElement.GetContentElements())
				{
					contentElements.Add(item);
				}
			}

			return contentElements;
		}

		/// <summary>
		/// Creates a new Row object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new Row object that is a copy of this instance.</returns>
		public Row Clone()
		{
			// Produces a deep copy. Content items, exceptions and properties are cloned, so
			// changing the copy does not touch this row. The identifier strings are shared, which
			// is harmless because strings are immutable.
			Row row = new Row();

			foreach(ICellContent item in content)
			{
				row.content.Add(item.Clone());
			}
			
			row.deletionRevisionID = deletionRevisionID;

			// A null value stays null in the copy instead of becoming an empty object, so the copy
			// writes the same markup as the original.
			if(tablePropertyExceptions != null)
			{
				row.tablePropertyExceptions = tablePropertyExceptions.Clone();				
			}

			row.glyphFormattingRevisionID = glyphFormattingRevisionID;
			row.paragraphID = paragraphID;
			row.textID = textID;
			
			row.propertiesRevisionID = propertiesRevisionID;
			row.revisionID = revisionID;
			
			row.properties = properties.Clone();

			return row;
		}

		/// <summary>
		/// The explicit interface implementation lets table-level code clone rows through
		/// IRowContent while still returning a Row here.
		/// </summary>
		IRowContent IRowContent.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Builds the row markup by string concatenation. Attribute values are escaped, while
			// child elements come from their own ToString.
			string attributeString = "";

			// Attributes appear in a fixed order: w:rsidDel, w:rsidR, w:rsidTr, w:rsidRPr, w14:paraId,
			// w14:textId. An attribute is written only when its field is non-null. An empty string
			// is still written, as attr="".
			if(deletionRevisionID != null)	
			{
				attributeString += " w:rsidDel=\"" + Util.EncodeEscapeCharacters(deletionRevisionID) + "\"";
			}

			if(revisionID != null)	
			{
				attributeString += " w:rsidR=\"" + Util.EncodeEscapeCharacters(revisionID) + "\"";
			}

			if(glyphFormattingRevisionID != null)	
			{
				attributeString += " w:rsidTr=\"" + Util.EncodeEscapeCharacters(glyphFormattingRevisionID) + "\"";
			}
			
			if(propertiesRevisionID != null)	
			{
				attributeString += " w:rsidRPr=\"" + Util.EncodeEscapeCharacters(propertiesRevisionID) + "\"";
			}

			if(paragraphID != null)	
			{
				attributeString += " w14:paraId=\"" + Util.EncodeEscapeCharacters(paragraphID) + "\"";
			}

			if(textID != null)	
			{
				attributeString += " w14:textId=\"" + Util.EncodeEscapeCharacters(textID) + "\"";
			}

			// Child order is exceptions, then row properties, then content. Changing this order
			// changes the element order in the output.
			string result = "<w:tr" + attributeString + ">";

			if(tablePropertyExceptions != null)
			{
				result += tablePropertyExceptions.ToString();
			}

			string propertiesElement = properties.ToString();

			// The properties element is omitted when RowProperties reports its markup as empty. A
			// default row therefore writes no properties element.
			if(!RowProperties.IsEmpty(propertiesElement))
			{
				result += propertiesElement;
			}

			// Null content entries are skipped, so they produce no markup.
			for(int i=0; i<content.Count; i++)
			{
				if(content[i] != null)
				{
					result += content[i].ToString();
				}
			}

			result += "</w:tr>";

			return result;
		}

		/// <summary>
		/// Gets a cell content collection.
		/// </summary>
		public IList<ICellContent> Content
		{
			get
			{
				// Returns the live list, not a copy. Adding to it or removing from it changes this
				// row directly.
				return content;
			}
		}

		/// <summary>
		/// Gets or sets the "deletion revision ID" (Deletion Revision ID) property. 
		/// </summary>
		public string DeletionRevisionID
		{
			get
			{
				return deletionRevisionID;
			}
			set
			{
				deletionRevisionID = value;
			}
		}

		/// <summary>
		/// Gets or sets the "revision ID" (Revision ID) property. 
		/// </summary>
		public string RevisionID
		{
			get
			{
				return revisionID;
			}
			set
			{
				revisionID = value;
			}
		}

		/// <summary>
		/// Gets or sets the "properties revision ID" (Properties Revision ID) property. 
		/// </summary>
		public string PropertiesRevisionID
		{
			get
			{
				return propertiesRevisionID;
			}
			set
			{
				propertiesRevisionID = value;
			}
		}

		/// <summary>
		/// Gets or sets the "glyph formatting revision ID" (Glyph Formatting Revision ID) property. 
		/// </summary>
		public string GlyphFormattingRevisionID
		{
			get
			{
				return glyphFormattingRevisionID;
			}
			set
			{
				glyphFormattingRevisionID = value;
			}
		}

		/// <summary>
		/// Gets or sets the "paragraph id" (Paragraph Id) property. 
		/// </summary>
		public string ParagraphId
		{
			get
			{
				return paragraphID;
			}
			set
			{
				paragraphID = value;
			}
		}

		/// <summary>
		/// Gets or sets the "text id" (Text Id) property.
		/// </summary>
		public string TextId
		{
			get
			{
				return textID;
			}
			set
			{
				textID = value;
			}
		}

		/// <summary>
		/// Gets or sets table property exceptions that apply to containing table property.
		/// </summary>
		public TablePropertyExceptions Exceptions
		{
			get
			{
				return tablePropertyExceptions;
			}
			set
			{
				tablePropertyExceptions = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of blank cells to add to the end of the row.
		/// </summary>
		public int GridColumnsAfterLastCell
		{
			// This and the properties below forward to the row properties object. They are stored
			// there and written inside the row properties element, not as attributes of the row.
			get
			{
				return properties.GridColumnsAfterLastCell;
			}
			set
			{
				properties.GridColumnsAfterLastCell = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of blank cells to add to the start of the row.
		/// </summary>
		public int GridColumnsBeforeFirstCell
		{
			get
			{
				return properties.GridColumnsBeforeFirstCell;
			}
			set
			{
				properties.GridColumnsBeforeFirstCell = value;
			}
		}

		/// <summary>
		/// Gets or sets whether deleted cells in the current row shall be hidden or displayed as empty cells.
		/// </summary>
		public ExtendedBoolean Hidden
		{
			get
			{
				return properties.Hidden;
			}
			set
			{
				properties.Hidden = value;
			}
		}	

		/// <summary>
		/// Gets or sets the justification of this row with respect to the text margins.
		/// </summary>
		public HorizontalAlignmentType Alignment
		{
			get
			{
				return properties.Alignment;
			}
			set
			{
				properties.Alignment = value;
			}
		}	

		/// <summary>
		/// Gets or sets the width of spacing on the left of the row in the table grid.
		/// </summary>
		public Width PreferredWidthBefore
		{
			get
			{
				return properties.PreferredWidthBefore;
			}
			set
			{
				properties.PreferredWidthBefore = value;
			}
		}	

		/// <summary>
		/// Gets or sets the width of spacing on the right of the row in the table grid.
		/// </summary>
		public Width PreferredWidthAfter
		{
			get
			{
				return properties.PreferredWidthAfter;
			}
			set
			{
				properties.PreferredWidthAfter = value;
			}
		}	
			
		/// <summary>
		/// Gets or sets the minimum or exact height of the current row.
		/// </summary>
		public RowHeight Height
		{
			get
			{
				return properties.Height;
			}
			set
			{
				properties.Height = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a conditional formatting associated with a given category of cell in the Word 2003 table based on the firstRow,
		/// lastRow, firstColumn, lastColumn, band1Horz, band2Horz, band1Vert, band2Vert, and nwCell properties specified in table style.
		/// </summary>
		public ConditionalFormatting ConditionalFormatting
		{
			// Stored in the row properties. It appears in the output only when RowProperties does
			// not report that element as empty.
			get
			{
				return properties.ConditionalFormatting;
			}
			set
			{
				properties.ConditionalFormatting = value;
			}
		}

		/// <summary>
		/// Gets or sets the identifier that denotes the HTML div that this row has been associated with.
		/// </summary>
		public long DivID
		{
			get
			{
				return properties.DivID;
			}
			set
			{
				properties.DivID = value;
			}
		}

		/// <summary>
		/// Gets or sets the preferred cell spacing between the edges of all the cells in this row and the edges of this cells contents.
		/// </summary>
		public Width CellSpacing
		{
			get
			{
				return properties.CellSpacing;
			}
			set
			{
				properties.CellSpacing = value;
			}
		}

		/// <summary>
		/// Gets or sets whether this row is formatted as a header row by Word.
		/// </summary>
		public ExtendedBoolean Header
		{
			get
			{
				return properties.Header;
			}
			set
			{
				properties.Header = value;
			}
		}	

		/// <summary>
		/// Gets or set row deletion location.
		/// </summary>
		public DeletedRow DeletedRow
		{
			get
			{
				return properties.DeletedRow;
			}
			set
			{
				properties.DeletedRow = value;
			}
		}

		/// <summary>
		/// Gets or set row insertion location.
		/// </summary>
		public InsertedRow InsertedRow
		{
			get
			{
				return properties.InsertedRow;
			}
			set
			{
				properties.InsertedRow = value;
			}
		}

		/// <summary>
		/// Gets or sets whether pagination is allowed.
		/// </summary>
		public ExtendedBoolean CantSplit
		{
			get
			{
				return properties.CantSplit;
			}
			set
			{
				properties.CantSplit = value;
			}
		}
	}
}
