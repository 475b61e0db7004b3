/*
 * Reads a run-level w:sdt element from WordprocessingML, holds its settings, optional end-run
 * formatting and inline content, and writes it back out as markup. The internal constructor drives
 * parsing: it walks one shared reader forward until the matching sdt end tag and hands sdtPr,
 * sdtEndPr and sdtContent children to other classes' reader constructors, which advance the same
 * cursor. Callers change the result through the live content list and the property objects.
 * ToString and Clone walk that same state, and hasEndProperties lets an empty sdtEndPr survive a
 * read-write round trip.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.CustomMarkup
{
	/// <summary>
	/// Represents a run-level structured document tag.
	/// </summary>
	public class StructuredDocumentTagRun : IContentRunContent, IParagraphContent, IContentElement, IRunTrackChangeContent
	{
		/// <summary>
		/// Set by Parse whenever an sdtEndPr element is met, even one with no rPr inside; ToString
		/// relies on it to write an empty self-closing sdtEndPr when endProperties serializes to
		/// nothing.
		/// </summary>
		private bool hasEndProperties;
		/// <summary>
		/// Children kept in document order; Parse, Add and the Content getter all work on this one
		/// list, and ToString skips any null entry placed in it.
		/// </summary>
		private IList<IParagraphContent> content = new List<IParagraphContent>();
		/// <summary>
		/// Starts as a default instance so ToString and Clone have an object to work with when no
		/// sdtPr is read.
		/// </summary>
		private StructuredDocumentTagProperties properties = new StructuredDocumentTagProperties();
		/// <summary>
		/// Default instance, replaced only when an rPr is found inside sdtEndPr.
		/// </summary>
		private RunProperties endProperties = new RunProperties();

		/// <summary>
		/// Initializes a new instance of StructuredDocumentTagRun class.
		/// </summary>
		public StructuredDocumentTagRun()
		{
		}

		/// <summary>
		/// Expects the reader on the w:sdt start tag; Parse returns with the reader on that
		/// element's end tag, or on the element itself when it is self-closing.
		/// </summary>
		internal StructuredDocumentTagRun(InternalXmlReader reader)
		{
			// The reader is shared, so each nested constructor Parse calls moves the same position
			// this loop reads from.
			Parse(reader);
		}

		/// <summary>
		/// List where all content (for example runs, hyperlinks etc.) will be stored.
		/// </summary>
		public IList<IParagraphContent> Content
		{
			// Returns the field itself, not a copy, so edits through this list change what
			// ToString and Clone see.
			get { return content; }
		}

		/// <summary>
		/// Adds content to content list.
		/// </summary>
		/// <param name="contentElement">Content to add.</param>
		public void Add(IParagraphContent contentElement)
		{
			// No null check; a null added here is left out by ToString.
			content.Add(contentElement);
		}

		/// <summary>
		/// Loops until the sdt end tag is reached. XmlReader.IsStartElement calls MoveToContent, so
		/// whitespace and comments between elements are skipped before each name test. On the first
		/// pass the reader is on the sdt start tag itself, which keeps the loop running until the
		/// check at the bottom.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			while (reader.XmlReader.IsStartElement() || reader.XmlReader.LocalName != "sdt" || reader.XmlReader.NamespaceURI != Namespace.W)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdtPr" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					// Only the last sdtPr wins if more than one appears.
					properties = new StructuredDocumentTagProperties(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdtEndPr" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					// Recorded before scanning so that a self-closing sdtEndPr with no rPr still
					// counts as present.
					hasEndProperties = true;

					// Scans inside sdtEndPr; rPr is the only child picked up, and anything else is
					// stepped over node by node.
					while (reader.XmlReader.IsStartElement() || reader.XmlReader.LocalName != "sdtEndPr" || reader.XmlReader.NamespaceURI != Namespace.W)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							endProperties = new RunProperties(reader);
						}
						else if (reader.XmlReader.LocalName == "sdtEndPr" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}

						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdtContent" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					// Each recognised child is handed to its own class. An unrecognised element is
					// not skipped as a whole: the scan steps into it, so recognised elements
					// nested inside it are still added here directly.
					while (reader.XmlReader.IsStartElement() || reader.XmlReader.LocalName != "sdtContent" || reader.XmlReader.NamespaceURI != Namespace.W)
					{
						if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							Run run = new Run(reader);
							content.Add(run);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "smartTag" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							SmartTag smartTag = new SmartTag(reader);
							content.Add(smartTag);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CustomXmlRun customXmlRun = new CustomXmlRun(reader);
							content.Add(customXmlRun);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							// Nested tags recurse; the inner constructor stops on the inner sdt
							// end tag, so the outer checks never see that end tag and do not exit
							// early.
							StructuredDocumentTagRun structuredDocumentTagRun = new StructuredDocumentTagRun(reader);
							content.Add(structuredDocumentTagRun);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fldSimple" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							Independentsoft.Office.Word.Fields.SimpleField simpleField = new Independentsoft.Office.Word.Fields.SimpleField(reader);
							content.Add(simpleField);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hyperlink" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							Hyperlink hyperlink = new Hyperlink(reader);
							content.Add(hyperlink);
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
							DeletedRunContent deleted = new DeletedRunContent(reader);
							content.Add(deleted);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							InsertedRunContent inserted = new InsertedRunContent(reader);
							content.Add(inserted);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							MoveFromRunContent moveFrom = new MoveFromRunContent(reader);
							content.Add(moveFrom);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							MoveToRunContent moveTo = new MoveToRunContent(reader);
							content.Add(moveTo);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
						{
							// The two math elements are matched in Namespace.M; every other child
							// here is matched in Namespace.W.
							Independentsoft.Office.Word.Math.OfficeMath officeMath = new Independentsoft.Office.Word.Math.OfficeMath(reader);
							content.Add(officeMath);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
						{
							Independentsoft.Office.Word.Math.MathParagraph paragraph = new Independentsoft.Office.Word.Math.MathParagraph(reader);
							content.Add(paragraph);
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
							CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
							content.Add(commentRangeStart);
						}
						else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							CommentRangeEnd commentRangeEnd = new CommentRangeEnd(reader);
							content.Add(commentRangeEnd);
						}

						// This check runs after the dispatch, so it also sees where a child
						// constructor left the reader. The closing tag ends the scan, and so does
						// a self-closing sdtContent, which never produces an end tag.
						if (reader.XmlReader.LocalName == "sdtContent" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
							{
								break;
							}
							else if (reader.XmlReader.IsEmptyElement)
							{
								break;
							}
						}

						reader.XmlReader.Read();
					}
				}

				// Exit test for the whole tag. It also stops at once on a self-closing w:sdt,
				// because on the first pass the reader is still on the start element.
				if (reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				// Advances one node; every branch above relies on this single Read to make
				// progress.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Returns a list of document elements (for example tables paragraphs etc.).
		/// This method is useful when you want to retrieve all document elements and paragraphs are contained inside tables, structured document tags etc.
		/// </summary>
		/// <returns>List of document elements.</returns>
		public IList<IContentElement> GetContentElements()
		{
			// Flattens the tree depth-first: each direct child is added, followed by whatever that
			// child's own GetContentElements returns. For example, content [Run a, Hyperlink h]
			// where h reports [b] and a reports nothing yields [a, h, b].
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach (IParagraphContent element in content)
			{
				contentElements.Add(element);

				foreach (IContentElement contentElement in element.GetContentElements())
				{
					contentElements.Add(contentElement);
				}
			}

			return contentElements;
		}

		/// <summary>
		/// Creates a new StructuredDocumentTagRun instance that is a copy of the current instance.
		/// </summary>
		/// <returns>A StructuredDocumentTagRun instance that is a copy of the current instance.</returns>
		public StructuredDocumentTagRun Clone()
		{
			// Builds a deep copy: each child is copied with its own Clone, and the new instance
			// owns a separate list.
			StructuredDocumentTagRun structuredDocumentTag = new StructuredDocumentTagRun();

			foreach (IParagraphContent element in content)
			{
				structuredDocumentTag.content.Add(element.Clone());
			}

			// Both property objects are cloned rather than shared, so changing the copy's settings
			// leaves this instance unchanged.
			structuredDocumentTag.endProperties = endProperties.Clone();
			structuredDocumentTag.properties = properties.Clone();
			structuredDocumentTag.hasEndProperties = hasEndProperties;

			return structuredDocumentTag;
		}

		/// <summary>
		/// Returns the string representation of this structured document tag run.
		/// </summary>
		/// <returns>String representation of this structured document tag run.</returns>
		public override string ToString()
		{
			// Markup is assembled in a fixed order: sdtPr, then sdtEndPr, then sdtContent.
			string xml = "<w:sdt>";
			string propertiesXml = properties.ToString();

			// The sdtPr markup is written only when IsEmpty reports that the properties serialized
			// to something.
			if (StructuredDocumentTagProperties.IsEmpty(propertiesXml) == false)
			{
				xml += propertiesXml;
			}

			string endPropertiesXml = endProperties.ToString();

			// There are three outcomes. Non-empty run properties are wrapped in sdtEndPr. Empty
			// properties with hasEndProperties true give a self-closing sdtEndPr. Empty properties
			// with the flag false give no sdtEndPr at all.
			if (RunProperties.IsEmpty(endPropertiesXml) == false)
			{
				xml = xml + "<w:sdtEndPr>" + endPropertiesXml + "</w:sdtEndPr>";
			}
			else if (hasEndProperties)
			{
				xml = xml + "<w:sdtEndPr/>";
			}

			// The sdtContent wrapper is always written, even when the list is empty, giving an
			// empty sdtContent pair.
			xml += "<w:sdtContent>";

			for (int i = 0; i < content.Count; i++)
			{
				// Null entries produce no output rather than a string.
				if (content[i] != null)
				{
					xml = xml + content[i].ToString();
				}
			}

			xml += "</w:sdtContent>";
			xml += "</w:sdt>";

			return xml;
		}

		/// <summary>
		/// Gets the settings for this structured document tag.
		/// </summary>
		public StructuredDocumentTagProperties Properties
		{
			// Returns the live object, so changes to it appear in later ToString output.
			get { return properties; }
		}

		/// <summary>
		/// Gets the run settings for any text inserted inside of this content control.
		/// </summary>
		public RunProperties EndCharacterRunProperties
		{
			// Returns the live object; once it holds any formatting, ToString writes sdtEndPr
			// whatever HasEndProperties says.
			get { return endProperties; }
		}

		/// <summary>
		/// Gets or sets if end properties exists e.g. sdtEndPr element in XML .
		/// </summary>
		public bool HasEndProperties
		{
			get { return hasEndProperties; }
			// Only decides the output when endProperties is empty. Setting it to false does not
			// hide non-empty end properties.
			set { hasEndProperties = value; }
		}

		/// <summary>
		/// Explicit interface forms forward to the public Clone, so copying through either
		/// interface still yields a full StructuredDocumentTagRun.
		/// </summary>
		IRunTrackChangeContent IRunTrackChangeContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Used when a containing element clones its IParagraphContent children.
		/// </summary>
		IParagraphContent IParagraphContent.Clone()
		{
			return Clone();
		}
	}
}
