/*
 * Measures and draws the content of table cells. A cell's height comes from its paragraphs and
 * nested tables, and drawing starts at a top y and works down, stopping above a bottom limit. Both
 * paths build effective paragraph properties and text tokens, then pass them to
 * WrapTokensIntoLines. That method splits tokens into lines that fit a width, breaks over-long
 * pieces character by character and sizes tabs with GetTabWidth and MeasureFollowingWidth.
 * GetLineHeight and MeasureLine give each line's height and width, which drawing uses to step y
 * and to align lines. Nested tables go through BuildTableLayout at depth + 1 and are skipped from
 * depth 2 on; smaller helpers pull plain text, picture bytes and list numbering formats.
 */
namespace Independentsoft.Office.Word
{
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Returns the cell content's height in points, never less than 12. It adds, per paragraph,
        /// the height of each wrapped line plus 2, and per nested table its row heights plus 4. For
        /// example, two one-line paragraphs in 11 pt text with line spacing 0 and no exact or
        /// minimum height give (11 × 1.2 + 2) × 2 = 30.4.
        /// </summary>
        private double CalculateCellHeight(DocumentExpansionData data, Independentsoft.Office.Word.Tables.Cell cell, double columnWidth, int depth)
        {
            System.Collections.Generic.IList<IBlockElement> content = cell.Content;
            // A column of 5 points or less is not measured at all and gets the 12 point floor
            // directly.
            if (content == null || columnWidth <= 5d)
            {
                return 12d;
            }

            double num = 0d;
            foreach (IBlockElement current in cell.Content)
            {
                if (current is Paragraph)
                {
                    Paragraph paragraph = (Paragraph) current;
                    WordDocument.EffectiveParagraphProperties effectiveParagraphProperties = this.GetEffectiveParagraphProperties(paragraph);
                    WordDocument.ParagraphTextRun paragraphTextRun = this.BuildParagraphTextRuns(paragraph);
                    System.Collections.Generic.List<WordDocument.TextToken> tokens = this.BuildTextTokens(null, paragraph, paragraphTextRun);
                    // If the indents and any list prefix leave less than 15 points, they are
                    // ignored and the full column is used. Drawing applies the same rule, so the
                    // measured and drawn wrapping match.
                    double num2 = columnWidth - effectiveParagraphProperties.IndentLeft - effectiveParagraphProperties.IndentRight;
                    // A numbering id of -1 or lower means the paragraph is not a list item, so no
                    // prefix width is taken off.
                    if (effectiveParagraphProperties.ListNumberingId > -1)
                    {
                        double num3;
                        double num4;
                        string text = this.GetListPrefix(data, effectiveParagraphProperties.ListNumberingId, effectiveParagraphProperties.ListLevel, out num3, out num4);
                        if (text != null)
                        {
                            // The prefix plus the jv.vtr(32472) suffix is measured at the
                            // paragraph font size capped at 11, so a 14 pt paragraph measures its
                            // prefix at 11 pt. DrawTableBody measures it the same way.
                            num2 -= this.MeasureStringWidth(text + jv.vtr(32472), System.Math.Min(paragraphTextRun.FontSize, 11.0), paragraphTextRun.FontFamily, false, false);
                        }
                    }
                    if (num2 < 15d)
                    {
                        num2 = columnWidth;
                    }
                    // Lines are wrapped with no first-line indent and a default tab interval of 36
                    // points.
                    System.Collections.Generic.List<System.Collections.Generic.List<WordDocument.TextToken>> lines = this.WrapTokensIntoLines(tokens, num2, 0.0, effectiveParagraphProperties.WrapText, 36d);
                    // An empty paragraph still takes an estimated single line height, so it is not
                    // measured as zero.
                    if (lines.Count == 0)
                    {
                        num += this.EstimateLineHeight(paragraphTextRun.FontSize, effectiveParagraphProperties);
                    }
                    else
                    {
                        foreach (System.Collections.Generic.List<WordDocument.TextToken> line in lines)
                        {
                            num += this.GetLineHeight(line, effectiveParagraphProperties.LineSpacing, effectiveParagraphProperties.LineSpacingType, effectiveParagraphProperties.LineSpacingRule);
                        }
                    }
                    // This 2 point gap follows every paragraph here, including empty ones.
                    num += 2d;
                }
                else if (current is Independentsoft.Office.Word.Tables.Table && depth < 2)
                {
                    Independentsoft.Office.Word.Tables.Table table = (Independentsoft.Office.Word.Tables.Table) current;
                    // The nested table is laid out at the full column width, not reduced by
                    // paragraph indents. Passing depth + 1 makes the depth < 2 check end the
                    // recursion.
                    WordDocument.TableLayout tableLayout = this.BuildTableLayout(data, table, columnWidth, depth + 1);
                    if (tableLayout != null)
                    {
                        foreach (WordDocument.RowLayout rowLayout in tableLayout.Rows)
                        {
                            num += rowLayout.Height;
                        }
                        // The 4 points match the two 2 point steps DrawTableBody takes before and
                        // after a nested table.
                        num += 4d;
                    }
                }
            }
            return System.Math.Max(num, 12d);
        }

