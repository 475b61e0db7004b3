/*
 * Lays out headings and wrapped paragraph lines onto render pages. It moves the shared
 * RenderContext cursor (CurrentY) down the page and starts a new page when content would cross the
 * bottom margin and the page allows breaks. RenderHeading forces bold and level-based sizes onto
 * its segments, records a bookmark, then wraps the text and passes the lines to RenderLines.
 * RenderLines sizes each line with CalculateLineHeight, aligns or justifies it using MeasureLine,
 * and draws it through RenderLineSegments. It also collects per-page vertical bands, which
 * DrawParagraphBorders uses afterwards so borders follow a paragraph across page breaks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents an ODF text document.
    /// </summary>
    public partial class TextDocument : Document
    {
        /// <summary>
        /// Spacing around the heading comes from the resolved style's margins when set, otherwise
        /// from the largest segment size. A heading adds a bookmark only when its segments carry
        /// visible text.
        /// </summary>
        private void RenderHeading(RenderContext builder, Heading heading)
        {
            ParagraphLayoutStyle style = ResolveParagraphStyle(heading.Style);
            PrepareParagraph(builder, style);

            // Level maps to a minimum size: level 3 gives 14, level 9 gives 10, and level 0 or a
            // negative level falls to 12 through the default branch.
            double fontSize;
            switch (heading.Level)
            {
                case 1: fontSize = 24; break;
                case 2: fontSize = 18; break;
                case 3: fontSize = 14; break;
                case 4: fontSize = 12; break;
                case 5: fontSize = 11; break;
                default: fontSize = heading.Level >= 6 ? 10 : 12; break;
            }

            List<RichTextSegment> segments = CollectSegments(builder, heading.Content, heading.Style);
            double maxSize = fontSize;
            foreach (RichTextSegment segment in segments)
            {
                // Only segments whose HasBold is false are switched to bold, so a bold flag that
                // is already set, including false, is kept.
                if (!segment.HasBold)
                {
                    segment.Bold = true;
                }
                // Size is only raised, never lowered, and only when HasFontSize is false. maxSize
                // then tracks the largest result; a level 2 heading (18) with an explicit 20 point
                // segment gives maxSize 20.
                if (!segment.HasFontSize && segment.FontSize < fontSize)
                {
                    segment.FontSize = fontSize;
                }
                if (segment.FontSize > maxSize)
                {
                    maxSize = segment.FontSize;
                }
            }

            // With maxSize 18 and no style margins, this leaves 14.4 points before and 7.2 after
            // the heading.
            double spaceBefore = style.HasTopMargin ? style.TopMargin : maxSize * 0.8;
            double spaceAfter = style.HasBottomMargin ? style.BottomMargin : maxSize * 0.4;

            builder.CurrentY -= spaceBefore;
            // This height is used only for the keep-on-page check below; RenderLines computes its
            // own per-line heights. For maxSize 18 it is 18 × 1.2 + 26 = 47.6.
            double lineHeight = maxSize * 1.2 + 26;

            if (builder.CurrentY - lineHeight < builder.BottomMargin && builder.CurrentPage.AllowsPageBreaks)
            {
                StartNewPage(builder, null);
            }

            // The bookmark title is the plain concatenation of all segment texts, with formatting
            // dropped.
            string lineText = "";
            foreach (RichTextSegment segment in segments)
            {
                if (!string.IsNullOrEmpty(segment.Text))
                {
                    lineText += segment.Text;
                }
            }
            if (lineText.Length > 0)
            {
                TextDocumentBookmark bookmark = new TextDocumentBookmark();
                bookmark.Value = lineText;
                // Levels of 0 or below are stored as 1, so every bookmark has a positive outline
                // level.
                bookmark.Level = heading.Level > 0 ? heading.Level : 1;
                // X holds the page index rather than a horizontal position. Y is the cursor after
                // the space before and any page break, so it marks the top of the heading on that
                // page.
                bookmark.X = builder.CurrentPageIndex;
                bookmark.Y = builder.CurrentY;
                builder.Bookmarks.Add(bookmark);
            }

            double availableWidth = builder.PageWidth - builder.RightMargin - builder.LeftMargin - style.LeftIndent - style.RightIndent;
            // Indents larger than the page leave a width of 20 points instead of zero or a
            // negative width.
            if (availableWidth < 20)
            {
                availableWidth = 20;
            }

            if (segments.Count > 0)
            {
                List<List<RichTextSegment>> wrappedLines = WrapLines(segments, availableWidth, style.TextIndent, style.TabStops, style.TabStopDistance);
                // Headings pass no label, so RenderLines draws no list marker for them.
                RenderLines(builder, wrappedLines, builder.LeftMargin + style.LeftIndent, availableWidth, style, null, 0, 0);
            }

            builder.CurrentY -= spaceAfter;

            // Footnotes queued during the heading are placed right after its bottom spacing.
            RenderPendingFootnotes(builder);
        }

        /// <summary>
        /// Draws the queued footnotes below the cursor, separating each from the next with 4 points
        /// above and below. Each footnote can narrow the text width for the duration of its own
        /// blocks.
        /// </summary>
        private void RenderPendingFootnotes(RenderContext builder)
        {
            if (builder.PendingFootnotes.Count == 0)
            {
                return;
            }

            // The queue is copied and then cleared before rendering. RenderBlocks can then add new
            // pending footnotes without changing the list being enumerated, and those new entries
            // stay queued for a later call.
            List<PendingFootnote> footnotes = new List<PendingFootnote>(builder.PendingFootnotes);
            builder.PendingFootnotes.Clear();

            foreach (PendingFootnote footnote in footnotes)
            {
                // Empty footnotes are skipped entirely, including their spacing.
                if (footnote.Note.Content == null || footnote.Note.Content.Count == 0)
                {
                    continue;
                }

                builder.CurrentY -= 4;

                double oldRightMargin = builder.RightMargin;
                double availableWidth = builder.PageWidth - builder.LeftMargin - builder.RightMargin;

                // A usable width narrows the block by moving the right margin. With PageWidth 595,
                // LeftMargin 72 and Width 200, RightMargin becomes 323, which leaves exactly 200
                // points.
                if (footnote.Width > 10 && footnote.Width < availableWidth)
                {
                    builder.RightMargin = builder.PageWidth - builder.LeftMargin - footnote.Width;
                }

                RenderBlocks(builder, footnote.Note.Content);

                // The right margin must be restored so later content on the page uses the full
                // width again.
                builder.RightMargin = oldRightMargin;
                builder.CurrentY -= 4;
            }
        }

        /// <summary>
        /// Superscript and subscript text is drawn at 60% size, so a 10 point segment is measured
        /// and drawn at 6 points.
        /// </summary>
        private double GetEffectiveFontSize(RichTextSegment segment)
        {
            if (segment.Superscript || segment.Subscript)
            {
                return segment.FontSize * 0.6;
            }

            return segment.FontSize;
        }

        /// <summary>
        /// Returns the largest nominal font size on a line, ignoring images and tabs. It does not
        /// use the reduced superscript size, and it gives 11 when the line has no text segment with
        /// a positive size.
        /// </summary>
        private double GetMaxFontSize(List<RichTextSegment> segments)
        {
            double maxSize = 0;

            foreach (RichTextSegment segment in segments)
            {
                if (segment.ImageData != null || segment.IsTab || !(segment.FontSize > maxSize))
                {
                    continue;
                }

                maxSize = segment.FontSize;
            }

            if (!(maxSize > 0))
            {
                return 11;
            }

            return maxSize;
        }

        /// <summary>
        /// Height is the fixed height if positive, otherwise the largest font size times the
        /// multiplier (1.2 when not positive). It is then raised to fit the tallest image plus 2
        /// and to the minimum height. Text at 12 points gives 14.4, a 30 point image raises that to
        /// 32, and a minimum of 40 raises it to 40.
        /// </summary>
        private double CalculateLineHeight(List<RichTextSegment> segments, double multiplier, double fixedHeight, double minimumHeight)
        {
            double maxFontSize = 0;
            double maxImageHeight = 0;

            foreach (RichTextSegment segment in segments)
            {
                if (segment.ImageData != null)
                {
                    if (segment.ImageHeight > maxImageHeight)
                    {
                        maxImageHeight = segment.ImageHeight;
                    }
                }
                else if (!segment.IsTab && segment.FontSize > maxFontSize)
                {
                    maxFontSize = segment.FontSize;
                }
            }

            double result;
            if (fixedHeight > 0)
            {
                result = fixedHeight;
            }
            else
            {
                // A line with no sized text and no image, such as an empty line, is measured as 11
                // point text, giving 13.2 with the default factor.
                if (maxFontSize <= 0 && maxImageHeight <= 0)
                {
                    maxFontSize = 11;
                }

                double factor = multiplier > 0 ? multiplier : 1.2;
                result = maxFontSize * factor;
            }

            // Even a fixed height is overridden when an image would not fit inside it.
            if (maxImageHeight > 0 && maxImageHeight + 2 > result)
            {
                result = maxImageHeight + 2;
            }

            if (minimumHeight > result)
            {
                result = minimumHeight;
            }

            return result;
        }

        /// <summary>
        /// Sums the widths of images, tabs and visible text on a line and counts its spaces for
        /// justification. Hidden and empty segments add nothing.
        /// </summary>
        private void MeasureLine(List<RichTextSegment> segments, out double width, out int spaceCount)
        {
            width = 0;
            spaceCount = 0;

            for (int i = 0; i < segments.Count; i++)
            {
                RichTextSegment segment = segments[i];

                if (segment.ImageData != null)
                {
                    width += segment.ImageWidth;
                    continue;
                }

                if (segment.IsTab)
                {
                    width += segment.TabWidth;
                    continue;
                }

                if (string.IsNullOrEmpty(segment.Text) || segment.IsHidden)
                {
                    continue;
                }

                string text = segment.Text;
                // Trailing spaces are trimmed only on the last segment, so they neither widen the
                // line nor receive justification spacing.
                if (i == segments.Count - 1)
                {
                    text = text.TrimEnd(new char[] { ' ' });
                }

                if (text.Length == 0)
                {
                    continue;
                }

                // Text is measured at its effective size, matching the size RenderLineSegments
                // draws it at.
                width += MeasureText(text, GetEffectiveFontSize(segment), segment.FontFamily, segment.Bold, segment.Italic);

                for (int j = 0; j < text.Length; j++)
                {
                    if (text[j] == ' ')
                    {
                        spaceCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Draws wrapped lines top-down from the cursor. Each entry of bands holds a page index, a
        /// top Y and a bottom Y, recording the area the paragraph covers on that page for border
        /// drawing.
        /// </summary>
        private void RenderLines(RenderContext builder, List<List<RichTextSegment>> lines, double x, double width, ParagraphLayoutStyle style, string label, double labelX, double labelFontSize)
        {
            bool justify = style.Alignment == TextAlignment.Justify;
            List<double[]> bands = new List<double[]>();

            for (int i = 0; i < lines.Count; i++)
            {
                List<RichTextSegment> line = lines[i];

                // A line holding only a page break starts a new page and draws nothing.
                if (line.Count == 1 && line[0].IsPageBreak)
                {
                    StartNewPage(builder, null);
                    continue;
                }

                // An empty line still advances the cursor by the default line height plus line
                // spacing.
                if (line.Count == 0)
                {
                    builder.CurrentY -= CalculateLineHeight(line, style.LineHeightMultiplier, style.LineHeight, style.MinimumLineHeight) + style.LineSpacing;
                    continue;
                }

                double lineHeight = CalculateLineHeight(line, style.LineHeightMultiplier, style.LineHeight, style.MinimumLineHeight) + style.LineSpacing;
                double footnoteHeight = 0;
                bool hasFootnotes = false;

                foreach (RichTextSegment segment in line)
                {
                    if (segment.Footnote != null)
                    {
                        // The height of every footnote anchored on this line is measured first, so
                        // the page-break decision can reserve room for them.
                        footnoteHeight += MeasureFootnote(builder, segment.Footnote);
                        hasFootnotes = true;
                    }
                }

                // When the page has no footnotes yet, 10 more points are reserved.
                if (hasFootnotes && builder.PageFootnotes.Count == 0)
                {
                    footnoteHeight += 10;
                }

                double neededHeight = lineHeight + footnoteHeight;

                // The first line of a multi-line paragraph needs room for two lines, so it is not
                // left alone at the bottom of a page. Later lines need only their own height plus
                // their footnotes.
                if (i == 0 && lines.Count > 1 && builder.CurrentY - lineHeight * 2 - footnoteHeight < builder.BottomMargin && builder.CurrentPage.AllowsPageBreaks)
                {
                    StartNewPage(builder, null);
                }
                else if (builder.CurrentY - neededHeight < builder.BottomMargin && builder.CurrentPage.AllowsPageBreaks)
                {
                    StartNewPage(builder, null);
                }

                foreach (RichTextSegment segment in line)
                {
                    if (segment.Footnote != null)
                    {
                        RenderFootnote(builder, segment.Footnote);
                        // The footnote reference is cleared once drawn, so the same segment cannot
                        // place it a second time.
                        segment.Footnote = null;
                    }
                }

                builder.CurrentY -= lineHeight;

                // Background is filled band by band for each line, using the full paragraph width
                // rather than the text width.
                if (!string.IsNullOrEmpty(style.BackgroundColor))
                {
                    string backgroundColor = ConvertColor(style.BackgroundColor);
                    if (backgroundColor != null)
                    {
                        builder.CurrentPage.FillRectangle(x, builder.CurrentY, width, lineHeight, backgroundColor);
                    }
                }

                // A new band starts on the first line and whenever the line lands on another page
                // than the last band. Otherwise the current band is extended downward to this
                // line's bottom.
                if (bands.Count == 0 || (int)bands[bands.Count - 1][0] != builder.CurrentPageIndex)
                {
                    bands.Add(new double[] { builder.CurrentPageIndex, builder.CurrentY + lineHeight, builder.CurrentY });
                }
                else
                {
                    bands[bands.Count - 1][2] = builder.CurrentY;
                }

                double lineWidth;
                int spaceCount;
                MeasureLine(line, out lineWidth, out spaceCount);

                // The first-line indent applies only to left-aligned text. Center and right
                // alignment overwrite startX and ignore it.
                double startX = x;
                if (i == 0)
                {
                    startX += style.TextIndent;
                }

                if (style.Alignment == TextAlignment.Center)
                {
                    startX = x + (width - lineWidth) / 2;
                }
                else if (style.Alignment == TextAlignment.Right || style.Alignment == TextAlignment.End)
                {
                    startX = x + width - lineWidth;
                }

                double wordSpacing = 0;
                // Justification stretches every line except the last, and not lines ending in a
                // line break. With width 400, line width 370 and 10 spaces, each space widens by 3
                // points; on the first line the indent is subtracted first.
                if (justify && i < lines.Count - 1 && spaceCount > 0 && lineWidth > 0 && lineWidth < width)
                {
                    if (!line[line.Count - 1].IsLineBreak)
                    {
                        wordSpacing = (width - lineWidth - (i == 0 ? style.TextIndent : 0)) / spaceCount;
                    }
                    if (wordSpacing < 0)
                    {
                        wordSpacing = 0;
                    }
                }

                double maxFontSize = GetMaxFontSize(line);
                // The baseline sits 21% of the largest font size above the line bottom. With
                // CurrentY 500 and 12 point text it is 502.52.
                double baseline = builder.CurrentY + maxFontSize * 0.21;

                // A label, such as a list marker, is drawn only beside the first line. It uses
                // font key 0 at labelX, and its size falls back to 10 when labelFontSize is not
                // positive.
                if (i == 0 && !string.IsNullOrEmpty(label))
                {
                    double size = labelFontSize > 0 ? labelFontSize : 10;
                    builder.CurrentPage.DrawText(EscapeText(label), GetFontKey(0, false, false), size, labelX, baseline, jv.vtr(64414), 0);
                }

                RenderLineSegments(builder, builder.CurrentPageIndex, line, startX, baseline, builder.CurrentY, wordSpacing);
            }

            // Borders are drawn only after all lines are placed, because the bands must be
            // complete first.
            DrawParagraphBorders(builder, bands, x, width, style);
        }

        /// <summary>
        /// Frames the paragraph 2 points outside its text area on each band. Side borders repeat on
        /// every page, the top border appears only on the first band and the bottom border only on
        /// the last.
        /// </summary>
        private void DrawParagraphBorders(RenderContext builder, List<double[]> bands, double x, double width, ParagraphLayoutStyle style)
        {
            if (bands.Count == 0)
            {
                return;
            }

            if (style.LeftBorder == null && style.RightBorder == null && style.TopBorder == null && style.BottomBorder == null)
            {
                return;
            }

            double left = x - 2;
            double right = x + width + 2;

            for (int i = 0; i < bands.Count; i++)
            {
                int pageIndex = (int)bands[i][0];
                double top = bands[i][1] + 2;
                double bottom = bands[i][2] - 2;

                // Bands that point to a page index outside the output's page list are skipped.
                if (pageIndex < 0 || pageIndex >= builder.Output.Pages.Count)
                {
                    continue;
                }

                RenderPage page = builder.Output.Pages[pageIndex];

                if (style.LeftBorder != null)
                {
                    DrawBorderLine(page, style.LeftBorder, left, bottom, left, top);
                }

                if (style.RightBorder != null)
                {
                    DrawBorderLine(page, style.RightBorder, right, bottom, right, top);
                }

                if (i == 0 && style.TopBorder != null)
                {
                    DrawBorderLine(page, style.TopBorder, left, top, right, top);
                }

                if (i == bands.Count - 1 && style.BottomBorder != null)
                {
                    DrawBorderLine(page, style.BottomBorder, left, bottom, right, bottom);
                }
            }
        }

        /// <summary>
        /// Draws one border edge. The width defaults to 0.75 points unless the border width
        /// converts to more than 0.1 points. The colour falls back to the value from jv.vtr(64414)
        /// unless the border colour converts.
        /// </summary>
        private void DrawBorderLine(RenderPage page, Border border, double x1, double y1, double x2, double y2)
        {
            double lineWidth = 0.75;

            if (border.Width != null)
            {
                double borderWidth = ToPoints(border.Width);
                if (borderWidth > 0.1)
                {
                    lineWidth = borderWidth;
                }
            }

            string color = jv.vtr(64414);
            if (!string.IsNullOrEmpty(border.Color))
            {
                string borderColor = ConvertColor(border.Color);
                if (borderColor != null)
                {
                    color = borderColor;
                }
            }

            page.DrawLine(x1, y1, x2, y2, color, lineWidth);

            // A double border adds a second parallel line: 2 points below for a horizontal edge (y
            // values within 0.01) and 2 points left for a vertical edge.
            if (border.Style == BorderStyle.Double)
            {
                if (Math.Abs(y1 - y2) < 0.01)
                {
                    page.DrawLine(x1, y1 - 2, x2, y2 - 2, color, lineWidth);
                }
                else
                {
                    page.DrawLine(x1 - 2, y1, x2 - 2, y2, color, lineWidth);
                }
            }
        }

        /// <summary>
        /// Draws one line's segments left to right from x and returns the X position after the last
        /// segment. Images sit 1 point above the line bottom; text sits on the baseline.
        /// </summary>
        private double RenderLineSegments(RenderContext builder, int pageIndex, List<RichTextSegment> segments, double x, double baseline, double lineBottom, double wordSpacing)
        {
            RenderPage page = builder.Output.Pages[pageIndex];
            double currentX = x;

            foreach (RichTextSegment segment in segments)
            {
                if (segment.ImageData != null)
                {
                    int imageId = builder.Output.AddImage(segment.ImageData);
                    // Only an image ID above 0 is drawn, but the image width is advanced either
                    // way, so the following text keeps its place.
                    if (imageId > 0)
                    {
                        page.DrawImage(imageId, currentX, lineBottom + 1, segment.ImageWidth, segment.ImageHeight);
                    }
                    currentX += segment.ImageWidth;
                    continue;
                }

                if (segment.IsTab)
                {
                    currentX += segment.TabWidth;
                    continue;
                }

                // Line breaks, page breaks and hidden segments take no horizontal space.
                if (segment.IsLineBreak || segment.IsPageBreak || segment.IsHidden)
                {
                    continue;
                }

                if (segment.IsPageCount)
                {
                    double fieldFontSize = GetEffectiveFontSize(segment);
                    string fieldFont = GetFontKey(segment.FontFamily, segment.Bold, segment.Italic);
                    string fieldColor = jv.vtr(64414);
                    if (!string.IsNullOrEmpty(segment.Color))
                    {
                        string convertedColor = ConvertColor(segment.Color);
                        if (convertedColor != null)
                        {
                            fieldColor = convertedColor;
                        }
                    }

                    // A page-count field records its page, position, font, size and colour in
                    // builder.PageCountFields, and no text is drawn for it here.
                    PageCountField field = new PageCountField();
                    field.PageIndex = pageIndex;
                    field.X = currentX;
                    field.Y = baseline;
                    field.FontName = fieldFont;
                    field.FontSize = fieldFontSize;
                    field.Color = fieldColor;
                    builder.PageCountFields.Add(field);

                    // Horizontal space is reserved using the number of pages that exist at this
                    // point. With 9 pages the space fits one digit.
                    int pageCount = builder.Output.Pages.Count;
                    string pageCountText = pageCount.ToString(CultureInfo.InvariantCulture);
                    currentX += MeasureText(pageCountText, fieldFontSize, segment.FontFamily, segment.Bold, segment.Italic);
                    continue;
                }

                if (segment.IsPageNumber)
                {
                    // The segment's text is overwritten with the 1-based page number, so the
                    // segment keeps that number afterwards.
                    int pageNumber = pageIndex + 1;
                    segment.Text = pageNumber.ToString(CultureInfo.InvariantCulture);
                }

                if (string.IsNullOrEmpty(segment.Text))
                {
                    continue;
                }

                double fontSize = GetEffectiveFontSize(segment);
                double y = baseline;
                // Offsets use the full font size even though the text is drawn at 60%. A 10 point
                // superscript rises 3.3 points, and a 10 point subscript drops 1.5.
                if (segment.Superscript)
                {
                    y = baseline + segment.FontSize * 0.33;
                }
                else if (segment.Subscript)
                {
                    y = baseline - segment.FontSize * 0.15;
                }

                string fontKey = GetFontKey(segment.FontFamily, segment.Bold, segment.Italic);
                double textWidth = MeasureText(segment.Text, fontSize, segment.FontFamily, segment.Bold, segment.Italic);

                int spaceCount = 0;
                // Spaces are counted only when justifying. The extra width is added to totalWidth
                // so backgrounds, underlines and link areas cover the stretched text.
                if (wordSpacing > 0)
                {
                    string text = segment.Text;
                    for (int i = 0; i < text.Length; i++)
                    {
                        if (text[i] == ' ')
                        {
                            spaceCount++;
                        }
                    }
                }

                double totalWidth = textWidth + spaceCount * wordSpacing;

                if (!string.IsNullOrEmpty(segment.BackgroundColor))
                {
                    string backgroundColor = ConvertColor(segment.BackgroundColor);
                    if (backgroundColor != null)
                    {
                        // The highlight runs from a quarter of the font size below the baseline
                        // and is 1.3 times the font size tall.
                        page.FillRectangle(currentX, y - fontSize * 0.25, totalWidth, fontSize * 1.3, backgroundColor);
                    }
                }

                string color = jv.vtr(64414);
                if (!string.IsNullOrEmpty(segment.Color))
                {
                    string textColor = ConvertColor(segment.Color);
                    if (textColor != null)
                    {
                        color = textColor;
                    }
                }

                page.DrawText(EscapeText(segment.Text), fontKey, fontSize, currentX, y, color, wordSpacing);

                if (segment.Underline || segment.DoubleUnderline)
                {
                    string underlineColor = color;
                    if (!string.IsNullOrEmpty(segment.UnderlineColor))
                    {
                        string convertedColor = ConvertColor(segment.UnderlineColor);
                        if (convertedColor != null)
                        {
                            underlineColor = convertedColor;
                        }
                    }

                    double underlineY = y - fontSize * 0.12;
                    double underlineWidth = segment.DoubleUnderline ? 0.6 : 0.5;
                    page.DrawLine(currentX, underlineY, currentX + totalWidth, underlineY, underlineColor, underlineWidth);

                    if (segment.DoubleUnderline)
                    {
                        page.DrawLine(currentX, underlineY - 1.8, currentX + totalWidth, underlineY - 1.8, underlineColor, underlineWidth);
                    }
                }

                if (segment.Strikethrough || segment.DoubleStrikethrough)
                {
                    double strikeY = y + fontSize * 0.28;
                    double strikeWidth = segment.DoubleStrikethrough ? 0.6 : 0.5;
                    page.DrawLine(currentX, strikeY, currentX + totalWidth, strikeY, color, strikeWidth);

                    if (segment.DoubleStrikethrough)
                    {
                        page.DrawLine(currentX, strikeY + 1.8, currentX + totalWidth, strikeY + 1.8, color, strikeWidth);
                    }
                }

                if (!string.IsNullOrEmpty(segment.HyperlinkUrl))
                {
                    // The clickable area spans the drawn width, from a quarter of the font size
                    // below the baseline to one full font size above it.
                    LinkArea link = new LinkArea();
                    link.Left = currentX;
                    link.Bottom = y - fontSize * 0.25;
                    link.Right = currentX + totalWidth;
                    link.Top = y + fontSize;
                    link.Url = segment.HyperlinkUrl;
                    page.Links.Add(link);
                }

                currentX += totalWidth;
            }

            return currentX;
        }
    }
}
