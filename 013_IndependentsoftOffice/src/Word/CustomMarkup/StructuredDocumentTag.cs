/*
 * Reads one WordprocessingML sdt element from a shared InternalXmlReader into three pieces of
 * state: its properties, its optional end-of-tag run properties, and an ordered list of block
 * elements. It writes that state back as markup through ToString. Parse moves the reader forward
 * node by node and hands each recognised child element to that type's own reader constructor,
 * which consumes the element from the same reader. Clone builds a new tag from the Clone results
 * of every child and of both property objects, and GetContentElements flattens the children for
 * searching.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Word.Math;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word.CustomMarkup
{
	///<summary>
	///Represents the inclusion of content within a structured document tag in a WordprocessingML document.
	///</summary>

	public class StructuredDocumentTag : IBlockContent, IBlockElement, IContentElement
	{
		/// <summary>
		/// Starts as an empty RunProperties so that ToString and Clone can call it when the source
		/// had no sdtEndPr; ToString writes an sdtEndPr wrapper whenever this object's ToString
		/// returns non-null.
		/// </summary>
		private RunProperties endCharacterProperties = new RunProperties();
		/// <summary>
		/// Replaced by Parse when an sdtPr child is read; otherwise it stays the default instance
		/// created here.
		/// </summary>
		private StructuredDocumentTagProperties properties = new StructuredDocumentTagProperties();
		/// <summary>
		/// Holds children in document order; ToString writes them back in the same order.
		/// </summary>
		private IList<IBlockElement> blockContents = new List<IBlockElement>();
		/// <summary>
		/// Records that an sdtEndPr element was present even if it held no rPr, so ToString can
		/// still write an empty sdtEndPr.
		/// </summary>
		private bool hasEndCharacterProperties;

		/// <summary>
		/// Expects the reader on the sdt start element; Parse leaves it on the matching sdt end
		/// element (or on the element itself when it is empty), and the caller reads past it.
		/// </summary>
		internal StructuredDocumentTag(InternalXmlReader reader)
		{
			Parse(reader);
		}

		///<summary>
		///Initializes a new instance of the StructuredDocumentTag class.
		///</summary>
		public StructuredDocumentTag()
		{
			
		}

		private void Parse(InternalXmlReader reader)
		{
			// Outer loop over the sdt element: on its first pass the reader is on the sdt start
			// tag, which matches no branch, so control falls to the end check and the Read at the
			// bottom.
			while(true)
			{
				// A second sdtPr would replace the first, because each match builds a new
				// properties object.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdtPr" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					properties = new StructuredDocumentTagProperties(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdtEndPr" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					// Set before looking for rPr so that an empty or rPr-less sdtEndPr is still
					// remembered.
					hasEndCharacterProperties = true;

                    while(true)
                    {
					    // Only rPr is kept from inside sdtEndPr; any other child is passed over by
					    // the Read below, and a later rPr would overwrite an earlier one.
					    if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W)
					    {
						    endCharacterProperties = new RunProperties(reader);
					    }

                        // For <w:sdtEndPr/> the start node itself is empty, so this breaks on the
                        // first pass without reading further.
                        if(reader.XmlReader.LocalName == "sdtEndPr" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdtContent" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
                    // The condition covers an empty <w:sdtContent/>, which is never entered; for a
                    // non-empty one the body first runs on the start tag, matches nothing, and
                    // reads on.
                    while(!(reader.XmlReader.LocalName == "sdtContent" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
                    {
						// Each constructor below reads its whole element from the shared reader
						// and is expected to stop on that element's end tag, so the Read at the
						// bottom moves past it. An unlisted element is not skipped as a unit: the
						// loop reads into it node by node, so a listed element nested inside it is
						// still added here.
						if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							Paragraph paragraph = new Paragraph(reader);
							blockContents.Add(paragraph);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tbl" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							Table table = new Table(reader);
							blockContents.Add(table);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXml customXml = new CustomXml(reader);
							blockContents.Add(customXml);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							// Recursion: the nested tag stops on its own closing sdt tag, and
							// because this inner loop only ends at sdtContent's end, that tag is
							// not taken for this tag's end.
							StructuredDocumentTag structuredDocumentTag = new StructuredDocumentTag(reader);
							blockContents.Add(structuredDocumentTag);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							ProofingError proofingError = new ProofingError(reader);
							blockContents.Add(proofingError);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							RangePermissionEnd rangePermissionEnd = new RangePermissionEnd(reader);
							blockContents.Add(rangePermissionEnd);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							RangePermissionStart rangePermissionStart = new RangePermissionStart(reader);
							blockContents.Add(rangePermissionStart);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							DeletedRunContent deletedRunContent = new DeletedRunContent(reader);
							blockContents.Add(deletedRunContent);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							InsertedRunContent insertedRunContent = new InsertedRunContent(reader);
							blockContents.Add(insertedRunContent);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							MoveFromRunContent moveFromRunContent = new MoveFromRunContent(reader);
							blockContents.Add(moveFromRunContent);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							MoveToRunContent moveToRunContent = new MoveToRunContent(reader);
							blockContents.Add(moveToRunContent);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
						{
							Independentsoft.Office.Word.Math.OfficeMath officeMath = new Independentsoft.Office.Word.Math.OfficeMath(reader);
							blockContents.Add(officeMath);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
						{
							Independentsoft.Office.Word.Math.MathParagraph  officeMathPara = new Independentsoft.Office.Word.Math.MathParagraph(reader);
							blockContents.Add(officeMathPara);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);
							blockContents.Add(bookmarkEnd);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							BookmarkStart bookmarkStart = new BookmarkStart(reader);
							blockContents.Add(bookmarkStart);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							MoveFromRangeEnd moveFromRangeEnd = new MoveFromRangeEnd(reader);
							blockContents.Add(moveFromRangeEnd);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(reader);
							blockContents.Add(moveFromRangeStart);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(reader);
							blockContents.Add(moveToRangeEnd);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							MoveToRangeStart moveToRangeStart = new MoveToRangeStart(reader);
							blockContents.Add(moveToRangeStart);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXmlDeletionEnd customXmlDeletionEnd = new CustomXmlDeletionEnd(reader);
							blockContents.Add(customXmlDeletionEnd);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXmlDeletionStart customXmlDeletionStart = new CustomXmlDeletionStart(reader);
							blockContents.Add(customXmlDeletionStart);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXmlInsertionEnd customXmlInsertionEnd = new CustomXmlInsertionEnd(reader);
							blockContents.Add(customXmlInsertionEnd);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXmlInsertionStart customXmlInsertionStart = new CustomXmlInsertionStart(reader);
							blockContents.Add(customXmlInsertionStart);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXmlMoveFromEnd customXmlMoveFromEnd = new CustomXmlMoveFromEnd(reader);
							blockContents.Add(customXmlMoveFromEnd);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXmlMoveFromStart customXmlMoveFromStart = new CustomXmlMoveFromStart(reader);
							blockContents.Add(customXmlMoveFromStart);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXmlMoveToEnd customXmlMoveToEnd = new CustomXmlMoveToEnd(reader);
							blockContents.Add(customXmlMoveToEnd);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXmlMoveToStart customXmlMoveToStart = new CustomXmlMoveToStart(reader);
							blockContents.Add(customXmlMoveToStart);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
							blockContents.Add(commentRangeStart);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CommentRangeEnd commentRangeEnd = new CommentRangeEnd(reader);
							blockContents.Add(commentRangeEnd);
						}

                        // Same end test as the while condition; it stops the loop on
                        // </w:sdtContent> before the Read below would move past it.
                        if(reader.XmlReader.LocalName == "sdtContent" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
				}

				// Reached after each branch; after sdtContent the reader sits on </w:sdtContent>,
				// so this does not match and the next Read moves toward </w:sdt>.
				if(reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		///<summary>
		///Adds a new paragraph.
		///</summary>
		public void Add(Paragraph paragraph)
		{
			// No null check here; ToString skips null entries, but GetContentElements and Clone
			// call members on every entry.
			blockContents.Add(paragraph);
		}

		///<summary>
		///Adds a new table.
		///</summary>
		public void Add(Table table)
		{
			blockContents.Add(table);
		}

		///<summary>
		///Adds a new block element.
		///</summary>
		public void Add(IBlockElement contentElement)
		{
			// Accepts any block element, including the types Parse recognises such as bookmarks or
			// nested tags.
			blockContents.Add(contentElement);
		}

		///<summary>
		///Gets all content elements. Include child eleemnts.
		///</summary>
		public IList<IContentElement> GetContentElements()
		{
			// Each child is added first, followed by whatever its own GetContentElements returns.
			// For children P then T the list is [P, P's elements..., T, T's elements...]. The tag
			// itself is not included.
			IList<IContentElement> list = new List<IContentElement>();

			foreach(IBlockElement blockElement in blockContents)
			{
				list.Add(blockElement);

				foreach(IContentElement contentElement in blockElement.GetContentElements())
				{
					list.Add(contentElement);
				}
			}

			return list;
		}

		///<summary>
		///Returns a copy of this StructuredDocumentTag.
		///</summary>
		public StructuredDocumentTag Clone()
		{
			// Starts from the public constructor's defaults, and every field is then overwritten.
			StructuredDocumentTag structuredDocumentTag = new StructuredDocumentTag();

			foreach(IBlockElement blockElement in blockContents)
			{
				structuredDocumentTag.blockContents.Add(blockElement.Clone());
			}

			// Both property objects come from their own Clone, so the new tag does not share them
			// with this one unless those Clone methods return shared parts.
			structuredDocumentTag.endCharacterProperties = endCharacterProperties.Clone();
			structuredDocumentTag.properties = properties.Clone();
			structuredDocumentTag.hasEndCharacterProperties = hasEndCharacterProperties;

			return structuredDocumentTag;
		}

		/// <summary>
		/// Explicit interface implementation, so callers holding an IBlockElement get the same
		/// result as the typed Clone.
		/// </summary>
		IBlockElement IBlockElement.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Output uses the w: prefix with no namespace declaration, so it relies on the
			// surrounding markup declaring that prefix.
			string str = "<w:sdt>";

			string proStr = properties.ToString();
			// A null result is taken as nothing to write, and then no sdtPr is emitted.
			if(proStr != null)
			{
				str += proStr;
			}

			string endProStr = endCharacterProperties.ToString();
			// Non-null end properties are written inside sdtEndPr regardless of
			// hasEndCharacterProperties; the flag only matters when they render as null. For
			// example, a parsed <w:sdtEndPr/> leaves default end properties, and if their ToString
			// returns null the flag produces <w:sdtEndPr />.
			if(endProStr != null)
			{
				str += "<w:sdtEndPr>";
				str += endProStr;
				str += "</w:sdtEndPr>";
			}
			else if(hasEndCharacterProperties)
			{
				str += "<w:sdtEndPr />";
			}

			// Always written, so a tag with no children gives <w:sdtContent></w:sdtContent>.
			str += "<w:sdtContent>";

			for(int i = 0; i < blockContents.Count; i++)
			{
				// Null entries, which only Add or Content can introduce, are left out of the
				// output.
				if(blockContents[i] != null)
				{
					str += blockContents[i].ToString();
				}
			}

			str += "</w:sdtContent>";
			str += "</w:sdt>";

			return str;
		}

		///<summary>
		///Gets the elements of the StructuredDocumentTag.
		///</summary>
		public IList<IBlockElement> Content
		{
			// Returns the live list rather than a copy; additions or removals through it change
			// this tag and its ToString output.
			get{return blockContents;}
		}

		///<summary>
		///Gets the StructuredDocumentTagProperties object of the StructuredDocumentTag.
		///</summary>
		public StructuredDocumentTagProperties Properties
		{
			// Returns the live object; with no setter, it can only be replaced by Parse or Clone,
			// but it can be edited in place.
			get{return properties;}
		}

		///<summary>
		///Gets the character properties that shall be applied to any new text added to the document.
		///</summary>
		public RunProperties EndCharacterRunProperties
		{
			// Live object: if edits make its ToString non-null, ToString writes sdtEndPr whatever
			// HasEndProperties says.
			get{return endCharacterProperties;}
		}

		///<summary>
		///Gets or sets the specified element exists in a WordProcessingML document with empty content.
		///</summary>
		public bool HasEndProperties
		{
			get{return hasEndCharacterProperties;}
            // Setting true only forces an empty sdtEndPr when the end properties render as null;
            // setting false does not suppress end properties that render as non-null.
            set{hasEndCharacterProperties = value;}
		}
	}
}
