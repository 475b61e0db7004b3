/*
 * Walks a workbook in a fixed order and reports each element to a ContentVisitor. For each sheet
 * it visits the sheet, then a worksheet's rows, cells, formulas and rich-text runs, then its
 * comments, then header and footer parts, then drawing shapes. SearchScope flags switch each part
 * on or off. Text found along the way is gathered into TextHost objects holding text nodes and
 * handed to VisitText. Every visitor call returns a bool, and false from any call stops the whole
 * walk because each helper passes false back up. Null elements and collections are skipped.
 */
using System;
using Independentsoft.Office.Spreadsheet;
using Independentsoft.Office.Spreadsheet.Comments;
using Independentsoft.Office.Spreadsheet.Drawing;
using Comment = Independentsoft.Office.Spreadsheet.Comments.Comment;
using Shape = Independentsoft.Office.Spreadsheet.Drawing.Shape;
using GroupShape = Independentsoft.Office.Spreadsheet.Drawing.GroupShape;
using Anchor = Independentsoft.Office.Spreadsheet.Drawing.Anchor;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Walks the entire workbook tree and dispatches elements to a visitor in a
    /// deterministic order.
    /// </summary>
    internal class ContentNavigator
    {
        /// <summary>
        /// Sheets are taken in index order, and each sheet is passed to Visit before its content; a
        /// false from any level simply ends the loop, since Walk returns nothing.
        /// </summary>
        internal static void Walk(Workbook workbook, SearchScope scope, ContentVisitor visitor)
        {
            if (workbook == null || workbook.Sheets == null)
            {
                return;
            }

            for (int i = 0; i < workbook.Sheets.Count; i++)
            {
                Sheet sheet = workbook.Sheets[i];
                if (sheet == null)
                {
                    continue;
                }

                if (!visitor.Visit(sheet))
                {
                    return;
                }

                if (!WalkSheet(sheet, scope, visitor))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Cells and comments exist only on Worksheet, while every Sheet kind still gets the
        /// header/footer and drawing passes. Comments and shapes are checked against the scope
        /// here; cells and headers are checked inside their helpers.
        /// </summary>
        private static bool WalkSheet(Sheet sheet, SearchScope scope, ContentVisitor visitor)
        {
            Worksheet worksheet = sheet as Worksheet;
            if (worksheet != null)
            {
                if (!WalkCells(worksheet, scope, visitor))
                {
                    return false;
                }

                if ((scope & SearchScope.Comments) == SearchScope.Comments)
                {
                    if (!WalkComments(worksheet, visitor))
                    {
                        return false;
                    }
                }
            }

            if (!WalkHeaderFooter(sheet, scope, visitor))
            {
                return false;
            }

            if ((scope & SearchScope.Shapes) == SearchScope.Shapes)
            {
                if (!WalkDrawing(sheet, visitor))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool WalkCells(
            Worksheet worksheet,
            SearchScope scope,
            ContentVisitor visitor)
        {
            // Either flag is enough to enter the row loop, so rows and cells are passed to Visit
            // even when only formulas are requested.
            bool includeText = (scope & SearchScope.Cells) == SearchScope.Cells;
            bool includeFormulas = (scope & SearchScope.Formulas) == SearchScope.Formulas;
            if (!includeText && !includeFormulas)
            {
                return true;
            }

            if (worksheet.Rows == null)
            {
                return true;
            }

            for (int r = 0; r < worksheet.Rows.Count; r++)
            {
                Row row = worksheet.Rows[r];
                if (row == null)
                {
                    continue;
                }

                if (!visitor.Visit(row))
                {
                    return false;
                }

                if (row.Cells == null)
                {
                    continue;
                }

                for (int c = 0; c < row.Cells.Count; c++)
                {
                    Cell cell = row.Cells[c];
                    if (cell == null)
                    {
                        continue;
                    }

                    if (!visitor.Visit(cell))
                    {
                        return false;
                    }

                    // The formula host is built before the cell's text host, so a visitor sees a
                    // formula cell's formula first; an empty body is skipped.
                    if (includeFormulas && cell.Formula != null && cell.Formula.Body != null && cell.Formula.Body.Length > 0)
                    {
                        TextHost formulaHost = new TextHost(cell.Formula, ContentStory.Formula, worksheet);
                        formulaHost.Cell = cell;
                        formulaHost.Add(new FormulaTextNode(cell.Formula));
                        if (!visitor.VisitText(formulaHost))
                        {
                            return false;
                        }
                    }

                    if (includeText)
                    {
                        // A cell with inline runs yields one host with a node per non-null run,
                        // and each run is also passed to Visit. The plain-value path through
                        // IsTextCell is used only when there are no runs, so a cell never produces
                        // both kinds of host.
                        if (cell.RichTextInline != null && cell.RichTextInline.Runs != null && cell.RichTextInline.Runs.Count > 0)
                        {
                            TextHost host = new TextHost(cell, ContentStory.Cell, worksheet);
                            host.Cell = cell;

                            for (int i = 0; i < cell.RichTextInline.Runs.Count; i++)
                            {
                                Run run = cell.RichTextInline.Runs[i];
                                if (run == null)
                                {
                                    continue;
                                }

                                if (!visitor.Visit(run))
                                {
                                    return false;
                                }

                                host.Add(new RunTextNode(run, cell.RichTextInline.Runs));
                            }

                            if (!visitor.VisitText(host))
                            {
                                return false;
                            }
                        }
                        else if (IsTextCell(cell))
                        {
                            TextHost host = new TextHost(cell, ContentStory.Cell, worksheet);
                            host.Cell = cell;
                            host.Add(new CellTextNode(cell));
                            if (!visitor.VisitText(host))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Needs a non-empty value or non-empty inline text, and a Type of String, SharedString or
        /// InlineString. A cell with value "42" but any other Type returns false.
        /// </summary>
        internal static bool IsTextCell(Cell cell)
        {
            bool hasValue = cell.Value != null && cell.Value.Length > 0;
            bool hasInlineString = cell.RichTextInline != null && cell.RichTextInline.Text != null && cell.RichTextInline.Text.Value != null && cell.RichTextInline.Text.Value.Length > 0;
            if (!hasValue && !hasInlineString)
            {
                return false;
            }

            return cell.Type == CellType.String ||
                cell.Type == CellType.SharedString ||
                cell.Type == CellType.InlineString;
        }

        /// <summary>
        /// The same choice as for cells applies: the comment's runs come first, and Text is used
        /// only when there are no runs.
        /// </summary>
        private static bool WalkComments(Worksheet worksheet, ContentVisitor visitor)
        {
            if (worksheet.CommentSet == null || worksheet.CommentSet.Comments == null)
            {
                return true;
            }

            for (int i = 0; i < worksheet.CommentSet.Comments.Count; i++)
            {
                Comment comment = worksheet.CommentSet.Comments[i];
                if (comment == null)
                {
                    continue;
                }

                if (!visitor.Visit(comment))
                {
                    return false;
                }

                if (comment.Runs != null && comment.Runs.Count > 0)
                {
                    TextHost host = new TextHost(comment, ContentStory.Comment, worksheet);
                    host.Comment = comment;

                    for (int j = 0; j < comment.Runs.Count; j++)
                    {
                        Run run = comment.Runs[j];
                        if (run == null)
                        {
                            continue;
                        }

                        if (!visitor.Visit(run))
                        {
                            return false;
                        }

                        host.Add(new RunTextNode(run, comment.Runs));
                    }

                    if (!visitor.VisitText(host))
                    {
                        return false;
                    }
                }
                else if (comment.Text != null && comment.Text.Length > 0)
                {
                    TextHost host = new TextHost(comment, ContentStory.Comment, worksheet);
                    host.Comment = comment;
                    host.Add(new CommentTextNode(comment));
                    if (!visitor.VisitText(host))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool WalkHeaderFooter(Sheet sheet, SearchScope scope, ContentVisitor visitor)
        {
            bool includeHeader = (scope & SearchScope.Headers) == SearchScope.Headers;
            bool includeFooter = (scope & SearchScope.Footers) == SearchScope.Footers;
            if (!includeHeader && !includeFooter)
            {
                return true;
            }

            if (sheet.HeaderFooterSettings == null)
            {
                return true;
            }

            // Six index values are passed to HeaderFooterTextNode. Each node's IsHeader decides
            // both the scope filter and the story, and parts with an empty Value are skipped, so
            // each non-empty part gets its own host.
            int[] indices = new int[] { 0, 1, 2, 3, 4, 5 };

            for (int i = 0; i < indices.Length; i++)
            {
                HeaderFooterTextNode node = new HeaderFooterTextNode(sheet.HeaderFooterSettings, indices[i]);
                if (node.IsHeader && !includeHeader)
                {
                    continue;
                }

                if (node.IsHeader == false && !includeFooter)
                {
                    continue;
                }

                if (node.Value.Length == 0)
                {
                    continue;
                }

                TextHost host = new TextHost(sheet.HeaderFooterSettings,
                    node.IsHeader ? ContentStory.Header : ContentStory.Footer,
                    sheet);
                host.Add(node);
                if (!visitor.VisitText(host))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool WalkDrawing(Sheet sheet, ContentVisitor visitor)
        {
            if (sheet.DrawingObjects == null || sheet.DrawingObjects.Anchors == null)
            {
                return true;
            }

            for (int i = 0; i < sheet.DrawingObjects.Anchors.Count; i++)
            {
                Anchor anchor = sheet.DrawingObjects.Anchors[i];
                if (anchor == null || anchor.Element == null)
                {
                    continue;
                }

                if (!WalkAnchorElement(anchor.Element, sheet, visitor))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Recurses through GroupShape elements, so nested groups are walked at any depth. Every
        /// element, shape or not, is passed to Visit first, and shape text is walked one paragraph
        /// at a time.
        /// </summary>
        private static bool WalkAnchorElement(object element, Sheet sheet, ContentVisitor visitor)
        {
            if (element == null)
            {
                return true;
            }

            if (!visitor.Visit(element))
            {
                return false;
            }

            if (element is Shape)
            {
                Shape shape = (Shape)element;
                if (shape.TextBody != null && shape.TextBody.Paragraphs != null)
                {
                    for (int i = 0; i < shape.TextBody.Paragraphs.Count; i++)
                    {
                        if (!WalkTextParagraph(shape.TextBody.Paragraphs[i], sheet, visitor))
                        {
                            return false;
                        }
                    }
                }
            }
            else if (element is GroupShape)
            {
                GroupShape group = (GroupShape)element;
                if (group.Elements != null)
                {
                    for (int i = 0; i < group.Elements.Count; i++)
                    {
                        if (!WalkAnchorElement(group.Elements[i], sheet, visitor))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private static bool WalkTextParagraph(TextParagraph paragraph, Sheet sheet, ContentVisitor visitor)
        {
            if (paragraph == null || paragraph.Content == null)
            {
                return true;
            }

            if (!visitor.Visit(paragraph))
            {
                return false;
            }

            // Only TextRun items become nodes; other content items are still passed to Visit but
            // add no text, so a paragraph without a TextRun makes no VisitText call.
            TextHost host = new TextHost(paragraph, ContentStory.Shape, sheet);
            for (int i = 0; i < paragraph.Content.Count; i++)
            {
                ITextParagraphContent item = paragraph.Content[i];
                if (item == null)
                {
                    continue;
                }

                if (!visitor.Visit(item))
                {
                    return false;
                }

                TextRun textRun = item as TextRun;
                if (textRun != null)
                {
                    host.Add(new ShapeTextNode(textRun, paragraph.Content));
                }
            }

            if (host.Nodes.Count > 0 && !visitor.VisitText(host))
            {
                return false;
            }

            return true;
        }
    }
}
