/*
 * Lays out parts of an ODF text document: aligned paragraph lines, bulleted and numbered lists,
 * table-of-contents bodies, and the plain text of notes. AppendList picks a level style from the
 * list style and works out label and content positions. It then builds lines for each paragraph of
 * each item and passes them to AppendListItemParagraph, recursing into nested lists with the
 * parent's style name. Marker text comes from GetNumberOfListItem (roman, letter or decimal) or
 * from GetMarkerTextForBullet, which maps bullet glyphs onto a small set. All drawing goes through
 * the shared RenderContext, whose Top moves down as content is placed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	public partial class TextDocument : Document
	{
		#region Private methods

		/// <summary>
		/// Places lines from top downward and returns the new top. It stops at the first line whose
		/// height would cross bottom, so the lines after it are not drawn here.
		/// </summary>
		private double AppendParagraphAligned(RenderContext context, List<List<LineSegment>> lines, double x, double contentWidth, double top, double bottom, TextAlignment align, ParagraphStyleInfo paragraphStyleInfo)
		{
			if (lines.Count == 0)
			{
				// An empty paragraph still takes up 13 units of vertical space.
				return top - 13;
			}

			foreach (List<LineSegment> lineList in lines)
			{
				double lineHeight = GetLineHeight(lineList, paragraphStyleInfo.LineSpacing, paragraphStyleInfo.LineSpacingType, paragraphStyleInfo.MinimumLineHeight);

				// The 0.5 tolerance lets a line that ends just under bottom, through rounding,
				// still fit.
				if (top - lineHeight < bottom - 0.5)
				{
					break;
				}

				top -= lineHeight;

				foreach (LineSegment lineItem in lineList)
				{
					if (lineItem.InlineIndex != null)
					{
						AppendInline(context, lineItem.InlineIndex);

						// Clearing the index after appending means the inline object is not
						// appended again if these segments are laid out a second time.
						lineItem.InlineIndex = null;
					}
				}

				GetLineMetrics(lineList, out double widthValue, out int whiteSpaceCount);

				double destination = x;

				if (align == TextAlignment.Center)
				{
					// Example: x 50, contentWidth 400 and line width 300 give 50 + 100 / 2 = 100.
					destination = x + (contentWidth - widthValue) / 2;
				}
				else if (align == TextAlignment.Right || align == TextAlignment.End)
				{
					destination = x + contentWidth - widthValue;
				}

				// A line wider than the content area would get a destination left of x, so it is
				// pinned to the left edge.
				if (destination < x)
				{
					destination = x;
				}

				// The baseline drops 0.21 times the largest font size on the line; for 12 pt that
				// is 2.52.
				double yOffset = GetMaxLineFontSize(lineList) * 0.21;

				AppendLine(context, context.Data, lineList, destination, (top + yOffset), top, 0);
			}

			return top;
		}

		private void AppendList(RenderContext context, List list, int level, string defaultStyleName)
		{
			if (list.Items == null || list.Items.Count == 0)
			{
				return;
			}

			string styleName = list.Style;

			if (String.IsNullOrEmpty(list.Style))
			{
				styleName = defaultStyleName;
			}

			// The level argument is zero-based while the style levels are compared as level + 1;
			// for each kind, the first matching entry wins.
			Styles.ListStyle listStyle = GetListStyle(styleName);

			NumberLevelStyle numberLevelStyle = null;
			BulletLevelStyle bulletLevelStyle = null;

			if(listStyle != null)
			{
				if (listStyle.Styles != null)
				{
					foreach (IListStyleContent item in listStyle.Styles)
					{
						if (item is NumberLevelStyle)
						{
							NumberLevelStyle style = (NumberLevelStyle)item;

							if (style.Level == level + 1)
							{
								if (numberLevelStyle == null)
								{
									numberLevelStyle = style;
								}
							}

						}
						else if (item is BulletLevelStyle)
						{
							BulletLevelStyle style = (BulletLevelStyle)item;

							if (style.Level == level + 1)
							{
								if (bulletLevelStyle == null)
								{
									bulletLevelStyle = style;
								}
							}

						}
					}
				}
			}

			
			// When both a number style and a bullet style match the level, the list is numbered.
			bool isNumbering = numberLevelStyle != null ? true : false;
			int itemIndex = 1;

			if (isNumbering)
			{
				if (numberLevelStyle.StartValue > 0)
				{
					itemIndex = numberLevelStyle.StartValue;
				}
			}
			
			// Default geometry: a level-0 label starts 18 from the left, and the content starts
			// another 18 after it.
			double labelStartPosition = (level + 1) * 18;
			double plusIndent = 18;

			ListLevelProperties listLevelProperties = null;

			if(numberLevelStyle != null)
			{
				listLevelProperties = numberLevelStyle.ListLevelProperties;
			}
			else if(bulletLevelStyle != null)
			{
				listLevelProperties = bulletLevelStyle.ListLevelProperties;
			}

			if(listLevelProperties != null)
			{
				if(listLevelProperties.StartIndent != null)
				{
					double startIndent = GetPointValue(listLevelProperties.StartIndent);

					if(startIndent > 0)
					{
						labelStartPosition = startIndent;
					}
				}
				
				if(listLevelProperties.MinimumLabelWidth != null)
				{
					double minimumLabelWidth = GetPointValue(listLevelProperties.MinimumLabelWidth);

					// A minimum label width of 4 or less is ignored, and the 18 default is kept.
					if (minimumLabelWidth > 4)
					{
						plusIndent = minimumLabelWidth;
					}
				}
			}
			
			double contentStart = context.Left + labelStartPosition;
			double contentBegin = contentStart + plusIndent;
			double contentWidth = context.Right - context.Indent - contentBegin;
			
			// When fewer than 40 units are left for content, it falls back to a fixed layout; with
			// Left 50 the label goes at 54 and the content at 70.
			if (contentWidth < 40)
			{
				contentBegin = context.Left + 20;

				contentStart = context.Left + 4;

				contentWidth = context.Right - context.Indent - contentBegin;
			}

			foreach (ListItem item in list.Items)
			{
				if (item.Content != null)
				{
					if (item.Content.Count > 0)
					{
						// An item's own start value resets the counter, and later items count on
						// from it.
						if (item.StartValue > 0)
						{
							itemIndex = item.StartValue;
						}

						string markerText = isNumbering ? GetNumberOfListItem(itemIndex, numberLevelStyle) : GetMarkerTextForBullet(bulletLevelStyle, level);
						
						bool first = true;

						foreach (ITextContent content in item.Content)
						{
							if (content is Paragraph)
							{
								Paragraph paragraph = (Paragraph)content;

								ParagraphStyleInfo paragraphStyleInfo = GetParagraphStyleInfo(paragraph.Style);
								// Margins and text indent are cleared so that the list geometry
								// alone positions the paragraph.
								paragraphStyleInfo.Top = null;
								paragraphStyleInfo.Bottom = null;
								paragraphStyleInfo.Left = null;
								paragraphStyleInfo.Right = null;
								paragraphStyleInfo.TextIndent = 0;

								List<LineSegment> contentList = AppendContent(context, paragraph.Content, paragraph.Style);

								// An empty paragraph moves down 13 units, after a page break if
								// that would reach the footnote area and the canvas allows
								// vertical breaks; the marker is still drawn for the first one.
								if (contentList.Count == 0)
								{
									if ((context.Top - 13) < context.FootnoteComponentMaximumHeight)
									{
										if (context.Canvas.HasVerticalPageBreak)
										{
											AppendPageBreak(context, null);
										}
									}

									context.Top -= 13;

									if (first)
									{
										if (!String.IsNullOrEmpty(markerText))
										{
											// The marker is drawn at size 10, two units above the
											// new top, at the label position.
											context.Canvas.DrawText(EncodeText(markerText), GetFont(0, false, false), 10, contentStart, context.Top + 2, "", 0);
										}
									}

									first = false;

									continue;
								}

								var lineList = BuildLines(contentList, contentWidth, 0, paragraphStyleInfo.TabStops, paragraphStyleInfo.TabStopDistance);

								// The marker size follows the first segment that has text, capped
								// at 12; it is 10 when no segment has text.
								double max = 10;

								foreach (LineSegment line in contentList)
								{
									if (!String.IsNullOrEmpty(line.Text))
									{
										max = Math.Min(line.FontSize, 12);
										break;
									}
								}

								// Only the first paragraph of an item gets the marker.
								AppendListItemParagraph(context, lineList, contentBegin, contentWidth, paragraphStyleInfo, first ? markerText : null, contentStart, max);

								first = false;

								context.Top -= 2;
							}
							else if (content is List)
							{
								// A nested list goes one level deeper and inherits the resolved
								// style name as its default.
								AppendList(context, (List)content, level + 1, styleName);
							}
							else if (content is Heading)
							{
								AppendHeading(context, (Heading)content);
							}
							else if (content is SoftPageBreak)
							{
								AppendPageBreak(context, null);
							}
						}

						// Only items with content move the counter, so empty items use up no
						// number.
						itemIndex++;

						CommitBackgroundShape(context);
					}
				}
			}
		}

		/// <summary>
		/// Formats the item number in the style's format, wrapped in prefix and suffix; index 4,
		/// format "i", prefix "(" and suffix ")" give "(iv)".
		/// </summary>
		private string GetNumberOfListItem(int itemIndex, NumberLevelStyle numberLevelStyle)
		{
			NumberLevelStyle style = numberLevelStyle;
			string formateNumber = style != null ? style.NumberFormat : null;

			string numberOfItem;
			
			switch (formateNumber)
			{
				case "i":
					numberOfItem = IntegerToRoman(itemIndex).ToLowerInvariant();
					break;
				case "I":
					numberOfItem = IntegerToRoman(itemIndex);
					break;
				case "a":
					numberOfItem = IntegerToCharacter(itemIndex).ToLowerInvariant();
					break;
				case "A":
					numberOfItem = IntegerToCharacter(itemIndex);
					break;
				default:
					numberOfItem = itemIndex.ToString(CultureInfo.InvariantCulture);
					break;
			}

			string prefix = style != null && style.PrefixCharacter != null ? style.PrefixCharacter : "";
			string suffix = style != null && style.SuffixCharacter != null ? style.SuffixCharacter : "";

			if (prefix.Length == 0 && suffix.Length == 0)
			{
				suffix = "";
			}

			return prefix + numberOfItem + suffix;
		}

		/// <summary>
		/// Greedy subtraction over the value table: 1994 gives M, CM, XC and IV, which is MCMXCIV.
		/// Values outside 1 to 3999 come back as decimal.
		/// </summary>
		private string IntegerToRoman(int value)
		{
			if (value <= 0 || value >= 4000)
			{
				return value.ToString(CultureInfo.InvariantCulture);
			}

			int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
			string[] romanNumerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

			StringBuilder romanValue = new StringBuilder();
			int romanNumeralCounter = 0;

			while (romanNumeralCounter < values.Length)
			{
				while (value >= values[romanNumeralCounter])
				{
					romanValue.Append(romanNumerals[romanNumeralCounter]);
					value -= values[romanNumeralCounter];
				}

				romanNumeralCounter++;
			}

			return romanValue.ToString();
		}

		/// <summary>
		/// Works as bijective base 26: 1 gives A, 26 gives Z and 27 gives AA. For 28, the first
		/// pass gives B with value 1, and the next gives A, so the result is AB.
		/// </summary>
		private string IntegerToCharacter(int value)
		{
			if (value <= 0)
			{
				return value.ToString(CultureInfo.InvariantCulture);
			}

			StringBuilder character = new StringBuilder();

			// The pre-decrement turns each digit into a zero-based offset, so no zero digit ever
			// appears.
			while (--value >= 0)
			{
				character.Insert(0, (char)('A' + value % 26));
				value /= 26;
			}

			return character.ToString();
		}

		/// <summary>
		/// Without a style, or with an empty bullet character, the marker cycles by level: bullet
		/// at 0, "o" at 1, "-" at 2, bullet again at 3.
		/// </summary>
		private string GetMarkerTextForBullet(BulletLevelStyle bulletLevelStyle, int level)
		{
			BulletLevelStyle style = bulletLevelStyle;

			if (style == null)
			{
				if ((level % 3) == 0)
				{
					return "•";
				}
				else if ((level % 3) == 1)
				{
					return "o";
				}
				else
				{
					return "-";
				}
			}
			if (!String.IsNullOrEmpty(style.BulletCharacter))
			{
				// Only the first character of the bullet string is used.
				char bullet = style.BulletCharacter[0];

				string bulletmarkerText = GetNormalizedCharacter(bullet);

				string prefix = style.PrefixCharacter != null ? style.PrefixCharacter : "";
				string suffix = style.SuffixCharacter != null ? style.SuffixCharacter : "";

				return prefix + bulletmarkerText + suffix;
			}

			if ((level % 3) == 0)
			{
				return "•";
			}
			else if ((level % 3) == 1)
			{
				return "o";
			}
			else
			{
				return "-";
			}
		}

		/// <summary>
		/// Maps bullet glyphs onto four markers. Any other printable ASCII character (32 to 126) is
		/// kept, and everything else becomes a bullet.
		/// </summary>
		private string GetNormalizedCharacter(char bullet)
		{
			switch (bullet)
			{
				case '-':
				case '–': //0x2013 EN DASH
				case '−': //0x2212 MINUS SIGN
					return "-";
				case '•': //0x2022 BULLET
				case '▪': //0x25AA BLACK SMALL SQUARE
				case '■': //0x25A0 BLACK SQUARE
				case '●': //0x25CF BLACK CIRCLE
				case '∙': //0x2219 BULLET OPERATOR
				case '✓': //0x2713 CHECK MARK
				case '✔': //0x2714 HEAVY CHECK MARK
					return "•";
				case '»': //0x00BB RIGHT-POINTING DOUBLE ANGLE QUOTATION MARK
				case '➢': //0x27A2 THREE-D TOP-LIGHTED RIGHTWARDS ARROWHEAD
				case '→': //0x2192 RIGHTWARDS ARROW
				case '▸': //0x25B8 BLACK RIGHT-POINTING SMALL TRIANGLE
				case '►': //0x25BA BLACK RIGHT-POINTING POINTER
					return "»";
				case '◦': //0x25E6 WHITE BULLET
				case '○': //0x25CB WHITE CIRCLE
				case '⚬': //0x26AC MEDIUM SMALL WHITE CIRCLE
					return "o";
				default:
					return bullet >= 32 && bullet <= 126 ? bullet.ToString() : "•";
			}
		}

		/// <summary>
		/// Only paragraphs and index titles are rendered; other index body content is skipped, and
		/// inside a title only paragraphs and headings are.
		/// </summary>
		private void AppendTableOfContents(RenderContext context, TableOfContents tableOfContents)
		{
			if (tableOfContents.IndexBody == null || tableOfContents.IndexBody.Content == null)
			{
				return;
			}

			foreach (IIndexContent content in tableOfContents.IndexBody.Content)
			{
				if (content is Paragraph)
				{
					AppendParagraph(context, (Paragraph)content);
				}
				else if (content is IndexTitle)
				{
					IndexTitle indexTitle = (IndexTitle)content;

					if (indexTitle.Content != null)
					{
						foreach (IIndexContent indexContent in indexTitle.Content)
						{
							if (indexContent is Paragraph)
							{
								AppendParagraph(context, (Paragraph)indexContent);
							}
							else if (indexContent is Heading)
							{
								AppendHeading(context, (Heading)indexContent);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Joins the text of a note's paragraphs with single spaces and trims the trailing space;
		/// non-paragraph content is ignored.
		/// </summary>
		private string GetNoteText(Note note)
		{
			StringBuilder text = new StringBuilder();

			if (note.Content != null)
			{
				foreach (ITextContent item in note.Content)
				{
					if (item is Paragraph)
					{
						Paragraph paragraph = (Paragraph)item;

						if (paragraph.Content != null)
						{
							foreach (IParagraphContent paragraphContent in paragraph.Content)
							{
								AppendNoteText(paragraphContent, text);
							}
						}

						// A space is added only when the text so far does not already end with
						// one, so paragraphs never run together or get doubled spaces.
						if (text.Length > 0 && text[text.Length - 1] != ' ')
						{
							text.Append(' ');
						}
					}
				}
			}

			return text.ToString().TrimEnd();
		}

		private void AppendNoteText(IParagraphContent content, StringBuilder stringBuilder)
		{
			if (content is Text)
			{
				stringBuilder.Append(((Text)content).Value);
			}
			else if (content is Space)
			{
				Space space = (Space)content;
				// A space count of zero or less still yields one space.
				int spaceCount = space.Count > 0 ? space.Count : 1;

				stringBuilder.Append(new string(' ', spaceCount));
			}
			else if (content is Tab)
			{
				// A tab becomes a single space in the flattened text.
				stringBuilder.Append(' ');
			}
			else if (content is AttributedText)
			{
				AttributedText attributedText = (AttributedText)content;

				if (attributedText.Content != null)
				{
					// Spans and hyperlinks are walked recursively, so nested text keeps its order.
					foreach (IParagraphContent paragraphContent in attributedText.Content)
					{
						AppendNoteText(paragraphContent, stringBuilder);
					}
				}
			}
			else if (content is Hyperlink)
			{
				Hyperlink hyperlink = (Hyperlink)content;

				if (hyperlink.Content != null)
				{
					foreach (IParagraphContent paragraphContent in hyperlink.Content)
					{
						AppendNoteText(paragraphContent, stringBuilder);
					}
				}
			}
		}

		#endregion Private methods
	}
}
