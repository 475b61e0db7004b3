/*
 * Works out page geometry for laying out a Word document's text. CalculateTextLayout turns the
 * body into an ordered list of section blocks, and a block's position in that list is the section
 * index used by GetSection, FindHeader and FindFooter. For the current section,
 * CalculateBlocksLayouts converts page size and margins from twentieths of a point into points. It
 * then measures the default header and footer with GetLayoutHeight and stores the resulting
 * content area in the LayoutContext. CalculateTextBlockLayout uses those values to open each new
 * TextPage. Vertical positions are measured up from the bottom edge, so ContentTop is larger than
 * ContentBottom.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Independentsoft.Office.Word.CustomMarkup;
using Independentsoft.Office.Word.Sections;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a Word document in package.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Returns one block for each paragraph that carries a Section, in document order. It
        /// descends into structured document tags and custom XML through AddBlocks, then appends
        /// one final block for the body's own Section. An empty or null body therefore still yields
        /// exactly one block.
        /// </summary>
        private List<TextBlock> CalculateTextLayout()
        {
            List<TextBlock> blocks = new List<TextBlock>();

            IList<IBlockElement> content = body?.Content;

            if (content != null)
            {
                foreach (IBlockElement element in content)
                {
                    // Only paragraphs, structured document tags and custom XML are examined here;
                    // any other element, such as a table, adds no block.
                    if (element as Paragraph != null)
                    {
                        Paragraph paragraph = (Paragraph)element;

                        if (paragraph.Section != null)
                        {
                            TextBlock block = new TextBlock();
                            block.Section = paragraph.Section;
                            blocks.Add(block);
                        }
                    }
                    else if (element as StructuredDocumentTag != null)
                    {
                        AddBlocks((((StructuredDocumentTag)element).Content), blocks);
                    }
                    else if (element as CustomXml != null)
                    {
                        AddBlocks((((CustomXml)element).Content), blocks);
                    }
                }
            }

            // This trailing block is added in every case, so the list is never empty; its Section
            // comes from the body and is null when the body is null.
            TextBlock bodyBlock = new TextBlock();
            bodyBlock.Section = body?.Section;
            blocks.Add(bodyBlock);

            return blocks;
        }

        /// <summary>
        /// Recursive helper that applies the same paragraph, tag and custom XML rules to nested
        /// content and appends to the caller's list in order. The elements list must not be null,
        /// because foreach would throw on it.
        /// </summary>
        private void AddBlocks(IList<IBlockElement> elements, List<TextBlock> blocks)
        {
            foreach (IBlockElement element in elements)
            {
                if (element as Paragraph != null)
                {
                    Paragraph paragraph = (Paragraph)element;

                    if (paragraph.Section != null)
                    {
                        TextBlock block = new TextBlock();
                        block.Section = paragraph.Section;
                        blocks.Add(block);
                    }
                }
                else if (element as StructuredDocumentTag != null)
                {
                    AddBlocks((((StructuredDocumentTag)element).Content), blocks);
                }
                else if (element as CustomXml != null)
                {
                    AddBlocks((((CustomXml)element).Content), blocks);
                }
            }
        }

        /// <summary>
        /// An index outside the block list yields null, which GetSectionPageBounds treats as "use
        /// the defaults".
        /// </summary>
        private Section GetSection(LayoutContext context, int index)
        {
            if (index >= 0 && index < context.Blocks.Count)
            {
                return context.Blocks[index].Section;
            }

            return null;
        }

        /// <summary>
        /// All outputs are in points. The defaults are a 612 x 792 Letter page with 72 pt margins
        /// and 36 pt header and footer distances. Section values are stored in twentieths of a
        /// point, so a width of 12240 becomes 612.
        /// </summary>
        private void GetSectionPageBounds(Section sectionProperties, out double pageWidth, out double pageHeight, out double leftMargin, out double rightMargin, out double topMargin, out double bottomMargin, out double headerMargin, out double footerMargin)
        {
            pageWidth = 612d;
            pageHeight = 792d;
            leftMargin = 72d;
            rightMargin = 72d;
            topMargin = 72d;
            bottomMargin = 72d;
            headerMargin = 36d;
            footerMargin = 36d;

            if (sectionProperties != null)
            {
                if (sectionProperties.PageSize != null)
                {
                    if (sectionProperties.PageSize.Width > 0)
                    {
                        pageWidth = sectionProperties.PageSize.Width / 20d;
                    }
                    if (sectionProperties.PageSize.Height > 0)
                    {
                        pageHeight = sectionProperties.PageSize.Height / 20d;
                    }
                }

                if (sectionProperties.PageMargins != null)
                {
                    // Top and bottom take the magnitude of the stored value, so -1440 gives 72,
                    // and zero is accepted. int.MinValue is excluded because Math.Abs would
                    // overflow on it.
                    if (sectionProperties.PageMargins.Top > int.MinValue)
                    {
                        topMargin = System.Math.Abs(sectionProperties.PageMargins.Top) / 20d;
                    }
                    if (sectionProperties.PageMargins.Bottom > int.MinValue)
                    {
                        bottomMargin = System.Math.Abs(sectionProperties.PageMargins.Bottom) / 20d;
                    }
                    // Left, right, header and footer distances only replace the defaults when they
                    // are strictly positive, so a zero here keeps the default.
                    if (sectionProperties.PageMargins.Left > 0)
                    {
                        leftMargin = sectionProperties.PageMargins.Left / 20d;
                    }
                    if (sectionProperties.PageMargins.Right > 0)
                    {
                        rightMargin = sectionProperties.PageMargins.Right / 20d;
                    }
                    if (sectionProperties.PageMargins.Header > 0)
                    {
                        headerMargin = sectionProperties.PageMargins.Header / 20d;
                    }
                    if (sectionProperties.PageMargins.Footer > 0)
                    {
                        footerMargin = sectionProperties.PageMargins.Footer / 20d;
                    }
                }
            }

            // Each dimension is checked on its own: a page under 72 pt in that direction goes back
            // to the Letter value. For example, a width of 1000 becomes 50 and then 612, while the
            // height is left unchanged.
            if (pageWidth < 72d)
            {
                pageWidth = 612d;
            }
            if (pageHeight < 72d)
            {
                pageHeight = 792d;
            }
            // Keeps at least 36 pt of text width. With a 612 pt page and 300 + 300 margins, 600 >
            // 576, so both margins become 36 and leave 540 pt. Vertical margins are not checked
            // here.
            if (leftMargin + rightMargin > pageWidth - 36d)
            {
                leftMargin = 36d;
                rightMargin = 36d;
            }
        }

        /// <summary>
        /// Stores the current section's page bounds in the context and derives ContentTop and
        /// ContentBottom from them. Both header and footer lookups pass false for the title-page
        /// and even/odd flags, so only default headers and footers are measured.
        /// </summary>
        private void CalculateBlocksLayouts(LayoutContext context)
        {
            Section sectionProperties = GetSection(context, context.SectionIndex);

            GetSectionPageBounds(sectionProperties, out double pageWidth, out double pageHeight, out double leftMargin, out double rightMargin, out double topMargin, out double bottomMargin, out double headerMargin, out double footerMargin);

            context.PageWidth = pageWidth;
            context.PageHeight = pageHeight;
            context.LeftMargin = leftMargin;
            context.RightMargin = rightMargin;
            context.TopMargin = topMargin;
            context.BottomMargin = bottomMargin;
            context.HeaderMargin = headerMargin;
            context.FooterMargin = footerMargin;

            // Header and footer paragraphs are wrapped to the body text width when measuring their
            // height.
            double contentWidth = pageWidth - leftMargin - rightMargin;

            HeaderFooter.Header header = FindHeader(context, context.SectionIndex, false, false);
            HeaderFooter.Footer footer = FindFooter(context, context.SectionIndex, false, false);

            double headerHeight = GetLayoutHeight(context, (header?.Content), contentWidth);
            double footerHeight = GetLayoutHeight(context, (footer?.Content), contentWidth);

            // Reserves the larger of the top margin and the header band (header distance + header
            // height + 6 pt gap). With a 792 page, 72 top margin, 36 header distance and a 40 pt
            // header, the band is 82 > 72, so ContentTop = 710. With no header it is 792 - 72 =
            // 720.
            context.ContentTop = pageHeight - System.Math.Max(topMargin, headerHeight > 0 ? headerMargin + headerHeight + 6d : 0d);
            // The bottom edge works the same way: a 36 pt footer distance and a 30 pt footer give
            // 72, which equals a 72 pt margin, so ContentBottom stays 72.
            context.ContentBottom = System.Math.Max(bottomMargin, footerHeight > 0 ? footerMargin + footerHeight + 6d : 0d);

            const double minBodyHeight = 72d;
            // If the header or footer would leave less than 72 pt of body, both reservations are
            // dropped and the plain margins are used instead. For example, a 700 pt header gives
            // ContentTop 50, which is below 72 + 72, so the values revert to 720 and 72.
            if (context.ContentTop < context.ContentBottom + minBodyHeight)
            {
                context.ContentTop = pageHeight - topMargin;
                context.ContentBottom = bottomMargin;
            }
        }

        /// <summary>
        /// Opens a new page for context.SectionIndex. FinishPage runs first, while the context
        /// still holds the previous page's settings, because CalculateBlocksLayouts overwrites
        /// them. The new page is then created with the new width and height.
        /// </summary>
        private void CalculateTextBlockLayout(LayoutContext context)
        {
            FinishPage(context);

            CalculateBlocksLayouts(context);

            context.CurrentPage = new TextPage(context.PageWidth, context.PageHeight);
            ((WordDocument)context.OfficeDocument).Pages.Add(context.CurrentPage);
            context.PageCount++;

            // One section index is recorded for each page created here, so the page's section can
            // be looked up later.
            context.PageSectionIndexes.Add(context.SectionIndex);

            context.CurrentY = context.ContentTop;
        }

        /// <summary>
        /// A block list counts as non-empty when it has a table with at least one row entry,
        /// without checking the cells, or a paragraph with visible content. Other element types are
        /// skipped, and a null or empty list is false.
        /// </summary>
        private bool HasContent(IList<IBlockElement> blocks)
        {
            if (blocks == null || blocks.Count == 0)
            {
                return false;
            }

            foreach (IBlockElement element in blocks)
            {
                if (element is Table)
                {
                    if (((Table)element).Content != null && ((Table)element).Content.Count > 0)
                    {
                        return true;
                    }
                    continue;
                }

                if (!(element is Paragraph))
                {
                    continue;
                }

                if (!HasContent((Paragraph)element))
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// A paragraph has content if any piece is a page number or page count field, non-empty
        /// image data, a drawing, or text with a non-whitespace character. Paragraphs made only of
        /// spaces count as empty.
        /// </summary>
        private bool HasContent(Paragraph paragraph)
        {
            if(paragraph == null)
            {
                return false;
            }

            CharacterFormat characterFormat = GetCharacterFormat(paragraph);
            foreach (TextContent textContent in GetTextContents(null, paragraph, characterFormat))
            {
                if (textContent.IsPageNumber || textContent.IsPageCount)
                {
                    return true;
                }

                if (textContent.ImageData != null && textContent.ImageData.Length != 0)
                {
                    return true;
                }

                if (textContent.Drawing != null)
                {
                    return true;
                }

                if ((string.IsNullOrEmpty(textContent.Text) ? false : !(textContent.Text.Trim().Length <= 0)))
                {
                    return true;
                }
            }
            
            return false;
        }
        
        /// <summary>
        /// Walks from sectionIndex back towards section 0, so a section with no usable header
        /// inherits the nearest earlier one. Within each section the order is: first-page header
        /// (if titlePage), even-page header (if evenAndOddHeaders), inline Header, then the header
        /// referenced by relationship ID. Candidates without content are skipped rather than
        /// returned, and the body's own headers are the last resort.
        /// </summary>
        private HeaderFooter.Header FindHeader(LayoutContext context, int sectionIndex, bool titlePage, bool evenAndOddHeaders)
        {
            int index = sectionIndex;

            // An index outside the block list skips the loop entirely and goes straight to the
            // body fallback.
            while (index >= 0 && index < context.Blocks.Count)
            {
                Section sectionProperties = context.Blocks[index].Section;

                if (sectionProperties != null)
                {
                    if (titlePage && sectionProperties.FirstPageHeader != null)
                    {
                        if (HasContent(sectionProperties.FirstPageHeader.Content))
                        {
                            return sectionProperties.FirstPageHeader;
                        }
                    }

                    if (evenAndOddHeaders && sectionProperties.EvenPageHeader != null)
                    {
                        if (HasContent(sectionProperties.EvenPageHeader.Content))
                        {
                            return sectionProperties.EvenPageHeader;
                        }
                    }

                    if (sectionProperties.Header != null)
                    {
                        if (HasContent(sectionProperties.Header.Content))
                        {
                            return sectionProperties.Header;
                        }
                    }

                    if (sectionProperties.HeaderReference != null && sectionProperties.HeaderReference.RelationshipID != null)
                    {
                        // Checking ContainsKey first means an unknown relationship ID is simply
                        // passed over instead of throwing.
                        if (headers.ContainsKey(sectionProperties.HeaderReference.RelationshipID))
                        {
                            HeaderFooter.Header header = headers[sectionProperties.HeaderReference.RelationshipID];

                            if (header != null)
                            {
                                if (HasContent(header.Content))
                                {
                                    return header;
                                }
                            }
                        }
                    }
                }

                index--;
            }

            // The body fallback only checks the inline first-page, even and default headers, not a
            // relationship reference.
            if (body != null)
            {
                if (titlePage && body.FirstPageHeader != null)
                {
                    if (HasContent(body.FirstPageHeader.Content))
                    {
                        return body.FirstPageHeader;
                    }
                }

                if (evenAndOddHeaders && body.EvenPageHeader != null)
                {
                    if (HasContent(body.EvenPageHeader.Content))
                    {
                        return body.EvenPageHeader;
                    }
                }

                if (body.Header != null)
                {
                    if (HasContent(body.Header.Content))
                    {
                        return body.Header;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Mirrors FindHeader using footer properties and the footers dictionary. The
        /// evenAndOddHeaders flag also controls whether even-page footers are tried.
        /// </summary>
        private HeaderFooter.Footer FindFooter(LayoutContext context, int sectionIndex, bool titlePage, bool evenAndOddHeaders)
        {
            int index = sectionIndex;

            while (index >= 0 && index < context.Blocks.Count)
            {
                Section sectionProperties = context.Blocks[index].Section;

                if (sectionProperties != null)
                {
                    if (titlePage && sectionProperties.FirstPageFooter != null)
                    {
                        if (HasContent(sectionProperties.FirstPageFooter.Content))
                        {
                            return sectionProperties.FirstPageFooter;
                        }
                    }

                    if (evenAndOddHeaders && sectionProperties.EvenPageFooter != null)
                    {
                        if (HasContent(sectionProperties.EvenPageFooter.Content))
                        {
                            return sectionProperties.EvenPageFooter;
                        }
                    }

                    if (sectionProperties.Footer != null)
                    {
                        if (HasContent(sectionProperties.Footer.Content))
                        {
                            return sectionProperties.Footer;
                        }
                    }

                    if (sectionProperties.FooterReference != null && sectionProperties.FooterReference.RelationshipID != null)
                    {
                        if (footers.ContainsKey(sectionProperties.FooterReference.RelationshipID))
                        {
                            HeaderFooter.Footer footer = footers[sectionProperties.FooterReference.RelationshipID];

                            if (footer != null)
                            {
                                if (HasContent(footer.Content))
                                {
                                    return footer;
                                }
                            }
                        }
                    }
                }

               index--;
            }

            if (body != null)
            {
                if (titlePage && body.FirstPageFooter != null)
                {
                    if (HasContent(body.FirstPageFooter.Content))
                    {
                        return body.FirstPageFooter;
                    }
                }

                if (evenAndOddHeaders && body.EvenPageFooter != null)
                {
                    if (HasContent(body.EvenPageFooter.Content))
                    {
                        return body.EvenPageFooter;
                    }
                }

                if (body.Footer != null)
                {
                    if (HasContent(body.Footer.Content))
                    {
                        return body.Footer;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Flattens a block list into its paragraphs in order: top-level paragraphs plus paragraphs
        /// placed directly in table cells. Tables nested in cells and other container elements are
        /// not entered. A null list gives an empty result.
        /// </summary>
        private List<Paragraph> GetParagraphs(IList<IBlockElement> blocks)
        {
            List<Paragraph> paragraphs = new List<Paragraph>();

            if(blocks == null)
            {
                return paragraphs;
            }

            foreach(IBlockElement block in blocks)
            {
                if(block as Paragraph != null)
                {
                    paragraphs.Add((Paragraph)block);
                }
                else if(block as Table != null)
                {
                    Table table = (Table)block;

                    if(table.Content != null)
                    {
                        foreach(IRowContent content in table.Content)
                        {
                            if(content as Row != null)
                            {
                                Row row = (Row)content;

                                if(row.Content != null)
                                {
                                    foreach (ICellContent cellContent in row.Content)
                                    {
                                        if (cellContent as Cell != null)
                                        {
                                            Cell cell = (Cell)cellContent;

                                            if (cell.Content != null)
                                            {
                                                foreach (IBlockElement element in cell.Content)
                                                {
                                                    if (element as Paragraph != null)
                                                    {
                                                        paragraphs.Add((Paragraph)element);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return paragraphs;
        }

        /// <summary>
        /// Estimates the height of header or footer content by wrapping each paragraph to the given
        /// width and summing its line heights. No paragraphs gives 0, which callers read as "no
        /// header or footer band".
        /// </summary>
        private double GetLayoutHeight(LayoutContext context, IList<IBlockElement> blocks, double width)
        {
            List<Paragraph> paragraphs = GetParagraphs(blocks);

            if ((paragraphs.Count == 0))
            {
                return 0d;
            }

            double height = 0d;

            foreach (Paragraph paragraph in paragraphs)
            {
                ParagraphProperties paragraphProperties = GetParagraphProperties(paragraph);
                CharacterFormat characterFormat = GetCharacterFormat(paragraph);

                List<TextContent> textContents = GetTextContents(null, paragraph, characterFormat);
                // Page number and page count fields are turned into the text "88" before wrapping,
                // so measured lines hold ordinary text instead of field markers.
                UpdateFieldSymbols(textContents, 88, 88);

                List<List<TextContent>> blockTextLines = CalculateLayoutLines(textContents, width, 0d, paragraphProperties.Indentation, 36d);

                // A paragraph that wraps to no lines still takes one line of FontSize × 1.2; for a
                // 12 pt font that is 14.4.
                if ((blockTextLines.Count == 0))
                {
                    height = height + characterFormat.FontSize * 1.2;
                    continue;
                }

                foreach (List<TextContent> blockTextLine in blockTextLines)
                {
                    // Each wrapped line adds the height CalculateLayoutLineHeight gives it from
                    // the paragraph's line spacing and its before and after spacing.
                    height = height + CalculateLayoutLineHeight(blockTextLine, paragraphProperties.LineSpacing,
                        paragraphProperties.SpacingBefore, paragraphProperties.SpacingAfter);
                }
            }
            return height;
        }

        /// <summary>
        /// Replaces field markers with numbers formatted independently of the current culture, and
        /// clears each flag afterwards. A later call therefore leaves those pieces unchanged, and
        /// HasContent no longer treats them as fields. If both flags are set, the page number wins.
        /// </summary>
        private void UpdateFieldSymbols(List<TextContent> textContents, int pageNumber, int pageCount)
        {
            foreach (TextContent textContent in textContents)
            {
                if (textContent.IsPageNumber)
                {
                    textContent.Text = pageNumber.ToString(CultureInfo.InvariantCulture);
                    textContent.IsPageNumber = false;
                }
                else if (textContent.IsPageCount)
                {
                    textContent.Text = pageCount.ToString(CultureInfo.InvariantCulture);
                    textContent.IsPageCount = false;
                }
            }
        }
    }
}
