/*
 * Turns a document's section layout, headers and footers, paragraphs and borders into text
 * appended to the StringBuilder that holds the RTF output. WriteRtfSection writes a section's
 * break type, page size, margins and columns, then calls WriteRtfHeadersFooters. That method sends
 * each header or footer that is present through WriteRtfBlockElements, which passes paragraphs to
 * WriteRtfParagraph and tables to WriteRtfTable. WriteRtfParagraph writes the paragraph's
 * properties, borders (through WriteRtfParagraphBorders and WriteRtfBorder), tabs and numbering,
 * then its content. The rtfBookmarkNames field carries state between paragraphs, so a bookmark end
 * is written only after its start has been recorded there.
 */
namespace Independentsoft.Office.Word
{
	public partial class WordDocument : OfficeDocument
	{
		// The names of the bookmark starts written by the current SaveAsRtf, by bookmark ID.
		private System.Collections.Generic.Dictionary<long, string> rtfBookmarkNames = new System.Collections.Generic.Dictionary<long, string>();

		/// <summary>
		/// Writes the title-page flag, then up to six header and footer parts in a fixed order:
		/// default, first-page and even-page header, then the same three footers. A part is written
		/// only when both it and its Content are non-null. Each part is closed by the same
		/// jv.vtr(32436) string after its block elements.
		/// </summary>
		private void WriteRtfHeadersFooters(System.Text.StringBuilder rtf, Independentsoft.Office.Word.Sections.Section section)
		{
			ExtendedBoolean titlePage = section.FirstPageHeadersAndFooters;
			
            // The flag is appended only for True. False and any other value add nothing.
            if (titlePage == ExtendedBoolean.True)
            {
			    rtf.Append(jv.vtr(6491));
            }

			if (section.Header != null && section.Header.Content != null)
			{
				rtf.Append(jv.vtr(6482));
				WriteRtfBlockElements(rtf, section.Header.Content);
				rtf.Append(jv.vtr(32436));
			}
			if (section.FirstPageHeader != null && section.FirstPageHeader.Content != null)
			{
				rtf.Append(jv.vtr(6440));
				WriteRtfBlockElements(rtf, section.FirstPageHeader.Content);
				rtf.Append(jv.vtr(32436));
			}
			if (section.EvenPageHeader != null && section.EvenPageHeader.Content != null)
			{
				rtf.Append(jv.vtr(6437));
				WriteRtfBlockElements(rtf, section.EvenPageHeader.Content);
				rtf.Append(jv.vtr(32436));
			}
			if (section.Footer != null && section.Footer.Content != null)
			{
				rtf.Append(jv.vtr(6450));
				WriteRtfBlockElements(rtf, section.Footer.Content);
				rtf.Append(jv.vtr(32436));
			}
			if (section.FirstPageFooter != null && section.FirstPageFooter.Content != null)
			{
				rtf.Append(jv.vtr(6408));
				WriteRtfBlockElements(rtf, section.FirstPageFooter.Content);
				rtf.Append(jv.vtr(32436));
			}
			if (!(section.EvenPageFooter == null || section.EvenPageFooter.Content == null))
			{
				rtf.Append(jv.vtr(6405));
				WriteRtfBlockElements(rtf, section.EvenPageFooter.Content);
				rtf.Append(jv.vtr(32436));
			}
		}
		/// <summary>
		/// Writes each element in list order, handling only paragraphs and tables. Any other
		/// IBlockElement type is skipped with no output, and an empty list writes nothing.
		/// </summary>
		private void WriteRtfBlockElements(System.Text.StringBuilder rtf, System.Collections.Generic.IList<IBlockElement> elements)
		{
			for (int i = 0; i < elements.Count; i++)
			{
				if (elements[i] as Paragraph != null)
				{
					// isLast is true only for the element at the final index, so only that
					// paragraph omits its trailing terminator. If the list ends with a table, e.g.
					// [paragraph, paragraph, table], both paragraphs get false and are terminated.
					WriteRtfParagraph(rtf, elements[i] as Paragraph, i == elements.Count - 1);
				}
				else if (elements[i] as Independentsoft.Office.Word.Tables.Table != null)
				{
					WriteRtfTable(rtf, elements[i] as Independentsoft.Office.Word.Tables.Table);
				}
			}
		}
		/// <summary>
		/// Writes an opening string, the break type and the layout values, then the section's
		/// headers and footers, and ends with a line break.
		/// </summary>
		private void WriteRtfSection(System.Text.StringBuilder rtf, Independentsoft.Office.Word.Sections.Section section)
		{
			rtf.Append(jv.vtr(6418));
			if (section.Type == Independentsoft.Office.Word.Sections.SectionType.Continuous)
			{
				rtf.Append(jv.vtr(6420));
			}
			else if (section.Type == Independentsoft.Office.Word.Sections.SectionType.EvenPage)
			{
				rtf.Append(jv.vtr(5859));
			}
			else if (section.Type == Independentsoft.Office.Word.Sections.SectionType.OddPage)
			{
				rtf.Append(jv.vtr(5882));
			}
			else if (section.Type == Independentsoft.Office.Word.Sections.SectionType.NextColumn)
			{
				rtf.Append(jv.vtr(5874));
			}
			else
			{
				// Every SectionType value not matched above falls to this default break string, so
				// a break string is always written.
				rtf.Append(jv.vtr(5834));
			}
			if (section.PageSize != null)
			{
				// Width and height are written separately, each only when positive, so a zero size
				// leaves that dimension out. Landscape is checked on its own and can be written
				// even when no size value is.
				if (section.PageSize.Width > 0)
				{
					rtf.Append(jv.vtr(5825) + section.PageSize.Width.ToString());
				}
				if (section.PageSize.Height > 0)
				{
					rtf.Append(jv.vtr(5849) + section.PageSize.Height.ToString());
				}
				if (section.PageSize.PageOrientation == Independentsoft.Office.Word.Sections.PageOrientation.Landscape)
				{
					rtf.Append(jv.vtr(6650));
				}
			}
			if (section.PageMargins != null)
			{
				// Top and bottom are skipped only for int.MinValue, the not-set marker, so zero
				// and negative margins are still written. Left and right, below, must be positive
				// to be written.
				if (section.PageMargins.Top > -2147483648)
				{
					rtf.Append(jv.vtr(5841) + section.PageMargins.Top.ToString());
				}
				if (section.PageMargins.Bottom > -2147483648)
				{
					rtf.Append(jv.vtr(5807) + section.PageMargins.Bottom.ToString());
				}
				if (section.PageMargins.Left > 0)
				{
					rtf.Append(jv.vtr(5797) + section.PageMargins.Left.ToString());
				}
				if (section.PageMargins.Right > 0)
				{
					rtf.Append(jv.vtr(5811) + section.PageMargins.Right.ToString());
				}
			}
			if (section.Columns != null)
			{
				// Equal-width columns need a count above 1, so a single column writes nothing.
				// Otherwise the size of the explicit Columns list is used, also only above 1, and
				// no spacing is written in that case. Example: EqualWidth True, count 3 and Space
				// 720 write both the count 3 and the space 720.
				if (section.Columns.EqualWidth == ExtendedBoolean.True && section.Columns.EqualWidthColumnsCount > 1)
				{
					rtf.Append(jv.vtr(5769) + section.Columns.EqualWidthColumnsCount.ToString());
					if (section.Columns.Space > 0)
					{
						rtf.Append(jv.vtr(5763) + section.Columns.Space.ToString());
					}
				}
				else
				{
					if (section.Columns.Columns != null && section.Columns.Columns.Count > 1)
					{
						rtf.Append(jv.vtr(5769) + section.Columns.Columns.Count.ToString());
					}
				}
				// The line-between flag is written even when no column count was written.
				if (section.Columns.DrawLineBetweenColumns == ExtendedBoolean.True)
				{
					rtf.Append(jv.vtr(5764));
				}
			}
			WriteRtfHeadersFooters(rtf, section);
			rtf.AppendLine();
		}
		private void WriteRtfParagraph(System.Text.StringBuilder rtf, Paragraph paragraph, bool isLast)
		{
			// Paragraphs outside tables use this overload, with inTable false.
			WriteRtfParagraph(rtf, paragraph, isLast, false);
		}
		private void WriteRtfParagraph(System.Text.StringBuilder rtf, Paragraph paragraph, bool isLast, bool inTable)
		{
			// A null paragraph writes nothing, not even its terminator.
			if (paragraph == null)
			{
				return;
			}
			rtf.Append(jv.vtr(5776));
			if (inTable)
			{
				rtf.Append(jv.vtr(5738));
			}
			// A GetHeadingLevel result above 0 writes two numbers: the level and the level minus
			// one. For example, level 2 writes 2 and then 1. A result of zero or less writes no
			// style.
			int styleIndex = GetHeadingLevel(paragraph.StyleName);
			if (styleIndex > 0)
			{
				rtf.Append(jv.vtr(5731) + styleIndex.ToString() + jv.vtr(5728) + (styleIndex - 1).ToString());
			}
			if (paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Center)
			{
				rtf.Append(jv.vtr(5746));
			}
			else if (paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Right)
			{
				rtf.Append(jv.vtr(5750));
			}
			else if (paragraph.HorizontalTextAlignment == HorizontalAlignmentType.Both)
			{
				rtf.Append(jv.vtr(5706));
			}
			else
			{
				// Left alignment and any value not matched above fall here, so one alignment
				// string is always written.
				rtf.Append(jv.vtr(5710));
			}
			if (paragraph.RightToLeft == ExtendedBoolean.True)
			{
				rtf.Append(jv.vtr(5698));
			}
			if (paragraph.KeepNext == ExtendedBoolean.True)
			{
				rtf.Append(jv.vtr(5722));
			}
			if (paragraph.PageBreakBefore == ExtendedBoolean.True)
			{
				rtf.Append(jv.vtr(5715));
			}
			if (paragraph.WidowControl == ExtendedBoolean.True)
			{
				rtf.Append(jv.vtr(5675));
			}
			if (paragraph.Indentation != null)
			{
				// Each indentation value is written only when positive. int.MinValue marks an
				// unset value, and zero or negative values are also left out.
				if (paragraph.Indentation.Left != -2147483648 && paragraph.Indentation.Left > 0)
				{
					rtf.Append(jv.vtr(5664) + paragraph.Indentation.Left.ToString());
				}
				if (paragraph.Indentation.Right != -2147483648 && paragraph.Indentation.Right > 0)
				{
					rtf.Append(jv.vtr(5668) + paragraph.Indentation.Right.ToString());
				}
				if (paragraph.Indentation.FirstLine != -2147483648 && paragraph.Indentation.FirstLine > 0)
				{
					rtf.Append(jv.vtr(5688) + paragraph.Indentation.FirstLine.ToString());
				}
				if (paragraph.Indentation.Hanging != -2147483648 && paragraph.Indentation.Hanging > 0)
				{
					rtf.Append(jv.vtr(5692) + paragraph.Indentation.Hanging.ToString());
				}
			}
			if (paragraph.Spacing != null)
			{
				if (paragraph.Spacing.Before != -2147483648 && paragraph.Spacing.Before > 0)
				{
					rtf.Append(jv.vtr(5687) + paragraph.Spacing.Before.ToString());
				}
				if (paragraph.Spacing.After != -2147483648 && paragraph.Spacing.After > 0)
				{
					rtf.Append(jv.vtr(5643) + paragraph.Spacing.After.ToString());
				}
				// Line spacing needs a positive Line. Exact and Minimum share a suffix but have
				// different prefixes. Any other rule reuses the Minimum prefix with a different
				// suffix.
				if (paragraph.Spacing.Line > 0)
				{
					if (paragraph.Spacing.LineRule == LineSpacingRule.Exact)
					{
						rtf.Append(jv.vtr(5647) + paragraph.Spacing.Line.ToString() + jv.vtr(5634));
					}
					else if (paragraph.Spacing.LineRule == LineSpacingRule.Minimum)
					{
						rtf.Append(jv.vtr(5657) + paragraph.Spacing.Line.ToString() + jv.vtr(5634));
					}
					else
					{
						rtf.Append(jv.vtr(5657) + paragraph.Spacing.Line.ToString() + jv.vtr(5661));
					}
				}
			}
			// Shading is written only for a six-character colour that differs from the
			// jv.vtr(32491) string, and only when GetColorIndex returns a value above 0.
			if (paragraph.Shading != null && paragraph.Shading.BackgroundColor != null && paragraph.Shading.BackgroundColor != jv.vtr(32491) && paragraph.Shading.BackgroundColor.Length == 6)
			{
				int colorIndex = GetColorIndex(paragraph.Shading.BackgroundColor);
				if (colorIndex > 0)
				{
					rtf.Append(jv.vtr(5652) + colorIndex.ToString());
				}
			}
			WriteRtfParagraphBorders(rtf, paragraph);
			if (paragraph.Tabs != null)
			{
				// The tabs are walked by hand inside try/finally, so the enumerator is disposed
				// even if a write throws.
				System.Collections.Generic.IEnumerator<Tab> tabEnumerator = paragraph.Tabs.GetEnumerator();
				try
				{
					while (tabEnumerator.MoveNext())
					{
						Tab tab = tabEnumerator.Current;
						// Tabs at position 0 or below are skipped. A left tab or any unlisted type
						// gets no type string, and an unlisted leader gets no leader string. The
						// position is always written last.
						if (tab.Position > 0)
						{
							if (tab.Type == TabType.Center)
							{
								rtf.Append(jv.vtr(6125));
							}
							else if (tab.Type == TabType.Right)
							{
								rtf.Append(jv.vtr(6112));
							}
							else if (tab.Type == TabType.Decimal)
							{
								rtf.Append(jv.vtr(6139));
							}
							if (tab.Leader == TabLeaderCharacter.Dot)
							{
								rtf.Append(jv.vtr(6140));
							}
							else if (tab.Leader == TabLeaderCharacter.Hyphen)
							{
								rtf.Append(jv.vtr(6133));
							}
							else if (tab.Leader == TabLeaderCharacter.Underscore)
							{
								rtf.Append(jv.vtr(6093));
							}
							else if (tab.Leader == TabLeaderCharacter.CenteredDot)
							{
								rtf.Append(jv.vtr(6087));
							}
							else if (tab.Leader == TabLeaderCharacter.Heavy)
							{
								rtf.Append(jv.vtr(6111));
							}
							rtf.Append(jv.vtr(6097) + tab.Position.ToString());
						}
					}
				}
				finally
				{
					if (tabEnumerator != null)
					{
						tabEnumerator.Dispose();
					}
				}
			}
			// Numbering is written only for an ID of 0 or more.
			if (paragraph.NumberingReference != null && paragraph.NumberingReference.NumberingID > -1)
			{
				int numberingId = paragraph.NumberingReference.NumberingID;
				int levelId = paragraph.NumberingReference.NumberingLevelID;
				// A negative level is clamped to 0.
				if (levelId < 0)
				{
					levelId = 0;
				}
				rtf.Append(jv.vtr(6101) + numberingId.ToString() + jv.vtr(6057) + levelId.ToString());
				// The left indent comes from the level: 720 plus 360 per level, e.g. level 0 gives
				// 720 and level 2 gives 1440. It is appended after any indent written above, so a
				// numbered paragraph can carry two left-indent values.
				int leftIndent = 720 + levelId * 360;
				rtf.Append(jv.vtr(5664) + leftIndent.ToString() + jv.vtr(6051));
			}
			// This string separates the paragraph properties from the content that follows.
			rtf.Append(jv.vtr(32472));
			if (paragraph.Content != null)
			{
				System.Collections.Generic.IEnumerator<IParagraphContent> contentEnumerator = paragraph.Content.GetEnumerator();
				try
				{
					while (contentEnumerator.MoveNext())
					{
						IParagraphContent content = contentEnumerator.Current;
						// Runs, hyperlinks, bookmark starts and ends, and simple fields are
						// written. Any other IParagraphContent is skipped.
						if (content as Run != null)
						{
							WriteRtfRun(rtf, content as Run);
						}
						else if (content as Hyperlink != null)
						{
							WriteRtfHyperlink(rtf, content as Hyperlink);
						}
						else if (content as BookmarkStart != null)
						{
							BookmarkStart bookmarkStart = content as BookmarkStart;
							// A bookmark start with a null or empty name is dropped. The name is
							// passed through EscapeRtf before it is written, and kept by ID for its end.
							if (!string.IsNullOrEmpty(bookmarkStart.Name))
							{
								// When an ID repeats, the indexer replaces the stored name instead
								// of throwing as Add would. The dictionary is not cleared here, so
								// names persist across paragraphs, headers and footers.
								rtfBookmarkNames[bookmarkStart.ID] = bookmarkStart.Name;
								rtf.Append(jv.vtr(6075) + EscapeRtf(bookmarkStart.Name) + jv.vtr(32436));
							}
						}
						else if (content as BookmarkEnd != null)
						{
							BookmarkEnd bookmarkEnd = content as BookmarkEnd;
							// A bookmark end is written by the name of the start with its ID, so
							// it closes that start; an end whose start was not written is skipped.
							string bookmarkName;
							if (rtfBookmarkNames.TryGetValue(bookmarkEnd.ID, out bookmarkName))
							{
								rtf.Append(jv.vtr(6068) + EscapeRtf(bookmarkName) + jv.vtr(32436));
							}
						}
						else if (content as Independentsoft.Office.Word.Fields.SimpleField != null)
						{
							WriteRtfField(rtf, content as Independentsoft.Office.Word.Fields.SimpleField);
						}
					}
				}
				finally
				{
					if (contentEnumerator != null)
					{
						contentEnumerator.Dispose();
					}
				}
			}
			// Only a paragraph that is not last gets the terminator and a line break, so the last
			// paragraph of a block list runs straight into whatever follows.
			if (!isLast)
			{
				rtf.AppendLine(jv.vtr(6023));
			}
		}
		/// <summary>
		/// Sides are written in the order top, bottom, left, right. Each side is written only when
		/// it is present and its style is not Nil or None, and its selector string comes before its
		/// WriteRtfBorder output.
		/// </summary>
		private void WriteRtfParagraphBorders(System.Text.StringBuilder rtf, Paragraph paragraph)
		{
			if (paragraph.TopBorder != null && (paragraph.TopBorder.Style != StandardBorderStyle.Nil && paragraph.TopBorder.Style != StandardBorderStyle.None))
			{
				rtf.Append(jv.vtr(6042));
				WriteRtfBorder(rtf, paragraph.TopBorder);
			}
			if (paragraph.BottomBorder != null && (paragraph.BottomBorder.Style != StandardBorderStyle.Nil && paragraph.BottomBorder.Style != StandardBorderStyle.None))
			{
				rtf.Append(jv.vtr(6035));
				WriteRtfBorder(rtf, paragraph.BottomBorder);
			}
			if (paragraph.LeftBorder != null && (paragraph.LeftBorder.Style != StandardBorderStyle.Nil && paragraph.LeftBorder.Style != StandardBorderStyle.None))
			{
				rtf.Append(jv.vtr(6036));
				WriteRtfBorder(rtf, paragraph.LeftBorder);
			}
			if (paragraph.RightBorder != null && (paragraph.RightBorder.Style != StandardBorderStyle.Nil && paragraph.RightBorder.Style != StandardBorderStyle.None))
			{
				rtf.Append(jv.vtr(5997));
				WriteRtfBorder(rtf, paragraph.RightBorder);
			}
		}
		private void WriteRtfBorder(System.Text.StringBuilder rtf, Border border)
		{
			// Several styles share one string, such as SingleLine and Thick, or the three dashed
			// variants. Any style without a case falls back to the SingleLine string.
			switch (border.Style)
			{
				case StandardBorderStyle.SingleLine:
				case StandardBorderStyle.Thick:
					rtf.Append(jv.vtr(5990));
					break;
				case StandardBorderStyle.Dotted:
				case StandardBorderStyle.DottedLine:
					rtf.Append(jv.vtr(6007));
					break;
				case StandardBorderStyle.Dashed:
				case StandardBorderStyle.DashedLine:
				case StandardBorderStyle.DashedLineSmallGap:
					rtf.Append(jv.vtr(5966));
					break;
				case StandardBorderStyle.DoubleLine:
					rtf.Append(jv.vtr(6015));
					break;
				case StandardBorderStyle.DashDotStrokesLine:
				case StandardBorderStyle.DotDashLine:
					rtf.Append(jv.vtr(5956));
					break;
				case StandardBorderStyle.DotDotDashLine:
					rtf.Append(jv.vtr(5969));
					break;
				case StandardBorderStyle.DoubleWave:
					rtf.Append(jv.vtr(5289));
					break;
				case StandardBorderStyle.Inset:
					rtf.Append(jv.vtr(5260));
					break;
				case StandardBorderStyle.Triple:
					rtf.Append(jv.vtr(5933));
					break;
				case StandardBorderStyle.ThickThinSmallGap:
					rtf.Append(jv.vtr(5945));
					break;
				case StandardBorderStyle.ThinThickSmallGap:
				case StandardBorderStyle.ThinThickLargeGap:
					rtf.Append(jv.vtr(5941));
					break;
				case StandardBorderStyle.ThinThickThinSmallGap:
					rtf.Append(jv.vtr(5889));
					break;
				case StandardBorderStyle.ThickThinMediumGap:
					rtf.Append(jv.vtr(5907));
					break;
				case StandardBorderStyle.ThinThickMediumGap:
					rtf.Append(jv.vtr(5359));
					break;
				case StandardBorderStyle.ThinThickThinMediumGap:
					rtf.Append(jv.vtr(5371));
					break;
				case StandardBorderStyle.ThickThinLargeGap:
					rtf.Append(jv.vtr(5365));
					break;
				case StandardBorderStyle.ThinThickThinLargeGap:
					rtf.Append(jv.vtr(5313));
					break;
				case StandardBorderStyle.Wave:
				case StandardBorderStyle.Waveline:
					rtf.Append(jv.vtr(5331));
					break;
				case StandardBorderStyle.ThreeDEmboss:
					rtf.Append(jv.vtr(5285));
					break;
				case StandardBorderStyle.ThreeDEngrave:
					rtf.Append(jv.vtr(5297));
					break;
				case StandardBorderStyle.Outset:
					rtf.Append(jv.vtr(5273));
					break;
				default:
					rtf.Append(jv.vtr(5990));
					break;
			}
			// Width is multiplied by 5, e.g. 4 becomes 20. A width of 0 or less writes a fixed
			// fallback string instead.
			if (border.Width > 0)
			{
				rtf.Append(jv.vtr(5269) + (border.Width * 5).ToString());
			}
			else
			{
				rtf.Append(jv.vtr(5230));
			}
			// Colour follows the same rule as paragraph shading: it must have six characters,
			// differ from the jv.vtr(32491) string, and give a colour index above 0.
			if (border.Color != null && border.Color != jv.vtr(32491) && border.Color.Length == 6)
			{
				int colorIndex = GetColorIndex(border.Color);
				if (colorIndex > 0)
				{
					rtf.Append(jv.vtr(5221) + colorIndex.ToString());
				}
			}
			// Space is multiplied by 20 and written only when positive, e.g. 3 becomes 60.
			if (border.Space > 0)
			{
				rtf.Append(jv.vtr(5245) + (border.Space * 20).ToString());
			}
		}
	}
}