        /// <summary>
        /// Draws a cell's paragraphs and nested tables starting at actualBodyTop. y decreases as it
        /// moves down, and nothing may pass below bodyBottom, with 0.5 point of tolerance. A line
        /// or row that would cross it ends that element, but later elements are still tried, each
        /// from the current y. The method returns nothing, so callers cannot learn how much was
        /// drawn.
        /// </summary>
        private void DrawTableBody(DocumentExpansionData data, Independentsoft.Office.Word.Tables.Cell cell, double x, double cellWidth, double actualBodyTop, double bodyBottom, int depth)
        {
            double num = actualBodyTop;
            foreach (IBlockElement current in cell.Content)
            {
                if (current is Paragraph)
                {
                    Paragraph paragraph = (Paragraph) current;
                    WordDocument.EffectiveParagraphProperties effectiveParagraphProperties = this.GetEffectiveParagraphProperties(paragraph);
                    WordDocument.ParagraphTextRun paragraphTextRun = this.BuildParagraphTextRuns(paragraph);
                    System.Collections.Generic.List<WordDocument.TextToken> tokens = this.BuildTextTokens(data, paragraph, paragraphTextRun);
                    string text = null;
                    if (effectiveParagraphProperties.ListNumberingId > -1)
                    {
                        double num2;
                        double num3;
                        text = this.GetListPrefix(data, effectiveParagraphProperties.ListNumberingId, effectiveParagraphProperties.ListLevel, out num2, out num3);
                    }
                    // num4 is the text's left offset inside the cell: the left indent plus, for
                    // list items, the width of the prefix drawn before the text.
                    double num4 = effectiveParagraphProperties.IndentLeft;
                    double num5 = 0.0;
                    if (text != null)
                    {
                        num5 = this.MeasureStringWidth(text + jv.vtr(32472), System.Math.Min(paragraphTextRun.FontSize, 11.0), paragraphTextRun.FontFamily, false, false);
                        num4 += num5;
                    }
                    double num6 = cellWidth - num4 - effectiveParagraphProperties.IndentRight;
                    // When the text area is under 15 points, the indent and prefix offset drop to
                    // zero and the whole cell width is used. The prefix is still drawn num5 to the
                    // left of that offset.
                    if (num6 < 15d)
                    {
                        num4 = 0.0;
                        num6 = cellWidth;
                    }

                    System.Collections.Generic.List<System.Collections.Generic.List<WordDocument.TextToken>> list = this.WrapTokensIntoLines(tokens, num6, 0.0, effectiveParagraphProperties.WrapText, 36d);
                    if (list.Count == 0)
                    {
                        // An empty paragraph moves y down by 60% of an estimated line, so 13.2
                        // gives 7.92. No 2 point gap is added afterwards.
                        num -= this.EstimateLineHeight(paragraphTextRun.FontSize, effectiveParagraphProperties) * 0.6;
                    }
                    else
                    {
                        var firstLine = true;
                        foreach (var current3 in list)
                        {
                            var lineHeight = this.GetLineHeight(current3, effectiveParagraphProperties.LineSpacing, effectiveParagraphProperties.LineSpacingType, effectiveParagraphProperties.LineSpacingRule);
                            // For example, with y at 100, a 13.2 point line and bodyBottom 90, the
                            // line would end at 86.8, below 89.5. Drawing of this paragraph stops
                            // there.
                            if (num - lineHeight < bodyBottom - 0.5)
                            {
                                break;
                            }
                            // y moves to the bottom of the line before anything is drawn, so
                            // baselines are placed relative to the line's lower edge.
                            num -= lineHeight;
                            foreach (WordDocument.TextToken token in current3)
                            {
                                // Pending runs are flushed only for lines that are actually drawn.
                                // Clearing the field stops a second flush if the token is reached
                                // again.
                                if (token.PendingRun != null)
                                {
                                    this.FlushPendingRun(data, token.PendingRun);
                                    token.PendingRun = null;
                                }
                            }
                            double num7;
                            int num8;
                            this.MeasureLine(current3, out num7, out num8);
                            var x2 = x + num4;
                            // Centering splits the spare width. With x = 50, offset 10, area 200
                            // and line width 120, the line starts at 50 + 10 + 40 = 100; right
                            // alignment gives 50 + 10 + 200 − 120 = 140.
                            if (effectiveParagraphProperties.Justification == HorizontalAlignmentType.Center)
                            {
                                x2 = x + num4 + (num6 - num7) / 2.0;
                            }
                            else if (effectiveParagraphProperties.Justification == HorizontalAlignmentType.Right)
                            {
                                x2 = x + num4 + num6 - num7;
                            }
                            // A line wider than its area would start left of the cell, so its
                            // start is clamped to the cell's left edge.
                            if (x2 < x)
                            {
                                x2 = x;
                            }
                            var tokenMaxFontSize = this.GetTokenMaxFontSize(current3);
                            // The baseline sits 0.21 of the line's largest font size above the
                            // line bottom, so an 11 pt line gets a baseline 2.31 points up.
                            var num9 = num + tokenMaxFontSize * 0.21;
                            // The list prefix is drawn once, with the first drawn line, just left
                            // of the text offset. It uses the paragraph font at no more than 11
                            // pt.
                            if (firstLine && text != null)
                            {
                                data.Destination.DrawText(this.GetTextEncoding(text), this.GetEncoding(paragraphTextRun.FontFamily, false, false), System.Math.Min(paragraphTextRun.FontSize, 11.0), x + num4 - num5, num9, jv.vtr(64414), 0.0);
                            }
                            // DrawTokenLine receives both the baseline and the line bottom for the
                            // current line.
                            this.DrawTokenLine(data, data.Page, current3, x2, num9, num, 0.0);
                            firstLine = false;
                        }
                        // The 2 point gap after a paragraph matches the 2 points
                        // CalculateCellHeight adds.
                        num -= 2.0;
                    }
                }
                else if (current is Independentsoft.Office.Word.Tables.Table && depth < 2)
                {
                    Independentsoft.Office.Word.Tables.Table table = (Independentsoft.Office.Word.Tables.Table) current;
                    // Rows are laid out at the full cell width and drawn from the cell's x, so
                    // paragraph indents do not apply to nested tables.
                    WordDocument.TableLayout tableLayout = this.BuildTableLayout(data, table, cellWidth, depth + 1);
                    if (tableLayout != null)
                    {
                        num -= 2.0;
                        for (int rowIdx = 0; rowIdx < tableLayout.Rows.Count; rowIdx++)
                        {
                            double height = tableLayout.Rows[rowIdx].Height;
                            // Each row is drawn whole or not at all. The first row that would pass
                            // bodyBottom by more than 0.5 ends the table.
                            if (num - height < bodyBottom - 0.5)
                            {
                                break;
                            }
                            // The row is drawn with the current y as its top, and y then drops by
                            // the row's height.
                            this.DrawNestedTableRow(data, tableLayout, rowIdx, x, num);
                            num -= height;
                        }
                        num -= 2.0;
                    }
                }
            }
        }

