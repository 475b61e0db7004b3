/*
 * Finds text in a document and replaces matches with plain text, attributed text or other
 * paragraph content, and also replaces or removes whole elements located by object identity.
 * ContentNavigator.Walk hands every content location in the chosen scope to a visitor. FindVisitor
 * groups the text-bearing locations by their text host into a ParagraphText, then matches that
 * host's text with TextMatcher when the host ends or when Finish is called. Each match becomes a
 * FindResult, and a replace operation passes it to a FindReplacement delegate. That delegate maps
 * the match offsets back to text nodes through GetSpannedPositions and then either edits those
 * nodes in place or splices new nodes into their container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using DrawingImage = Independentsoft.Office.Odf.Drawing.Image;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Implements search and replace functionality over a document's content. Matches are computed over the
	/// text of each text host and then used to replace content.
	/// </summary>
	internal class FindReplaceEngine
	{
		/// <summary>
		/// Returns results in traversal order. A null options argument means defaults, and an empty
		/// search string returns an empty list without walking. Finish must follow the walk so that
		/// hosts still open when it ends are matched too.
		/// </summary>
		internal static IList<FindResult> Find(Document document, string searchText, FindOptions options)
		{
			if(searchText == null)
			{
				throw new ArgumentNullException("searchText");
			}

			if(options == null)
			{
				options = new FindOptions();
			}

			if(searchText.Length == 0)
			{
				return new List<FindResult>();
			}

			FindVisitor visitor = new FindVisitor(document, searchText, options, null);

			ContentNavigator.Walk(document, options.Scope, visitor);

			visitor.Finish();

			return visitor.Results;
		}

		/// <summary>
		/// Shared driver for the text replacement overloads: it makes the same walk as Find but
		/// passes each match to the delegate, and it returns how many delegate calls returned true.
		/// </summary>
		private static int Replace(Document document, string searchText, FindOptions options, FindReplacement replacement)
		{
			if(searchText == null)
			{
				throw new ArgumentNullException("searchText");
			}

			if(options == null)
			{
				options = new FindOptions();
			}

			if(searchText.Length == 0)
			{
				return 0;
			}

			FindVisitor visitor = new FindVisitor(document, searchText, options, replacement);

			ContentNavigator.Walk(document, options.Scope, visitor);

			visitor.Finish();

			return visitor.ReplaceCount;
		}

		internal static IList<T> FindElements<T>(Document document, SearchScope scope, Predicate<T> match) where T : class
		{
			ElementVisitor<T> visitor = new ElementVisitor<T>(match);

			ContentNavigator.Walk(document, scope, visitor);

			return visitor.Results;
		}

		/// <summary>
		/// Applies each old/new pair with its own full walk, in list order, so a later pair can
		/// match text produced by an earlier one. Pairs whose old text is null or empty, or equals
		/// the new text, are skipped; for example, old ["a","b"] with new ["a","c"] runs only the
		/// second pair.
		/// </summary>
		internal static int Replace(Document document, IList<string> oldText, IList<string> newText, FindOptions options)
		{
			if(oldText == null)
			{
				throw new ArgumentNullException("oldText");
			}

			if(newText == null)
			{
				throw new ArgumentNullException("newText");
			}

			if(oldText.Count != newText.Count)
			{
				throw new ArgumentException("Lengths of oldText and newText are different.");
			}

			int count = 0;

			for(int i = 0; i < oldText.Count; i++)
			{
				if(oldText[i] == null || oldText[i].Length == 0 || oldText[i] == newText[i])
				{
					continue;
				}

				string currentNewText = newText[i];

				count += Replace(document, oldText[i], options, result => result.Replace(currentNewText));
			}

			return count;
		}

		internal static int Replace(Document document, string oldText, IList<AttributedText> attributedTexts, FindOptions options)
		{
			if(attributedTexts == null)
			{
				throw new ArgumentNullException("attributedTexts");
			}

			return Replace(document, oldText, options, result => result.Replace(attributedTexts));
		}

		internal static int Replace(Document document, string oldText, IList<IParagraphContent> content, FindOptions options)
		{
			if(content == null)
			{
				throw new ArgumentNullException("content");
			}

			return Replace(document, oldText, options, result => result.Replace(content));
		}

		/// <summary>
		/// Tries the cheapest edit first. When the match lies in one editable node and the result
		/// needs no encoding, that node becomes prefix + new text + suffix. When the match spans
		/// several nodes, the last node keeps only its suffix, the middle nodes are emptied or
		/// removed, and the first node gets prefix + new text. Otherwise the new text is encoded
		/// into nodes and spliced in. A null newText deletes the match.
		/// </summary>
		internal static bool ReplaceText(FindResult result, string newText)
		{
			if(newText == null)
			{
				newText = "";
			}

			IList<TextNodePosition> positions = GetSpannedPositions(result.ParagraphText, result.Start, result.Length);

			if(positions.Count == 0)
			{
				return false;
			}

			TextNodePosition first = positions[0];
			TextNodePosition last = positions[positions.Count - 1];

			// Prefix is the part of the first node before the match, and suffix is the part of the
			// last node after it. For example, a node "hello world" starting at 0 with a match at
			// 6 of length 5 gives prefix "hello " and suffix "".
			string prefix = GetPrefix(first, result.Start);
			string suffix = GetSuffix(last, result.Start + result.Length - 1);

			// NeedsEncoding looks for spaces that a plain Text value cannot carry as they are,
			// such as two spaces meeting or a leading space at the start of the content.
			if(positions.Count == 1 && first.IsEditable && !NeedsEncoding(prefix, newText, suffix, IsFirstContent(first)))
			{
				SetValue(first, prefix + newText + suffix);

				return true;
			}

			if(positions.Count > 1 && first.IsEditable && !NeedsEncoding(prefix, newText, "", IsFirstContent(first)))
			{
				// The last node keeps its suffix and the middle nodes are cleared, working from
				// the end, before the first node receives prefix and new text.
				SetRetainedValue(last, suffix);

				for(int i = positions.Count - 2; i >= 1; i--)
				{
					SetRetainedValue(positions[i], "");
				}

				SetValue(first, prefix + newText);

				return true;
			}

			return Splice(result, TextEncoder.Encode(newText, false));
		}

		/// <summary>
		/// Each attributed text is cloned, so the caller's list is left unchanged and each match
		/// gets its own objects. Null entries are skipped. With PreserveFormatting on, a copy that
		/// lacks a style or class names takes them from the matched text's AttributedText.
		/// </summary>
		internal static bool ReplaceWithAttributedTexts(FindResult result, IList<AttributedText> attributedTexts, FindOptions options)
		{
			if(attributedTexts == null)
			{
				throw new ArgumentNullException("attributedTexts");
			}

			IList<IParagraphContent> content = new List<IParagraphContent>();

			for(int i = 0; i < attributedTexts.Count; i++)
			{
				if(attributedTexts[i] == null)
				{
					continue;
				}

				AttributedText copy = attributedTexts[i].Clone();

				if(options != null && options.PreserveFormatting)
				{
					InheritAttributedTextProperties(copy, result.AttributedText);
				}

				content.Add(copy);
			}

			return Splice(result, content);
		}

		/// <summary>
		/// Clones every non-null item so each match gets its own instances; unlike the attributed
		/// overload, this one never inherits formatting.
		/// </summary>
		internal static bool ReplaceWithContent(FindResult result, IList<IParagraphContent> content, FindOptions options)
		{
			if(content == null)
			{
				throw new ArgumentNullException("content");
			}

			IList<IParagraphContent> copies = new List<IParagraphContent>();

			for(int i = 0; i < content.Count; i++)
			{
				if(content[i] != null)
				{
					copies.Add(content[i].Clone());
				}
			}

			return Splice(result, copies);
		}

		/// <summary>
		/// Inserts content into the container of the first spanned node. That node is cut back to
		/// its prefix, or removed if the prefix is empty and the node cannot stay, and the new
		/// content goes right after it or at its old index. For a match inside one node, the suffix
		/// is encoded and inserted after the new content. For a match across several nodes, the
		/// suffix stays in the last node. Returns false when the match maps to no node, or when the
		/// node has no container or index.
		/// </summary>
		private static bool Splice(FindResult result, IList<IParagraphContent> content)
		{
			IList<TextNodePosition> positions = GetSpannedPositions(result.ParagraphText, result.Start, result.Length);

			if(positions.Count == 0)
			{
				return false;
			}

			TextNodePosition first = positions[0];
			TextNodePosition last = positions[positions.Count - 1];

			if(first.Location == null || first.Location.Container == null)
			{
				return false;
			}

			string prefix = GetPrefix(first, result.Start);
			string suffix = GetSuffix(last, result.Start + result.Length - 1);

			// This index is taken before any edit and serves as the insertion point if the first
			// node ends up removed.
			IList container = first.Location.Container;
			int index = first.Location.GetCurrentIndex();

			if(index < 0)
			{
				return false;
			}

			IList<IParagraphContent> inserted = new List<IParagraphContent>();

			for(int i = 0; i < content.Count; i++)
			{
				if(content[i] != null)
				{
					inserted.Add(content[i]);
				}
			}

			if(positions.Count == 1)
			{
				IList<IParagraphContent> suffixContent = TextEncoder.Encode(suffix, false);

				for(int i = 0; i < suffixContent.Count; i++)
				{
					inserted.Add(suffixContent[i]);
				}
			}
			else
			{
				SetRetainedValue(last, suffix);

				for(int i = positions.Count - 2; i >= 1; i--)
				{
					SetRetainedValue(positions[i], "");
				}
			}

			bool hasPrefix = SetRetainedValue(first, prefix);

			// With the prefix kept, content goes right after the first node; for example, a first
			// node at index 3 gives insertion at 4. Without the prefix, the node was removed and
			// content takes its old index.
			int insertIndex = hasPrefix ? first.Location.GetCurrentIndex() + 1 : index;

			if(insertIndex < 0)
			{
				insertIndex = index;
			}

			for(int i = 0; i < inserted.Count; i++)
			{
				int position = insertIndex + i;

				// Clamps the position to the end of the container when the computed position lies
				// beyond its current count.
				if(position > container.Count)
				{
					position = container.Count;
				}

				container.Insert(position, inserted[i]);
			}

			return true;
		}

		/// <summary>
		/// Leaves retained text in the node and returns true if the node survives. A Text node
		/// always keeps its value, even an empty one. A Space node takes the retained length as its
		/// count; for example, "  " gives Count 2. Any other element is left as it is when
		/// something is retained. A Space or other node with nothing retained is removed, and false
		/// is returned.
		/// </summary>
		private static bool SetRetainedValue(TextNodePosition position, string retained)
		{
			if(retained == null)
			{
				retained = "";
			}

			if(position.Element is Text)
			{
				((Text)position.Element).Value = retained;

				return true;
			}

			if(position.Element is Space)
			{
				if(retained.Length > 0)
				{
					((Space)position.Element).Count = retained.Length;

					return true;
				}
			}
			else
			{
				if(retained.Length > 0)
				{
					return true;
				}
			}

			Remove(position.Location);

			return false;
		}

		/// <summary>
		/// Removes the element at its current index in the container; it does nothing when there is
		/// no container or the index is negative.
		/// </summary>
		private static void Remove(ContentLocation location)
		{
			if(location == null || location.Container == null)
			{
				return;
			}

			int index = location.GetCurrentIndex();

			if(index >= 0)
			{
				location.Container.RemoveAt(index);
			}
		}

		/// <summary>
		/// Only Text nodes are changed; any other element kind is left as it is.
		/// </summary>
		private static void SetValue(TextNodePosition position, string value)
		{
			if(position.Element is Text)
			{
				((Text)position.Element).Value = value;
			}
		}

		/// <summary>
		/// True when the node sits at index 0 of its container; NeedsEncoding treats that as the
		/// start of the content.
		/// </summary>
		private static bool IsFirstContent(TextNodePosition position)
		{
			return position.Location != null && position.Location.GetCurrentIndex() == 0;
		}

		/// <summary>
		/// Returns true when the joined text cannot be written as a plain Text value. A deletion
		/// needs encoding only when the prefix ends with a space and the suffix starts with one;
		/// for example, removing "b" from "a b c" leaves "a  c". Otherwise, encoding is needed if
		/// TextEncoder flags the new text, if a leading space follows a prefix space or opens the
		/// content, or if a trailing space meets a suffix space.
		/// </summary>
		private static bool NeedsEncoding(string prefix, string newText, string suffix, bool atStart)
		{
			bool prefixEndsWithSpace = prefix.Length > 0 && prefix[prefix.Length - 1] == ' ';
			bool suffixStartsWithSpace = suffix.Length > 0 && suffix[0] == ' ';

			if(newText.Length == 0)
			{
				return prefixEndsWithSpace && suffixStartsWithSpace;
			}

			if(TextEncoder.NeedsEncoding(newText, atStart && prefix.Length == 0))
			{
				return true;
			}

			if(newText[0] == ' ')
			{
				if(prefixEndsWithSpace || (prefix.Length == 0 && atStart))
				{
					return true;
				}
			}

			if(newText[newText.Length - 1] == ' ' && suffixStartsWithSpace)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Finds the old element by object identity anywhere in the document and puts the new one
		/// in its slot. When options is null or PreserveFormatting is set, a new paragraph, heading
		/// or attributed text replacing one of the same kind inherits the old one's unset
		/// properties. Returns false when the old element is not found.
		/// </summary>
		internal static bool ReplaceElement(Document document, IContentElement oldElement, IContentElement newElement, FindOptions options)
		{
			if(oldElement == null)
			{
				throw new ArgumentNullException("oldElement");
			}

			if(newElement == null)
			{
				throw new ArgumentNullException("newElement");
			}

			ContentLocation location = GetLocation(document, oldElement);

			if(location == null || location.Container == null)
			{
				return false;
			}

			int index = location.GetCurrentIndex();

			if(index < 0)
			{
				return false;
			}

			if(options == null || options.PreserveFormatting)
			{
				if(oldElement is Paragraph && newElement is Paragraph)
				{
					InheritParagraphProperties((Paragraph)newElement, (Paragraph)oldElement);
				}
				else if(oldElement is Heading && newElement is Heading)
				{
					InheritHeadingProperties((Heading)newElement, (Heading)oldElement);
				}
				else if(oldElement is AttributedText && newElement is AttributedText)
				{
					InheritAttributedTextProperties((AttributedText)newElement, (AttributedText)oldElement);
				}
			}

			try
			{
				// An ArgumentException from the container's indexer is rethrown as a new
				// ArgumentException that names the position as the problem.
				location.Container[index] = newElement;
			}
			catch(ArgumentException)
			{
				throw new ArgumentException("The new element is not allowed at the position of the old element.");
			}

			return true;
		}

		/// <summary>
		/// Removes the first occurrence of the element, found by object identity in a walk of the
		/// whole document, and returns false when it is not found.
		/// </summary>
		internal static bool RemoveElement(Document document, IContentElement element)
		{
			if(element == null)
			{
				throw new ArgumentNullException("element");
			}

			ContentLocation location = GetLocation(document, element);

			if(location == null || location.Container == null)
			{
				return false;
			}

			int index = location.GetCurrentIndex();

			if(index < 0)
			{
				return false;
			}

			location.Container.RemoveAt(index);

			return true;
		}

		/// <summary>
		/// Delegates to Image.Load and always returns true; a null image or buffer throws, and
		/// fileName is passed on without a check.
		/// </summary>
		internal static bool ReplaceImage(DrawingImage image, string fileName, byte[] buffer)
		{
			if(image == null)
			{
				throw new ArgumentNullException("image");
			}

			if(buffer == null)
			{
				throw new ArgumentNullException("buffer");
			}

			image.Load(fileName, buffer);

			return true;
		}

		/// <summary>
		/// Walks all scopes and stops at the first location holding the very same object; returns
		/// null if there is none.
		/// </summary>
		internal static ContentLocation GetLocation(Document document, IContentElement element)
		{
			LocationVisitor visitor = new LocationVisitor(element);

			ContentNavigator.Walk(document, SearchScope.All, visitor);

			return visitor.Location;
		}

		/// <summary>
		/// A null ParagraphText gives an empty list, which the callers treat as nothing to replace.
		/// </summary>
		internal static IList<TextNodePosition> GetSpannedPositions(ParagraphText paragraphText, int start, int length)
		{
			if(paragraphText == null)
			{
				return new List<TextNodePosition>();
			}

			return paragraphText.GetPositions(start, length);
		}

		/// <summary>
		/// Offset of the match start inside the first node, clamped to the node's length; an offset
		/// of 0 or less gives "".
		/// </summary>
		private static string GetPrefix(TextNodePosition first, int start)
		{
			string firstValue = first.Value;
			int offset = start - first.Start;

			if(offset < 1)
			{
				return "";
			}

			if(offset > firstValue.Length)
			{
				offset = firstValue.Length;
			}

			return firstValue.Substring(0, offset);
		}

		/// <summary>
		/// end is the index of the match's last character. For example, a node "abcdef" starting at
		/// 10 with end 12 gives offset 3 and suffix "def".
		/// </summary>
		private static string GetSuffix(TextNodePosition last, int end)
		{
			string lastValue = last.Value;
			int offset = end - last.Start + 1;

			if(offset < 0)
			{
				offset = 0;
			}

			if(offset >= lastValue.Length)
			{
				return "";
			}

			return lastValue.Substring(offset);
		}

		/// <summary>
		/// Fills only the properties the target leaves null, so formatting set explicitly on the
		/// replacement takes precedence.
		/// </summary>
		internal static void InheritAttributedTextProperties(AttributedText target, AttributedText source)
		{
			if(target == null || source == null)
			{
				return;
			}

			if(target.Style == null)
			{
				target.Style = source.Style;
			}

			if(target.ClassNames == null)
			{
				target.ClassNames = source.ClassNames;
			}
		}

		/// <summary>
		/// Same rule for paragraphs, covering style, conditional style, class names and ID.
		/// </summary>
		internal static void InheritParagraphProperties(Paragraph target, Paragraph source)
		{
			if(target == null || source == null)
			{
				return;
			}

			if(target.Style == null)
			{
				target.Style = source.Style;
			}

			if(target.ConditionalStyle == null)
			{
				target.ConditionalStyle = source.ConditionalStyle;
			}

			if(target.ClassNames == null)
			{
				target.ClassNames = source.ClassNames;
			}

			if(target.ID == null)
			{
				target.ID = source.ID;
			}
		}

		/// <summary>
		/// A level below 1 is treated as unset and taken from the source heading.
		/// </summary>
		internal static void InheritHeadingProperties(Heading target, Heading source)
		{
			if(target == null || source == null)
			{
				return;
			}

			if(target.Style == null)
			{
				target.Style = source.Style;
			}

			if(target.Level < 1)
			{
				target.Level = source.Level;
			}
		}

		/// <summary>
		/// Collects text nodes per text host in openTextHosts, keyed by object identity so that
		/// separate hosts never merge, and matches a host's text when the navigator signals that
		/// host's end. Once MaxResults is reached, stopped is set; later visits then return false
		/// and later processing does nothing.
		/// </summary>
		private class FindVisitor : ContentVisitor
		{
			private Document document;
			private string searchText;
			private FindOptions options;
			private FindReplacement replacement;
			private List<FindResult> results = new List<FindResult>();
			private int replaceCount;
			private bool stopped;
			private Dictionary<IContentElement, ParagraphText> openTextHosts = new Dictionary<IContentElement, ParagraphText>(new ReferenceComparer());

			internal FindVisitor(Document document, string searchText, FindOptions options, FindReplacement replacement)
			{
				this.document = document;
				this.searchText = searchText;
				this.options = options;
				this.replacement = replacement;
			}

			internal override bool Visit(ContentLocation location)
			{
				if(stopped)
				{
					return false;
				}

				// Elements that are not text, or that lie outside any text host, are skipped, but
				// the walk continues.
				if(location.TextHost == null || !TextNodePosition.IsTextElement(location.Element))
				{
					return true;
				}

				ParagraphText paragraphText = null;

				if(openTextHosts.ContainsKey(location.TextHost))
				{
					paragraphText = openTextHosts[location.TextHost];
				}
				else
				{
					paragraphText = new ParagraphText(location.TextHost, location.Story, location.Root);

					openTextHosts.Add(location.TextHost, paragraphText);
				}

				paragraphText.Add(location);

				return true;
			}

			internal override void EndTextHost(IContentElement textHost)
			{
				if(textHost == null || !openTextHosts.ContainsKey(textHost))
				{
					return;
				}

				ParagraphText paragraphText = openTextHosts[textHost];

				// The host is removed before processing so that Finish does not process it a
				// second time.
				openTextHosts.Remove(textHost);

				Process(paragraphText);
			}

			internal void Finish()
			{
				// Covers hosts whose end was never signalled; they are copied out and cleared
				// before processing.
				List<ParagraphText> remaining = new List<ParagraphText>(openTextHosts.Values);

				openTextHosts.Clear();

				for(int i = 0; i < remaining.Count; i++)
				{
					Process(remaining[i]);
				}
			}

			private void Process(ParagraphText paragraphText)
			{
				if(stopped)
				{
					return;
				}

				IList<TextMatch> matches = TextMatcher.Match(paragraphText.Text, searchText, options);

				if(matches.Count == 0)
				{
					return;
				}

				if(replacement == null)
				{
					for(int i = 0; i < matches.Count; i++)
					{
						// In find mode, results keep match order and stop exactly at MaxResults;
						// for example, MaxResults 2 with 3 matches in the first host gives 2
						// results, and no later host is processed.
						results.Add(new FindResult(document, paragraphText, matches[i], options));

						if(options.MaxResults > 0 && results.Count >= options.MaxResults)
						{
							stopped = true;

							return;
						}
					}
				}
				else
				{
					// Matches are replaced from last to first, so an edit at a later offset runs
					// before the matches that lie in front of it. Only delegate calls that return
					// true count towards MaxResults.
					for(int i = matches.Count - 1; i >= 0; i--)
					{
						FindResult result = new FindResult(document, paragraphText, matches[i], options);

						if(replacement(result))
						{
							replaceCount++;

							if(options.MaxResults > 0 && replaceCount >= options.MaxResults)
							{
								stopped = true;

								return;
							}
						}
					}
				}
			}

			internal IList<FindResult> Results
			{
				get { return results; }
			}

			internal int ReplaceCount
			{
				get { return replaceCount; }
			}
		}

		/// <summary>
		/// Collects each element of type T that passes the predicate (every one, if the predicate
		/// is null), adding each object once even if the walk reaches it again, in first-seen
		/// order.
		/// </summary>
		private class ElementVisitor<T> : ContentVisitor where T : class
		{
			private Predicate<T> match;
			private List<T> results = new List<T>();
			private HashSet<object> visited = new HashSet<object>(new ReferenceComparer());

			internal ElementVisitor(Predicate<T> match)
			{
				this.match = match;
			}

			internal override bool Visit(ContentLocation location)
			{
				T element = location.Element as T;

				if(element == null)
				{
					return true;
				}

				if(match != null && !match(element))
				{
					return true;
				}

				if(!visited.Add(element))
				{
					return true;
				}

				results.Add(element);

				return true;
			}

			internal IList<T> Results
			{
				get { return results; }
			}
		}

		/// <summary>
		/// Compares by object identity and uses the runtime identity hash, so an Equals or
		/// GetHashCode override on a content element cannot merge distinct nodes.
		/// </summary>
		private class ReferenceComparer : IEqualityComparer<object>, IEqualityComparer<IContentElement>
		{
			/// <summary>
			/// new hides the static object.Equals(object, object), which has the same signature as
			/// this instance method.
			/// </summary>
			public new bool Equals(object first, object second)
			{
				return first == second;
			}

			public bool Equals(IContentElement first, IContentElement second)
			{
				return (object)first == (object)second;
			}

			public int GetHashCode(object value)
			{
				return RuntimeHelpers.GetHashCode(value);
			}

			public int GetHashCode(IContentElement value)
			{
				return RuntimeHelpers.GetHashCode(value);
			}
		}

		private class LocationVisitor : ContentVisitor
		{
			private IContentElement element;
			private ContentLocation location;

			internal LocationVisitor(IContentElement element)
			{
				this.element = element;
			}

			/// <summary>
			/// Returning false ends the walk at the first location holding the element, so only
			/// that location is recorded.
			/// </summary>
			internal override bool Visit(ContentLocation currentLocation)
			{
				if((object)currentLocation.Element == (object)element)
				{
					location = currentLocation;

					return false;
				}

				return true;
			}

			internal ContentLocation Location
			{
				get { return location; }
			}
		}
	}
}
