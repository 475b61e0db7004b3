/*
 * Models a tracked deletion (w:del) that wraps run-level content, reading it from WordprocessingML
 * markup and writing it back. The internal constructor hands a reader positioned on the w:del
 * start tag to Parse. Parse takes the author, id and date attributes, then walks the descendants
 * and turns each recognised w: or m: element into a child object appended to Content. That same
 * Content list feeds GetContentElements, which flattens the tree; Clone, which copies it child by
 * child; and ToString, which writes the children in list order between w:del tags. Add lets
 * callers build the same structure by hand.
 */
using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Math;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents deleted Word document run content.
    /// </summary>
	public class DeletedRunContent : RunTrackChange
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
		public DeletedRunContent()
        {
        }

		/// <summary>
		/// Used when parsing an existing document. The reader must be positioned on the w:del start
		/// tag, because Parse records that element's depth and reads its attributes before moving
		/// on.
		/// </summary>
		internal DeletedRunContent(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Adds new element to the container.
        /// </summary>
        /// <param name="contentElement">Content element to add as the last element.</param>
        public void Add(IRunTrackChangeContent contentElement)
		{
			// Appends without checking for null or duplicates. Whatever is added here is what
			// ToString later writes and Clone copies, in insertion order.
			Content.Add(contentElement);
		}

		private void Parse(InternalXmlReader reader)
		{
			// This is the depth of the w:del element itself, and children sit deeper. The loop
			// below ends only when it comes back to this depth on a w:del, so a nested element of
			// the same name is never taken for the end.
			int parentDepth = reader.XmlReader.Depth;

			// Attributes are read before the reader moves, since GetAttribute answers only for the
			// current element. A missing author leaves Author null, and ToString then omits the
			// attribute.
			Author = reader.XmlReader.GetAttribute("author", Namespace.W);

			string id = reader.XmlReader.GetAttribute("id", Namespace.W);
			string date = reader.XmlReader.GetAttribute("date", Namespace.W);

			if (id != null && id.Length > 0)
			{
				// A missing or empty id leaves ID untouched, and a non-numeric value makes
				// long.Parse throw, which aborts the parse. An id of "0" becomes 0 and is written
				// back by ToString, which suppresses only values below zero.
				ID = long.Parse(id);
			}

			if (date != null && date.Length > 0)
			{
				// Invariant culture keeps the result independent of the machine's regional
				// settings. An absent or empty attribute leaves Date at its existing value, and an
				// unparseable one makes DateTime.Parse throw.
				Date = DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture);
			}

			// Each pass examines the current node, dispatches it if it is a recognised child, and
			// then calls Read. Nodes that match no branch, such as whitespace, text or unknown
			// elements, are stepped into rather than skipped, so a recognised element nested
			// inside an unknown wrapper is still picked up.
			while (true)
			{
				// Only descendants are dispatched. At the starting depth the reader is on the
				// w:del tag itself, which must not be handed to a child constructor.
				if (reader.XmlReader.Depth > parentDepth)
				{
					// Each branch requires both the local name and the namespace, so w:r (built as
					// Run) and m:r (built as MathRun further down) are told apart by namespace
					// alone. Every child constructor receives the same reader, so the position it
					// leaves the reader in is where the following Read continues.
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Run run = new Run(reader);
						Content.Add(run);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "smartTag" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.SmartTag smartTag = new Independentsoft.Office.Word.CustomMarkup.SmartTag(reader);
						Content.Add(smartTag);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.CustomXmlRun customXmlRun = new Independentsoft.Office.Word.CustomMarkup.CustomXmlRun(reader);
						Content.Add(customXmlRun);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTagRun sdtRun = new Independentsoft.Office.Word.CustomMarkup.StructuredDocumentTagRun(reader);
						Content.Add(sdtRun);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						ProofingError proofingError = new ProofingError(reader);
						Content.Add(proofingError);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						RangePermissionEnd permissionEnd = new RangePermissionEnd(reader);
						Content.Add(permissionEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permStart" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						RangePermissionStart permissionStart = new RangePermissionStart(reader);
						Content.Add(permissionStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						// A nested w:del is parsed by a new DeletedRunContent, which captures its
						// own deeper parentDepth. The outer end test therefore cannot fire on the
						// inner element's end tag, because that tag is not at the outer depth.
						DeletedRunContent delRunContent = new DeletedRunContent(reader);
						Content.Add(delRunContent);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						InsertedRunContent insRunContent = new InsertedRunContent(reader);
						Content.Add(insRunContent);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						MoveFromRunContent moveFrom = new MoveFromRunContent(reader);
						Content.Add(moveFrom);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						MoveToRunContent moveTo = new MoveToRunContent(reader);
						Content.Add(moveTo);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						// Math elements are matched against Namespace.M instead of Namespace.W.
						// oMath and oMathPara are accepted here alongside the run-level w:
						// elements.
						Independentsoft.Office.Word.Math.OfficeMath officeMath = new Independentsoft.Office.Word.Math.OfficeMath(reader);
						Content.Add(officeMath);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						Independentsoft.Office.Word.Math.MathParagraph mathParagraph = new Independentsoft.Office.Word.Math.MathParagraph(reader);
						Content.Add(mathParagraph);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						BookmarkEnd bookmarkEnd = new BookmarkEnd(reader);
						Content.Add(bookmarkEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						BookmarkStart bookmarkStart = new BookmarkStart(reader);
						Content.Add(bookmarkStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						MoveFromRangeEnd fromRangeEnd = new MoveFromRangeEnd(reader);
						Content.Add(fromRangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						MoveFromRangeStart moveFromRangeStart = new MoveFromRangeStart(reader);
						Content.Add(moveFromRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						MoveToRangeEnd moveToRangeEnd = new MoveToRangeEnd(reader);
						Content.Add(moveToRangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						MoveToRangeStart moveToRangeStart = new MoveToRangeStart(reader);
						Content.Add(moveToRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd customXmlDelRangeEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionEnd(reader);
						Content.Add(customXmlDelRangeEnd);

					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart customXmlDelRangeStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlDeletionStart(reader);
						Content.Add(customXmlDelRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd customXmlInsRangeEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionEnd(reader);
						Content.Add(customXmlInsRangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart customXmlInsRangeStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlInsertionStart(reader);
						Content.Add(customXmlInsRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd customXmlMoveFromRangeEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromEnd(reader);
						Content.Add(customXmlMoveFromRangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart customXmlMoveFromRangeStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveFromStart(reader);
						Content.Add(customXmlMoveFromRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd customXmlMoveToRangeEnd = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToEnd(reader);
						Content.Add(customXmlMoveToRangeEnd);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart customXmlMoveToRangeStart = new Independentsoft.Office.Word.CustomMarkup.CustomXmlMoveToStart(reader);
						Content.Add(customXmlMoveToRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						CommentRangeStart commentRangeStart = new CommentRangeStart(reader);
						Content.Add(commentRangeStart);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
					{
						CommentRangeEnd commentRangeEnd = new CommentRangeEnd(reader);
						Content.Add(commentRangeEnd);
					}
					else if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						// From this branch on, the name and namespace are tested first and
						// IsStartElement second. A matching end tag such as the close of m:acc
						// therefore enters the branch but creates nothing, which gives the same
						// outcome as the combined test used above.
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Accent accent = new Independentsoft.Office.Word.Math.Accent(reader);
							Content.Add(accent);
						}
					}
					else if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Bar bar = new Independentsoft.Office.Word.Math.Bar(reader);
							Content.Add(bar);
						}
					}
					else if (reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.BorderBox borderBox = new Independentsoft.Office.Word.Math.BorderBox(reader);
							Content.Add(borderBox);
						}
					}
					else if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Box box = new Independentsoft.Office.Word.Math.Box(reader);
							Content.Add(box);
						}
					}
					else if (reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Delimiter delimiter = new Independentsoft.Office.Word.Math.Delimiter(reader);
							Content.Add(delimiter);
						}
					}
					else if (reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.EquationArray equationArray = new Independentsoft.Office.Word.Math.EquationArray(reader);
							Content.Add(equationArray);
						}
					}
					else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Fraction fraction = new Independentsoft.Office.Word.Math.Fraction(reader);
							Content.Add(fraction);
						}
					}
					else if (reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Function function = new Independentsoft.Office.Word.Math.Function(reader);
							Content.Add(function);
						}
					}
					else if (reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.GroupCharacter groupCharacter = new Independentsoft.Office.Word.Math.GroupCharacter(reader);
							Content.Add(groupCharacter);
						}
					}
					else if (reader.XmlReader.LocalName == "limLow" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.LowerLimit lowerLimit = new Independentsoft.Office.Word.Math.LowerLimit(reader);
							Content.Add(lowerLimit);
						}
					}
					else if (reader.XmlReader.LocalName == "limUpp" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.UpperLimit upperLimit = new Independentsoft.Office.Word.Math.UpperLimit(reader);
							Content.Add(upperLimit);
						}
					}
					else if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Matrix matrix = new Independentsoft.Office.Word.Math.Matrix(reader);
							Content.Add(matrix);
						}
					}
					else if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Nary nary = new Independentsoft.Office.Word.Math.Nary(reader);
							Content.Add(nary);
						}
					}
					else if (reader.XmlReader.LocalName == "phant" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Phantom phantom = new Independentsoft.Office.Word.Math.Phantom(reader);
							Content.Add(phantom);
						}
					}
					else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							// m:r becomes a MathRun, not the Run built for w:r at the top of the
							// chain.
							Independentsoft.Office.Word.Math.MathRun run = new Independentsoft.Office.Word.Math.MathRun(reader);
							Content.Add(run);
						}
					}
					else if (reader.XmlReader.LocalName == "rad" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Radical radical = new Independentsoft.Office.Word.Math.Radical(reader);
							Content.Add(radical);
						}
					}
					else if (reader.XmlReader.LocalName == "sPre" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.PreSubSuperscript preSubSuperscript = new Independentsoft.Office.Word.Math.PreSubSuperscript(reader);
							Content.Add(preSubSuperscript);
						}
					}
					else if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Subscript subscript = new Independentsoft.Office.Word.Math.Subscript(reader);
							Content.Add(subscript);
						}
					}
					else if (reader.XmlReader.LocalName == "sSubSup" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.SubSuperscript subSuperscript = new Independentsoft.Office.Word.Math.SubSuperscript(reader);
							Content.Add(subSuperscript);
						}
					}
					else if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							Independentsoft.Office.Word.Math.Superscript superscript = new Independentsoft.Office.Word.Math.Superscript(reader);
							Content.Add(superscript);
						}
					}
				}

				// The loop ends when it is back at the starting depth on a w:del in the w
				// namespace. The end-tag check covers the normal case, while IsEmptyElement covers
				// a self-closing w:del, which has no end tag and is detected on the first pass
				// before any Read. For example, with parentDepth 2, a w:r at depth 3 goes to Run,
				// and the loop stops once Read reaches the closing w:del at depth 2.
				if (reader.XmlReader.Depth == parentDepth && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				// Read comes after the end test, so when the loop breaks, the reader is left on
				// the closing or self-closing w:del for the caller.
				reader.XmlReader.Read();
			}
		}

        /// <summary>
        /// Returns all content elements contained in the object.
        /// </summary>
        /// <returns>List of content elements.</returns>
        public override IList<IContentElement> GetContentElements()
		{
			// A fresh list is built on every call, so callers may change it without affecting
			// Content.
			IList<IContentElement> contentElements = new List<IContentElement>();

			foreach (IRunTrackChangeContent child in Content)
			{
				// Each child is listed before the elements it reports, which gives a parent-first
				// order. For example, Content [A, B], where A reports [T] and B reports nothing,
				// yields [A, T, B].
				contentElements.Add(child);

				foreach (IContentElement element in child.GetContentElements())
				{
					contentElements.Add(element);
				}

			}
			return contentElements;
		}

		/// <summary>
		/// Returns a copy of the object.
		/// </summary>
		/// <returns>Copy of the object.</returns>
		public DeletedRunContent Clone()
        {
            // The parameterless constructor is used, so building the copy involves no reader or
            // Parse.
            DeletedRunContent clone = new DeletedRunContent();

            foreach (IRunTrackChangeContent child in Content)
            {
                // Each entry comes from the child's own Clone, kept in the same order as the
                // source. How deep that copy goes is decided by each child type.
                clone.Content.Add(child.Clone());
            }

            // Author, Date and ID are carried over as they are, so the copy writes the same w:del
            // attributes as the source when serialised.
            clone.Author = Author;
            clone.Date = Date;
            clone.ID = ID;

            return clone;
		}

		/// <summary>
		/// Lets code that holds only a RunTrackChange get a copy. It returns the DeletedRunContent
		/// produced by Clone.
		/// </summary>
		internal override RunTrackChange CloneRunTrackChange()
		{
			return Clone();
		}

        /// <summary>
        /// Returns string representation of the object.
        /// </summary>
        /// <returns>String representation of the object.</returns>
        public override String ToString()
		{
			// The markup is built by string concatenation. The start tag and its optional
			// attributes come first, then each child's ToString in Content order, then the end
			// tag.
			String xml = "";
			String startTag = "";

			startTag += "<w:del";

			if (Author != null)
			{
				// Author text passes through Util.EncodeEscapeCharacters before it is placed
				// inside the double-quoted attribute. A null Author omits the attribute, but an
				// empty string still writes an empty w:author.
				startTag += " w:author=\"" + Util.EncodeEscapeCharacters(Author) + "\"";
			}

			// Negative IDs count as unset and are omitted. Zero and positive values are written in
			// plain form, so an ID of 7 becomes w:id="7".
			if (ID > -1)
			{
				startTag += " w:id=\"" + ID.ToString() + "\"";
			}

			// DateTime.MinValue serves as the unset marker, so a Date equal to it produces no
			// w:date attribute.
			if (Date.CompareTo(DateTime.MinValue) != 0)
			{
				// The "s" format gives the sortable pattern yyyy-MM-ddTHH:mm:ss, which drops
				// fractions of a second and any time zone information. Parse reads it back under
				// the same invariant culture.
				startTag += " w:date=\"" + Date.ToString("s", System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

			// The start tag is always closed with > rather than />. An empty deletion is therefore
			// written as an explicit start and end pair.
			startTag += ">";

			xml += startTag;

			for (int i = 0; i < Content.Count; i++)
			{
				// Children are written in list order, so the order of Add calls or of parsed
				// elements carries through to the output.
				xml += Content[i].ToString();
			}

			xml += "</w:del>";

			return xml;
		}
	}
}
