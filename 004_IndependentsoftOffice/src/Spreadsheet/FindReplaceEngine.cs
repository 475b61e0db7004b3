using System;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Internal engine turning a match context into a find result or a replacement.
	/// </summary>
	internal class FindReplaceEngine
	{
		/// <summary>
		/// Finds text in the workbook, as defined by the specified options.
		/// </summary>
		/// <param name="workbook">Workbook to search in.</param>
		/// <param name="searchText">Text, expression or wildcard pattern to search for.</param>
		/// <param name="options">Search options (scope, match case, etc.).</param>
		/// <returns>List of results (may be empty).</returns>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="searchText"/> is null.</exception>
		internal static IList<FindResult> Find(Workbook workbook, string searchText, FindOptions options)
		{
			// A null options object falls back to defaults, but null search text is an error.
			// Empty text matches nothing and returns an empty list without walking the workbook.
			if (searchText == null)
			{
				throw new ArgumentNullException("searchText");
			}
			if (options == null)
			{
				options = new FindOptions();
			}
			if (searchText.Length == 0)
			{
				return new List<FindResult>();
			}

			FindVisitor visitor = new FindVisitor(workbook, searchText, options, null);
			ContentNavigator.Walk(workbook, options.Scope, visitor);

			return visitor.Results;
		}

		/// <summary>
		/// Finds text in the workbook and replaces each match using the specified replacement.
		/// </summary>
		/// <param name="workbook">Workbook to search in.</param>
		/// <param name="searchText">Text, expression or wildcard pattern to search for.</param>
		/// <param name="options">Search options (scope, match case, etc.).</param>
		/// <param name="replacement">Delegate producing the replacement for each match, returns true when the match has been replaced.</param>
		/// <returns>The number of matches that have been replaced.</returns>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="searchText"/> is null.</exception>
		private static int Replace(Workbook workbook, string searchText, FindOptions options, FindReplacement replacement)
		{
			if (searchText == null)
			{
				throw new ArgumentNullException("searchText");
			}
			if (options == null)
			{
				options = new FindOptions();
			}
			if (searchText.Length == 0)
			{
				return 0;
			}

			// Passing a replacement delegate switches the visitor from collecting results to
			// replacing matches.
			FindVisitor visitor = new FindVisitor(workbook, searchText, options, replacement);
			ContentNavigator.Walk(workbook, options.Scope, visitor);

			return visitor.ReplaceCount;
		}

		/// <summary>
		/// Finds elements of a given type within the specified scope.
		/// </summary>
		/// <typeparam name="T">Type of elements to search for.</typeparam>
		/// <param name="workbook">Workbook to search in.</param>
		/// <param name="scope">Scope of the search.</param>
		/// <param name="match">Optional predicate. When null all discovered elements of the requested type are returned.</param>
		/// <returns>The discovered elements (may be empty).</returns>
		internal static IList<T> FindElements<T>(Workbook workbook, SearchScope scope, Predicate<T> match) where T : class
		{
			ElementVisitor<T> visitor = new ElementVisitor<T>(match);
			ContentNavigator.Walk(workbook, scope, visitor);

			return visitor.Results;
		}

		/// <summary>
		/// Replaces multiple strings with multiple strings in the workbook.
		/// </summary>
		/// <param name="workbook">Workbook in which to perform the replacement.</param>
		/// <param name="oldText">List of strings to be replaced.</param>
		/// <param name="newText">List of the replacement strings.</param>
		/// <param name="options">Find and replace options (scope, match case, wildcards, etc.).</param>
		/// <returns>The number of replaced strings.</returns>
		internal static int Replace(Workbook workbook, IList<string> oldText, IList<string> newText, FindOptions options)
		{
			if (oldText == null)
			{
				throw new ArgumentNullException("oldText");
			}
			if (newText == null)
			{
				throw new ArgumentNullException("newText");
			}
			if (oldText.Count != newText.Count)
			{
				throw new ArgumentException("Lengths of oldText and newText are different.");
			}

			int count = 0;
			for (int i = 0; i < oldText.Count; i++)
			{
				// Pairs with empty or null old text, or with identical old and new text, are
				// skipped and count nothing. The latter avoids replacing text with itself.
				if (oldText[i] != null && oldText[i].Length > 0 && oldText[i] != newText[i])
				{
					// Copied into a local so each delegate closes over its own pair's text and not
					// the shared loop index.
					string currentNewText = newText[i];
					count += Replace(workbook, oldText[i], options, delegate(FindResult result)
					{
						return result.Replace(currentNewText);
					});
				}
			}

			return count;
		}

		/// <summary>
		/// Replaces a string with run array in the workbook.
		/// </summary>
		/// <param name="workbook">Workbook in which to perform the replacement.</param>
		/// <param name="oldText">String to be replaced.</param>
		/// <param name="runs">Array of runs (style and text).</param>
		/// <param name="options">Find and replace options (scope, match case, wildcards, etc.).</param>
		/// <returns>The number of replaced strings.</returns>
		internal static int Replace(Workbook workbook, string oldText, IList<Run> runs, FindOptions options)
		{
			if (runs == null)
			{
				throw new ArgumentNullException("runs");
			}

			return Replace(workbook, oldText, options, delegate(FindResult result)
			{
				return result.Replace(runs);
			});
		}

		/// <summary>
		/// Replaces the matched text of a result with new text.
		/// </summary>
		/// <param name="result">Result describing the match.</param>
		/// <param name="newText">Replacement text (may be empty for deletion).</param>
		/// <returns>True if the replacement has been performed.</returns>
		internal static bool ReplaceText(FindResult result, string newText)
		{
			// Null new text is treated as deletion.
			if (newText == null)
			{
				newText = "";
			}

			IList<TextNode> nodes = GetNodes(result);
			if (nodes.Count == 0)
			{
				return false;
			}

			TextNode first = nodes[0];
			TextNode last = nodes[nodes.Count - 1];

			// Only the part of the first node before the match and the part of the last node after
			// it survive. Example: one node "Hello world" at 0, match Start 6 Length 5 gives
			// prefix "Hello " and an empty suffix.
			string prefix = GetPrefix(first, result.Start);
			string suffix = GetSuffix(last, result.Start + result.Length - 1);

			if (nodes.Count == 1)
			{
				first.Value = prefix + newText + suffix;
				return true;
			}

			// With several nodes the new text goes into the first node only. Middle nodes are
			// emptied, not removed, so node indexes and containers stay intact.
			last.Value = suffix;
			for (int i = nodes.Count - 2; i >= 1; i--)
			{
				nodes[i].Value = "";
			}
			first.Value = prefix + newText;

			return true;
		}

		/// <summary>
		/// Replaces the matched text of a result with an array of runs.
		/// </summary>
		/// <param name="result">Result describing the match.</param>
		/// <param name="runs">Replacement runs.</param>
		/// <param name="options">Find options (used for formatting preservation).</param>
		/// <returns>True if the replacement has been performed.</returns>
		internal static bool ReplaceWithRuns(FindResult result, IList<Run> runs, FindOptions options)
		{
			if (runs == null)
			{
				throw new ArgumentNullException("runs");
			}

			IList<TextNode> nodes = GetNodes(result);
			if (nodes.Count == 0)
			{
				return false;
			}

			TextNode first = nodes[0];
			TextNode last = nodes[nodes.Count - 1];

			string prefix = GetPrefix(first, result.Start);
			string suffix = GetSuffix(last, result.Start + result.Length - 1);

			IList<Run> insert = new List<Run>();
			for (int i = 0; i < runs.Count; i++)
			{
				if (runs[i] != null)
				{
					Run ins = runs[i].Clone();
					// Inherits formatting only when the clone has empty properties and the first
					// node is a run; a cell node gives nothing to inherit.
					if (options != null && options.PreserveFormatting)
					{
						InheritRunProperties(ins, first as RunTextNode);
					}
					insert.Add(ins);
				}
			}

			// A plain cell value has no runs to insert beside, so the cell is converted to an
			// inline rich string.
			CellTextNode cellNode = first as CellTextNode;
			if (cellNode != null)
			{
				return ReplaceCellTextWithRuns(cellNode, prefix, insert, suffix);
			}

			RunTextNode runNode = first as RunTextNode;
			if (runNode == null || runNode.Container == null)
			{
				return false;
			}

			IList container = runNode.Container;
			int index = runNode.GetCurrentIndex();
			if (index < 0)
			{
				return false;
			}

			if (nodes.Count == 1)
			{
				// In a single run, the text after the match would be lost once the first node is
				// cut to its prefix. It is kept in a clone of that run, added after the inserted
				// runs, so it keeps the original formatting.
				if (suffix.Length > 0)
				{
					Run tail = runNode.Run.Clone();
					tail.Text = new Text(suffix, true);
					insert.Add(tail);
				}
			}
			else
			{
				last.Value = suffix;
				for (int i = nodes.Count - 2; i >= 1; i--)
				{
					nodes[i].Value = "";
				}
			}

			// The first run keeps only the prefix, and the new runs go right after it; pos is
			// capped at Count so Insert never throws at the end.
			first.Value = prefix;
			for (int i = 0; i < insert.Count; i++)
			{
				int pos = index + 1 + i;
				if (pos > container.Count)
				{
					pos = container.Count;
				}
				container.Insert(pos, insert[i]);
			}

			return true;
		}

		/// <summary>
		/// Builds prefix run, inserted runs and suffix run in order. The cell's plain value is
		/// cleared and its type set to inline string so the rich text is what gets written.
		/// </summary>
		private static bool ReplaceCellTextWithRuns(CellTextNode node, string prefix, IList<Run> insert, string suffix)
		{
			Cell cell = node.Cell;
			RichTextInline inline = new RichTextInline();

			if (prefix.Length > 0)
			{
				Run tail = new Run();
				tail.Text = new Text(prefix, true);
				inline.Runs.Add(tail);
			}

			for (int i = 0; i < insert.Count; i++)
			{
				inline.Runs.Add(insert[i]);
			}

			if (suffix.Length > 0)
			{
				Run tail = new Run();
				tail.Text = new Text(suffix, true);
				inline.Runs.Add(tail);
			}

			cell.Value = null;
			cell.RichTextInline = inline;
			cell.Type = CellType.InlineString;

			return true;
		}

		/// <summary>
		/// Removes an element (sheet, row, cell, comment or run) from the workbook.
		/// </summary>
		/// <param name="workbook">Workbook containing the element.</param>
		/// <param name="element">Element to remove.</param>
		/// <returns>True if the element has been removed.</returns>
		internal static bool Remove(Workbook workbook, object element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// Sheets are removed from the workbook list; other element types are searched sheet by
			// sheet, and only worksheets are searched.
			if (element is Sheet)
			{
				return RemoveFrom((IList)workbook.Sheets, element);
			}

			// Stops at the first identity match, so an element shared by two containers is removed
			// only from the first one found.
			for (int i = 0; i < workbook.Sheets.Count; i++)
			{
				Worksheet worksheet = workbook.Sheets[i] as Worksheet;
				if (worksheet == null)
				{
					continue;
				}

				if (element is Row && RemoveFrom((IList)worksheet.Rows, element))
				{
					return true;
				}

				if (worksheet.Rows != null)
				{
					for (int rowIndex = 0; rowIndex < worksheet.Rows.Count; rowIndex++)
					{
						Row row = worksheet.Rows[rowIndex];
						if (row == null || row.Cells == null)
						{
							continue;
						}

						if (element is Cell && RemoveFrom((IList)row.Cells, element))
						{
							return true;
						}

						if (element is Run)
						{
							for (int cellIndex = 0; cellIndex < row.Cells.Count; cellIndex++)
							{
								Cell cell = row.Cells[cellIndex];
								if (cell != null && cell.RichTextInline != null && RemoveFrom((IList)cell.RichTextInline.Runs, element))
								{
									return true;
								}
							}
						}
					}
				}

				if (worksheet.CommentSet != null && worksheet.CommentSet.Comments != null)
				{
					if (element is Independentsoft.Office.Spreadsheet.Comments.Comment && RemoveFrom((IList)worksheet.CommentSet.Comments, element))
					{
						return true;
					}

					if (element is Run)
					{
						for (int commentIndex = 0; commentIndex < worksheet.CommentSet.Comments.Count; commentIndex++)
						{
							Independentsoft.Office.Spreadsheet.Comments.Comment comment = worksheet.CommentSet.Comments[commentIndex];
							if (comment != null && RemoveFrom((IList)comment.Runs, element))
							{
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Compares by reference, not Equals, so only the exact instance is removed, and at most
		/// one occurrence.
		/// </summary>
		private static bool RemoveFrom(IList container, object element)
		{
			if (container == null)
			{
				return false;
			}

			for (int i = 0; i < container.Count; i++)
			{
				if (container[i] == element)
				{
					container.RemoveAt(i);
					return true;
				}
			}

			return false;
		}

		internal static IList<TextNode> GetNodes(FindResult result)
		{
			if (result == null || result.TextHost == null)
			{
				return new List<TextNode>();
			}

			return result.TextHost.GetNodes(result.Start, result.Length);
		}

		private static string GetPrefix(TextNode first, int start)
		{
			string text = first.Value;
			// The number of characters of the first node before the match start, clamped to the
			// node's text. Example: node Start 4, match start 7 gives 3 characters.
			int count = start - first.Start;
			if (count < 1)
			{
				return "";
			}

			if (count > text.Length)
			{
				count = text.Length;
			}

			return text.Substring(0, count);
		}

		private static string GetSuffix(TextNode last, int end)
		{
			string text = last.Value;
			// The end is the index of the last matched character, so the suffix begins one past
			// it. Example: node Start 10, end 12 gives suffix from index 3.
			int start = end - last.Start + 1;
			if (start < 0)
			{
				start = 0;
			}

			if (start >= text.Length)
			{
				return "";
			}

			return text.Substring(start);
		}

		/// <summary>
		/// Inherits run properties from a source run into an empty target run properties collection.
		/// </summary>
		/// <param name="target">Target run.</param>
		/// <param name="source">Source text node.</param>
		internal static void InheritRunProperties(Run target, RunTextNode source)
		{
			if (target == null || source == null || source.Run == null)
			{
				return;
			}

			// Existing formatting on the target is never overwritten; only a run with empty
			// properties takes the source's properties.
			if (!RunProperties.IsEmpty(target.Properties.ToString()))
			{
				return;
			}

			target.Properties = source.Run.Properties.Clone();
		}

		/// <summary>
		/// Internal visitor capturing all text matches of a search in a workbook.
		/// </summary>
		private class FindVisitor : ContentVisitor
		{
			private Workbook workbook;
			private string searchText;
			private FindOptions options;
			private FindReplacement replacement;
			private IList<FindResult> results = new List<FindResult>();
			private int replaceCount;

			/// <summary>
			/// Initializes a new visitor instance.
			/// </summary>
			/// <param name="workbook">Workbook to search in.</param>
			/// <param name="searchText">Search text, expression or wildcard pattern.</param>
			/// <param name="options">Search options.</param>
			/// <param name="replacement">Optional replacement delegate.</param>
			internal FindVisitor(Workbook workbook, string searchText, FindOptions options, FindReplacement replacement)
			{
				this.workbook = workbook;
				this.searchText = searchText;
				this.options = options;
				this.replacement = replacement;
			}

			/// <summary>
			/// Visits a text host collecting or replacing matches.
			/// </summary>
			/// <param name="host">Text host.</param>
			/// <returns>False to stop walking when MaxResults has been reached.</returns>
			internal override bool VisitText(TextHost host)
			{
				// Matches are found on the host's full text before anything in it is changed.
				IList<TextMatch> matches = TextMatcher.Match(host.Text, searchText, options);
				if (matches.Count == 0)
				{
					return true;
				}

				if (replacement == null)
				{
					for (int i = 0; i < matches.Count; i++)
					{
						results.Add(new FindResult(workbook, host, matches[i], options));
						if (options.MaxResults > 0 && results.Count >= options.MaxResults)
						{
							return false;
						}
					}
				}
				else
				{
					// Replacements run from the last match to the first so earlier match offsets
					// stay valid while later text changes length.
					for (int i = matches.Count - 1; i >= 0; i--)
					{
						FindResult result = new FindResult(workbook, host, matches[i], options);
						if (replacement(result))
						{
							replaceCount++;
							// The limit counts successful replacements only; a delegate that
							// returns false does not use up the limit.
							if (options.MaxResults > 0 && replaceCount >= options.MaxResults)
							{
								return false;
							}
						}
					}
				}

				return true;
			}

			/// <summary>
			/// Gets discovered results.
			/// </summary>
			internal IList<FindResult> Results
			{
				get
				{
					return results;
				}
			}

			/// <summary>
			/// Gets the number of replacements.
			/// </summary>
			internal int ReplaceCount
			{
				get
				{
					return replaceCount;
				}
			}
		}

		/// <summary>
		/// Internal visitor collecting all elements of a given type within a scope.
		/// </summary>
		private class ElementVisitor<T> : ContentVisitor where T : class
		{
			private Predicate<T> match;
			private IList<T> results = new List<T>();
			/// <summary>
			/// Reference identity keeps an element that is reached through two paths from being
			/// listed twice, even if its type overrides Equals.
			/// </summary>
			private HashSet<object> visited = new HashSet<object>(new ReferenceComparer());

			/// <summary>
			/// Initializes a new visitor instance.
			/// </summary>
			/// <param name="match">Optional predicate.</param>
			internal ElementVisitor(Predicate<T> match)
			{
				this.match = match;
			}

			/// <summary>
			/// Visits every discovered element collecting matching elements once.
			/// </summary>
			/// <param name="element">Element.</param>
			/// <returns>True.</returns>
			internal override bool Visit(object element)
			{
				T typed = element as T;
				if (typed == null)
				{
					return true;
				}

				if (match != null && !match(typed))
				{
					return true;
				}

				// The predicate runs before the duplicate check, so it may be called more than
				// once for the same element.
				if (!visited.Add(typed))
				{
					return true;
				}

				results.Add(typed);
				return true;
			}

			/// <summary>
			/// Gets collected elements.
			/// </summary>
			internal IList<T> Results
			{
				get
				{
					return results;
				}
			}
		}

		/// <summary>
		/// Reference comparer used by the element collector.
		/// </summary>
		private class ReferenceComparer : IEqualityComparer<object>
		{
			public new bool Equals(object first, object second)
			{
				return object.ReferenceEquals(first, second);
			}
			
			public int GetHashCode(object value)
			{
				// The runtime identity hash matches the reference equality above and ignores any
				// GetHashCode override.
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(value);
			}
		}
	}
}
