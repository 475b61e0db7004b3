using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// The RTF and Markdown writers' run, hyperlink, field and table steps that WordDocument.RtfExport/.RtfSections/.RtfTablesAndMarkdown call.
	/// </summary>
	public partial class WordDocument : OfficeDocument
	{
		/// <summary>
		/// A Markdown note: its number and its plain text.
		/// </summary>
		private class MarkdownNote
		{
			public int Number;
			public string Text;
		}

		/// <summary>
		/// Writes a table as RTF, one row at a time; the column widths come from the table grid (twips).
		/// </summary>
		private void WriteRtfTable(StringBuilder rtf, Table table)
		{
			if (table == null || table.Content == null)
				return;

			int[] columnWidths = null;

			if (table.Grid != null && table.Grid.Columns != null && table.Grid.Columns.Count > 0)
			{
				columnWidths = new int[table.Grid.Columns.Count];

				for (int i = 0; i < columnWidths.Length; i++)
				{
					Unit width = table.Grid.Columns[i].Width;
					columnWidths[i] = width != null ? (int)(width.ToEnglishMetricUnit() / 635) : 1440;
				}
			}

			foreach (IRowContent content in table.Content)
			{
				if (content is Row)
					AppendRtfTableRow(rtf, (Row)content, table, columnWidths);
			}
		}

		/// <summary>
		/// Writes a run as an RTF group: its character formatting, then text, tabs, breaks and pictures.
		/// </summary>
		private void WriteRtfRun(StringBuilder rtf, Run run)
		{
			if (run == null || run.Content == null)
				return;

			rtf.Append("{");

			if (!string.IsNullOrEmpty(run.AsciiFont))
				rtf.Append("\\f" + AddFont(run.AsciiFont));
			if (run.Bold == ExtendedBoolean.True)
				rtf.Append("\\b");
			if (run.Italic == ExtendedBoolean.True)
				rtf.Append("\\i");
			if (run.Underline != null && run.Underline.Pattern != UnderlinePattern.None)
				rtf.Append("\\ul");
			if (run.FontSize > 0)
				rtf.Append("\\fs" + run.FontSize);
			if (run.Color != null && run.Color.Color != null && run.Color.Color != "auto" && run.Color.Color.Length == 6)
			{
				int colorIndex = GetColorIndex(run.Color.Color);

				if (colorIndex > 0)
					rtf.Append("\\cf" + colorIndex);
			}

			rtf.Append(" ");

			foreach (IRunContent content in run.Content)
			{
				if (content is Text)
					rtf.Append(EscapeRtf(((Text)content).Value));
				else if (content is Tab)
					rtf.Append("\\tab ");
				else if (content is Break)
					rtf.Append("\\line ");
				else if (content is DrawingObject)
					AppendRtfPicture(rtf, (DrawingObject)content);
			}

			rtf.Append("}");
		}

		/// <summary>
		/// Writes a hyperlink as an RTF HYPERLINK field whose result is the link's runs.
		/// </summary>
		private void WriteRtfHyperlink(StringBuilder rtf, Hyperlink hyperlink)
		{
			string target = !string.IsNullOrEmpty(hyperlink.Target) ? hyperlink.Target : hyperlink.Anchor;

			rtf.Append("{\\field{\\*\\fldinst HYPERLINK \"" + EscapeRtf(target) + "\"}{\\fldrslt ");
			WriteRtfRuns(rtf, hyperlink.Content);
			rtf.Append("}}");
		}

		/// <summary>
		/// Writes a simple field as an RTF field: its codes, then its current result runs.
		/// </summary>
		private void WriteRtfField(StringBuilder rtf, SimpleField field)
		{
			rtf.Append("{\\field{\\*\\fldinst " + EscapeRtf(field.Codes) + "}{\\fldrslt ");
			WriteRtfRuns(rtf, field.Content);
			rtf.Append("}}");
		}

		private void WriteRtfRuns(StringBuilder rtf, IList<IParagraphContent> content)
		{
			if (content == null)
				return;

			foreach (IParagraphContent item in content)
			{
				if (item is Run)
					WriteRtfRun(rtf, (Run)item);
			}
		}

		/// <summary>
		/// Writes a run as Markdown: bold and italic marks around its text. Footnote and comment references
		/// become [^n] marks and their text is added to the note lists.
		/// </summary>
		private void WriteMarkdownRun(StringBuilder content, Run run, List<MarkdownNote> footnotes, List<MarkdownNote> comments, ref int footnoteNumber, ref int commentNumber)
		{
			if (run == null || run.Content == null)
				return;

			StringBuilder text = new StringBuilder();

			foreach (IRunContent item in run.Content)
			{
				if (item is Text)
				{
					text.Append(((Text)item).Value);
				}
				else if (item is Tab)
				{
					text.Append("\t");
				}
				else if (item is Break)
				{
					text.Append("  \n");
				}
				else if (item is FootnoteReference)
				{
					long id = ((FootnoteReference)item).ID;
					MarkdownNote note = new MarkdownNote();
					note.Number = ++footnoteNumber;

					foreach (Footnote footnote in Footnotes)
					{
						if (footnote.ID == id)
							note.Text = GetMarkdownNoteText(footnote.Content);
					}

					footnotes.Add(note);
					text.Append("[^" + note.Number + "]");
				}
				else if (item is CommentReference)
				{
					long id = ((CommentReference)item).ID;
					MarkdownNote note = new MarkdownNote();
					note.Number = ++commentNumber;

					foreach (Comment comment in Comments)
					{
						if (comment.ID == id)
							note.Text = GetMarkdownNoteText(comment.Content);
					}

					comments.Add(note);
					text.Append("[^c" + note.Number + "]");
				}
			}

			if (text.Length == 0)
				return;

			string mark = "";

			if (run.Bold == ExtendedBoolean.True)
				mark += "**";
			if (run.Italic == ExtendedBoolean.True)
				mark += "*";

			string value = text.ToString();

			// The marks go around the trimmed text: Markdown ignores "** bold**".
			if (mark.Length > 0 && value.Trim().Length > 0)
			{
				string trimmed = value.Trim();
				int start = value.IndexOf(trimmed);
				char[] reversed = mark.ToCharArray();
				System.Array.Reverse(reversed);
				value = value.Substring(0, start) + mark + trimmed + new string(reversed) + value.Substring(start + trimmed.Length);
			}

			content.Append(value);
		}

		private string GetMarkdownNoteText(IList<IBlockElement> content)
		{
			StringBuilder text = new StringBuilder();

			if (content != null)
			{
				foreach (IBlockElement element in content)
				{
					if (element is Paragraph)
					{
						if (text.Length > 0)
							text.Append(" ");
						text.Append(GetMarkdownText(((Paragraph)element).GetContentElements()));
					}
				}
			}

			return text.ToString().Trim();
		}

		private static string GetMarkdownText(IList<IContentElement> elements)
		{
			StringBuilder text = new StringBuilder();

			foreach (IContentElement element in elements)
			{
				if (element is Text)
					text.Append(((Text)element).Value);
				else if (element is Tab)
					text.Append("\t");
			}

			return text.ToString();
		}

		/// <summary>
		/// Writes a hyperlink as [text](target), or [text](#anchor) for a link inside the document.
		/// </summary>
		private void WriteMarkdownHyperlink(StringBuilder content, Hyperlink hyperlink)
		{
			StringBuilder text = new StringBuilder();

			if (hyperlink.Content != null)
			{
				foreach (IParagraphContent item in hyperlink.Content)
				{
					if (item is Run)
						text.Append(GetMarkdownText(((Run)item).GetContentElements()));
				}
			}

			string target = !string.IsNullOrEmpty(hyperlink.Target) ? hyperlink.Target : "#" + hyperlink.Anchor;

			content.Append("[" + text + "](" + target + ")");
		}

		/// <summary>
		/// Writes a table as a Markdown pipe table; the first row is the header row.
		/// </summary>
		private void WriteMarkdownTable(StringBuilder builder, Table table)
		{
			if (table == null || table.Content == null)
				return;

			bool first = true;

			foreach (IRowContent content in table.Content)
			{
				Row row = content as Row;

				if (row == null || row.Content == null)
					continue;

				int cellCount = 0;
				builder.Append("|");

				foreach (ICellContent cellContent in row.Content)
				{
					Cell cell = cellContent as Cell;

					if (cell == null)
						continue;

					StringBuilder text = new StringBuilder();

					if (cell.Content != null)
					{
						foreach (IBlockElement element in cell.Content)
						{
							if (element is Paragraph)
							{
								if (text.Length > 0)
									text.Append("<br>");
								text.Append(GetMarkdownText(((Paragraph)element).GetContentElements()).Replace("|", "\\|"));
							}
						}
					}

					builder.Append(" " + text + " |");
					cellCount++;
				}

				builder.AppendLine();

				if (first)
				{
					builder.Append("|");

					for (int i = 0; i < cellCount; i++)
						builder.Append(" --- |");

					builder.AppendLine();
					first = false;
				}
			}

			builder.AppendLine();
		}

		/// <summary>
		/// A paragraph in a quote style is written as a Markdown block quote.
		/// </summary>
		private bool IsQuoteStyle(string styleName)
		{
			return styleName != null && styleName.Replace(" ", "").ToLowerInvariant().EndsWith("quote");
		}
	}
}
