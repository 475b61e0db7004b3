/*
 * Turns paragraph content into styled text runs and lays paragraphs out onto report pages.
 * LayoutParagraph handles any page or master-page break, then the top margin. It then builds runs
 * through LayoutContent and LayoutRun, which walk nested content recursively and carry a cloned
 * StyleInfo down each branch, and breaks the runs into lines for rendering. ApplyStyle merges each
 * text style into the StyleInfo, and CreateRun copies that state into every run. The shared
 * ReportState is changed as layout goes: the vertical cursor ReportX, note counters, endnotes,
 * pending text boxes and pages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Independentsoft.Office.Odf.Drawing;
using FieldPageCount = Independentsoft.Office.Odf.Fields.PageCount;
using FieldPageNumber = Independentsoft.Office.Odf.Fields.PageNumber;
using FieldDate = Independentsoft.Office.Odf.Fields.Date;
using FieldTime = Independentsoft.Office.Odf.Fields.Time;
using FieldTitle = Independentsoft.Office.Odf.Fields.Title;
using FieldSubject = Independentsoft.Office.Odf.Fields.Subject;
using FieldAuthorName = Independentsoft.Office.Odf.Fields.AuthorName;
using FieldInitialCreator = Independentsoft.Office.Odf.Fields.InitialCreator;

using TextStyleFont = Independentsoft.Office.Odf.Styles.Font;
using StyleFontWeight = Independentsoft.Office.Odf.Styles.FontWeight;
using StyleFontStyleType = Independentsoft.Office.Odf.Styles.FontStyleType;
using StyleUnderlineStyle = Independentsoft.Office.Odf.Styles.UnderlineStyle;
using StyleUnderlineType = Independentsoft.Office.Odf.Styles.UnderlineType;
using StyleLineType = Independentsoft.Office.Odf.Styles.LineType;
using StyleGenericFontFamily = Independentsoft.Office.Odf.Styles.GenericFontFamily;


namespace Independentsoft.Office.Odf
{
    public partial class TextDocument : Document
    {
        /// <summary>
        /// Merges one text style into info, so that when styles are applied in sequence the later
        /// ones override the earlier ones. Font size, bold, italic, colours and font choice are
        /// only replaced when the style sets them. Underline, strike-through, subscript and
        /// superscript are only ever switched on here, never cleared, so they build up across the
        /// styles applied.
        /// </summary>
        private void ApplyStyle(Styles.TextStyle style, StyleInfo info)
        {
            if (style == null)
            {
                return;
            }

            // Percentage sizes are skipped, and so is any size that parses to zero or less, so the
            // inherited size stays in place.
            if (style.FontSize != null && style.FontSize.Unit != Unit.Percent)
            {
                double fontSize = ParseFloatSizeToPoints(style.FontSize);
                if (fontSize > 0d)
                {
                    info.SizePoints = fontSize;
                    info.IsSizeExplicit = true;
                }
            }

            // Weights 700, 800 and 900 count as bold. Other numeric weights leave IsBold and
            // IsBoldSet unchanged, and only Normal clears bold explicitly.
            if (style.FontWeight == StyleFontWeight.Bold || style.FontWeight == StyleFontWeight.Weight700 || style.FontWeight == StyleFontWeight.Weight800 || style.FontWeight == StyleFontWeight.Weight900)
            {
                info.IsBold = true;
                info.IsBoldSet = true;
            }
            else if (style.FontWeight == StyleFontWeight.Normal)
            {
                info.IsBold = false;
                info.IsBoldSet = true;
            }

            if (style.FontStyleType == StyleFontStyleType.Italic || style.FontStyleType == StyleFontStyleType.Oblique)
            {
                info.IsItalic = true;
            }
            else if (style.FontStyleType == StyleFontStyleType.Normal)
            {
                info.IsItalic = false;
            }

            if (!string.IsNullOrEmpty(style.Color))
            {
                info.Color = style.Color;
            }

            if (!string.IsNullOrEmpty(style.BackgroundColor))
            {
                info.BackgroundColor = style.BackgroundColor;
            }

            // A double underline type sets only the double flag. Every other non-None style sets
            // the single flag.
            if (style.UnderlineStyle != StyleUnderlineStyle.None)
            {
                if (style.UnderlineType == StyleUnderlineType.Double)
                {
                    info.IsUnderlineDouble = true;
                }
                else
                {
                    info.IsUnderline = true;
                }
            }

            if (!string.IsNullOrEmpty(style.UnderlineColor))
            {
                info.UnderlineColor = style.UnderlineColor;
            }

            if (style.TextLineThrough != StyleLineType.None)
            {
                if (style.TextLineThrough == StyleLineType.Double)
                {
                    info.IsStrikeDouble = true;
                }
                else
                {
                    info.IsStrike = true;
                }
            }

            // Example: "sub" or "-33% 58%" gives subscript, and "super" or "33% 58%" gives
            // superscript. A leading "sub" or any minus sign is tested first, so a negative
            // percentage never reaches the "%" test.
            if (style.TextPosition != null && !string.IsNullOrEmpty(style.TextPosition.VerticalPosition))
            {
                string verticalPosition = style.TextPosition.VerticalPosition;
                if (verticalPosition.StartsWith("sub"))
                {
                    info.IsSubscript = true;
                }
                else if (verticalPosition.Contains("-"))
                {
                    info.IsSubscript = true;
                }
                else if (verticalPosition.Contains("super") || verticalPosition.Contains("%"))
                {
                    info.IsSuperscript = true;
                }
            }

            // A result of -1 means no name or generic family was usable, and the inherited font
            // choice is kept.
            int fontNameChoice = GetFontNameChoice(style.Font, style.FontFamily, style.GenericFontFamily);
            if (fontNameChoice >= 0)
            {
                info.FontNameChoice = fontNameChoice;
            }

        }

        /// <summary>
        /// Finds a declared font by exact, case-sensitive name. The fonts in qjn are searched
        /// before those in xmlContent, so the first match in qjn wins when both declare the name.
        /// Returns null for an empty name or when neither list has a match.
        /// </summary>
        private TextStyleFont GetTextDocumentFont(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            if (qjn != null && qjn.Fonts != null)
            {
                foreach (TextStyleFont font in qjn.Fonts)
                {
                    if (font.Name == name)
                    {
                        return font;
                    }
                }
            }

            if (xmlContent != null && xmlContent.Fonts != null)
            {
                foreach (TextStyleFont font in xmlContent.Fonts)
                {
                    if (font.Name == name)
                    {
                        return font;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Maps a font to 0, 1 or 2. A declared font found by fontName supplies its family (or its
        /// name when the family is empty) and a non-None generic family. Both override the passed
        /// values. An undeclared fontName is used only when fontFamily is empty.
        /// </summary>
        private int GetFontNameChoice(string fontName, string fontFamily, StyleGenericFontFamily genericFontFamily)
        {
            string name = fontFamily;
            StyleGenericFontFamily generic = genericFontFamily;
            if (string.IsNullOrEmpty(fontName) == false)
            {
                TextStyleFont font = GetTextDocumentFont(fontName);
                if (font != null)
                {
                    if (!string.IsNullOrEmpty(font.Family))
                    {
                        name = font.Family;
                    }
                    else
                    {
                        name = font.Name;
                    }

                    if (font.GenericFontFamily != StyleGenericFontFamily.None)
                    {
                        generic = font.GenericFontFamily;
                    }
                }
                else if (string.IsNullOrEmpty(name))
                {
                    name = fontName;
                }
            }

            if (string.IsNullOrEmpty(name) == false)
            {
                // The lists are checked in order and matched on substrings. So "DejaVu Sans Mono"
                // and "Lucida Sans" give 2 because of "mono" and "lucida", "Book Antiqua" gives 1
                // because of "book", and "Verdana" gives 0.
                string family = name.ToLowerInvariant();
                if (family.Contains("arial") || family.Contains("helvetica") || family.Contains("verdana") || family.Contains("tahoma"))
                {
                    return 0;
                }

                if (family.Contains("courier") || family.Contains("mono") || family.Contains("consolas") || family.Contains("lucida") || family.Contains("terminal") || family.Contains("console") || family.Contains("typewriter"))
                {
                    return 2;
                }

                if (family.Contains("times") || family.Contains("serif") || family.Contains("georgia") || family.Contains("book") || family.Contains("palatino") || family.Contains("bodoni") || family.Contains("baskerville") || family.Contains("cambria"))
                {
                    return 1;
                }
            }

            // Only when no name keyword matches does the generic family decide: Roman gives 1,
            // Modern gives 2 and Swiss gives 0.
            if (generic == StyleGenericFontFamily.Roman)
            {
                return 1;
            }

            if (generic == StyleGenericFontFamily.Modern)
            {
                return 2;
            }

            if (generic == StyleGenericFontFamily.Swiss)
            {
                return 0;
            }

            // Any other non-empty name falls back to 0. With no name and no matching generic
            // family, -1 is returned.
            if (string.IsNullOrEmpty(name) == false)
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// Returns an empty list for null content. Otherwise each top-level item starts from the
        /// paragraph style's StyleInfo, and every run it produces is appended to one shared list in
        /// document order.
        /// </summary>
        private List<TextRun> LayoutContent(ReportState state, IList<IParagraphContent> paragraphContent, string styleName)
        {
            List<TextRun> runs = new List<TextRun>();
            if (paragraphContent == null)
            {
                return runs;
            }

            StyleInfo defaultInfo = GetStyleInfo(styleName);
            foreach (IParagraphContent content in paragraphContent)
            {
                LayoutRun(state, content, defaultInfo, runs);
            }

            return runs;
        }

        /// <summary>
        /// Dispatches on the content type. Only Text, AttributedText, Space, fields and PNG frames
        /// produce visible text or images. Tabs, line breaks and soft page breaks produce marker
        /// runs that carry only the font size, for line building. Any content type not matched here
        /// produces nothing.
        /// </summary>
        private void LayoutRun(ReportState state, IParagraphContent content, StyleInfo parentInfo, List<TextRun> runs)
        {
            if (content is Text)
            {
                Text text = (Text)content;
                if (string.IsNullOrEmpty(text.Value))
                {
                    return;
                }

                runs.Add(CreateRun(text.Value, parentInfo));
                return;
            }

            if (content is AttributedText)
            {
                AttributedText attributedText = (AttributedText)content;
                // The parent info is cloned so that this span's styles reach only its own children
                // and never leak into sibling content.
                StyleInfo info = parentInfo.Clone();
                List<Styles.TextStyle> styles = GetTextStyles(attributedText.Style);
                foreach (Styles.TextStyle style in styles)
                {
                    ApplyStyle(style, info);
                }

                // When the style name matches no text style, it is tried as a paragraph style, and
                // that style's text properties are applied instead.
                if (styles.Count == 0)
                {
                    Styles.ParagraphStyle paragraphStyle = GetParagraphStyle(attributedText.Style);
                    if (paragraphStyle != null)
                    {
                        ApplyTextProperties(paragraphStyle.TextProperties, info);
                    }
                }

                if (attributedText.Content == null)
                {
                    return;
                }

                foreach (IParagraphContent childContent in attributedText.Content)
                {
                    LayoutRun(state, childContent, info, runs);
                }

                return;
            }

            if (content is Hyperlink)
            {
                Hyperlink hyperlink = (Hyperlink)content;
                // The count before the children are laid out marks where this link's runs begin.
                // That lets the loop below change only the runs that nested content added, at any
                // depth.
                int runCountBefore = runs.Count;
                StyleInfo info = parentInfo.Clone();
                foreach (Styles.TextStyle style in GetTextStyles(hyperlink.Style))
                {
                    ApplyStyle(style, info);
                }

                if (hyperlink.Content != null)
                {
                    foreach (IParagraphContent childContent in hyperlink.Content)
                    {
                        LayoutRun(state, childContent, info, runs);
                    }
                }

                for (int i = runCountBefore; i < runs.Count; i++)
                {
                    TextRun run = runs[i];
                    if (string.IsNullOrEmpty(run.Color))
                    {
                        run.Color = "#";
                    }

                    // Link runs are underlined unless they already have a double underline, and
                    // every one gets the link location as its target.
                    if (!run.IsUnderline && !run.IsUnderlineDouble)
                    {
                        run.IsUnderline = true;
                    }

                    run.LinkTarget = hyperlink.Location;
                }

                return;
            }

            if (content is Tab)
            {

                // A tab gets a fixed width of 36, whatever the tab stops are. The tab stops are
                // passed to BuildLines separately.
                TextRun tabRun = new TextRun();
                tabRun.IsTab = true;
                tabRun.TabWidth = 36;
                tabRun.FontSize = parentInfo.SizePoints;
                runs.Add(tabRun);
                return;
            }

            if (content is LineBreak)
            {
                TextRun run = new TextRun();
                run.IsLineBreak = true;
                run.FontSize = parentInfo.SizePoints;
                runs.Add(run);
                return;
            }

            if (content is SoftPageBreak)
            {

                TextRun run = new TextRun();
                run.IsPageBreak = true;
                run.FontSize = parentInfo.SizePoints;
                runs.Add(run);
                return;
            }

            if (content is Space)
            {

                Space space = (Space)content;
                // A count of zero or less still emits one space.
                int spaceCount = space.Count;
                if (spaceCount <= 0)
                {
                    spaceCount = 1;
                }

                runs.Add(CreateRun(new string(' ', spaceCount), parentInfo));
                return;
            }

            if (content is Note)
            {

                Note note = (Note)content;
                // Without a ReportState there are no note counters, so the note is dropped and no
                // mark is written.
                if (state == null)
                {
                    return;
                }

                // Endnotes and footnotes keep separate counters. The third endnote is marked "3"
                // even if footnotes have already reached "5". An endnote's text is queued on
                // state.Endnotes, while a footnote's text rides on its mark run.
                if (note.NoteClass == NoteClass.Endnote)
                {
                    state.EndnoteCount = state.EndnoteCount + 1;
                    string endnoteMark = state.EndnoteCount.ToString(CultureInfo.InvariantCulture);
                    TextRun markRun = CreateRun(endnoteMark, parentInfo);
                    markRun.IsSuperscript = true;
                    runs.Add(markRun);
                    state.Endnotes.Add(new StyledNote(endnoteMark, GetNoteText(note), true));
                return;
                }

                state.FootnoteCount = state.FootnoteCount + 1;
                string footnoteMark = state.FootnoteCount.ToString(CultureInfo.InvariantCulture);
                TextRun footnoteMarkRun = CreateRun(footnoteMark, parentInfo);
                footnoteMarkRun.IsSuperscript = true;
                footnoteMarkRun.FootnoteMark = new StyledNote(footnoteMark, GetNoteText(note), false);
                runs.Add(footnoteMarkRun);
                return;
            }

            if (content is Frame)
            {
                AppendFrameRuns(state, (Frame)content, parentInfo, runs);
                return;
            }

            if (content is FieldPageNumber)
            {

                // Page-number and page-count fields emit the text "1" with a flag set, so later
                // rendering can tell these runs apart from plain text.
                TextRun run = CreateRun("1", parentInfo);
                run.IsPageNumberField = true;
                runs.Add(run);
                return;
            }

            if (content is FieldPageCount)
            {

                TextRun run = CreateRun("1", parentInfo);
                run.IsPageCountField = true;
                runs.Add(run);
                return;
            }

            if (content is FieldTitle)
            {

                // The metadata fields below emit a run only when the document metadata exists and
                // the value is non-empty. Otherwise they add nothing.
                if (xmlMeta != null && !string.IsNullOrEmpty(xmlMeta.Title))
                {
                    runs.Add(CreateRun(xmlMeta.Title, parentInfo));
                }

                return;
            }

            if (content is FieldSubject)
            {

                if (xmlMeta != null && !string.IsNullOrEmpty(xmlMeta.Subject))
                {
                    runs.Add(CreateRun(xmlMeta.Subject, parentInfo));
                }

                return;
            }

            if (content is FieldAuthorName)
            {

                if (xmlMeta != null && !string.IsNullOrEmpty(xmlMeta.Creator))
                {
                    runs.Add(CreateRun(xmlMeta.Creator, parentInfo));
                }

                return;
            }

            if (content is FieldInitialCreator)
            {

                if (xmlMeta != null && !string.IsNullOrEmpty(xmlMeta.InitialCreator))
                {
                    runs.Add(CreateRun(xmlMeta.InitialCreator, parentInfo));
                }

                return;
            }

            if (content is FieldDate)
            {

                // Date and time come from the local clock at layout time, formatted as
                // year-month-day with dashes and as 24-hour hours:minutes.
                runs.Add(CreateRun(DateTime.Now.ToString("yyyy-MM-dd"), parentInfo));
                return;
            }

            if (content is FieldTime)
            {

                runs.Add(CreateRun(DateTime.Now.ToString("HH:mm"), parentInfo));
                return;
            }
        }

        /// <summary>
        /// A frame whose image bytes are detected as PNG becomes one inline image run. Any other
        /// frame, or an image of another format, falls through to the text-box search instead.
        /// </summary>
        private void AppendFrameRuns(ReportState state, Frame frame, StyleInfo info, List<TextRun> runs)
        {
            byte[] bytes = GetPageImageBytes(frame);
            if (bytes != null)
            {
                int byteCount = bytes.Length;
                if (byteCount != 0)
                {
                    string extension = DetectImageExtension(bytes);
                    if (extension == ".png")
                    {
                        TextRun run = new TextRun();
                        run.ImageBytes = bytes;
                        run.ImageExtension = extension;
                        run.FontSize = info.SizePoints;
                        // Width and height default to 144 points each when the frame gives no size
                        // or a size parses to zero or less.
                        double frameReportWidth = 144;
                        double frameReportHeight = 144;
                        if (frame.Width != null)
                        {
                            frameReportWidth = ParseFloatSizeToPoints(frame.Width);
                        }

                        if (frame.Height != null)
                        {
                            frameReportHeight = ParseFloatSizeToPoints(frame.Height);
                        }

                        if (frameReportWidth <= 0d)
                        {
                            frameReportWidth = 144;
                        }

                        if (frameReportHeight <= 0d)
                        {
                            frameReportHeight = 144;
                        }

                        run.ImageWidthPoints = frameReportWidth;
                        run.ImageHeightPoints = frameReportHeight;
                        runs.Add(run);
                        return;
                    }
                }
            }

            if (state == null)
            {
                return;
            }

            if (frame.Content == null)
            {
                return;
            }

            // Only the first text box in the frame is queued, together with the frame width in
            // points (0 when there is none). Queued boxes are handled later by
            // AdvancePastTextBoxes at the end of LayoutParagraph.
            foreach (FrameContentElement element in frame.Content)
            {
                if (element is TextBox)
                {
                    double width = 0d;
                    if (frame.Width != null)
                    {
                        width = ParseFloatSizeToPoints(frame.Width);
                    }

                    state.TextBoxes.Add(new PendingTextBox((TextBox)element, width));
                return;
                }
            }
        }

        /// <summary>
        /// Snapshots every formatting field of info into a new run. Later changes to a run, such as
        /// hyperlink underlining, therefore never alter the shared StyleInfo.
        /// </summary>
        private TextRun CreateRun(string text, StyleInfo info)
        {
            TextRun run = new TextRun();
            run.Text = text;
            run.FontSize = info.SizePoints;
            run.FontSizeExplicit = info.IsSizeExplicit;
            run.FontNameChoice = info.FontNameChoice;
            run.IsBold = info.IsBold;
            run.IsBoldSet = info.IsBoldSet;
            run.IsItalic = info.IsItalic;
            run.Color = info.Color;
            run.BackgroundColor = info.BackgroundColor;
            run.IsUnderline = info.IsUnderline;
            run.IsUnderlineDouble = info.IsUnderlineDouble;
            run.UnderlineColor = info.UnderlineColor;
            run.IsStrike = info.IsStrike;
            run.IsStrikeDouble = info.IsStrikeDouble;
            run.IsSuperscript = info.IsSuperscript;
            run.IsSubscript = info.IsSubscript;
            return run;
        }

        /// <summary>
        /// Moves ReportX downward, so a smaller value means further down the page. The steps are:
        /// any page break, the top margin, the lines (or one empty line), the bottom margin, then
        /// pending text boxes.
        /// </summary>
        private void LayoutParagraph(ReportState state, Paragraph paragraph)
        {
            ParagraphLayoutInfo styleInfo = GetParagraphLayoutInfo(paragraph.Style);

            // The break is applied before the top margin is subtracted, so on a new page the
            // margin is measured from that page's top.
            ApplyPageBreak(state, styleInfo);
            state.ReportX = state.ReportX - styleInfo.MarginTop;

            List<TextRun> runs = LayoutContent(state, paragraph.Content, paragraph.Style);
            // Example: a report width of 612 with page margins of 72 each and no paragraph margins
            // gives 468. Results below 20 are clamped to 20, so line building always has some
            // width.
            double availableWidth = state.ReportWidth - state.LeftMargin - state.RightMargin - styleInfo.MarginLeft - styleInfo.MarginRight;
            if (availableWidth < 20d)
            {
                availableWidth = 20d;
            }

            // An empty paragraph still takes up one line, using the font size of the paragraph
            // style.
            if (runs.Count == 0)
            {
                StyleInfo emptyInfo = GetStyleInfo(paragraph.Style);
                state.ReportX = state.ReportX - GetLineHeight(emptyInfo.SizePoints, styleInfo);
            }
            else
            {
                List<List<TextRun>> lines = BuildLines(runs, availableWidth, styleInfo.TextAlign, styleInfo.TabStops, styleInfo.TextIndent);
                RenderLines(state, lines, state.LeftMargin + styleInfo.MarginLeft, availableWidth, styleInfo, null, 0d, 0d);
            }

            state.ReportX = state.ReportX - styleInfo.MarginBottom;
            AdvancePastTextBoxes(state);
        }

        /// <summary>
        /// A change of master page takes precedence over break-before and returns at once. The
        /// change counts only when the master page resolves to a different object from the current
        /// one.
        /// </summary>
        private void ApplyPageBreak(ReportState state, ParagraphLayoutInfo info)
        {
            if (!string.IsNullOrEmpty(info.MasterPageName))
            {
                Styles.MasterPage masterPage = GetMasterPage(info.MasterPageName);
                if (masterPage != null && (object)masterPage != (object)state.CurrentMasterPage)
                {
                    // While the first page is still empty and no pages are finished, the new
                    // master page is applied to that page in place. This avoids leaving a blank
                    // first page.
                    if (!state.CurrentPage.HasContent && state.Pages.Count == 0)
                    {
                        state.CurrentMasterPage = masterPage;
                        ApplyMasterPage(state, masterPage);
                        state.CurrentPage.Width = state.ReportWidth;
                        state.CurrentPage.Height = state.ReportHeight;
                        state.PageMasterPages[state.PageIndex] = masterPage;
                        state.ReportX = state.PageTop;
                        return;
                    }

                    StartNewPage(state, masterPage);
                    return;
                }
            }

            // Break-before starts a page only when the current page already has content, so a
            // paragraph that is already at the top does not produce a blank page.
            if (info.BreakBefore && state.CurrentPage.HasContent)
            {
                StartNewPage(state, null);
            }
        }

        /// <summary>
        /// A fixed line height wins outright and ignores LineSpacing. Otherwise the height is font
        /// size × multiplier (default 1.2), raised to the minimum, plus LineSpacing. Example: 12 pt
        /// gives 14.4, a minimum of 16 lifts it to 16, and a spacing of 2 makes it 18.
        /// </summary>
        private double GetLineHeight(double fontSize, ParagraphLayoutInfo info)
        {
            if (info.LineHeight > 0d)
            {
                return info.LineHeight;
            }

            double multiplier = info.LineHeightMultiplier > 0d ? info.LineHeightMultiplier : 1.2;
            double height = fontSize * multiplier;
            if (info.MinimumLineHeight > height)
            {
                height = info.MinimumLineHeight;
            }

            return height + info.LineSpacing;
        }
    }
}
