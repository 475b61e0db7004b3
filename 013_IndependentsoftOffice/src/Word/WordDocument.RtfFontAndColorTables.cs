/*
 * Gathers every distinct font name and color that headers, footers, tables, paragraphs and runs
 * use into two string lists: fonts go into citationTags and colors into fixedCitationTags.
 * AddFonts is overloaded to walk the tree from a section down through tables, cells, paragraphs,
 * hyperlinks and fields to runs and symbols. Each walker calls AddFont or AddColor, and these keep
 * each list free of case-insensitive duplicates and return an entry's position. GetFontNameIndex
 * and GetColorIndex later look up those positions without adding anything. A lookup finds only
 * what an earlier walk added, so collection has to finish before lookups are made.
 */
using System;
using Independentsoft;
using Independentsoft.Office;
using Independentsoft.Office.Word.HeaderFooter;
using Independentsoft.Office.Word.Sections;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Fields;
using Independentsoft.Office.Word.Styles;

namespace Independentsoft.Office.Word
{
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Visits the section's header and footer slots in turn: default, first-page and even-page
        /// headers, then the same three footers. A slot that is null, or whose Content is null, is
        /// skipped. Only Paragraph and Table blocks are walked, and any other block type adds
        /// nothing. The section body is not visited here.
        /// </summary>
        private void AddFonts(Section section)
        {
            if (section.Header != null)
            {
                if (section.Header.Content != null)
                {
                    foreach (IBlockElement element in section.Header.Content)
                    {
                        if (element is Paragraph)
                        {
                            AddFonts(element as Paragraph);
                        }
                        else if (element is Table)
                        {
                            AddFonts(element as Table);
                        }
                    }
                }
            }

            if (section.FirstPageHeader != null)
            {
                if (section.FirstPageHeader.Content != null)
                {
                    foreach (IBlockElement element in section.FirstPageHeader.Content)
                    {
                        if (element is Paragraph)
                        {
                            AddFonts(element as Paragraph);
                        }
                        else if (element is Table)
                        {
                            AddFonts(element as Table);
                        }
                    }
                }
            }

            if (section.EvenPageHeader != null)
            {
                if (section.EvenPageHeader.Content != null)
                {
                    foreach (IBlockElement element in section.EvenPageHeader.Content)
                    {
                        if (element is Paragraph)
                        {
                            AddFonts(element as Paragraph);
                        }
                        else if (element is Table)
                        {
                            AddFonts(element as Table);
                        }
                    }
                }
            }

            if (section.Footer != null)
            {
                if (section.Footer.Content != null)
                {
                    foreach (IBlockElement element in section.Footer.Content)
                    {
                        if (element is Paragraph)
                        {
                            AddFonts(element as Paragraph);
                        }
                        else if (element is Table)
                        {
                            AddFonts(element as Table);
                        }
                    }
                }
            }

            if (section.FirstPageFooter != null)
            {
                if (section.FirstPageFooter.Content != null)
                {
                    foreach (IBlockElement element in section.FirstPageFooter.Content)
                    {
                        if (element is Paragraph)
                        {
                            AddFonts(element as Paragraph);
                        }
                        else if (element is Table)
                        {
                            AddFonts(element as Table);
                        }
                    }

                }
            }

            if (section.EvenPageFooter != null)
            {
                if (section.EvenPageFooter.Content != null)
                {
                    foreach (IBlockElement element in section.EvenPageFooter.Content)
                    {
                        if (element is Paragraph)
                        {
                            AddFonts(element as Paragraph);
                        }
                        else if (element is Table)
                        {
                            AddFonts(element as Table);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns at once when the table is null or has no Content, so such a table adds none of
        /// its own border colors either. Otherwise it adds the four outer border colors, then goes
        /// row by row and cell by cell. For each cell it adds shading and border colors and
        /// recurses into nested paragraphs and tables, so any depth of nesting is covered.
        /// </summary>
        private void AddFonts(Table table)
        {
            if (table == null)
            {
                return;
            }

            if (table.Content == null)
            {
                return;
            }

            // AddBorderColor checks for a null border itself, so these outer borders need no guard
            // here.
            AddBorderColor(table.TopBorder);
            AddBorderColor(table.BottomBorder);
            AddBorderColor(table.LeftBorder);
            AddBorderColor(table.RightBorder);

            // Only Row entries are walked, and any other IRowContent is ignored; the same holds
            // for Cell inside a row.
            foreach (IRowContent element in table.Content)
            {
                if (element is Row)
                {
                    Row row = element as Row;

                    if (row.Content != null)
                    {
                        foreach (ICellContent cellElement in row.Content)
                        {
                            if (cellElement is Cell)
                            {
                                Cell cell = cellElement as Cell;

                                if (cell.Shading != null)
                                {
                                    if (cell.Shading.BackgroundColor != null)
                                    {
                                        // Only a value exactly six characters long other than
                                        // "auto" is registered: "1F4E79" is added, while "auto"
                                        // and a short form such as "F00" are not.
                                        if (cell.Shading.BackgroundColor != "auto" && cell.Shading.BackgroundColor.Length == 6)
                                        {
                                            AddColor(cell.Shading.BackgroundColor);
                                        }
                                    }
                                }

                                if (cell.TopBorder != null)
                                {
                                    AddBorderColor(cell.TopBorder);
                                }
                                if (cell.BottomBorder != null)
                                {
                                    AddBorderColor(cell.BottomBorder);
                                }
                                if (cell.LeftBorder != null)
                                {
                                    AddBorderColor(cell.LeftBorder);
                                }
                                if (cell.RightBorder != null)
                                {
                                    AddBorderColor(cell.RightBorder);
                                }

                                if (cell.Content != null)
                                {
                                    foreach (IBlockElement blockElement in cell.Content)
                                    {
                                        if (blockElement is Paragraph)
                                        {
                                            AddFonts(blockElement as Paragraph);
                                        }
                                        else if (blockElement is Table)
                                        {
                                            AddFonts(blockElement as Table);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shading and border colors are added before Content is checked, so a paragraph with no
        /// content still registers them. Runs are taken directly from the paragraph and from inside
        /// Hyperlink and SimpleField elements. Inside those two, only direct Run children are
        /// visited, one level deep.
        /// </summary>
        private void AddFonts(Paragraph paragraph)
        {
            if (paragraph == null)
            {
                return;
            }

            if (paragraph.Shading != null)
            {
                if (paragraph.Shading.BackgroundColor != null)
                {
                    if (paragraph.Shading.BackgroundColor != "auto" && paragraph.Shading.BackgroundColor.Length == 6)
                    {
                        AddColor(paragraph.Shading.BackgroundColor);
                    }
                }
            }

            if (paragraph.TopBorder != null)
            {
                AddBorderColor(paragraph.TopBorder);
            }
            if (paragraph.BottomBorder != null)
            {
                AddBorderColor(paragraph.BottomBorder);
            }
            if (paragraph.LeftBorder != null)
            {
                AddBorderColor(paragraph.LeftBorder);
            }
            if (paragraph.RightBorder != null)
            {
                AddBorderColor(paragraph.RightBorder);
            }

            if (paragraph.Content == null)
            {
                return;
            }

            foreach (IParagraphContent element in paragraph.Content)
            {
                if (element is Run)
                {
                    AddFonts(element as Run);
                }
                else if (element is Hyperlink)
                {
                    // The Hyperlink body is walked for Run children only; other content inside the
                    // link adds no fonts or colors.
                    Hyperlink hyperlink = element as Hyperlink;

                    if (hyperlink.Content != null)
                    {
                        foreach (IParagraphContent runElement in hyperlink.Content)
                        {
                            if (runElement is Run)
                            {
                                AddFonts(runElement as Run);
                            }
                        }
                    }
                }
                else if (element is SimpleField)
                {
                    SimpleField field = element as SimpleField;

                    if (field.Content != null)
                    {
                        foreach (IParagraphContent runElement in field.Content)
                        {
                            if (runElement is Run)
                            {
                                AddFonts(runElement as Run);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds up to three font names per run (ASCII, East Asian, complex script), then colors
        /// from text color, highlight, shading, underline and border, in that order. Because each
        /// new entry is appended, this order decides the positions that first-seen values receive.
        /// Symbol elements in the run's content add their own font as well.
        /// </summary>
        private void AddFonts(Run run)
        {
            if (run == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(run.AsciiFont))
            {
                AddFont(run.AsciiFont);
            }

            if (!string.IsNullOrEmpty(run.EastAsiaFont))
            {
                AddFont(run.EastAsiaFont);
            }

            if (!string.IsNullOrEmpty(run.ComplexScriptFont))
            {
                AddFont(run.ComplexScriptFont);
            }

            if (run.Color != null)
            {
                if (run.Color.Color != null)
                {
                    if (run.Color.Color != "auto" && run.Color.Color.Length == 6)
                    {
                        AddColor(run.Color.Color);
                    }
                }
            }

            // Highlight is an enum rather than a hex string, so it is translated first. A value
            // with no mapping comes back null and is skipped.
            if (run.HighlightColor != HighlightColor.None)
            {
                string convertedColor = GetHighlightColorValue(run.HighlightColor);

                if (convertedColor != null)
                {
                    AddColor(convertedColor);
                }
            }

            if (run.Shading != null)
            {
                if (run.Shading.BackgroundColor != null)
                {
                    if (run.Shading.BackgroundColor != "auto" && run.Shading.BackgroundColor.Length == 6)
                    {
                        AddColor(run.Shading.BackgroundColor);
                    }
                }
            }

            if (run.Underline != null)
            {
                if (run.Underline.Color != null)
                {
                    if (run.Underline.Color != "auto" && run.Underline.Color.Length == 6)
                    {
                        AddColor(run.Underline.Color);
                    }
                }
            }

            // Uses the same filter as the other color checks in a single condition; && stops
            // before Length is read when Border or Color is null.
            if (run.Border != null && run.Border.Color != null && run.Border.Color != "auto" && run.Border.Color.Length == 6)
            {
                AddColor(run.Border.Color);
            }

            if (run.Content != null)
            {
                foreach (IRunContent content in run.Content)
                {
                    // A Symbol can name a font different from the run's fonts, so that font is
                    // registered too; other run content is ignored.
                    if (content is Symbol)
                    {
                        Symbol symbol = content as Symbol;
                        if (!string.IsNullOrEmpty(symbol.Font))
                        {
                            AddFont(symbol.Font);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared filter for border colors: a null border, a null color, "auto", or any value not
        /// exactly six characters long adds nothing.
        /// </summary>
        private void AddBorderColor(Border border)
        {
            if (border != null && border.Color != null && border.Color != "auto" && border.Color.Length == 6)
            {
                AddColor(border.Color);
            }
        }

        /// <summary>
        /// Searches citationTags from the start with a case-insensitive comparison. On a match it
        /// returns that position, so "Arial" and "ARIAL" share one entry; otherwise it appends the
        /// name and returns the new last index. Null or empty returns 0 and adds nothing. Example:
        /// with ["Calibri"], AddFont("Arial") appends and returns 1, and a second AddFont("arial")
        /// also returns 1.
        /// </summary>
        private int AddFont(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }

            for (int i = 0; i < citationTags.Count; i++)
            {
                if (string.Equals(citationTags[i], name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            citationTags.Add(name);
            return citationTags.Count - 1;
        }

        /// <summary>
        /// Works like AddFont's search but never appends. It returns 0 for null, empty or an absent
        /// name, so a miss and a match on the first entry both give 0.
        /// </summary>
        private int GetFontNameIndex(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }

            for (int i = 0; i < citationTags.Count; i++)
            {
                if (string.Equals(citationTags[i], name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// The search starts at position 1, so the entry at position 0 is never matched. A color
        /// equal to that entry is appended as a new entry. Null or empty returns 0 and adds
        /// nothing. Example: with [x, "FF0000"], AddColor("ff0000") returns 1 and
        /// AddColor("00FF00") appends and returns 2. If the list is empty, the loop does not run
        /// and the first color lands at 0.
        /// </summary>
        private int AddColor(string color)
        {
            if (string.IsNullOrEmpty(color))
            {
                return 0;
            }
            for (int i = 1; i < fixedCitationTags.Count; i++)
            {
                if (string.Equals(fixedCitationTags[i], color, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            fixedCitationTags.Add(color);
            return fixedCitationTags.Count - 1;
        }

        /// <summary>
        /// Looks up a color without adding it, comparing case-insensitively from position 1 as
        /// AddColor does. Null, empty, "auto" and any color not yet added all return 0.
        /// </summary>
        private int GetColorIndex(string color)
        {
            if (string.IsNullOrEmpty(color))
            {
                return 0;
            }

            if (color == "auto")
            {
                return 0;
            }

            for (int i = 1; i < fixedCitationTags.Count; i++)
            {
                if (string.Equals(fixedCitationTags[i], color, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// Maps each named highlight to a six-digit hex RGB string, which passes the same
        /// six-character rule the other colors meet before AddColor. For example, Yellow gives
        /// "FFFF00" and DarkYellow gives "808000". None, and any value not listed, returns null.
        /// </summary>
        private string GetHighlightColorValue(HighlightColor color)
        {
            switch (color)
            {
                case HighlightColor.Yellow:
                    return "FFFF00";
                case HighlightColor.Green:
                    return "00FF00";
                case HighlightColor.Cyan:
                    return "00FFFF";
                case HighlightColor.Magenta:
                    return "FF00FF";
                case HighlightColor.Blue:
                    return "0000FF";
                case HighlightColor.Red:
                    return "FF0000";
                case HighlightColor.DarkBlue:
                    return "00008B";
                case HighlightColor.DarkCyan:
                    return "008B8B";
                case HighlightColor.DarkGreen:
                    return "006400";
                case HighlightColor.DarkMagenta:
                    return "8B008B";
                case HighlightColor.DarkRed:
                    return "8B0000";
                case HighlightColor.DarkYellow:
                    return "808000";
                case HighlightColor.DarkGray:
                    return "A9A9A9";
                case HighlightColor.LightGray:
                    return "D3D3D3";
                case HighlightColor.Black:
                    return "000000";
                case HighlightColor.White:
                    return "FFFFFF";
                default:
                    return null;
            }
        }
    }
}
