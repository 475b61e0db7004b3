/*
 * Renders parts of the Word document model as HTML, appending fragments to one shared
 * StringBuilder. Overloaded Write methods walk the content tree from paragraphs and hyperlinks
 * down to tables, rows and cells. Cells pass their paragraphs to AppendParagraph and their nested
 * tables back to Write. Footnote and endnote references become inline superscript links, and
 * WriteFootnotes and WriteEndnotes write the matching note bodies after a rule, using paired
 * _ftn/_ftnref and _edn/_ednref names so links work both ways. Footnote reference labels come from
 * the shared footerCounter field, while note bodies are numbered by a local count, so the two
 * match only when references are written in the same order the notes are listed.
 */
using System;
using System.Text;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents office Word document.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Writes a symbol whose Character holds a hexadecimal code point; for example "F0B7"
        /// parses to 61623 and is turned into that character. When Font is set, the character is
        /// wrapped in a span naming that font.
        /// </summary>
        private void AppendText(StringBuilder b, Symbol x)
        {
            if (x == null || string.IsNullOrEmpty(x.Character))
            {
                return;
            }

            try
            {
                // Parsing with base 16 throws on text that is not hex. ConvertFromUtf32 throws for
                // surrogate values or values above 0x10FFFF. Both failures land in the catch
                // below.
                int id = System.Convert.ToInt32(x.Character, 16);
                // SecurityElement.Escape turns <, >, &, " and ' into entities, so a symbol such as
                // '<' cannot open a tag in the output.
                string text = System.Security.SecurityElement.Escape(char.ConvertFromUtf32(id));
                if (!string.IsNullOrEmpty(x.Font))
                {
                    // The font name is escaped too, because it is placed inside a quoted style
                    // attribute.
                    b.Append("<span style=\"font-family:'" + System.Security.SecurityElement.Escape(x.Font) + "'\">" + text + "</span>");
                }
                else
                {
                    // With no font, the escaped character is appended bare, and the surrounding
                    // run's formatting applies.
                    b.Append(text);
                }
            }
            catch
            {
                // The markup is written pre-escaped with &lt; and &gt; so the browser shows the
                // literal tag text rather than parsing it.
                b.Append("&lt;Symbol Char=\"" + System.Security.SecurityElement.Escape(x.Character) + "\" /&gt;");
            }
        }

        /// <summary>
        /// The link's href points to the note body named _ftn{ID}, and its own name _ftnref{ID} is
        /// the target of the back link in WriteFootnotes. The visible label is the running
        /// footerCounter, not the ID.
        /// </summary>
        private void AppendText(StringBuilder b, FootnoteEndnote.FootnoteReference x)
        {
            if (x == null)
            {
                return;
            }

            // Incremented before use, so the first reference written gets label [1], the second
            // [2], whatever their IDs are.
            footerCounter++;

            b.Append(string.Format("<sup><a href=\"#_ftn{0}\" name=\"_ftnref{0}\">[{1}]</a></sup>", x.ID, x.ID, footerCounter));
        }

        /// <summary>
        /// Unlike footnotes, the visible label here is the endnote ID itself. For example, an
        /// endnote with ID 3 shows [3] even if it is the first one referenced, which matches the
        /// labels WriteEndnotes gives the note bodies.
        /// </summary>
        private void AppendText(StringBuilder b, FootnoteEndnote.EndnoteReference x)
        {
            if (x == null)
            {
                return;
            }

            b.Append(string.Format("<sup><a href=\"#_edn{0}\" name=\"_ednref{0}\">[{1}]</a></sup>", x.ID, x.ID, x.ID));
        }

        /// <summary>
        /// Works in two passes. The first checks whether any real note with content exists, so that
        /// a collection holding only separator notes produces no rule and no empty div.
        /// </summary>
        private void WriteFootnotes(StringBuilder b)
        {
            if (footnotes != null && footnotes.Footnotes != null && footnotes.Footnotes.Count > 0)
            {
                bool found = false;
                foreach (Word.FootnoteEndnote.Footnote footnote in footnotes.Footnotes)
                {
                    if (footnote.Type != Word.FootnoteEndnote.FootnoteEndnoteType.Separator && footnote.Type != Word.FootnoteEndnote.FootnoteEndnoteType.ContinuationSeparator && footnote.Content != null && footnote.Content.Count > 0)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return;
                }

                // The thin one-third-width rule sets the notes apart from the body text above, and
                // is written only after a real note has been found.
                b.AppendLine("<hr size=\"thin\" width=\"33%\" align=\"left\"/>");
            }
            else
            {
                return;
            }

            // Numbers the written notes 1, 2, 3 in list order, skipping separators and notes
            // without content, so these labels line up with footerCounter only when references
            // occur in that same order.
            int count = 0;
            b.AppendLine("<div>");

            foreach (Word.FootnoteEndnote.Footnote footnote in footnotes.Footnotes)
            {
                // Separator and continuation-separator notes hold the divider lines between the
                // body and the notes, not note text, so they are never rendered.
                if (footnote.Type == Word.FootnoteEndnote.FootnoteEndnoteType.Separator || footnote.Type == Word.FootnoteEndnote.FootnoteEndnoteType.ContinuationSeparator)
                {
                    continue;
                }

                if (footnote.Content != null && footnote.Content.Count > 0)
                {
                    count++;
                    b.Append(string.Format("<div id=\"_ftn{0}\">", footnote.ID));
                    // The back link targets _ftnref{ID}, which AppendText wrote for the matching
                    // reference, so clicking the number returns to the reference.
                    b.Append(string.Format("<a href=\"#_ftnref{0}\" name=\"_ftn{0}\">[{1}]</a>", footnote.ID, count));

                    foreach (IBlockElement blockElement in footnote.Content)
                    {
                        // Only Paragraph blocks inside a note are written; any other block type in
                        // the note content produces no output.
                        if (blockElement is Paragraph)
                        {
                            Write(b, blockElement as Paragraph);
                        }
                    }

                    b.AppendLine("</div>");
                }
            }

            b.AppendLine("</div>");
        }


        /// <summary>
        /// Mirrors WriteFootnotes for endnotes, with the same two-pass check and separator
        /// skipping. Note bodies are labelled with their ID instead of a running count.
        /// </summary>
        private void WriteEndnotes(StringBuilder b)
        {
            if (endnotes != null && endnotes.Endnotes != null && endnotes.Endnotes.Count > 0)
            {
                bool found = false;
                foreach (Word.FootnoteEndnote.Endnote endnote in endnotes.Endnotes)
                {
                    if (endnote.Type != Word.FootnoteEndnote.FootnoteEndnoteType.Separator && endnote.Type != Word.FootnoteEndnote.FootnoteEndnoteType.ContinuationSeparator && endnote.Content != null && endnote.Content.Count > 0)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return;
                }

                b.AppendLine("<hr size=\"thin\" width=\"33%\" align=\"left\"/>");
            }
            else
            {
                return;
            }

            b.AppendLine("<div>");

            foreach (Word.FootnoteEndnote.Endnote endnote in endnotes.Endnotes)
            {
                if (endnote.Type == Word.FootnoteEndnote.FootnoteEndnoteType.Separator || endnote.Type == Word.FootnoteEndnote.FootnoteEndnoteType.ContinuationSeparator)
                {
                    continue;
                }

                if (endnote.Content != null && endnote.Content.Count > 0)
                {
                    b.Append(string.Format("<div id=\"_edn{0}\">", endnote.ID));
                    b.Append(string.Format("<a href=\"#_ednref{0}\" name=\"_edn{0}\">[{1}]</a>", endnote.ID, endnote.ID));

                    foreach (IBlockElement blockElement in endnote.Content)
                    {
                        if (blockElement is Paragraph)
                        {
                            Write(b, blockElement as Paragraph);
                        }
                    }

                    b.AppendLine("</div>");
                }
            }

            b.AppendLine("</div>");
        }


        /// <summary>
        /// Writes no element of its own around the paragraph. Runs are written directly and
        /// hyperlinks are delegated; any other kind of paragraph content is passed over.
        /// </summary>
        private void Write(StringBuilder b, Paragraph x)
        {
            if (x == null || x.Content == null)
            {
                return;
            }

            foreach (IParagraphContent content in x.Content)
            {
                if (content is Run)
                {
                    WriteRun(b, content as Run);
                }
                else if (content is Hyperlink)
                {
                    Write(b, content as Hyperlink);
                }
            }
        }

        /// <summary>
        /// Picks the href in priority order: the external Target, then "#" plus the bookmark
        /// Anchor, then a bare "#". For example, Anchor "_Toc1" with no Target gives href="#_Toc1".
        /// </summary>
        private void Write(StringBuilder b, Hyperlink x)
        {
            if (x == null)
            {
                return;
            }

            string target;

            if (!string.IsNullOrEmpty(x.Target))
            {
                target = x.Target;
            }
            else if (!string.IsNullOrEmpty(x.Anchor))
            {
                target = "#" + x.Anchor;
            }
            else
            {
                target = "#";
            }

            // A null tooltip is turned into an empty string, so a missing tooltip and an empty
            // tooltip both leave out the title attribute.
            string title = x.ToolTip;
            if (title == null)
            {
                title = "";
            }

            // The target is escaped because it sits inside a double-quoted attribute; a raw quote
            // in a URL would otherwise end the attribute early.
            b.Append("<a href=\"" + System.Security.SecurityElement.Escape(target) + "\"");

            if (!string.IsNullOrEmpty(title))
            {
                b.Append(" title=\"" + System.Security.SecurityElement.Escape(title) + "\"");
            }

            b.Append(">");

            if (x.Content != null)
            {
                // Only Run children become the link text; other content types inside a hyperlink
                // are not written.
                foreach (IParagraphContent content in x.Content)
                {
                    if (content is Run)
                    {
                        WriteRun(b, content as Run);
                    }
                }
            }

            b.Append("</a>");
        }

        /// <summary>
        /// Builds an inline CSS style for the table from its width, alignment, indent and cell
        /// spacing, then writes its rows. A value of int.MinValue means the property is unset.
        /// </summary>
        private void Write(StringBuilder b, Table x)
        {
            if (x == null)
            {
                return;
            }

            StringBuilder cssClass = new StringBuilder();

            if (x.Width != null)
            {
                if (x.Width.Value != int.MinValue)
                {
                    if (x.Width.Type == TableWidthUnit.Point)
                    {
                        // Point-type widths are stored in twentieths of a point; for example, 2880
                        // becomes width:144pt.
                        cssClass.Append(string.Format("width:{0}pt;", x.Width.Value / 20d));
                    }
                    else if (x.Width.Type == TableWidthUnit.Percent)
                    {
                        // Percent widths are written as stored, without scaling.
                        cssClass.Append(string.Format("width:{0}%;", x.Width.Value));
                    }
                    else if (x.Width.Type == TableWidthUnit.Auto)
                    {
                        cssClass.Append("width:auto;");
                    }
                }
            }

            // Centering uses auto margins on both sides; right alignment uses an auto left margin
            // only, which pushes the table to the right.
            if (x.Alignment == HorizontalAlignmentType.Center)
            {
                cssClass.Append("margin-left:auto;margin-right:auto;");
            }
            else if (x.Alignment == HorizontalAlignmentType.Right)
            {
                cssClass.Append("margin-left:auto;");
            }

            // Appended after the alignment margins, so a positive indent's margin-left is the
            // later declaration and wins in CSS. For example, 720 twentieths becomes
            // margin-left:36pt.
            if (x.Indent != null && x.Indent.Value != int.MinValue && x.Indent.Value > 0)
            {
                cssClass.Append(string.Format("margin-left:{0}pt;", x.Indent.Value / 20d));
            }

            if (x.CellSpacing != null && x.CellSpacing.Value != int.MinValue && x.CellSpacing.Value > 0)
            {
                // In CSS, border-spacing applies only under the separate border model, so that
                // model is set first.
                cssClass.Append("border-collapse:separate;");
                cssClass.Append(string.Format("border-spacing:{0}pt;", x.CellSpacing.Value / 20d));
            }

            // The style attribute is left out entirely when no declaration was collected.
            string style = cssClass.Length > 0 ? string.Format(" style=\"{0}\"", cssClass) : "";

            b.AppendLine("<table" + style + ">");

            if (x.Content != null)
            {
                foreach (IRowContent content in x.Content)
                {
                    // Only Row items are written; any other row-level content is skipped.
                    if (content is Row)
                    {
                        Write(b, content as Row);
                    }
                }
            }

            b.AppendLine("</table>");
        }

        private void Write(StringBuilder b, Row x)
        {
            if (x == null)
            {
                return;
            }

            b.AppendLine("<tr>");

            if (x.Content != null)
            {
                foreach (ICellContent content in x.Content)
                {
                    if (content is Cell)
                    {
                        // When the row is marked as a header, every cell in it is written as th
                        // instead of td.
                        Write(b, content as Cell, x.Header == ExtendedBoolean.True);
                    }
                }
            }

            b.AppendLine("</tr>");
        }

        /// <summary>
        /// A cell of merge type Continue writes no element at all, so only the first cell of a
        /// vertical merge appears in the output.
        /// </summary>
        private void Write(StringBuilder b, Cell x, bool isHeader)
        {
            if (x == null)
            {
                return;
            }

            if (x.VerticallyMergedCell != null && x.VerticallyMergedCell.Type == MergeCellType.Continue)
            {
                return;
            }

            StringBuilder cssClass = new StringBuilder();

            string tag = isHeader ? "th" : "td";

            if (x.Shading != null)
            {
                if (x.Shading.BackgroundColor != null && x.Shading.BackgroundColor.Length > 0)
                {
                    string backgroundColor = x.Shading.BackgroundColor;

                    // The value "auto" and any color that is not exactly six characters long are
                    // skipped. A six-character hex value such as "FFCC00" becomes
                    // background-color:#FFCC00.
                    if (backgroundColor != "auto")
                    {
                        if (backgroundColor.Length == 6)
                        {
                            cssClass.Append("background-color:#" + backgroundColor + ";");
                        }
                    }
                }
            }

            if (x.VerticalAlignment == VerticalAlignmentType.Center)
            {
                cssClass.Append("vertical-align:middle;");
            }
            else if (x.VerticalAlignment == VerticalAlignmentType.Bottom)
            {
                cssClass.Append("vertical-align:bottom;");
            }

            // Cell widths use the same twentieths-of-a-point and percent rules as table widths. An
            // Auto width adds nothing for a cell.
            if (x.Width != null && x.Width.Value != int.MinValue)
            {
                if (x.Width.Type == Word.Tables.TableWidthUnit.Point)
                {
                    cssClass.Append(string.Format("width:{0}pt;", x.Width.Value / 20d));
                }
                else if (x.Width.Type == Word.Tables.TableWidthUnit.Percent)
                {
                    cssClass.Append(string.Format("width:{0}%;", x.Width.Value));
                }
            }

            AppendBorders(cssClass, x);

            if (x.NoWrap == ExtendedBoolean.True)
            {
                cssClass.Append("white-space:nowrap;");
            }

            // All three vertical text directions map to one declaration, and left-to-right
            // top-to-bottom maps to a left alignment. Other directions add nothing.
            if (x.TextDirection == TextDirection.TopBottomRightLeft || x.TextDirection == TextDirection.TopBottomRightLeftRotated || x.TextDirection == TextDirection.TopBottomLeftRightRotated)
            {
                cssClass.Append("text-align:vertical;");
            }
            else if (x.TextDirection == TextDirection.LeftRightTopBottom)
            {
                cssClass.Append("text-align:left;");
            }

            string style = cssClass.Length > 0 ? string.Format(" style=\"{0}\"", cssClass) : "";

            StringBuilder attributes = new StringBuilder();
            attributes.Append(style);

            // A GridSpan above 1 becomes a colspan; for example, 3 gives colspan="3". A span of 0
            // or 1 writes no attribute.
            if (x.GridSpan > 1)
            {
                attributes.Append(string.Format(" colspan=\"{0}\"", x.GridSpan));
            }

            b.Append(string.Format("<{0}{1}>", tag, attributes));

            if (x.Content != null)
            {
                foreach (IBlockElement content in x.Content)
                {
                    if (content is Paragraph)
                    {
                        // Paragraphs in cells go through AppendParagraph with false, while nested
                        // tables recurse into the table writer, so tables can nest to any depth.
                        AppendParagraph(b, content as Paragraph, false);
                    }
                    else if (content is Table)
                    {
                        Write(b, content as Table);
                    }
                }
            }

            b.AppendLine("</" + tag + ">");
        }


        /// <summary>
        /// Adds one CSS declaration per side, in the order top, bottom, left, right. Sides that are
        /// null, Nil or None are skipped, and a null from GetBorderCss also adds nothing for that
        /// side.
        /// </summary>
        private void AppendBorders(StringBuilder b, Cell x)
        {
            if (x.TopBorder != null)
            {
                if (x.TopBorder.Style != StandardBorderStyle.Nil && x.TopBorder.Style != StandardBorderStyle.None)
                {
                    string border = GetBorderCss(x.TopBorder);

                    if (border != null)
                    {
                        b.Append("border-top:" + border + ";");
                    }
                }
            }

            if (x.BottomBorder != null)
            {
                if (x.BottomBorder.Style != StandardBorderStyle.Nil && x.BottomBorder.Style != StandardBorderStyle.None)
                {
                    string border = GetBorderCss(x.BottomBorder);

                    if (border != null)
                    {
                        b.Append("border-bottom:" + border + ";");
                    }
                }
            }

            if (x.LeftBorder != null)
            {
                if (x.LeftBorder.Style != StandardBorderStyle.Nil && x.LeftBorder.Style != StandardBorderStyle.None)
                {
                    string border = GetBorderCss(x.LeftBorder);

                    if (border != null)
                    {
                        b.Append("border-left:" + border + ";");
                    }
                }
            }

            if (x.RightBorder != null)
            {
                if (x.RightBorder.Style != StandardBorderStyle.Nil && x.RightBorder.Style != StandardBorderStyle.None)
                {
                    string border = GetBorderCss(x.RightBorder);

                    if (border != null)
                    {
                        b.Append("border-right:" + border + ";");
                    }
                }
            }
        }
    }
}
