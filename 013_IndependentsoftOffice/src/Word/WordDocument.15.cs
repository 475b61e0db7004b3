/*
 * Draws the header, footer and note parts of a Word-to-PDF page layout and resolves the paragraph
 * formatting they use. For each laid-out page it picks a header and footer from section,
 * first-page and even-page rules and draws their paragraphs line by line. It fills page-count
 * fields once the final page total is known. It looks up footnotes and endnotes by id, queues
 * footnotes with an estimated height and draws them at the page bottom, and draws endnotes after
 * the body with page breaks. Paragraph formats are built by layering document defaults, the style
 * chain from root to leaf, and direct paragraph settings. All shared state, such as the page list,
 * per-page section indexes, queued notes and the current vertical position, lives in the context
 * object passed to each method.
 */
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.HeaderFooter;
using Independentsoft.Office.Word.Numbering;
using Independentsoft.Office.Word.Sections;
using Independentsoft.Office.Word.Styles;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a document that has several Word elements.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Runs over the finished page list and draws each page's header and footer; because it
        /// passes the total page count into the paragraphs, it only gives correct totals once every
        /// page has been laid out.
        /// </summary>
        private void w2pdf_writeDrawingText(bk context)
        {
            int pageCount = context.byh.cad.Count;
            for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
            {
                // Pages past the end of the per-page section list fall back to the section index
                // in byw.
                int sectionIndex = pageIndex < context.byx.Count ? context.byx[pageIndex] : context.byw;
                Section section = bmk(context, sectionIndex);

                // A page starts a section when it is page 0 or when the previous page has a
                // different section index; the || keeps pageIndex - 1 from being read on page 0,
                // and pages past the section list are never treated as first pages.
                bool isFirstPageOfSection = pageIndex == 0
                    || (pageIndex < context.byx.Count && !(context.byx[pageIndex - 1] == sectionIndex));

                bool useFirstPageHeaderFooter = false;
                if (isFirstPageOfSection)
                {
                    // The section's own setting is checked first; any section value other than
                    // True falls through to the body-level setting.
                    if (section != null && section.FirstPageHeadersAndFooters == ExtendedBoolean.True)
                    {
                        useFirstPageHeaderFooter = true;
                    }
                    else if (body != null && body.FirstPageHeadersAndFooters == ExtendedBoolean.True)
                    {
                        useFirstPageHeaderFooter = true;
                    }
                }

                // Evenness uses the 1-based page number, so pageIndex 1 is page 2 and counts as
                // even.
                bool isEvenPage = (pageIndex + 1) % 2 == 0;

                Header header = bmq(context, sectionIndex, useFirstPageHeaderFooter, isEvenPage);
                Footer footer = bmr(context, sectionIndex, useFirstPageHeaderFooter, isEvenPage);

                // A page with neither a header nor a footer skips the geometry lookup and all
                // drawing.
                if (header == null && footer == null)
                {
                    continue;
                }

                double pageWidth;
                double pageHeight;
                double marginLeft;
                double marginRight;
                double marginTop;
                double marginBottom;
                double headerDistance;
                double footerDistance;
                // bml fills all eight page measurements from the section through out parameters.
                bml(section,
                    out pageWidth,
                    out pageHeight,
                    out marginLeft,
                    out marginRight,
                    out marginTop,
                    out marginBottom,
                    out headerDistance,
                    out footerDistance);

                // With a page width of 612 and margins of 72 on each side, the text area is 468
                // wide.
                double contentWidth = pageWidth - marginLeft - marginRight;
                if (header != null)
                {
                    List<Paragraph> headerParagraphs = bms(header.Content);
                    // Y grows upward here: the header block starts headerDistance below the top
                    // edge (792 - 36 = 756) and its lines are stepped downward from there.
                    w2pdf_drawParagraphsUsingContinuationSegments(
                        context,
                        pageIndex,
                        headerParagraphs,
                        marginLeft,
                        contentWidth,
                        pageHeight - headerDistance,
                        pageIndex + 1,
                        pageCount);
                }

                if (footer == null)
                {
                    continue;
                }

                List<Paragraph> footerParagraphs = bms(footer.Content);
                // The footer is measured first so that its block starts high enough for the last
                // line to end footerDistance above the bottom; with a distance of 36 and a height
                // of 24 drawing starts at 60.
                double footerHeight = bmt(context, footer.Content, contentWidth);

                w2pdf_drawParagraphsUsingContinuationSegments(
                    context,
                    pageIndex,
                    footerParagraphs,
                    marginLeft,
                    contentWidth,
                    footerDistance + footerHeight,
                    pageIndex + 1,
                    pageCount);
            }
        }

        /// <summary>
        /// Draws paragraphs top-down from startY, lowering the position by each line's height
        /// before drawing it, with the page number and count passed into the runs.
        /// </summary>
        private void w2pdf_drawParagraphsUsingContinuationSegments(bk context, int pageIndex, List<Paragraph> paragraphs, double left, double width, double startY, int pageNumber, int pageCount)
        {
            double currentY = startY;
            foreach (Paragraph paragraph in paragraphs)
            {
                bc paragraphFormat = w2pdf_resolveParagraphFormat(paragraph);
                bb runFormat = bnn(paragraph);
                List<bd> runs = bnv(null, paragraph, runFormat);
                // The page number and count go to bmu before line breaking, so any change it makes
                // to the runs is measured when bpn wraps them.
                bmu(runs, pageNumber, pageCount);
                List<List<bd>> lines = bpn(runs, width, 0d, paragraphFormat.bvj, 36d);

                // A paragraph that produces no lines still uses vertical space: 1.2 times
                // runFormat.btu, so a btu of 10 moves Y down by 12.
                if (lines.Count == 0)
                {
                    currentY -= runFormat.btu * 1.2;
                    continue;
                }

                foreach (List<bd> line in lines)
                {
                    // The position is lowered before drawing, so each line is drawn at the bottom
                    // of its own height band.
                    double lineHeight = bpl(line, paragraphFormat.buz, paragraphFormat.bva, paragraphFormat.bvb);
                    currentY -= lineHeight;

                    double lineWidth;
                    int spaceCount;
                    bpm(line, out lineWidth, out spaceCount);

                    double lineX = left;
                    if (paragraphFormat.buq == HorizontalAlignmentType.Center)
                    {
                        lineX = left + (width - lineWidth) / 2d;
                    }
                    else if (paragraphFormat.buq == HorizontalAlignmentType.Right)
                    {
                        lineX = left + width - lineWidth;
                    }

                    // bok receives both the adjusted position and the plain currentY for the line.
                    double descent = bpk(line);
                    bok(context, pageIndex, line, lineX, currentY + descent * 0.21, currentY, 0d);
                }
            }
        }

        /// <summary>
        /// Writes the final page total into every recorded page-count field, skipping fields whose
        /// page index is outside the page list.
        /// </summary>
        private void w2pdf_writePageCountFields(bk context)
        {
            int pageCount = context.byh.cad.Count;
            foreach (be field in context.bzb)
            {
                if (field.bws < 0 || field.bws >= context.byh.cad.Count)
                {
                    continue;
                }

                bm page = context.byh.cad[field.bws];
                string pageCountText = pageCount.ToString(CultureInfo.InvariantCulture);

                // A field with bwy set has its text built by bqr and written with bzx; otherwise
                // the bare count is encoded by bpx and drawn with bzw.
                if (field.bwy != null)
                {
                    string text = bqr(field.bwy, pageCountText, field.bww, 0d);
                    page.bzx(field.bwv, field.bww, field.bwt, field.bwu, field.bwx, text);
                }
                else
                {
                    page.bzw(bpx(pageCountText), field.bwv, field.bww, field.bwt, field.bwu, field.bwx, 0d);
                }
            }
        }

        /// <summary>
        /// Returns the first footnote with the given ID that is not a separator or continuation
        /// separator, or null when the store or its list is missing or nothing matches.
        /// </summary>
        private Footnote w2pdf_findFootnoteByIdForBody(long id)
        {
            DocumentFootnotes fnStore = footnotes;
            if (fnStore == null || fnStore.Footnotes == null)
            {
                return null;
            }

            foreach (Footnote footnote in fnStore.Footnotes)
            {
                if (footnote.ID != id)
                {
                    continue;
                }
                if (footnote.Type == FootnoteEndnoteType.Separator || footnote.Type == FootnoteEndnoteType.ContinuationSeparator)
                {
                    continue;
                }

                return footnote;
            }

            return null;
        }

        /// <summary>
        /// Same lookup as for footnotes, over the endnote store: separator entries with a matching
        /// ID are skipped and null is returned when no note qualifies.
        /// </summary>
        private Endnote w2pdf_findEndnoteByIdForBody(long id)
        {
            DocumentEndnotes endStore = endnotes;
            if (endStore == null || endStore.Endnotes == null)
            {
                return null;
            }

            foreach (Endnote endnote in endStore.Endnotes)
            {
                if (endnote.ID != id)
                {
                    continue;
                }
                if (endnote.Type == FootnoteEndnoteType.Separator || endnote.Type == FootnoteEndnoteType.ContinuationSeparator)
                {
                    continue;
                }

                return endnote;
            }

            return null;
        }

        /// <summary>
        /// Joins the text of top-level paragraphs with single spaces, ignoring other block types
        /// and paragraphs with empty text; null input gives an empty string.
        /// </summary>
        private string w2pdf_summarizePlainText(IList<IBlockElement> blocks)
        {
            if (blocks == null)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            foreach (IBlockElement block in blocks)
            {
                if (!(block is Paragraph pp))
                {
                    continue;
                }

                string ppText = bpf(pp);
                if (ppText.Length == 0)
                {
                    continue;
                }

                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }

                sb.Append(ppText);
            }

            return sb.ToString().Trim();
        }

        /// <summary>
        /// Stores the estimated height on the note and adds it to both the page's note list and the
        /// running total in byz; w2pdf_drawCurrentPageNotes resets both.
        /// </summary>
        private void w2pdf_startPageNote(bk context, ay note)
        {
            note.bto = w2pdf_estimateFootnoteHeight(context, note);
            context.byy.Add(note);
            context.byz += note.bto;
        }

        /// <summary>
        /// The estimate uses the same width and size 9 wrapping as the drawing code, and the 14
        /// removed from the width matches the indent at which note text is drawn.
        /// </summary>
        private double w2pdf_estimateFootnoteHeight(bk context, ay note)
        {
            double availableWidth = context.byk - context.byn - context.bym - 14d;
            List<string> lines = bpr(note.btn, 9d, 0, false, false, availableWidth);
            int estimatedLines = lines.Count;
            // At least one line is always counted, so an empty note still reserves 11; three
            // wrapped lines give 33.
            if (estimatedLines <= 0)
            {
                estimatedLines = 1;
            }

            return estimatedLines * 11;
        }

        /// <summary>
        /// Draws the current page's queued footnotes stacked upward from byt, a short rule above
        /// them, then empties the queue.
        /// </summary>
        private void w2pdf_drawCurrentPageNotes(bk context)
        {
            if (context.byy.Count == 0)
            {
                return;
            }

            double notesHeight = 0d;
            foreach (ay note in context.byy)
            {
                notesHeight += note.bto;
            }

            // The rule sits 6 above the note block; with byt 72 and notes totalling 33 it is at
            // 111, and the first line is drawn at 105 - 11 = 94.
            double separatorY = context.byt + notesHeight + 6d;
            context.byi.bzy(context.bym, separatorY, context.bym + 144d, separatorY, jv.vtr(64386), 0.5);

            double y = context.byt + notesHeight;
            double availableWidth = context.byk - context.byn - context.bym - 14d;

            foreach (ay note in context.byy)
            {
                List<string> lines = bpr(note.btn, 9d, 0, false, false, availableWidth);
                // An empty wrap gets one blank line so the marker is still drawn and the drawn
                // height matches the one-line minimum of the estimate.
                if (lines.Count == 0)
                {
                    lines.Add("");
                }

                bool firstLine = true;
                foreach (string line in lines)
                {
                    y -= 11d;
                    if (firstLine)
                    {
                        // The marker goes on the first line only, at size 6.5, raised by 3 and at
                        // the left margin, while the text is indented by 14.
                        context.byi.bzw(bpx(note.btm), bps(0, false, false), 6.5, context.bym, y + 3d, jv.vtr(64414), 0d);
                        firstLine = false;
                    }

                    context.byi.bzw(bpx(line), bps(0, false, false), 9d, context.bym + 14d, y, jv.vtr(64414), 0d);
                }
            }

            // Clearing the list and total is what lets the next page start with no footnotes.
            context.byy.Clear();
            context.byz = 0d;
        }

        /// <summary>
        /// Draws all collected endnotes after the body from the current position byu downward,
        /// calling bmn to start a new page whenever the next step would go below wcu.
        /// </summary>
        private void w2pdf_drawEndnotes(bk context)
        {
            if (context.bza.Count == 0)
            {
                return;
            }

            // A gap of 24 is left after the body, then a page break is forced if the 14 needed for
            // the heading would not fit.
            context.byu = context.byu - 24d;
            if (context.byu - 14d < context.wcu)
            {
                bmn(context);
            }

            context.byu -= 14d;
            // The rule is drawn 18 above the heading baseline, and 4 more is left under the
            // heading before the first note.
            context.byi.bzy(context.bym, context.byu + 18d, context.bym + 144d, context.byu + 18d, jv.vtr(64386), 0.5);
            context.byi.bzw(bpx(jv.vtr(64400)), bps(0, true, false), 11d, context.bym, context.byu, jv.vtr(64414), 0d);
            context.byu -= 4d;

            double availableWidth = context.byk - context.byn - context.bym - 14d;

            foreach (ay note in context.bza)
            {
                List<string> lines = bpr(note.btn, 9d, 0, false, false, availableWidth);
                if (lines.Count == 0)
                {
                    lines.Add("");
                }

                bool firstLine = true;
                foreach (string line in lines)
                {
                    // Room is checked before every line rather than per note, so a long endnote
                    // can continue on the next page.
                    if (context.byu - 11d < context.wcu)
                    {
                        bmn(context);
                    }

                    context.byu -= 11d;
                    if (firstLine)
                    {
                        context.byi.bzw(bpx(note.btm), bps(0, false, false), 6.5, context.bym, context.byu + 3d, jv.vtr(64414), 0d);
                        firstLine = false;
                    }

                    context.byi.bzw(bpx(line), bps(0, false, false), 9d, context.bym + 14d, context.byu, jv.vtr(64414), 0d);
                }
            }
        }

        /// <summary>
        /// Matches by ID over the whole list first and only then by name, so an ID match wins even
        /// when an earlier style carries the same name.
        /// </summary>
        private Style w2pdf_findStyle(string idOrName)
        {
            if (string.IsNullOrEmpty(idOrName) || styleDefinitions == null || styleDefinitions.Styles == null)
            {
                return null;
            }

            foreach (Style style in styleDefinitions.Styles)
            {
                if (style.ID == idOrName)
                {
                    return style;
                }
            }

            foreach (Style style in styleDefinitions.Styles)
            {
                if (style.Name == idOrName)
                {
                    return style;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first style flagged as default for the given type, or null when none is
        /// flagged.
        /// </summary>
        private Style w2pdf_findDefaultStyle(StyleType type)
        {
            if (styleDefinitions == null || styleDefinitions.Styles == null)
            {
                return null;
            }

            foreach (Style style in styleDefinitions.Styles)
            {
                if (style.Default == ExtendedBoolean.True && style.Type == type)
                {
                    return style;
                }
            }

            return null;
        }

        /// <summary>
        /// Follows ParentStyleID links upward, stopping at an empty id, an unknown style, a style
        /// already seen, or after 10 steps, then reverses the list so the root comes first and
        /// later entries override it; a Heading style based on Normal gives [Normal, Heading].
        /// </summary>
        private List<Style> w2pdf_styleChain(string styleId)
        {
            List<Style> chain = new List<Style>();
            string currentId = styleId;
            int depth = 0;

            while (!string.IsNullOrEmpty(currentId) && depth < 10)
            {
                Style style = w2pdf_findStyle(currentId);
                if (style == null || chain.Contains(style))
                {
                    break;
                }

                chain.Add(style);
                currentId = style.ParentStyleID;
                depth++;
            }

            chain.Reverse();
            return chain;
        }

        /// <summary>
        /// Builds the format in increasing priority: document defaults, then the style chain from
        /// root to leaf, then the paragraph's direct settings.
        /// </summary>
        private bc w2pdf_resolveParagraphFormat(Paragraph paragraph)
        {
            bc format = new bc();

            if (styleDefinitions != null && styleDefinitions.DefaultProperties != null && styleDefinitions.DefaultProperties.ParagraphProperties != null)
            {
                w2pdf_applyParagraphProperties(styleDefinitions.DefaultProperties.ParagraphProperties, format);
            }

            string styleId = paragraph.StyleName;
            // The default paragraph style is used only when the paragraph names no style; a name
            // that matches no style gives an empty chain with no fallback.
            if (string.IsNullOrEmpty(styleId))
            {
                Style defaultStyle = w2pdf_findDefaultStyle(StyleType.Paragraph);
                if (defaultStyle != null)
                {
                    styleId = defaultStyle.ID;
                }
            }

            foreach (Style style in w2pdf_styleChain(styleId))
            {
                if (style.ParagraphProperties != null)
                {
                    w2pdf_applyParagraphProperties(style.ParagraphProperties, format);
                }
            }

            w2pdf_applyDirectParagraphFormat(paragraph, format);
            return format;
        }

        private void w2pdf_applyParagraphProperties(ParagraphProperties properties, bc format)
        {
            w2pdf_applyParagraphFormat(format, properties.HorizontalTextAlignment, properties.Indentation, properties.Spacing, properties.Shading, properties.PageBreakBefore, properties.KeepNext, properties.TopBorder, properties.LeftBorder, properties.BottomBorder, properties.RightBorder, properties.Tabs, properties.NumberingReference, properties.OutlineLevel);
        }

        private void w2pdf_applyDirectParagraphFormat(Paragraph paragraph, bc format)
        {
            w2pdf_applyParagraphFormat(format, paragraph.HorizontalTextAlignment, paragraph.Indentation, paragraph.Spacing, paragraph.Shading, paragraph.PageBreakBefore, paragraph.KeepNext, paragraph.TopBorder, paragraph.LeftBorder, paragraph.BottomBorder, paragraph.RightBorder, paragraph.Tabs, paragraph.NumberingReference, paragraph.OutlineLevel);
        }

        /// <summary>
        /// Each setting overwrites the format only when present, so a later layer changes only what
        /// it specifies; lengths arrive in twentieths of a point and are divided by 20, so 720
        /// becomes 36.
        /// </summary>
        private void w2pdf_applyParagraphFormat(bc format, HorizontalAlignmentType alignment, Indentation indentation, Spacing spacing, Shading shading, ExtendedBoolean pageBreakBefore, ExtendedBoolean keepNext, Border topBorder, Border leftBorder, Border bottomBorder, Border rightBorder, IList<Tab> tabs, NumberingReference numberingReference, int outlineLevel)
        {
            if (alignment != HorizontalAlignmentType.None)
            {
                format.buq = alignment;
            }

            if (indentation != null)
            {
                // int.MinValue marks an unset indentation value.
                if (indentation.Left != int.MinValue)
                {
                    format.bur = indentation.Left / 20d;
                    format.bus = true;
                }
                if (indentation.Right != int.MinValue)
                {
                    format.but = indentation.Right / 20d;
                }
                // First-line and hanging indents exclude each other; hanging is applied last, so
                // if both are positive the hanging value wins.
                if (indentation.FirstLine != int.MinValue && indentation.FirstLine > 0)
                {
                    format.buu = indentation.FirstLine / 20d;
                    format.buv = 0d;
                    format.buw = true;
                }
                if (indentation.Hanging != int.MinValue && indentation.Hanging > 0)
                {
                    format.buv = indentation.Hanging / 20d;
                    format.buu = 0d;
                    format.buw = true;
                }
            }

            if (spacing != null)
            {
                if (spacing.Before != int.MinValue && spacing.Before >= 0)
                {
                    format.bux = spacing.Before / 20d;
                }
                if (spacing.After != int.MinValue && spacing.After >= 0)
                {
                    format.buy = spacing.After / 20d;
                }
                // Exact spacing sets bva and clears buz; minimum sets bvb; any other rule is read
                // as a multiple of 240, so 360 gives 1.5 and buz becomes 1.8, while multiples
                // outside 0.4 to 10 are ignored.
                if (spacing.Line > 0)
                {
                    if (spacing.LineRule == LineSpacingRule.Exact)
                    {
                        format.bva = spacing.Line / 20d;
                        format.buz = 0d;
                    }
                    else if (spacing.LineRule == LineSpacingRule.Minimum)
                    {
                        format.bvb = spacing.Line / 20d;
                    }
                    else
                    {
                        double lineMultiple = spacing.Line / 240d;
                        if (lineMultiple > 0.4 && lineMultiple < 10d)
                        {
                            format.buz = lineMultiple * 1.2;
                            format.bva = 0d;
                        }
                    }
                }
            }

            // Shading is taken only when the colour is exactly six characters and not the excluded
            // value.
            if (shading != null
                && !string.IsNullOrEmpty(shading.BackgroundColor)
                && shading.BackgroundColor != jv.vtr(32491)
                && shading.BackgroundColor.Length == 6)
            {
                format.bvc = bpw(shading.BackgroundColor);
            }

            // Off leaves the earlier layer's value in place; any other value sets the flag, true
            // only for True.
            if (pageBreakBefore != ExtendedBoolean.Off)
            {
                format.bvd = pageBreakBefore == ExtendedBoolean.True;
            }

            if (keepNext != ExtendedBoolean.Off)
            {
                format.bve = keepNext == ExtendedBoolean.True;
            }

            // A border that bnm rejects is stored as null, so a higher layer can remove a border
            // set by a lower one.
            if (topBorder != null)
            {
                format.bvf = bnm(topBorder) ? topBorder : null;
            }

            if (leftBorder != null)
            {
                format.bvg = bnm(leftBorder) ? leftBorder : null;
            }

            if (bottomBorder != null)
            {
                format.bvh = bnm(bottomBorder) ? bottomBorder : null;
            }

            if (rightBorder != null)
            {
                format.bvi = bnm(rightBorder) ? rightBorder : null;
            }

            if (tabs != null && tabs.Count > 0)
            {
                List<ax> tabStops = new List<ax>();
                foreach (Tab tab in tabs)
                {
                    // Only stops with a positive position that are not Clear or Bar are kept.
                    if (tab.Position > 0 && tab.Type != TabType.Clear && tab.Type != TabType.Bar)
                    {
                        ax tabStop = new ax();
                        tabStop.btk = tab.Position / 20d;
                        tabStop.btl = tab.Type;
                        tabStops.Add(tabStop);
                    }
                }

                // A layer with usable tab stops replaces the whole earlier list, sorted by
                // position; stops are not merged across layers.
                if (tabStops.Count > 0)
                {
                    tabStops.Sort((first, second) => first.btk.CompareTo(second.btk));
                    format.bvj = tabStops;
                }
            }

            // Any numbering ID above -1 is taken, and a negative level becomes level 0.
            if (numberingReference != null && numberingReference.NumberingID > -1)
            {
                format.bvk = numberingReference.NumberingID;
                format.bvl = numberingReference.NumberingLevelID >= 0 ? numberingReference.NumberingLevelID : 0;
            }

            // Only outline levels 0 through 8 are stored; other values leave the earlier setting
            // unchanged.
            if (outlineLevel >= 0 && outlineLevel <= 8)
            {
                format.bvm = outlineLevel;
            }
        }
    }
}
