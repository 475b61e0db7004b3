/*
 * Turns the positioned text chunks of a TextPage into Word paragraphs. Non-blank chunks are sorted
 * by baseline and then left edge, and GroupLines merges chunks with close baselines into lines.
 * CreateLine splits each line into segments that share font, size, weight, slant and color.
 * BuildParagraphEntries starts a new paragraph on a large vertical gap, a change of dominant
 * style, or an indented line after a nearly full-width one. Each paragraph is paired with its
 * first line's baseline in a ParagraphEntry, and BuildParagraphs returns just the paragraphs.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class ParagraphBuilder
{
	public static List<Independentsoft.Office.Word.Paragraph> BuildParagraphs(TextPage page)
	{
		List<Independentsoft.Office.Word.Paragraph> list = new List<Independentsoft.Office.Word.Paragraph>();
		foreach (ParagraphEntry item in BuildParagraphEntries(page))
		{
			list.Add(item.Paragraph);
		}
		return list;
	}

	public static List<ParagraphEntry> BuildParagraphEntries(TextPage page)
	{
		List<ParagraphEntry> list = new List<ParagraphEntry>();
		List<TextChunk> chunks = new List<TextChunk>();
		foreach (TextChunk item in page.Chunks)
		{
			// Chunks with null or whitespace-only text are dropped before sorting, so they neither
			// form lines nor affect spacing.
			if (item.Text == null || item.Text.Trim().Length <= 0)
			{
				continue;
			}
			chunks.Add(item);
		}
		if (chunks.Count == 0)
		{
			return list;
		}
		chunks.Sort((TextChunk x, TextChunk y) =>
		{
			int result = x.Baseline.CompareTo(y.Baseline);
			return result != 0 ? result : x.Left.CompareTo(y.Left);
		});
		List<TextLine> lines = GroupLines(chunks);
		if (lines.Count == 0)
		{
			return list;
		}
		double lineSpacing = GetMedianLineSpacing(lines);
		// minLeft and maxRight span all lines and serve as the text column for the indentation and
		// alignment tests.
		double minLeft = double.MaxValue;
		double maxRight = double.MinValue;
		foreach (TextLine line in lines)
		{
			if (line.Left < minLeft)
			{
				minLeft = line.Left;
			}
			if (line.Right > maxRight)
			{
				maxRight = line.Right;
			}
		}
		double width = maxRight - minLeft;
		Independentsoft.Office.Word.Paragraph paragraph = null;
		double previousBaseline = 0.0;
		double previousHeight = 0.0;
		double previousRight = 0.0;
		string previousStyle = null;
		foreach (TextLine line in lines)
		{
			bool startParagraph = paragraph == null;
			string style = GetStyleKey(line);
			if (!startParagraph)
			{
				double gap = line.Baseline - previousBaseline;
				// A gap over 1.35 times the median spacing ends the paragraph; a median of 14
				// gives a limit of 18.9. With no median, the limit is 1.6 times the taller of the
				// two line heights.
				double limit = ((lineSpacing > 0.0) ? (lineSpacing * 1.35) : (1.6 * Math.Max(previousHeight, line.Height)));
				if (gap > limit)
				{
					startParagraph = true;
				}
				else if (previousStyle != null && style != null && style != previousStyle)
				{
					startParagraph = true;
				}
				else if (width > 0.0 && line.Left - minLeft > 0.04 * width && previousRight > maxRight - 0.1 * width)
				{
					startParagraph = true;
				}
			}
			if (startParagraph)
			{
				paragraph = new Independentsoft.Office.Word.Paragraph();
				SetAlignment(paragraph, line, minLeft, maxRight);
				ParagraphEntry entry = new ParagraphEntry();
				entry.Top = line.Baseline;
				entry.Paragraph = paragraph;
				list.Add(entry);
			}
			else
			{
				// Continuation lines are joined to the paragraph through a separate run holding
				// the EncodedStrings.Get(32472) text, placed before the line's own runs.
				Independentsoft.Office.Word.Run run = new Independentsoft.Office.Word.Run();
				run.AddText(EncodedStrings.Get(32472));
				paragraph.Add(run);
			}
			foreach (StyledSegment segment in line.Segments)
			{
				paragraph.Add(CreateRun(segment));
			}
			previousBaseline = line.Baseline;
			previousHeight = line.Height;
			previousRight = line.Right;
			previousStyle = style;
		}
		return list;
	}

	private static void SetAlignment(Independentsoft.Office.Word.Paragraph paragraph, TextLine line, double minLeft, double maxRight)
	{
		double width = maxRight - minLeft;
		if (!(width <= 0.0))
		{
			double leftMargin = line.Left - minLeft;
			double rightMargin = maxRight - line.Right;
			// With a width of 400 the tolerance is 24. Margins of 100 left and 90 right center the
			// paragraph. A left margin over 48 with a right margin of at most 24 right-aligns it.
			// Anything else keeps the default alignment.
			double tolerance = Math.Max(6.0, 0.06 * width);
			if (leftMargin > tolerance && Math.Abs(leftMargin - rightMargin) <= tolerance)
			{
				paragraph.HorizontalTextAlignment = Independentsoft.Office.Word.HorizontalAlignmentType.Center;
			}
			else if (leftMargin > 2.0 * tolerance && rightMargin <= tolerance)
			{
				paragraph.HorizontalTextAlignment = Independentsoft.Office.Word.HorizontalAlignmentType.Right;
			}
		}
	}

	private static string GetStyleKey(TextLine line)
	{
		// The longest segment decides the key, and the first one wins a tie. Color is not part of
		// the key, so a color change alone never splits a paragraph.
		StyledSegment longest = null;
		int maxLength = -1;
		foreach (StyledSegment item in line.Segments)
		{
			if (item.Text.Length > maxLength)
			{
				maxLength = item.Text.Length;
				longest = item;
			}
		}
		if (longest == null)
		{
			return null;
		}
		return longest.FontName + EncodedStrings.Get(32394) + longest.FontSize + EncodedStrings.Get(32394) + longest.Bold + EncodedStrings.Get(32394) + longest.Italic;
	}

	private static double GetMedianLineSpacing(List<TextLine> lines)
	{
		if (lines.Count < 2)
		{
			return 0.0;
		}
		List<double> gaps = new List<double>();
		for (int i = 1; i < lines.Count; i++)
		{
			double gap = lines[i].Baseline - lines[i - 1].Baseline;
			if (gap > 0.0)
			{
				gaps.Add(gap);
			}
		}
		if (gaps.Count == 0)
		{
			return 0.0;
		}
		gaps.Sort();
		// For an even count this takes the upper middle value: gaps 12, 14, 16 and 40 give 16.
		// Non-positive gaps were excluded earlier.
		return gaps[gaps.Count / 2];
	}

	private static List<TextLine> GroupLines(List<TextChunk> chunks)
	{
		List<TextLine> list = new List<TextLine>();
		List<TextChunk> current = new List<TextChunk>();
		double baseline = 0.0;
		double height = 0.0;
		foreach (TextChunk item in chunks)
		{
			if (current.Count == 0)
			{
				current.Add(item);
				baseline = item.Baseline;
				height = item.FontSize;
				continue;
			}
			// The line's baseline stays that of its first chunk, while height grows to the largest
			// font size. With a height of 10 and a 12-point chunk, the tolerance is 4.8, so
			// baselines 100 and 104 share a line.
			double tolerance = Math.Max(2.0, 0.4 * Math.Max(height, item.FontSize));
			if (Math.Abs(item.Baseline - baseline) <= tolerance)
			{
				current.Add(item);
				if (item.FontSize > height)
				{
					height = item.FontSize;
				}
				continue;
			}
			list.Add(CreateLine(current, baseline, height));
			current = new List<TextChunk>();
			current.Add(item);
			baseline = item.Baseline;
			height = item.FontSize;
		}
		if (current.Count > 0)
		{
			list.Add(CreateLine(current, baseline, height));
		}
		return list;
	}

	private static TextLine CreateLine(List<TextChunk> chunks, double baseline, double height)
	{
		// Sorting reorders the caller's list in place. Right comes from the last-starting chunk,
		// not necessarily the chunk that ends furthest right.
		chunks.Sort((TextChunk p, TextChunk q) => p.Left.CompareTo(q.Left));
		TextLine line = new TextLine();
		line.Baseline = baseline;
		line.Height = height;
		line.Left = chunks[0].Left;
		line.Right = chunks[chunks.Count - 1].Right;
		StyledSegment segment = null;
		double previousRight = double.NaN;
		double previousSpaceWidth = 0.0;
		foreach (TextChunk item in chunks)
		{
			bool hasGap = false;
			if (!double.IsNaN(previousRight))
			{
				double gap = item.Left - previousRight;
				// A gap counts as a word break when it exceeds 30% of the wider of the two chunks'
				// space widths, or of a quarter of the font size when neither chunk has a space
				// width.
				double spaceWidth = Math.Max(item.SpaceWidth, previousSpaceWidth);
				if (spaceWidth <= 0.0)
				{
					spaceWidth = 0.25 * item.FontSize;
				}
				if (gap > 0.3 * spaceWidth)
				{
					hasGap = true;
				}
			}
			// Sizes are stored doubled and rounded, so 10.5 becomes 21. ClampFontSize caps them at
			// 1600 and turns anything below 2 into 0, which CreateRun then leaves unset.
			int fontSize = ClampFontSize((int)Math.Round(item.FontSize * 2.0));
			bool sameStyle = segment != null && segment.FontName == (item.FontName ?? "") && segment.FontSize == fontSize && segment.Bold == item.Bold && segment.Italic == item.Italic && segment.Color == item.Color;
			if (!sameStyle)
			{
				segment = new StyledSegment();
				segment.FontName = item.FontName ?? "";
				segment.FontSize = fontSize;
				segment.Bold = item.Bold;
				segment.Italic = item.Italic;
				segment.Color = item.Color;
				line.Segments.Add(segment);
			}
			if (hasGap && segment.Text.Length > 0 && !EndsWithSpace(segment.Text) && !StartsWithSpace(item.Text))
			{
				segment.Text.Append(' ');
			}
			else if (hasGap && segment.Text.Length == 0 && line.Segments.Count > 1)
			{
				StyledSegment previous = line.Segments[line.Segments.Count - 2];
				if (previous.Text.Length > 0 && !EndsWithSpace(previous.Text) && !StartsWithSpace(item.Text))
				{
					previous.Text.Append(' ');
				}
			}
			segment.Text.Append(item.Text);
			previousRight = item.Right;
			previousSpaceWidth = item.SpaceWidth;
		}
		return line;
	}

	private static Independentsoft.Office.Word.Run CreateRun(StyledSegment segment)
	{
		Independentsoft.Office.Word.Run run = new Independentsoft.Office.Word.Run();
		run.AddText(segment.Text.ToString());
		if (!string.IsNullOrEmpty(segment.FontName))
		{
			run.AsciiFont = segment.FontName;
			run.HighAnsiFont = segment.FontName;
		}
		if (segment.FontSize > 0)
		{
			run.FontSize = segment.FontSize;
		}
		if (segment.Bold)
		{
			run.Bold = Independentsoft.Office.ExtendedBoolean.True;
		}
		if (segment.Italic)
		{
			run.Italic = Independentsoft.Office.ExtendedBoolean.True;
		}
		// A color equal to EncodedStrings.Get(6473) is not written to the run.
		if (!string.IsNullOrEmpty(segment.Color) && segment.Color != EncodedStrings.Get(6473))
		{
			run.Color = new Independentsoft.Office.Word.RunContentColor(segment.Color);
		}
		return run;
	}

	private static int ClampFontSize(int size)
	{
		if (size < 2)
		{
			return 0;
		}
		if (size > 1600)
		{
			return 1600;
		}
		return size;
	}

	private static bool EndsWithSpace(StringBuilder text)
	{
		return text.Length > 0 && text[text.Length - 1] == ' ';
	}

	private static bool StartsWithSpace(string text)
	{
		return !string.IsNullOrEmpty(text) && text[0] == ' ';
	}

	private sealed class StyledSegment
	{
		public StringBuilder Text = new StringBuilder();

		public string FontName;

		public int FontSize;

		public bool Bold;

		public bool Italic;

		public string Color;
	}

	private sealed class TextLine
	{
		public double Baseline;

		public double Height;

		public double Left;

		public double Right;

		public List<StyledSegment> Segments = new List<StyledSegment>();
	}
}
