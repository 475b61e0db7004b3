/*
 * Converts the document model into RTF table rows, inline RTF pictures and escaped RTF text, and
 * separately into Markdown text that is written to a file or stream. ToMarkdown walks the body's
 * paragraphs and tables in order, and AppendMarkdownParagraph fills shared footnote and comment
 * lists while ref counters number them across the whole document. After the body, ToMarkdown
 * appends those lists as trailing sections. On the RTF side, AppendRtfTableRow emits the row and
 * cell definitions first and the cell contents after them, calling AppendRtfCellBorders per cell
 * and recursing through WriteRtfTable for nested tables.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
	/// <summary>
	/// A Word document.
	/// </summary>
	public partial class WordDocument : OfficeDocument
	{
		/// <summary>
		/// Writes one table row in two passes over the same cell list: first every cell's
		/// formatting and right-edge position, then every cell's content, so the definitions come
		/// before the cell text. Table-level settings are repeated on each row. A null row or null
		/// row content writes nothing.
		/// </summary>
		private void AppendRtfTableRow(StringBuilder builder,
			Independentsoft.Office.Word.Tables.Row row,
			Independentsoft.Office.Word.Tables.Table table,
			int[] columnWidths)
		{
			if (row == null)
				return;

			if (row.Content == null)
				return;

			builder.Append("\\trowd ");

			if (table.Alignment == HorizontalAlignmentType.Center)
				builder.Append("\\qc ");
			else if (table.Alignment == HorizontalAlignmentType.Right)
				builder.Append("\\qr ");

			// Throughout this method int.MinValue is treated as "not set", so such values and
			// non-positive indents add nothing.
			if (table.Indent != null && table.Indent.Value != int.MinValue && table.Indent.Value > 0)
				builder.Append("\\l" + table.Indent.Value);

			if (row.Header == ExtendedBoolean.True)
				builder.Append("\\rttr1 ");

			if (row.Height != null && row.Height.Value > 0)
			{
				if (row.Height.HeightRule == HeightRule.Exact)
					builder.Append("\\rch" + row.Height.Value);
				else
					builder.Append("\\rh" + row.Height.Value);
			}

			if (row.CantSplit == ExtendedBoolean.True)
				builder.Append("\\kwr ");

			if (row.CellSpacing != null && row.CellSpacing.Value != int.MinValue && row.CellSpacing.Value > 0)
			{
				builder.Append("\\trleft" + row.CellSpacing.Value + 
					"\\trgap" + row.CellSpacing.Value + 
					"\\trpaddl" + row.CellSpacing.Value + 
					"\\trpaddr" + row.CellSpacing.Value);
			}

			if (table.CellLeftMargin != null && table.CellLeftMargin.Value != int.MinValue)
				builder.Append("\\clpadl" + table.CellLeftMargin.Value + " ");

			if (table.CellRightMargin != null && table.CellRightMargin.Value != int.MinValue)
				builder.Append("\\clpadr" + table.CellRightMargin.Value + " ");

			if (table.CellTopMargin != null && table.CellTopMargin.Value != int.MinValue)
				builder.Append("\\clpadt" + table.CellTopMargin.Value + " ");

			if (table.CellBottomMargin != null && table.CellBottomMargin.Value != int.MinValue)
				builder.Append("\\clpadb" + table.CellBottomMargin.Value + " ");

			// position accumulates cell widths, so each cell's right edge is absolute; columnIndex
			// tracks which grid column the next cell starts at, advancing by each cell's span.
			int position = 0;
			int columnIndex = 0;
			List<Independentsoft.Office.Word.Tables.Cell> cells = new List<Independentsoft.Office.Word.Tables.Cell>();

			// Only Cell items are kept; any other row content is skipped, and both passes use this
			// filtered list.
			foreach (Independentsoft.Office.Word.Tables.ICellContent content in row.Content)
			{
				if (content is Independentsoft.Office.Word.Tables.Cell)
					cells.Add(content as Independentsoft.Office.Word.Tables.Cell);
			}

			for (int i = 0; i < cells.Count; i++)
			{
				Independentsoft.Office.Word.Tables.Cell cell = cells[i];

				if (cell.VerticallyMergedCell != null)
				{
					if (cell.VerticallyMergedCell.Type == Independentsoft.Office.Word.Tables.MergeCellType.Restart)
						builder.Append("\\clvmgf ");
					else if (cell.VerticallyMergedCell.Type == Independentsoft.Office.Word.Tables.MergeCellType.Continue)
						builder.Append("\\clvmrg ");
				}

				if (cell.HorizontallyMergedCell != null)
				{
					if (cell.HorizontallyMergedCell.Type == Independentsoft.Office.Word.Tables.MergeCellType.Restart)
						builder.Append("\\clmgf ");
					else if (cell.HorizontallyMergedCell.Type == Independentsoft.Office.Word.Tables.MergeCellType.Continue)
						builder.Append("\\clmrg ");
				}

				if (cell.VerticalAlignment == VerticalAlignmentType.Center)
					builder.Append("\\clvertalc ");
				else if (cell.VerticalAlignment == VerticalAlignmentType.Bottom)
					builder.Append("\\clvertalb ");
				else
					builder.Append("\\clvertalt ");

				if (cell.TextDirection == TextDirection.TopBottomRightLeft ||
					cell.TextDirection == TextDirection.TopBottomRightLeftRotated)
				{
					builder.Append("\\cltxtbrl ");
				}
				else if (cell.TextDirection == TextDirection.LeftRightTopBottom)
					builder.Append("\\cltxlrtb ");
				else if (cell.TextDirection == TextDirection.TopBottomLeftRightRotated)
					builder.Append("\\cltxtbrlv ");

				if (cell.NoWrap == ExtendedBoolean.True)
					builder.Append("\\clNoWrap ");

				// Only a six-character colour other than "auto" is looked up, and a colour index
				// of zero or less adds no cell pattern.
				if (cell.Shading != null && cell.Shading.BackgroundColor != null &&
					cell.Shading.BackgroundColor != "auto" && cell.Shading.BackgroundColor.Length == 6)
				{
					int colorIndex = GetColorIndex(cell.Shading.BackgroundColor);

					if (colorIndex > 0)
					{
						builder.Append("\\clcbpat" + colorIndex.ToString());
					}
				}

				AppendRtfCellBorders(builder, cell);

				if (cell.LeftMarginException != null && cell.LeftMarginException.Value != int.MinValue)
					builder.Append(@"\clpadfl" + cell.LeftMarginException.Value + " ");

				if (cell.RightMarginException != null && cell.RightMarginException.Value != int.MinValue)
					builder.Append(@"\clpadfr" + cell.RightMarginException.Value + " ");

				if (cell.TopMarginException != null && cell.TopMarginException.Value != int.MinValue)
					builder.Append(@"\clpadft" + cell.TopMarginException.Value + " ");

				if (cell.BottomMarginException != null && cell.BottomMarginException.Value != int.MinValue)
					builder.Append(@"\clpadfb" + cell.BottomMarginException.Value + " ");

				// Width is chosen in order: an explicit point width, else the sum of the grid
				// columns the cell spans, else 1440. For example, with GridSpan 2, columnIndex 0
				// and columnWidths {1000, 1500, 2000}, width is 2500 and columnIndex becomes 2.
				// Spans running past the end of columnWidths add only the existing columns, so a
				// cell can get width 0 and share the previous edge.
				int width = 0;
				int span = cell.GridSpan > 1 ? cell.GridSpan : 1;

				if (cell.Width != null && cell.Width.Value != int.MinValue && cell.Width.Type == Independentsoft.Office.Word.Tables.TableWidthUnit.Point)
				{
					width = cell.Width.Value;
				}
				else if (columnWidths != null)
				{
					for (int k = 0; k < span && columnIndex + k < columnWidths.Length; k++)
					{
						width += columnWidths[columnIndex + k];
					}
				}
				else
				{
					width = 1440;
				}

				columnIndex += span;
				// Edges are cumulative: widths 2000 then 3000 give \cellx2000 then \cellx5000.
				position += width;
				builder.Append("\\cellx" + position.ToString());
			}

			builder.AppendLine();

			for (int i = 0; i < cells.Count; i++)
			{
				Independentsoft.Office.Word.Tables.Cell cell = cells[i];

				// Each paragraph is told whether it is the cell's last item; nested tables recurse
				// through WriteRtfTable. A cell with null content gets only a bare cell
				// terminator.
				if (cell.Content != null)
				{
					builder.Append("{");

					for (int j = 0; j < cell.Content.Count; j++)
					{
						if (cell.Content[j] is Paragraph)
						{
							WriteRtfParagraph(builder, cell.Content[j] as Paragraph, j == cell.Content.Count - 1, true);
						}
						else if (cell.Content[j] is Independentsoft.Office.Word.Tables.Table)
						{
							WriteRtfTable(builder, cell.Content[j] as Independentsoft.Office.Word.Tables.Table);
						}
					}

					builder.Append(jv.vtr(4952));
				}
				else
				{
					builder.Append("\\cell ");
				}
			}

			builder.AppendLine("\\row ");
		}

		/// <summary>
		/// Sides are written top, bottom, left, right, and a side is skipped when it is null or its
		/// style is Nil or None; WriteRtfBorder supplies the rest of each border.
		/// </summary>
		private void AppendRtfCellBorders(StringBuilder builder, Independentsoft.Office.Word.Tables.Cell cell)
		{
			if (cell.TopBorder != null && cell.TopBorder.Style != StandardBorderStyle.Nil && 
				cell.TopBorder.Style != StandardBorderStyle.None)
			{
				builder.Append("\\clbrdrt");
				WriteRtfBorder(builder, cell.TopBorder);
			}

			if (cell.BottomBorder != null && cell.BottomBorder.Style != StandardBorderStyle.Nil && 
				cell.BottomBorder.Style != StandardBorderStyle.None)
			{
				builder.Append("\\clbrdrb");
				WriteRtfBorder(builder, cell.BottomBorder);
			}

			if (cell.LeftBorder != null && cell.LeftBorder.Style != StandardBorderStyle.Nil && 
				cell.LeftBorder.Style != StandardBorderStyle.None)
			{
				builder.Append("\\clbrdrl");
				WriteRtfBorder(builder, cell.LeftBorder);
			}

			if (cell.RightBorder != null && cell.RightBorder.Style != StandardBorderStyle.Nil && 
				cell.RightBorder.Style != StandardBorderStyle.None)
			{
				builder.Append("\\clbrdrr");
				WriteRtfBorder(builder, cell.RightBorder);
			}
		}

		/// <summary>
		/// Takes image bytes and MIME type from the inline object, or from the anchor when there is
		/// no inline object, and writes them as hex inside a picture group. Sizes are converted
		/// from EMU to twips by dividing by 635, so 914400 EMU (one inch) becomes 1440.
		/// </summary>
		private void AppendRtfPicture(StringBuilder builder, DrawingObject drawing)
		{
			if (drawing == null)
				return;

			byte[] data = null;
			string contentType = null;
			int width = 0;
			int height = 0;

			if (drawing.Inline != null)
			{
				if (drawing.Inline.GraphicObject != null)
				{
					System.Tuple<byte[], string> image = GetPictureStreamAndMime(drawing.Inline.GraphicObject);

					if (image != null)
					{
						data = image.Item1;
						contentType = image.Item2;
					}
				}

				if (drawing.Inline.Size != null)
				{
					if (drawing.Inline.Size.Width != null)
						width = (int)(drawing.Inline.Size.Width.ToEnglishMetricUnit() / 635);

					if (drawing.Inline.Size.Height != null)
						height = (int)(drawing.Inline.Size.Height.ToEnglishMetricUnit() / 635);
				}
			}
			else if (drawing.Anchor != null)
			{
				if (drawing.Anchor.GraphicObject != null)
				{
					System.Tuple<byte[], string> image = GetPictureStreamAndMime(drawing.Anchor.GraphicObject);

					if (image != null)
					{
						data = image.Item1;
						contentType = image.Item2;
					}
				}

				if (drawing.Anchor.Size != null)
				{
					if (drawing.Anchor.Size.Width != null)
						width = (int)(drawing.Anchor.Size.Width.ToEnglishMetricUnit() / 635);

					if (drawing.Anchor.Size.Height != null)
						height = (int)(drawing.Anchor.Size.Height.ToEnglishMetricUnit() / 635);
				}
			}

			// Nothing is written when no image bytes were found, even if a size was read.
			if (data == null || data.Length == 0)
				return;

			builder.Append("{\\pict");

			// The comparison is case-insensitive through ToLower; any other or missing type,
			// including null, is labelled as JPEG.
			if (contentType?.ToLower() == "image/png")
			{
				builder.Append("\\pngblip");
			}
			else
			{
				builder.Append("\\jpegblip");
			}

			if (width > 0)
				builder.Append("\\picwgoal" + width.ToString());

			if (height > 0)
				builder.Append("\\pichgoal" + height.ToString());

			builder.Append("\n");

			// Each byte becomes two lowercase hex digits, with a line break after every 64 bytes
			// (128 characters); a trailing partial line gets no break.
			for (int i = 0; i < data.Length; i++)
			{
				builder.Append(data[i].ToString("x2"));

				if ((i + 1) % 64 == 0)
				{
					builder.AppendLine();
				}
			}

			builder.Append("}");
		}

		private string EscapeRtf(string text)
		{
			if (string.IsNullOrEmpty(text))
				return "";

			StringBuilder result = new StringBuilder(text.Length * 2);

			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];

				if (c == '\\')
				{
					result.Append("\\\\");
				}
				else if (c == '{')
				{
					result.Append("\\{");
				}
				else if (c == '}')
				{
					result.Append("\\}");
				}
				else if (c > 127)
				{
					result.Append(@"\u" + (int)c + "?");
				}
				else
				{
					result.Append(c);
				}
			}

			return result.ToString();
		}
		
		/// <summary>
		/// Saves this document as Markdown with specified file path.
		/// </summary>
		/// <param name="file">File path.</param>
		public void SaveAsMarkdown(string @file)
		{
			SaveAsMarkdown(@file, false);
		}

		/// <summary>
		/// Saves this document as Markdown with specified file path. If file exists overwrites it when specified.
		/// </summary>
		/// <param name="file">File path.</param>
		/// <param name="overwrite">true if a existing file should be overwritten.</param>
		public void SaveAsMarkdown(string @file, bool overwrite)
		{
			// The existence check runs only when overwriting is not allowed; the exception message
			// is the decoded text followed by the path.
			if (overwrite == false)
			{
				if (File.Exists(file))
				{
					throw new IOException(jv.vtr(4292) + file);
				}
			}

			string markdown = ToMarkdown();

			// File.WriteAllText with Encoding.UTF8 writes a byte-order mark before the text.
			File.WriteAllText(@file, markdown, Encoding.UTF8);
		}

		/// <summary>
		/// Saves this document as Markdown to specified stream.
		/// </summary>
		/// <param name="stream">Stream.</param>
		public void SaveAsMarkdown(Stream stream)
		{
			// Unlike the file overload, Encoding.UTF8.GetBytes adds no byte-order mark, and there
			// is no existence check. The stream is written at its current position and left open.
			string markdown = ToMarkdown();
			byte[] buffer = Encoding.UTF8.GetBytes(markdown);

			stream.Write(buffer, 0, buffer.Length);
		}

		/// <summary>
		/// Converts this document to Markdown.
		/// </summary>
		public string ToMarkdown()
		{
			StringBuilder builder = new StringBuilder();
			// The counters start at zero and are passed by ref so numbering continues across
			// paragraphs.
			int footnoteNumber = 0;
			int commentNumber = 0;
			List<MarkdownNote> footnotes = new List<MarkdownNote>();
			List<MarkdownNote> comments = new List<MarkdownNote>();

			if (body != null && body.Content != null)
			{
				// Only paragraphs and tables are converted; other block elements in the body are
				// skipped.
				for (int i = 0; i < body.Content.Count; i++)
				{
					IBlockElement element = body.Content[i];

					if (element is Paragraph)
					{
						Paragraph paragraph = element as Paragraph;

						AppendMarkdownParagraph(builder, paragraph, footnotes, comments, ref footnoteNumber, ref commentNumber);
					}
					else if (element is Independentsoft.Office.Word.Tables.Table)
					{
						WriteMarkdownTable(builder, element as Independentsoft.Office.Word.Tables.Table);
					}
				}
			}

			// Each note is written as its decoded prefix, number, decoded separator and text. The
			// line from jv.vtr(4270) is also used before a page-break paragraph.
			if (footnotes.Count > 0)
			{
				builder.AppendLine();
				builder.AppendLine(jv.vtr(4270));
				builder.AppendLine();

				foreach (MarkdownNote footnote in footnotes)
				{
					builder.AppendLine(jv.vtr(4258) + footnote.Number + jv.vtr(4263) + footnote.Text);
				}
			}

			if (comments.Count > 0)
			{
				builder.AppendLine();

				// When there are no footnotes, the separator is written here so the comments
				// section still has one.
				if (footnotes.Count == 0)
				{
					builder.AppendLine(jv.vtr(4270));
					builder.AppendLine();
				}

				builder.AppendLine(jv.vtr(4283));
				builder.AppendLine();

				foreach (MarkdownNote comment in comments)
				{
					builder.AppendLine(jv.vtr(4279) + comment.Number + jv.vtr(4263) + comment.Text);
				}
			}

			return builder.ToString();
		}

		/// <summary>
		/// Writes one paragraph as Markdown: a heading, a list item, the styled form tested by IsQuoteStyle,
		/// or a plain paragraph. Footnotes and comments found in runs are added to the lists, and
		/// the ref counters number them across the whole document.
		/// </summary>
		private void AppendMarkdownParagraph(StringBuilder builder,
			Paragraph paragraph,
			List<MarkdownNote> footnotes,
			List<MarkdownNote> comments,
			ref int footnoteNumber,
			ref int commentNumber)
		{
			if (paragraph == null)
				return;

			int headingLevel = GetHeadingLevel(paragraph.StyleName);
			Independentsoft.Office.Word.Numbering.NumberingReference numberingReference = paragraph.NumberingReference;

			// A NumberingID above -1 marks a list item, and a negative level is clamped to 0.
			bool isListItem = numberingReference != null && paragraph.NumberingReference.NumberingID > -1;
			string listMarker = "";
			int listLevel = 0;

			if (isListItem)
			{
				int numberingId = paragraph.NumberingReference.NumberingID;
				int levelId = paragraph.NumberingReference.NumberingLevelID;

				if (levelId < 0)
					levelId = 0;

				listLevel = levelId;

				// The marker depends on whether the resolved numbering format for this list and
				// level is Bullet.
				if (ResolveNumberingFormat(numberingId, levelId) == NumberingFormat.Bullet)
				{
					listMarker = jv.vtr(4235);
				}
				else
				{
					listMarker = jv.vtr(4232);
				}
			}

			StringBuilder content = new StringBuilder();

			if (paragraph.Content != null)
			{
				// Runs and hyperlinks are converted directly, and only the Run items inside a
				// simple field are kept; other content kinds are dropped.
				foreach (IParagraphContent item in paragraph.Content)
				{
					if (item is Run)
					{
						WriteMarkdownRun(content, item as Run, footnotes, comments, ref footnoteNumber, ref commentNumber);
					}
					else if (item is Hyperlink)
					{
						WriteMarkdownHyperlink(content, item as Hyperlink);
					}
					else if (item is Independentsoft.Office.Word.Fields.SimpleField)
					{
						Independentsoft.Office.Word.Fields.SimpleField field = item as Independentsoft.Office.Word.Fields.SimpleField;

						if (field.Content != null)
						{
							foreach (IParagraphContent fieldItem in field.Content)
							{
								if (fieldItem is Run)
								{
									WriteMarkdownRun(content, fieldItem as Run, footnotes, comments, ref footnoteNumber, ref commentNumber);
								}
							}
						}
					}
				}
			}

			// Trailing whitespace is trimmed. An empty non-list paragraph becomes one blank line,
			// while an empty list item is still written with its marker.
			string text = content.ToString().TrimEnd();

			if (string.IsNullOrEmpty(text) && isListItem == false)
			{
				builder.AppendLine();
				return;
			}

			if (paragraph.PageBreakBefore == ExtendedBoolean.True)
			{
				builder.AppendLine();
				builder.AppendLine(jv.vtr(4270));
				builder.AppendLine();
			}

			// A heading style is ignored when the paragraph is also a list item. Level 2, for
			// example, writes "##", then the decoded text, the paragraph and a blank line.
			if (headingLevel > 0 && isListItem == false)
			{
				builder.Append(new string('#', headingLevel));
				builder.Append(jv.vtr(32472));
				builder.AppendLine(text);
				builder.AppendLine();
			}
			else if (isListItem)
			{
				// Nesting uses four spaces per level, so level 2 gets eight spaces before the
				// marker. List items get no blank line after them.
				string indent = new string(' ', listLevel * 4);
				builder.AppendLine(indent + listMarker + text);
			}
			else if (IsQuoteStyle(paragraph.StyleName))
			{
				// Quote-style lines get the decoded prefix and no following blank line, so
				// consecutive ones stay together.
				builder.AppendLine(jv.vtr(4236) + text);
			}
			else
			{
				builder.AppendLine(text);
				builder.AppendLine();
			}
		}
	}
}