        /// <summary>
        /// Joins a run's Text values in order and puts the jv.vtr(63505) string in place of each
        /// Tab. Other run content is dropped, and a null run or null content gives an empty string.
        /// </summary>
        private string ExtractRunText(Run b)
        {
            if (b == null || b.Content == null)
            {
                return "";
            }
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            foreach (IRunContent runContent in b.Content)
            {
                Text text = runContent as Text;
                if (text != null)
                {
                    stringBuilder.Append(text.Value);
                }
                else if (runContent is Tab)
                {
                    stringBuilder.Append(jv.vtr(63505));
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Only direct Run children are read; any other paragraph content contributes no text. A
        /// null paragraph or null content gives an empty string.
        /// </summary>
        private string ExtractParagraphText(Paragraph b)
        {
            if (b == null || b.Content == null)
            {
                return "";
            }
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            foreach (IParagraphContent paragraphContent in b.Content)
            {
                Run run = paragraphContent as Run;
                if (run != null)
                {
                    stringBuilder.Append(this.ExtractRunText(run));
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns the picture's bytes and the format string detected from them. It returns null
        /// when the object is not a Picture, when it has no stream or when any step throws, such as
        /// reading Length on a stream that cannot seek.
        /// </summary>
        private System.Tuple<byte[], string> GetPictureStreamAndMime(object b)
        {
            try
            {
                Independentsoft.Office.Drawing.Picture picture = b as Independentsoft.Office.Drawing.Picture;
                if (picture == null)
                {
                    return null;
                }
                System.IO.Stream stream = picture.GetStream();
                if (stream == null)
                {
                    return null;
                }
                // The buffer is sized to the stream's Length and filled by one Read call from the
                // current position.
                byte[] array = new byte[stream.Length];
                stream.Read(array, 0, array.Length);
                string text = this.GetFormat(array);
                return new System.Tuple<byte[], string>(array, text);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Passes straight through to DetectImageFormat.
        /// </summary>
        private string GetFormat(byte[] b)
        {
            return this.DetectImageFormat(b);
        }

        /// <summary>
        /// Finds the numbering instance whose ID is b, then its abstract numbering, and returns
        /// that abstract's format for level x. If no level matches, the abstract's first level is
        /// used; for example, asking for level 3 when only levels 0–2 exist returns level 0's
        /// format. Without numbering definitions or a match, the result is None.
        /// </summary>
        private NumberingFormat ResolveNumberingFormat(int b, int x)
        {
            if (numberingDefinitions == null)
            {
                return NumberingFormat.None;
            }
            foreach (Independentsoft.Office.Word.Numbering.NumberingDefinitionInstance n in numberingDefinitions.Numberings)
            {
                if (n.ID == b)
                {
                    int absId = n.AbstractNumberingID;
                    foreach (Independentsoft.Office.Word.Numbering.AbstractNumbering an in numberingDefinitions.AbstractNumberings)
                    {
                        if (an.ID == absId)
                        {
                            foreach (Independentsoft.Office.Word.Numbering.NumberingLevel lvl in an.Levels)
                            {
                                if (lvl.Level == x)
                                {
                                    return lvl.Format;
                                }
                            }
                            if (an.Levels.Count > 0)
                            {
                                return an.Levels[0].Format;
                            }
                        }
                    }
                }
            }
            return NumberingFormat.None;
        }

        /// <summary>
        /// Superscript and subscript text is measured at 60% of its size, so 10 pt becomes 6 pt.
        /// </summary>
        private double GetEffectiveFontSize(WordDocument.TextToken token)
        {
            if (token.IsSuperscript || token.IsSubscript)
            {
                return token.FontSize * 0.6;
            }
            return token.FontSize;
        }

        /// <summary>
        /// Takes the largest font size among text tokens, ignoring images and tabs. A line with
        /// none of these gets 11 so the baseline offset is never zero.
        /// </summary>
        private double GetTokenMaxFontSize(System.Collections.Generic.List<WordDocument.TextToken> line)
        {
            double max = 0d;
            foreach (WordDocument.TextToken token in line)
            {
                if (token.ImageData == null && !token.IsTab && token.FontSize > max)
                {
                    max = token.FontSize;
                }
            }
            if (max > 0d)
            {
                return max;
            }
            return 11d;
        }

        /// <summary>
        /// A positive exactHeight replaces the font-based height, which is otherwise the largest
        /// font size times lineSpacing, or 1.2 when that is not positive. An image forces at least
        /// its height plus 2, and minimumHeight is a floor. For example, 12 pt text gives 14.4, a
        /// 30 pt image raises that to 32, and a minimum of 40 lifts it to 40.
        /// </summary>
        private double GetLineHeight(System.Collections.Generic.List<WordDocument.TextToken> line, double lineSpacing, double exactHeight, double minimumHeight)
        {
            double maxFontSize = 0d;
            double maxImageHeight = 0d;
            foreach (WordDocument.TextToken token in line)
            {
                if (token.ImageData != null)
                {
                    if (token.ImageHeight > maxImageHeight)
                    {
                        maxImageHeight = token.ImageHeight;
                    }
                }
                else if (!token.IsTab && token.FontSize > maxFontSize)
                {
                    maxFontSize = token.FontSize;
                }
            }
            double height;
            if (exactHeight > 0d)
            {
                height = exactHeight;
            }
            else
            {
                // The 11 pt default applies only when the line has neither text nor images. An
                // image-only line starts at 0 and takes its height from the image.
                if (maxFontSize <= 0d && maxImageHeight <= 0d)
                {
                    maxFontSize = 11d;
                }
                double multiplier = lineSpacing > 0d ? lineSpacing : 1.2;
                height = maxFontSize * multiplier;
            }
            if (maxImageHeight > 0d && maxImageHeight + 2d > height)
            {
                height = maxImageHeight + 2d;
            }
            if (minimumHeight > height)
            {
                height = minimumHeight;
            }
            return height;
        }

        /// <summary>
        /// Sums image widths, stored tab widths and text widths at effective font size. Hidden and
        /// empty tokens add nothing, and trailing spaces on the last token are not counted.
        /// spaceCount counts the spaces in the text that was measured.
        /// </summary>
        private void MeasureLine(System.Collections.Generic.List<WordDocument.TextToken> line, out double width, out int spaceCount)
        {
            width = 0d;
            spaceCount = 0;
            for (int i = 0; i < line.Count; i++)
            {
                WordDocument.TextToken token = line[i];
                if (token.ImageData != null)
                {
                    width += token.ImageWidth;
                    continue;
                }
                if (token.IsTab)
                {
                    width += token.TabWidth;
                    continue;
                }
                if (string.IsNullOrEmpty(token.Text) || token.IsHidden)
                {
                    continue;
                }
                string text = token.Text;
                if (i == line.Count - 1)
                {
                    text = text.TrimEnd(new char[] { ' ' });
                }
                if (text.Length == 0)
                {
                    continue;
                }
                width += this.MeasureTextWidth(text, this.GetEffectiveFontSize(token), token.FontFamily, token.Bold, token.Italic, token.CharacterSpacing);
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
        /// Breaks tokens into lines no wider than maxWidth, with the first line narrowed by
        /// firstLineIndent and both limits kept at 10 points or more. Tabs take their widths from
        /// the position they land on. Images are scaled to fit, and words longer than a whole line
        /// are split across lines. Tokens are changed in place: images are resized and tabs get
        /// their TabWidth.
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.List<WordDocument.TextToken>> WrapTokensIntoLines(System.Collections.Generic.List<WordDocument.TextToken> tokens, double maxWidth, double firstLineIndent, System.Collections.Generic.List<WordDocument.TabStopLayout> tabStops, double defaultTabWidth)
        {
            System.Collections.Generic.List<System.Collections.Generic.List<WordDocument.TextToken>> lines = new System.Collections.Generic.List<System.Collections.Generic.List<WordDocument.TextToken>>();
            System.Collections.Generic.List<WordDocument.TextToken> line = new System.Collections.Generic.List<WordDocument.TextToken>();
            double lineWidth = 0d;
            bool firstLine = true;
            if (maxWidth < 10d)
            {
                maxWidth = 10d;
            }
            // Wrapping works on the list returned by SplitTokens, not on the tokens passed in.
            System.Collections.Generic.List<WordDocument.TextToken> expanded = this.SplitTokens(tokens);
            for (int i = 0; i < expanded.Count; i++)
            {
                WordDocument.TextToken token = expanded[i];
                // The first-line indent applies only until the first line ends, after which the
                // full maxWidth is available.
                double available = maxWidth - (firstLine ? firstLineIndent : 0d);
                if (available < 10d)
                {
                    available = 10d;
                }
                // A line break token stays at the end of the line it closes, and the next token
                // starts a new line.
                if (token.IsLineBreak)
                {
                    line.Add(token);
                    lines.Add(line);
                    line = new System.Collections.Generic.List<WordDocument.TextToken>();
                    lineWidth = 0d;
                    firstLine = false;
                    continue;
                }
                // A separate-line token closes any open line and sits alone on its own line.
                if (token.IsSeparateLine)
                {
                    if (line.Count > 0)
                    {
                        lines.Add(line);
                    }
                    System.Collections.Generic.List<WordDocument.TextToken> single = new System.Collections.Generic.List<WordDocument.TextToken>();
                    single.Add(token);
                    lines.Add(single);
                    line = new System.Collections.Generic.List<WordDocument.TextToken>();
                    lineWidth = 0d;
                    firstLine = false;
                    continue;
                }
                // A tab is sized from the current line width and the width of the text after it.
                // If it would overflow by more than 0.5 on a non-empty line, the line is closed
                // and the width is recomputed from position 0.
                if (token.IsTab)
                {
                    double followingWidth = this.MeasureFollowingWidth(expanded, i + 1);
                    double tabWidth = this.GetTabWidth(lineWidth, followingWidth, tabStops, defaultTabWidth);
                    if (lineWidth + tabWidth > available + 0.5 && line.Count > 0)
                    {
                        lines.Add(line);
                        line = new System.Collections.Generic.List<WordDocument.TextToken>();
                        lineWidth = 0d;
                        firstLine = false;
                        tabWidth = this.GetTabWidth(0d, followingWidth, tabStops, defaultTabWidth);
                    }
                    token.TabWidth = tabWidth;
                    line.Add(token);
                    lineWidth += tabWidth;
                    continue;
                }

                double width;
                if (token.ImageData != null)
                {
                    // Images are first shrunk to maxWidth, then to 660 points high, keeping their
                    // proportions. An 800 × 400 image with maxWidth 400 becomes 400 × 200.
                    if (token.ImageWidth > maxWidth && token.ImageWidth > 0d)
                    {
                        double scale = maxWidth / token.ImageWidth;
                        token.ImageWidth = token.ImageWidth * scale;
                        token.ImageHeight = token.ImageHeight * scale;
                    }
                    if (token.ImageHeight > 660d && token.ImageHeight > 0d)
                    {
                        double scale = 660d / token.ImageHeight;
                        token.ImageWidth = token.ImageWidth * scale;
                        token.ImageHeight = token.ImageHeight * scale;
                    }
                    width = token.ImageWidth;
                }
                else
                {
                    // Tokens with no text are added without width and never cause a wrap.
                    if (string.IsNullOrEmpty(token.Text))
                    {
                        line.Add(token);
                        continue;
                    }
                    width = this.MeasureTextWidth(token.Text, this.GetEffectiveFontSize(token), token.FontFamily, token.Bold, token.Italic, token.CharacterSpacing);
                }

                // Trailing spaces are left out of the fit test, so a word that ends exactly at the
                // edge stays on the line.
                double trimmedWidth = width;
                if (!string.IsNullOrEmpty(token.Text))
                {
                    string trimmed = token.Text.TrimEnd(new char[] { ' ' });
                    if (trimmed.Length != token.Text.Length)
                    {
                        trimmedWidth = this.MeasureTextWidth(trimmed, this.GetEffectiveFontSize(token), token.FontFamily, token.Bold, token.Italic, token.CharacterSpacing);
                    }
                }

                // Requiring a non-empty line keeps a wrap from producing an empty line. An
                // oversized token on an empty line is handled by the split loop below.
                if (lineWidth + trimmedWidth > available && line.Count > 0)
                {
                    lines.Add(line);
                    line = new System.Collections.Generic.List<WordDocument.TextToken>();
                    lineWidth = 0d;
                    firstLine = false;
                    available = maxWidth;
                    // A token moved to a new line loses its leading spaces in a copy. If it was
                    // only spaces, it is dropped entirely.
                    if (!string.IsNullOrEmpty(token.Text) && token.Text.StartsWith(jv.vtr(32472)))
                    {
                        WordDocument.TextToken stripped = token.Clone();
                        stripped.Text = token.Text.TrimStart(new char[] { ' ' });
                        if (stripped.Text.Length == 0)
                        {
                            continue;
                        }
                        token = stripped;
                        width = this.MeasureTextWidth(token.Text, this.GetEffectiveFontSize(token), token.FontFamily, token.Bold, token.Italic, token.CharacterSpacing);
                    }
                }

                // Runs only for a token of two or more characters that is too wide while alone on
                // an empty line. Each pass moves a leading chunk onto its own line until the rest
                // fits.
                while (width > available && line.Count == 0 && !string.IsNullOrEmpty(token.Text) && token.Text.Length > 1)
                {
                    double fontSize = this.GetEffectiveFontSize(token);
                    int splitAt = 0;
                    double used = 0d;
                    for (int j = 0; j < token.Text.Length; j++)
                    {
                        double charWidth = this.MeasureTextWidth(token.Text.Substring(j, 1), fontSize, token.FontFamily, token.Bold, token.Italic, token.CharacterSpacing);
                        // Requiring splitAt > 0 puts at least one character in each chunk, so the
                        // loop always progresses, even in a very narrow column.
                        if (used + charWidth > available && splitAt > 0)
                        {
                            break;
                        }
                        used += charWidth;
                        splitAt = j + 1;
                    }
                    // If every character fits when summed one by one, the token is kept whole even
                    // though its measured width was larger.
                    if (splitAt >= token.Text.Length)
                    {
                        break;
                    }
                    // The head chunk has its PendingRun cleared, so the run is flushed only
                    // through the remaining piece when that piece is drawn.
                    WordDocument.TextToken head = token.Clone();
                    head.Text = token.Text.Substring(0, splitAt);
                    head.PendingRun = null;
                    System.Collections.Generic.List<WordDocument.TextToken> headLine = new System.Collections.Generic.List<WordDocument.TextToken>();
                    headLine.Add(head);
                    lines.Add(headLine);
                    firstLine = false;
                    available = maxWidth;
                    WordDocument.TextToken rest = token.Clone();
                    rest.Text = token.Text.Substring(splitAt);
                    token = rest;
                    // The remaining width is estimated by subtracting the summed character widths
                    // rather than by measuring the remaining text again.
                    width -= used;
                }

                line.Add(token);
                lineWidth += width;
            }
            // The last partly filled line is kept. An input that yields no tokens returns an empty
            // list, which callers treat as an empty paragraph.
            if (line.Count > 0)
            {
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// Adds the widths of the tokens after a tab, stopping at the next tab, line break or
        /// separate-line token. Right, decimal and center tab stops use this to place the text that
        /// follows.
        /// </summary>
        private double MeasureFollowingWidth(System.Collections.Generic.List<WordDocument.TextToken> tokens, int start)
        {
            double width = 0d;
            for (int i = start; i < tokens.Count; i++)
            {
                WordDocument.TextToken token = tokens[i];
                if (token.IsTab || token.IsLineBreak || token.IsSeparateLine)
                {
                    break;
                }
                if (token.ImageData != null)
                {
                    width += token.ImageWidth;
                }
                else if (!string.IsNullOrEmpty(token.Text))
                {
                    width += this.MeasureTextWidth(token.Text, this.GetEffectiveFontSize(token), token.FontFamily, token.Bold, token.Italic, token.CharacterSpacing);
                }
            }
            return width;
        }

        /// <summary>
        /// Uses the first tab stop more than 0.5 past the current position. Right and decimal stops
        /// end the following text at the stop, center stops center it, and others start it there,
        /// with a width of at least 3. For example, a right stop at 300, position 100 and 80 points
        /// of following text give 120.
        /// </summary>
        private double GetTabWidth(double position, double followingWidth, System.Collections.Generic.List<WordDocument.TabStopLayout> tabStops, double defaultTabWidth)
        {
            if (tabStops != null)
            {
                foreach (WordDocument.TabStopLayout tabStop in tabStops)
                {
                    if (tabStop.Position > position + 0.5)
                    {
                        double width;
                        if (tabStop.Type == TabType.Right || tabStop.Type == TabType.Decimal)
                        {
                            width = tabStop.Position - position - followingWidth;
                        }
                        else if (tabStop.Type == TabType.Center)
                        {
                            width = tabStop.Position - position - followingWidth / 2d;
                        }
                        else
                        {
                            width = tabStop.Position - position;
                        }
                        if (width < 3d)
                        {
                            width = 3d;
                        }
                        return width;
                    }
                }
            }
            // Without a usable stop, the tab runs to the next multiple of the interval, which is
            // 36 when defaultTabWidth is 1 or less. Position 50 gives 72 − 50 = 22, and position
            // 72, already on a multiple, gives a full 36.
            double interval = defaultTabWidth > 1d ? defaultTabWidth : 36d;
            return (System.Math.Floor(position / interval) + 1d) * interval - position;
        }
    }
}
