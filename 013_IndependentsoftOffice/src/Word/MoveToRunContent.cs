/*
 * Represents a tracked "moved to" wrapper around run-level content. The internal constructor reads
 * the author, date and revision id attributes, then walks the reader through the element's
 * children, building one object per recognized child and storing it in Content. ToString writes
 * the same data back out as a w:moveTo element with its children's XML in list order.
 * GetContentElements flattens each child together with that child's own elements. Clone copies the
 * attributes and clones each child.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Independentsoft.Office.Word.CustomMarkup;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Specifies that the contained run content correspond to text which has been moved to a different location within the parent part.
	/// </summary>
	public class MoveToRunContent : RunTrackChange
	{
		/// <summary>
		/// Creates an empty moveTo whose author, id and date keep the base class defaults; ToString
		/// leaves out each attribute whose value is null, not above -1, or DateTime.MinValue.
		/// </summary>
		public MoveToRunContent()
		{
		}

		/// <summary>
		/// The reader must be positioned on the w:moveTo start element; Parse returns with the
		/// reader on the matching end tag, or on the element itself when it is empty.
		/// </summary>
		internal MoveToRunContent(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Adds run content to this moveTo.
		/// </summary>
		/// <param name="contentElement">Element to add.</param>
		public void Add(IRunTrackChangeContent contentElement)
		{
			// Appends with no type or duplicate check; list order is the order ToString writes the
			// children in.
			Content.Add(contentElement);
		}
		
		private void Parse(InternalXmlReader reader)
		{
			// GetAttribute returns null when the attribute is absent, so author stays null and
			// ToString then omits w:author.
			author	= reader.XmlReader.GetAttribute("author", Namespace.W);

			// An absent or empty date attribute leaves date unchanged rather than resetting it.
			string moveDate	= reader.XmlReader.GetAttribute("date", Namespace.W);

			if(moveDate != null && moveDate.Length > 0)
			{
				// AdjustToUniversal converts a value carrying an offset to UTC, so a time ending
				// in "+02:00" is stored two hours earlier; a malformed value throws
				// FormatException and aborts the whole parse.
				date = DateTime.Parse(moveDate, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
			}
			
			string	revisionIdAttribute	= reader.XmlReader.GetAttribute("id", Namespace.W);
			
			if (revisionIdAttribute != null && revisionIdAttribute.Length > 0)
			{
				// Uses the current culture; non-numeric text throws FormatException and a value
				// beyond the long range throws OverflowException.
				id = long.Parse(revisionIdAttribute);
			}

			// Each pass inspects the current node, lets a matching child constructor consume its
			// subtree, tests for the closing moveTo, and only then reads one node forward. The
			// first pass sees the moveTo start element itself, which matches no branch. A start
			// tag that matches no branch is simply read past, so recognized elements nested inside
			// an unknown wrapper are still added here as direct children.
			while (true)
			{
				// w:r is told apart from the math m:r further down only by namespace URI, so both
				// checks must keep comparing NamespaceURI as well as LocalName.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					Run run = new Run(reader);
					Content.Add(run);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "smartTag" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					// Smart tags, custom XML and structured document tags are stored as wrapper
					// objects; their inner runs are reached through those objects, not added to
					// this list.
					CustomMarkup.SmartTag smartTag = new CustomMarkup.SmartTag(reader);
					Content.Add(smartTag);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXml" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
                    CustomMarkup.CustomXmlRun customXml = new CustomMarkup.CustomXmlRun(reader);
					Content.Add(customXml);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sdt" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					StructuredDocumentTagRun sdt = new StructuredDocumentTagRun(reader);
					Content.Add(sdt);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "proofErr" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					ProofingError proofingError = new ProofingError(reader);
					Content.Add(proofingError);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					RangePermissionEnd end = new RangePermissionEnd(reader);
					Content.Add(end);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "permStart" 
							&& reader.XmlReader.NamespaceURI == Namespace.W)
				{
					RangePermissionStart start = new RangePermissionStart(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "del" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					// Nested tracked changes (deleted, inserted and moved-from content) are kept
					// as child objects, so one moveTo can hold a further revision inside it.
					DeletedRunContent deleted = new DeletedRunContent(reader);
					Content.Add(deleted);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ins" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					InsertedRunContent inserted = new InsertedRunContent(reader);
					Content.Add(inserted);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFrom" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveFromRunContent moveFrom = new MoveFromRunContent(reader);
					Content.Add(moveFrom);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMath" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					// Both inline math (oMath) and math paragraphs (oMathPara) are accepted here,
					// in the math namespace rather than the WordprocessingML one.
					Math.OfficeMath officeMath = new Math.OfficeMath(reader);
					Content.Add(officeMath);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oMathPara" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					Math.MathParagraph officeMath = new Math.MathParagraph(reader);
					Content.Add(officeMath);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					// Bookmark, move-range, custom XML range and comment range markers are kept as
					// separate start and end objects; pairing them up by id is left to the objects
					// themselves.
					BookmarkEnd end = new BookmarkEnd(reader);
					Content.Add(end);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bookmarkStart" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					BookmarkStart start = new BookmarkStart(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveFromRangeEnd end = new MoveFromRangeEnd(reader);
					Content.Add(end);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveFromRangeStart start = new MoveFromRangeStart(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveToRangeEnd start = new MoveToRangeEnd(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "moveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					MoveToRangeStart start = new MoveToRangeStart(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CustomMarkup.CustomXmlDeletionEnd end = new CustomMarkup.CustomXmlDeletionEnd(reader);
					Content.Add(end);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlDelRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CustomMarkup.CustomXmlDeletionStart start = new CustomMarkup.CustomXmlDeletionStart(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CustomMarkup.CustomXmlInsertionEnd end = new CustomMarkup.CustomXmlInsertionEnd(reader);
					Content.Add(end);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlInsRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CustomMarkup.CustomXmlInsertionStart start = new CustomMarkup.CustomXmlInsertionStart(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CustomMarkup.CustomXmlMoveFromEnd end = new CustomMarkup.CustomXmlMoveFromEnd(reader);
					Content.Add(end);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveFromRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CustomMarkup.CustomXmlMoveFromStart start = new CustomMarkup.CustomXmlMoveFromStart(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CustomMarkup.CustomXmlMoveToEnd end = new CustomMarkup.CustomXmlMoveToEnd(reader);
					Content.Add(end);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customXmlMoveToRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CustomMarkup.CustomXmlMoveToStart start = new CustomMarkup.CustomXmlMoveToStart(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeStart" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CommentRangeStart start = new CommentRangeStart(reader);
					Content.Add(start);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "commentRangeEnd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					CommentRangeEnd end = new CommentRangeEnd(reader);
					Content.Add(end);
				}
				else if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Accent accent = new Math.Accent(reader);
					Content.Add(accent);
				}
				else if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Bar bar = new Math.Bar(reader);
					Content.Add(bar);
				}
				else if (reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.BorderBox borderBox = new Math.BorderBox(reader);
					Content.Add(borderBox);
				}
				else if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Box box = new Math.Box(reader);
					Content.Add(box);
				}
				else if (reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Delimiter delimiter = new Math.Delimiter(reader);
					Content.Add(delimiter);
				}
				else if (reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.EquationArray equationArray = new Math.EquationArray(reader);
					Content.Add(equationArray);
				}
				else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Fraction fraction = new Math.Fraction(reader);
					Content.Add(fraction);
				}
				else if (reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Function function = new Math.Function(reader);
					Content.Add(function);
				}
				else if (reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.GroupCharacter groupCharacter = new Math.GroupCharacter(reader);
					Content.Add(groupCharacter);
				}
				else if (reader.XmlReader.LocalName == "limLow" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.LowerLimit lowerLimit = new Math.LowerLimit(reader);
					Content.Add(lowerLimit);
				}
				else if (reader.XmlReader.LocalName == "limUpp" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.UpperLimit upperLimit = new Math.UpperLimit(reader);
					Content.Add(upperLimit);
				}
				else if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Matrix matrix = new Math.Matrix(reader);
					Content.Add(matrix);
				}
				else if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Nary nary = new Math.Nary(reader);
					Content.Add(nary);
				}
				else if (reader.XmlReader.LocalName == "phant" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Phantom phantom = new Math.Phantom(reader);
					Content.Add(phantom);
				}
				else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.MathRun run = new Math.MathRun(reader);
					Content.Add(run);
				}
				else if (reader.XmlReader.LocalName == "rad" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Radical radical = new Math.Radical(reader);
					Content.Add(radical);
				}
				else if (reader.XmlReader.LocalName == "sPre" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.PreSubSuperscript preSubSuperscript = new Math.PreSubSuperscript(reader);
					Content.Add(preSubSuperscript);
				}
				else if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Subscript subscript = new Math.Subscript(reader);
					Content.Add(subscript);
				}
				else if (reader.XmlReader.LocalName == "sSubSup" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.SubSuperscript subSuperscript = new Math.SubSuperscript(reader);
					Content.Add(subSuperscript);
				}
				else if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
				{
					Math.Superscript superscript = new Math.Superscript(reader);
					Content.Add(superscript);
				}

				// Runs after dispatch on every pass, including the first. A self-closing moveTo
				// therefore stops at once with no children, and a normal one stops on its end tag,
				// leaving the reader there for the caller.
				if (reader.XmlReader.LocalName == "moveTo" && reader.XmlReader.NamespaceURI == Namespace.W
					&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				// Advances exactly one node. After a child constructor returns, this read moves on
				// from wherever that constructor left the reader.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Gets the content of this moveTo.
		/// </summary>
		/// <returns>Returns the element list.</returns>
		public override IList<IContentElement> GetContentElements()
		{
			// Builds a new list each call, so changing it does not change Content. Each child is
			// followed directly by what that child returns. For example, children [RunA,
			// BookmarkStart], where RunA returns [Text1], give [RunA, Text1, BookmarkStart].
			IList<IContentElement> list = new List<IContentElement>();

			// Iterates the content field; the list ends up empty when there are no children.
			foreach (var item in content)
			{
				list.Add(item);

				foreach(var childItem in item.GetContentElements())
				{
					list.Add(childItem);
				}
			}

			return list;
		}

		/// <summary>
		/// Returns a copy of this moveTo.
		/// </summary>
		public MoveToRunContent Clone()
		{
			// id and date are value types and author is an immutable string, so copying them by
			// assignment leaves the copy independent of this object's attributes.
			MoveToRunContent copy = new MoveToRunContent { id = id, author = author, date = date };
			
			foreach(var item in content)
			{
				// The copy receives item.Clone() results, not the same child instances, and in the
				// same order.
				copy.content.Add(item.Clone());
			}
			
			return copy;
		}
		
		/// <summary>
		/// Lets code typed against RunTrackChange obtain a copy without knowing the concrete type;
		/// it returns the same object Clone builds.
		/// </summary>
		internal override RunTrackChange CloneRunTrackChange()
		{
			return Clone();
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>Returns a string that represents the current object.</returns>
		public override string ToString()
		{
			// The attribute text is collected first and wrapped into the start tag afterwards, so
			// every attribute appears in the order author, id, date.
			string xml = "";

			if (author != null)
			{
				// Only author passes through Util.EncodeEscapeCharacters. id and date are written
				// from a number and a fixed format, so they are not escaped.
				xml += " w:author=" + "\"" + Util.EncodeEscapeCharacters(author) + "\"";
			}

			// An id of 0 is written; -1 and below are treated as unset and omitted.
			if (id > -1)
			{
				xml += " w:id=" + "\"" + id + "\"";
			}

			// Omitted only when date equals DateTime.MinValue exactly, the value an unparsed date
			// keeps. Seconds are the finest unit written, so fractional seconds are dropped, and T
			// and Z are copied literally into the output.
			if (date.CompareTo(DateTime.MinValue) != 0)
			{
				xml += " w:date=" + "\"" + date.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "\"";
			}

			// The element is always written with a separate end tag, so a moveTo with no children
			// still produces an open and close pair. With author "x" and id 3 the start tag is
			// <w:moveTo w:author="x" w:id="3">.
			xml = "<w:moveTo" + xml + ">";

			for (int i = 0; i < Content.Count; i++)
			{
				// Each child supplies its own XML through ToString, so output order matches
				// Content order.
				xml += Content[i].ToString();
			}

			xml += "</w:moveTo>";

			return xml;
		}
	}
}
