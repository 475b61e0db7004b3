using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents a single match of a find operation.
	/// </summary>
	public class FindResult
	{
		private Workbook workbook;
		private TextHost host;
		private TextMatch match;
		private FindOptions options;
		private int start;
		private int length;
		private string text;

		/// <summary>
		/// Initializes a new instance of the FindResult object.
		/// </summary>
		/// <param name="workbook">Workbook the result belongs to.</param>
		/// <param name="host">Text host containing the match.</param>
		/// <param name="match">Match with the position, length and captures.</param>
		/// <param name="options">The options used for the find operation.</param>
		internal FindResult(Workbook workbook, TextHost host, TextMatch match, FindOptions options)
		{
			this.workbook = workbook;
			this.host = host;
			this.match = match;
			this.options = options;
			// Position, length and text are copied at creation and are not updated when the host
			// text later changes, so a result can go stale after another replacement in the same
			// host.
			this.start = match.Start;
			this.length = match.Length;
			this.text = match.Value;
		}

		/// <summary>
		/// Replaces the matched text using the specified new text.
		/// </summary>
		/// <param name="newText">New text.</param>
		/// <returns>True if the element has been changed.</returns>
		public bool Replace(string newText)
		{
			// The match turns the new text into its final form using the options, possibly
			// expanding group references, before the text is spliced in.
			return FindReplaceEngine.ReplaceText(this, match.GetReplacement(newText, options));
		}

		/// <summary>
		/// Replaces the matched text with a run.
		/// </summary>
		/// <param name="run">Replacement run.</param>
		/// <returns>True if the element has been changed.</returns>
		public bool Replace(Run run)
		{
			IList<Run> runs = new List<Run>();
			runs.Add(run);
			return FindReplaceEngine.ReplaceWithRuns(this, runs, options);
		}

		/// <summary>
		/// Replaces the matched text with an array of runs.
		/// </summary>
		/// <param name="runs">Replacement runs (style and text).</param>
		/// <returns>True if the element has been changed.</returns>
		public bool Replace(IList<Run> runs)
		{
			return FindReplaceEngine.ReplaceWithRuns(this, runs, options);
		}

		/// <summary>
		/// Deletes the matched text.
		/// </summary>
		/// <returns>True if the element has been changed.</returns>
		public bool Delete()
		{
			// Deletion goes straight to the engine, bypassing the match's replacement logic.
			return FindReplaceEngine.ReplaceText(this, "");
		}

		public override string ToString()
		{
			return text;
		}

		/// <summary>
		/// Gets the element the match belongs to.
		/// </summary>
		public object Element
		{
			get
			{
				// Nodes are looked up again on each access from the stored start and length.
				IList<TextNode> nodes = FindReplaceEngine.GetNodes(this);
				return nodes.Count > 0 ? nodes[0].Element : null;
			}
		}

		/// <summary>
		/// Gets the matched text.
		/// </summary>
		public string Text
		{
			get
			{
				return text;
			}
		}

		/// <summary>
		/// Gets the whole text of the host containing the match.
		/// </summary>
		public string HostText
		{
			get
			{
				return host.Text;
			}
		}

		/// <summary>
		/// Gets the sheet the match belongs to.
		/// </summary>
		public Sheet Sheet
		{
			get
			{
				return host.Sheet;
			}
		}

		/// <summary>
		/// Gets the worksheet the match belongs to.
		/// </summary>
		public Worksheet Worksheet
		{
			get
			{
				return host.Worksheet;
			}
		}

		/// <summary>
		/// Gets the cell the match belongs to.
		/// </summary>
		public Cell Cell
		{
			get
			{
				return host.Cell;
			}
		}

		/// <summary>
		/// Gets the comment the match belongs to.
		/// </summary>
		public Independentsoft.Office.Spreadsheet.Comments.Comment Comment
		{
			get
			{
				return host.Comment;
			}
		}

		/// <summary>
		/// Gets the run the match belongs to.
		/// </summary>
		public Run Run
		{
			get
			{
				IList<Run> runs = Runs;
				return runs.Count > 0 ? runs[0] : null;
			}
		}

		/// <summary>
		/// Gets the runs the match belongs to.
		/// </summary>
		public IList<Run> Runs
		{
			get
			{
				// Runs are listed in node order with duplicates removed by reference, since a
				// match can hit several text nodes of one run.
				IList<Run> runs = new List<Run>();
				IList<TextNode> nodes = FindReplaceEngine.GetNodes(this);
				for (int i = 0; i < nodes.Count; i++)
				{
					RunTextNode node = nodes[i] as RunTextNode;
					if (node != null && node.Run != null)
					{
						bool exists = false;
						for (int j = 0; j < runs.Count; j++)
						{
							if (object.ReferenceEquals(runs[j], node.Run))
							{
								exists = true;
								break;
							}
						}
						if (!exists)
						{
							runs.Add(node.Run);
						}
					}
				}

				return runs;
			}
		}

		/// <summary>
		/// Gets the character position of the match in the host text.
		/// </summary>
		public int Start
		{
			get
			{
				return start;
			}
		}

		/// <summary>
		/// Gets the length of the match in characters.
		/// </summary>
		public int Length
		{
			get
			{
				return length;
			}
		}

		/// <summary>
		/// Gets the story kind of the host.
		/// </summary>
		public ContentStory Story
		{
			get
			{
				return host.Story;
			}
		}

		/// <summary>
		/// Gets the workbook the match belongs to.
		/// </summary>
		internal Workbook Workbook
		{
			get
			{
				return workbook;
			}
		}

		/// <summary>
		/// Gets the text host.
		/// </summary>
		internal TextHost TextHost
		{
			get
			{
				return host;
			}
		}

		/// <summary>
		/// Gets the match with the per-group captures.
		/// </summary>
		internal TextMatch Match
		{
			get
			{
				return match;
			}
		}
	}
}
