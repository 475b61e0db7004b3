/*
 * Lays out and draws paragraph content onto PDF pages and works out list numbering text.
 * RenderParagraphLines moves the shared PdfRenderState cursor down one line at a time. It starts
 * new pages when a line or its footnotes will not fit, and draws each line through RenderLine. It
 * records the vertical span used on every page, and DrawParagraphBorders later draws the paragraph
 * borders from those spans. GetNumberingText resolves a list level through FindNumberingLevel and
 * takes the next list number from the per-numbering counters held in the render state (NextNumber,
 * GetCurrentNumber). It then expands the level's text pattern into the number string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Independentsoft.Office.Word.Numbering;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// The WordDocument class represents a Word document.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Returns the height a line takes up. An exact line height always wins. Otherwise
        /// baseHeight is scaled by the spacing factor, which is 1.2 when none is set, and the
        /// result is raised to the minimum height if that is larger. Example: baseHeight 10 with
        /// LineSpacing 1.5 gives 15, and a MinimumLineHeight of 18 turns that into 18.
        /// </summary>
        private double ApplyLineSpacing(double baseHeight, ParagraphLayout context)
        {
            if (context.ExactLineHeight > 0)
            {
                return context.ExactLineHeight;
            }

            double lineSpacing = 1.2;
            if (context.LineSpacing > 0)
            {
                lineSpacing = context.LineSpacing;
            }

            double effectiveHeight = baseHeight * lineSpacing;
            if (context.MinimumLineHeight > effectiveHeight)
            {
                effectiveHeight = context.MinimumLineHeight;
            }

            return effectiveHeight;
        }

        /// <summary>
        /// Draws already-broken lines top to bottom, moving page.CursorY downward because y falls
        /// toward the page bottom. The number text is drawn only beside the first line, and
        /// firstLineIndent only shifts left-aligned and justified first lines. Borders are drawn
        /// only after every line is placed, because a paragraph can run across several pages.
        /// </summary>
        private void RenderParagraphLines(PdfRenderState page, List<List<LineItem>> lines, double left, double width, ParagraphLayout context, double firstLineIndent, string numberText, double numberX, double numberFontSize, int numberFontIndex)
        {
            bool justify = context.Alignment == HorizontalAlignmentType.Both || context.Alignment == HorizontalAlignmentType.Distribute;
            // Holds one entry per page the paragraph touches, in the form {pageIndex, top y,
            // bottom y}; DrawParagraphBorders reads it.
            List<double[]> pageRanges = new List<double[]>();

            for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
            {
                List<LineItem> line = lines[lineIndex];

                // A line made of a single page-break item produces no output; it only moves
                // rendering to a fresh page.
                if (line.Count == 1 && line[0].IsPageBreak)
                {
                    StartNewPage(page);
                    continue;
                }

                if (line.Count == 0)
                {
                    page.CursorY -= ComputeLineHeight(line, context.LineSpacing, context.ExactLineHeight, context.MinimumLineHeight);
                    continue;
                }

                double lineHeight = ComputeLineHeight(line, context.LineSpacing, context.ExactLineHeight, context.MinimumLineHeight);
                double footnoteHeight = 0;
                bool hasFootnotes = false;

                // Reserves space for every footnote anchored on this line, so the page-fit test
                // below can keep the line and its notes on the same page.
                foreach (LineItem item in line)
                {
                    if (item.Footnote != null)
                    {
                        footnoteHeight += MeasureFootnote(page, item.Footnote);
                        hasFootnotes = true;
                    }
                }

                // When this line brings the first footnote to the current page, 10 more units are
                // reserved on top of the measured note heights.
                if (hasFootnotes && page.PageFootnotes.Count == 0)
                {
                    footnoteHeight += 10;
                }

                // For the first line of a paragraph with more than one line, room is needed for
                // two lines plus footnotes. If that room is missing, the paragraph starts on a new
                // page so its first line does not stand alone at the page bottom.
                bool keepWithNextLine = lineIndex == 0 && lines.Count > 1 && page.CursorY - lineHeight * 2 - footnoteHeight < page.BottomLimit;
                // Page breaks only happen when the current page already has content, so a line
                // taller than an empty page is still placed instead of causing endless page
                // breaks.
                if (keepWithNextLine && page.CurrentPage.HasContent)
                {
                    StartNewPage(page);
                }
                else if (page.CursorY - lineHeight - footnoteHeight < page.BottomLimit && page.CurrentPage.HasContent)
                {
                    StartNewPage(page);
                }

                // Footnotes are rendered once the page is settled, so they land on the page
                // holding their anchor line. Clearing item.Footnote keeps the same note from being
                // rendered again if these items are processed a second time.
                foreach (LineItem item in line)
                {
                    if (item.Footnote != null)
                    {
                        RenderFootnote(page, item.Footnote);
                        item.Footnote = null;
                    }
                }

                page.CursorY -= lineHeight;

                // The shading fill is drawn before the text so that the text sits on top of it.
                if (!string.IsNullOrEmpty(context.ShadingColor))
                {
                    page.CurrentPage.FillRectangle(left, page.CursorY, width, lineHeight, context.ShadingColor);
                }

                // Opens a new span when the line lands on a different page from the previous one.
                // Otherwise it only lowers the bottom of the current span.
                if (pageRanges.Count == 0 || (int)pageRanges[pageRanges.Count - 1][0] != page.PageIndex)
                {
                    pageRanges.Add(new double[] { page.PageIndex, page.CursorY + lineHeight, page.CursorY });
                }
                else
                {
                    pageRanges[pageRanges.Count - 1][2] = page.CursorY;
                }

                double lineWidth;
                int spaceCount;
                MeasureLine(line, out lineWidth, out spaceCount);

                double lineX = left;
                if (lineIndex == 0)
                {
                    lineX += firstLineIndent;
                }

                // Centre and right alignment replace the start position completely, so the
                // first-line indent has no effect on them.
                if (context.Alignment == HorizontalAlignmentType.Center)
                {
                    lineX = left + (width - lineWidth) / 2.0;
                }
                else if (context.Alignment == HorizontalAlignmentType.Right)
                {
                    lineX = left + width - lineWidth;
                }

                double wordSpacing = 0;
                // Extra word spacing applies only to justified lines that are not the last line,
                // contain spaces and fall short of the full width. Example: width 400, measured
                // width 370 and 6 spaces give 5 extra units per space. A line ending in a manual
                // line break keeps a spacing of 0.
                if (justify && lineIndex < lines.Count - 1 && spaceCount > 0 && lineWidth > 0 && lineWidth < width)
                {
                    if (!line[line.Count - 1].IsLineBreak)
                    {
                        wordSpacing = (width - lineWidth - (lineIndex == 0 ? firstLineIndent : 0)) / spaceCount;
                    }

                    if (wordSpacing < 0)
                    {
                        wordSpacing = 0;
                    }
                }

                // The baseline sits 0.21 of the line's font size above the line bottom; a 12-point
                // line gets its baseline 2.52 above the bottom.
                double lineFontSize = GetLineFontSize(line);
                double baseline = page.CursorY + lineFontSize * 0.21;

                if (lineIndex == 0 && !string.IsNullOrEmpty(numberText))
                {
                    // The list number is drawn in its own font and size at numberX, which is
                    // separate from where the line text starts. It is drawn with the default color
                    // string and no word spacing.
                    page.CurrentPage.DrawText(EscapeText(numberText), GetFontName(numberFontIndex, false, false), numberFontSize, numberX, baseline, jv.vtr(64414), 0);
                }

                RenderLine(page, page.PageIndex, line, lineX, baseline, page.CursorY, wordSpacing);
            }

            DrawParagraphBorders(page, pageRanges, left, width, context);
        }

        /// <summary>
        /// Draws the paragraph borders 2 units outside the text box on every page span. Side
        /// borders appear on each span, the top border only on the first span, and the bottom
        /// border only on the last span. Page breaks inside the paragraph therefore leave the box
        /// open at the break.
        /// </summary>
        private void DrawParagraphBorders(PdfRenderState page, List<double[]> pageRanges, double left, double width, ParagraphLayout context)
        {
            if (pageRanges.Count == 0)
            {
                return;
            }

            if (context.LeftBorder == null && context.RightBorder == null && context.TopBorder == null && context.BottomBorder == null)
            {
                return;
            }

            double leftX = left - 2;
            double rightX = left + width + 2;

            for (int rangeIndex = 0; rangeIndex < pageRanges.Count; rangeIndex++)
            {
                int pageIndex = (int)pageRanges[rangeIndex][0];
                double top = pageRanges[rangeIndex][1] + 2;
                double bottom = pageRanges[rangeIndex][2] - 2;

                // A span whose recorded page index is not in the document is skipped rather than
                // drawn.
                if (pageIndex < 0 || pageIndex >= page.Document.Pages.Count)
                {
                    continue;
                }

                PdfPage targetPage = page.Document.Pages[pageIndex];

                if (context.LeftBorder != null)
                {
                    DrawBorderLine(targetPage, context.LeftBorder, leftX, bottom, leftX, top);
                }

                if (context.RightBorder != null)
                {
                    DrawBorderLine(targetPage, context.RightBorder, rightX, bottom, rightX, top);
                }

                if (rangeIndex == 0 && context.TopBorder != null)
                {
                    DrawBorderLine(targetPage, context.TopBorder, leftX, top, rightX, top);
                }

                if (rangeIndex == pageRanges.Count - 1 && context.BottomBorder != null)
                {
                    DrawBorderLine(targetPage, context.BottomBorder, leftX, bottom, rightX, bottom);
                }
            }
        }

        /// <summary>
        /// Draws one border edge if IsBorderVisible accepts it. An explicit color is used only when
        /// it has exactly 6 characters and is not the string from jv.vtr(32491). Otherwise a theme
        /// color is used if one resolves. Failing both, the default color string is kept.
        /// </summary>
        private void DrawBorderLine(PdfPage targetPage, Border border, double x1, double y1, double x2, double y2)
        {
            if (!IsBorderVisible(border))
            {
                return;
            }

            string color = jv.vtr(64414);

            if (border.Color != null && border.Color != jv.vtr(32491) && border.Color.Length == 6)
            {
                color = ToPdfColor(border.Color);
            }
            else if (border.ThemeColor != ThemeColor.None)
            {
                string themeColorValue = GetThemeColorValue(border.ThemeColor);
                if (themeColorValue != null)
                {
                    color = ToPdfColor(themeColorValue);
                }
            }

            // Border.Width is read as eighths of a point and clamped to the range 0.25 to 12.
            // Width 4 gives 0.5, 1 gives 0.25, 200 gives 12, and 0 or less gives 0.5.
            double lineWidth = border.Width > 0 ? border.Width / 8.0 : 0.5;
            if (lineWidth < 0.25)
            {
                lineWidth = 0.25;
            }
            if (lineWidth > 12.0)
            {
                lineWidth = 12.0;
            }

            StandardBorderStyle style = border.Style;

            // Each dash style maps to a fixed on/off dash pattern in drawing units. Styles with no
            // case below fall through to a plain solid line.
            if (style == StandardBorderStyle.Dotted || style == StandardBorderStyle.DottedLine)
            {
                targetPage.DrawDashedLine(x1, y1, x2, y2, color, lineWidth, new double[] { 1, 2 });
                return;
            }

            if (style == StandardBorderStyle.Dashed || style == StandardBorderStyle.DashedLine)
            {
                targetPage.DrawDashedLine(x1, y1, x2, y2, color, lineWidth, new double[] { 4, 2 });
                return;
            }

            if (style == StandardBorderStyle.DashedLineSmallGap)
            {
                targetPage.DrawDashedLine(x1, y1, x2, y2, color, lineWidth, new double[] { 4, 1 });
                return;
            }

            if (style == StandardBorderStyle.DotDashLine)
            {
                targetPage.DrawDashedLine(x1, y1, x2, y2, color, lineWidth, new double[] { 4, 2, 1, 2 });
                return;
            }

            if (style == StandardBorderStyle.DotDotDashLine)
            {
                targetPage.DrawDashedLine(x1, y1, x2, y2, color, lineWidth, new double[] { 4, 2, 1, 2, 1, 2 });
                return;
            }

            if (style == StandardBorderStyle.DoubleLine || style == StandardBorderStyle.DoubleWave)
            {
                if (System.Math.Abs(y1 - y2) < 0.01)
                {
                    targetPage.DrawLine(x1, y1 + 1, x2, y2 + 1, color, lineWidth);
                    targetPage.DrawLine(x1, y1 - 1, x2, y2 - 1, color, lineWidth);
                }
                else
                {
                    targetPage.DrawLine(x1 - 1, y1, x2 - 1, y2, color, lineWidth);
                    targetPage.DrawLine(x1 + 1, y1, x2 + 1, y2, color, lineWidth);
                }
                return;
            }

            targetPage.DrawLine(x1, y1, x2, y2, color, lineWidth);
        }

        /// <summary>
        /// Draws the items of one line from startX along the given baseline and returns the x
        /// position just past the last item. Text items advance by their measured width plus word
        /// spacing. Images and tabs advance by their stored widths. Break items take no space.
        /// </summary>
        private double RenderLine(PdfRenderState page, int pageIndex, List<LineItem> items, double startX, double baseline, double lineBottom, double wordSpacing)
        {
            PdfPage targetPage = page.Document.Pages[pageIndex];
            double currentX = startX;

            foreach (LineItem item in items)
            {
                if (item.ImageData != null)
                {
                    // The image is added to the document first. It is drawn 1 unit above the line
                    // bottom only when an id greater than 0 comes back, but the cursor advances
                    // either way.
                    int imageId = page.Document.AddImage(item.ImageData);
                    if (imageId > 0)
                    {
                        targetPage.DrawImage(imageId, currentX, lineBottom + 1, item.ImageWidth, item.ImageHeight);
                    }
                    currentX += item.ImageWidth;
                    continue;
                }

                if (item.IsTab)
                {
                    currentX += item.TabWidth;
                    continue;
                }

                if (item.IsLineBreak || item.IsPageBreak || item.IsColumnBreak)
                {
                    continue;
                }

                // The total page count is unknown while pages are still being produced. The
                // field's position, font and color are therefore queued in page.PageCountFields,
                // and space is reserved using the width of the current page count as an estimate.
                if (item.IsPageCountField)
                {
                    double fieldFontSize = GetEffectiveFontSize(item);
                    string fieldFontName = item.EmbeddedFont != null ? item.EmbeddedFont.Name : GetFontName(item.FontIndex, item.Bold, item.Italic);
                    string fieldColor = !string.IsNullOrEmpty(item.Color) ? item.Color : jv.vtr(64414);

                    PageCountField pageCountField = new PageCountField();
                    pageCountField.PageIndex = pageIndex;
                    pageCountField.X = currentX;
                    pageCountField.Y = baseline;
                    pageCountField.FontName = fieldFontName;
                    pageCountField.FontSize = fieldFontSize;
                    pageCountField.Color = fieldColor;
                    pageCountField.EmbeddedFont = item.EmbeddedFont;
                    page.PageCountFields.Add(pageCountField);

                    string estimatedText = page.Document.Pages.Count.ToString(CultureInfo.InvariantCulture);
                    currentX += MeasureText(estimatedText, fieldFontSize, item.FontIndex, item.Bold, item.Italic, item.EmbeddedFont);
                    continue;
                }

                // A page-number field overwrites its own Text with the 1-based number of the page
                // it is drawn on.
                if (item.IsPageNumberField)
                {
                    item.Text = (pageIndex + 1).ToString(CultureInfo.InvariantCulture);
                }

                if (string.IsNullOrEmpty(item.Text))
                {
                    continue;
                }

                double fontSize = GetEffectiveFontSize(item);
                double textY = baseline;

                // Superscript is raised 0.33 and subscript lowered 0.15 of the item's own
                // FontSize, not the effective size used for drawing.
                if (item.Superscript)
                {
                    textY = baseline + item.FontSize * 0.33;
                }
                else if (item.Subscript)
                {
                    textY = baseline - item.FontSize * 0.15;
                }

                double textWidth = MeasureText(item.Text, fontSize, item.FontIndex, item.Bold, item.Italic, item.EmbeddedFont);
                int spaceCount = 0;

                // Spaces are counted so the item's width includes the extra justification spacing.
                // This keeps highlight, underline, strikethrough and link areas covering the
                // spread-out text.
                if (wordSpacing > 0)
                {
                    foreach (char character in item.Text)
                    {
                        if (character == ' ')
                        {
                            spaceCount++;
                        }
                    }
                }

                double itemWidth = textWidth + spaceCount * wordSpacing;

                if (!string.IsNullOrEmpty(item.HighlightColor))
                {
                    // The highlight box starts 0.25 of the font size below the baseline and is 1.3
                    // font sizes tall, so it also covers descenders.
                    targetPage.FillRectangle(currentX, textY - fontSize * 0.25, itemWidth, fontSize * 1.3, item.HighlightColor);
                }

                string color = !string.IsNullOrEmpty(item.Color) ? item.Color : jv.vtr(64414);

                // Text in an embedded font is pre-encoded together with the word spacing; other
                // text goes through a named font, and the word spacing is passed to the draw call.
                if (item.EmbeddedFont != null)
                {
                    string encodedText = EncodeEmbeddedText(item.EmbeddedFont, item.Text, fontSize, wordSpacing);
                    targetPage.DrawEmbeddedText(item.EmbeddedFont.Name, fontSize, currentX, textY, color, encodedText);
                }
                else
                {
                    string fontName = GetFontName(item.FontIndex, item.Bold, item.Italic);
                    targetPage.DrawText(EscapeText(item.Text), fontName, fontSize, currentX, textY, color, wordSpacing);
                }

                if (item.Underline || item.DoubleUnderline)
                {
                    string underlineColor = !string.IsNullOrEmpty(item.UnderlineColor) ? item.UnderlineColor : color;
                    double underlineY = textY - fontSize * 0.12;
                    double underlineWidth = item.DoubleUnderline ? 0.6 : 0.5;

                    targetPage.DrawLine(currentX, underlineY, currentX + itemWidth, underlineY, underlineColor, underlineWidth);

                    if (item.DoubleUnderline)
                    {
                        targetPage.DrawLine(currentX, underlineY - 1.8, currentX + itemWidth, underlineY - 1.8, underlineColor, underlineWidth);
                    }
                }

                if (item.Strikethrough || item.DoubleStrikethrough)
                {
                    double strikeY = textY + fontSize * 0.28;
                    double strikeWidth = item.DoubleStrikethrough ? 0.6 : 0.5;

                    targetPage.DrawLine(currentX, strikeY, currentX + itemWidth, strikeY, color, strikeWidth);

                    if (item.DoubleStrikethrough)
                    {
                        targetPage.DrawLine(currentX, strikeY + 1.8, currentX + itemWidth, strikeY + 1.8, color, strikeWidth);
                    }
                }

                // The clickable area covers the item's full width, from 0.25 font sizes below the
                // baseline to one font size above it.
                if (!string.IsNullOrEmpty(item.Hyperlink))
                {
                    LinkArea link = new LinkArea();
                    link.X1 = currentX;
                    link.Y1 = textY - fontSize * 0.25;
                    link.X2 = currentX + itemWidth;
                    link.Y2 = textY + fontSize;
                    link.Url = item.Hyperlink;
                    targetPage.Links.Add(link);
                }

                currentX += itemWidth;
            }

            return currentX;
        }

        /// <summary>
        /// Finds the numbering level for a numbering instance id. A level override on the instance
        /// wins; otherwise the level comes from the abstract numbering the instance points to. Only
        /// the first instance with a matching ID is looked at, and null is returned when nothing
        /// matches.
        /// </summary>
        private NumberingLevel FindNumberingLevel(int numberingId, int level)
        {
            if (numberingDefinitions == null || numberingDefinitions.Numberings == null)
            {
                return null;
            }

            foreach (NumberingDefinitionInstance instance in numberingDefinitions.Numberings)
            {
                if (instance.ID != numberingId)
                {
                    continue;
                }

                if (instance.NumberingLevelOverrides != null)
                {
                    foreach (NumberingLevelOverride levelOverride in instance.NumberingLevelOverrides)
                    {
                        if (levelOverride.Level != null && levelOverride.Level.Level == level)
                        {
                            return levelOverride.Level;
                        }
                    }
                }

                if (numberingDefinitions.AbstractNumberings == null)
                {
                    return null;
                }

                foreach (AbstractNumbering abstractNumbering in numberingDefinitions.AbstractNumberings)
                {
                    if (abstractNumbering.ID != instance.AbstractNumberingID)
                    {
                        continue;
                    }

                    if (abstractNumbering.Levels != null)
                    {
                        foreach (NumberingLevel numberingLevel in abstractNumbering.Levels)
                        {
                            if (numberingLevel.Level == level)
                            {
                                return numberingLevel;
                            }
                        }
                    }

                    // Only the first abstract numbering with the matching id is searched, even if
                    // it has no entry for the level.
                    break;
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Returns the next list number for a level and stores it in the render state's counters,
        /// keyed by numbering id and then level. A level with no counter yet starts at start.
        /// Advancing a level removes all deeper counters, so sub-lists restart. Example: counters
        /// {0:2, 1:3}; NextNumber at level 0 returns 3 and removes level 1, so the next level-1
        /// item gets its start value again.
        /// </summary>
        private int NextNumber(PdfRenderState page, int numberingId, int level, int start)
        {
            if (page == null)
            {
                return start;
            }

            Dictionary<int, int> counters;
            if (!page.NumberingCounters.TryGetValue(numberingId, out counters))
            {
                counters = new Dictionary<int, int>();
                page.NumberingCounters[numberingId] = counters;
            }

            int number = counters.ContainsKey(level) ? counters[level] + 1 : start;
            counters[level] = number;

            List<int> deeperLevels = new List<int>();
            foreach (int counterLevel in counters.Keys)
            {
                if (counterLevel > level)
                {
                    deeperLevels.Add(counterLevel);
                }
            }

            foreach (int deeperLevel in deeperLevels)
            {
                counters.Remove(deeperLevel);
            }

            return number;
        }

        /// <summary>
        /// Reads a level's current counter without advancing it. If no counter exists yet, it falls
        /// back to the level's Start value, or 1 when that is missing or not positive.
        /// GetNumberingText uses it for %n references to other levels.
        /// </summary>
        private int GetCurrentNumber(PdfRenderState page, int numberingId, int level)
        {
            if (page != null)
            {
                Dictionary<int, int> counters;
                if (page.NumberingCounters.TryGetValue(numberingId, out counters) && counters.ContainsKey(level))
                {
                    return counters[level];
                }
            }

            NumberingLevel numberingLevel = FindNumberingLevel(numberingId, level);

            if (numberingLevel == null || numberingLevel.Start <= 0)
            {
                return 1;
            }

            return numberingLevel.Start;
        }

        /// <summary>
        /// Builds the list marker for a paragraph and outputs its indent and hanging in points.
        /// Bullet and None formats never advance a counter; numbered formats advance the counter
        /// for this level once per call. Indentation values are in twentieths of a point, so Left
        /// 720 gives an indent of 36.
        /// </summary>
        private string GetNumberingText(PdfRenderState page, int numberingId, int level, out double indent, out double hanging)
        {
            indent = 0;
            hanging = 0;

            NumberingLevel numberingLevel = FindNumberingLevel(numberingId, level);

            // An unknown level still gets a decimal number with default spacing: indent 36 plus 18
            // per level, and hanging 18. Level 2 gets an indent of 72.
            if (numberingLevel == null)
            {
                int number = NextNumber(page, numberingId, level, 1);
                indent = 36 + level * 18;
                hanging = 18;
                return number.ToString(CultureInfo.InvariantCulture) + jv.vtr(32357);
            }

            if (numberingLevel.ParagraphProperties != null && numberingLevel.ParagraphProperties.Indentation != null)
            {
                Indentation indentation = numberingLevel.ParagraphProperties.Indentation;

                if (indentation.Left != int.MinValue && indentation.Left > 0)
                {
                    indent = indentation.Left / 20.0;
                }

                if (indentation.Hanging != int.MinValue && indentation.Hanging > 0)
                {
                    hanging = indentation.Hanging / 20.0;
                }
            }

            // A missing or non-positive left indent falls back to 36 plus 18 per level. Hanging
            // keeps the value 0 unless the level sets one.
            if (indent <= 0)
            {
                indent = 36 + level * 18;
            }

            if (numberingLevel.Format == NumberingFormat.None)
            {
                return null;
            }

            if (numberingLevel.Format == NumberingFormat.Bullet)
            {
                string bullet = jv.vtr(63548);

                // The first character of the level text is used as the bullet, converted by
                // ConvertSymbolCharacter; otherwise the default bullet string is used.
                if (numberingLevel.Text != null && !string.IsNullOrEmpty(numberingLevel.Text.Text))
                {
                    bullet = ConvertSymbolCharacter(numberingLevel.Text.Text[0]);
                }

                return bullet;
            }

            int start = numberingLevel.Start > 0 ? numberingLevel.Start : 1;
            int currentNumber = NextNumber(page, numberingId, level, start);
            string levelText = numberingLevel.Text != null ? numberingLevel.Text.Text : null;

            if (string.IsNullOrEmpty(levelText))
            {
                return FormatNumber(currentNumber, numberingLevel.Format) + jv.vtr(32357);
            }

            StringBuilder builder = new StringBuilder();

            for (int charIndex = 0; charIndex < levelText.Length; charIndex++)
            {
                char character = levelText[charIndex];

                // %1 to %9 refer to levels 0 to 8. Example: "%1.%2." at level 1 with level 0 at 3
                // and level 1 just advanced to 2 gives "3.2.". Each referenced level is formatted
                // with its own number format, or Decimal when that level is not found.
                if (character == '%' && charIndex + 1 < levelText.Length && levelText[charIndex + 1] >= '1' && levelText[charIndex + 1] <= '9')
                {
                    int referencedLevel = levelText[charIndex + 1] - '1';
                    int referencedNumber = referencedLevel == level ? currentNumber : GetCurrentNumber(page, numberingId, referencedLevel);
                    NumberingLevel referencedNumberingLevel = FindNumberingLevel(numberingId, referencedLevel);
                    NumberingFormat referencedFormat = referencedNumberingLevel != null ? referencedNumberingLevel.Format : NumberingFormat.Decimal;

                    builder.Append(FormatNumber(referencedNumber, referencedFormat));
                    charIndex++;
                    continue;
                }

                // Non-ASCII characters in the pattern are passed through ConvertSymbolCharacter;
                // ASCII characters are copied unchanged.
                if (character > 127)
                {
                    builder.Append(ConvertSymbolCharacter(character));
                    continue;
                }

                builder.Append(character);
            }

            return builder.ToString();
        }
    }
}
