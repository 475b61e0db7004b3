/*
 * Turns list counters and bullet symbol codes into display text, and lays out and draws Word
 * tables onto rendered pages. The first LayoutTable overload places a table horizontally and walks
 * the rows built by the second overload, moving the shared RenderContext cursor down the page. The
 * second overload builds a TableLayoutInfo holding rows, cells, column widths, row heights,
 * default borders and cell margins. DrawRow paints one row from that model. Borders and margins
 * are resolved from the style chain first and then from the table's own settings, so direct table
 * formatting wins.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Independentsoft.Office.Word.Styles;
using Independentsoft.Office.Word.Tables;

namespace Independentsoft.Office.Word
{
    public partial class WordDocument : OfficeDocument
    {

        /// <summary>
        /// Maps a list counter to text for the given format; any format not handled here falls back
        /// to plain invariant decimal digits.
        /// </summary>
        private string GetListNumber(int number, NumberingFormat numberingFormat)
        {
            switch (numberingFormat)
            {
                case NumberingFormat.UpperRoman:
                    return ConvertToRoman(number);
                case NumberingFormat.LowerRoman:
                    return ConvertToRoman(number).ToLowerInvariant();
                case NumberingFormat.UpperLetter:
                    return ConvertToAlphabetical(number);
                case NumberingFormat.LowerLetter:
                    return ConvertToAlphabetical(number).ToLowerInvariant();
                // Values below 10 get a leading zero, so 7 becomes "07" while 12 stays "12".
                case NumberingFormat.DecimalZero:
                    {
                        if (number >= 10)
                        {
                            return number.ToString(CultureInfo.InvariantCulture);
                        }
                        return "0" + number.ToString(CultureInfo.InvariantCulture);
                    }
                default:
                    return number.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Builds a Roman numeral greedily from the largest value downward; 1994 takes M, CM, XC
        /// and IV and yields "MCMXCIV".
        /// </summary>
        private string ConvertToRoman(int number)
        {
            // Roman numerals here cover only 1 to 3999, so zero, negatives and larger counters are
            // returned as decimal digits.
            if (number < 1 || number > 3999)
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }

            // The two arrays are parallel and ordered largest first, and they include the
            // subtractive pairs such as 900 and 4, so the greedy loop never needs to look back.
            int[] numbers = new int[] { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string[] letters = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < numbers.Length; i++)
            {
                while (number >= numbers[i])
                {
                    sb.Append(letters[i]);
                    number -= numbers[i];
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Produces letter sequences with no zero digit: 1 is "A", 26 is "Z" and 27 is "AA". Zero
        /// or negative input is returned as decimal digits.
        /// </summary>
        private string ConvertToAlphabetical(int number)
        {
            if (number <= 0)
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }

            StringBuilder sb = new StringBuilder();
            while (number > 0)
            {
                // Subtracting one before each division makes this a bijective base 26. For 28 the
                // first pass gives 27 % 26 = 1 ("B") and 27 / 26 = 1, and the second pass gives 0
                // ("A"), so the result is "AB".
                number = number - 1;
                // Digits come out least significant first, so each one is inserted at the front.
                sb.Insert(0, (char)('A' + (number % 26)));
                number = number / 26;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reduces a bullet symbol character to one of a few displayable characters. Codes that are
        /// not listed pass through when they are printable ASCII and otherwise become the square
        /// bullet.
        /// </summary>
        private string GetSymbolCharacher(char code)
        {
            const int F000 = 61440;
            const int FFFF = 61695;
            int intValue = code;

            // Characters in the 0xF000–0xF0FF range are shifted down by 0xF000, so they are
            // matched against the same case values as their low counterparts.
            if (intValue >= F000 && intValue <= FFFF)
            {
                intValue -= F000;
            }

            // The case values below group symbol codes into square, circle, dash and arrow glyphs.
            // The list mixes low codes with ordinary Unicode code points.
            switch (intValue)
            {
                case 108:
                case 118:
                case 167:
                case 183:
                case 252:
                case 8226:
                case 9679:
                case 8729:
                case 9632:
                case 9642:
                    return "▪";
                case 111:
                case 9675:
                case 9702:
                    return "o";
                case 45:
                case 168:
                case 8211:
                case 8722:
                    return "–";
                case 187:
                case 216:
                case 8594:
                case 9656:
                case 9658:
                case 10146:
                    return "→";
                case 42:
                    return "*";
                default:
                    {
                        // Printable ASCII from 32 to 126 passes through unchanged; every other
                        // unlisted value, including control characters, becomes the square bullet.
                        if (intValue >= 32 && intValue <= 126)
                        {
                            char character = (char)intValue;
                            return character.ToString();
                        }
                        return "▪";
                    }
            }
        }


        /// <summary>
        /// Places a laid-out table on the page and draws it row by row, moving context.CursorY
        /// downward; y values decrease toward the bottom of the page.
        /// </summary>
        private void LayoutTable(WordDocument.RenderContext context, Table table, int depth)
        {
            if (table == null)
            {
                return;
            }
            IList<IRowContent> rows = table.Content;
            if (rows == null)
            {
                return;
            }
            // This is the usable width between the margins; both the column sizing and the
            // alignment math measure against it.
            double tableAvailableWidth = context.PageWidth - context.MarginLeft - context.MarginRight;

            WordDocument.TableLayoutInfo layout = LayoutTable(context, table, tableAvailableWidth, depth);
            if (layout == null)
            {
                return;
            }
            double tableLeft = context.MarginLeft;
            double indentTwips = 0;
            // Only a positive indent of point type is applied. Like the other table sizes, it is
            // divided by 20 before being used as a page coordinate.
            if (table.Indent != null && table.Indent.Type == TableWidthUnit.Point && table.Indent.Value > 0)
            {
                indentTwips = table.Indent.Value / 20.0;
            }
            tableLeft += indentTwips;

            // Alignment applies only when the table is at least one point narrower than the
            // available width, and Center or Right replaces the indented left edge. For example,
            // with 468 available and a 300-wide table, centering puts it at MarginLeft + 84.
            if (layout.TotalWidthPoints < tableAvailableWidth - 1.0)
            {
                if (table.Alignment == HorizontalAlignmentType.Center)
                {
                    tableLeft = context.MarginLeft + (tableAvailableWidth - layout.TotalWidthPoints) / 2.0;
                }
                else if (table.Alignment == HorizontalAlignmentType.Right)
                {
                    tableLeft = context.PageWidth - context.MarginRight - layout.TotalWidthPoints;
                }
            }

            const double tableGap = 4;

            // Header rows are counted only as a leading run; a header row that comes after the
            // first non-header row is not repeated.
            int headerRows = 0;
            for (int i = 0; i < layout.Rows.Count; i++)
            {
                if (layout.Rows[i].Header)
                {
                    headerRows++;
                }
                else
                {
                    break;
                }
            }

            double headerHeight = 0;
            for (int i = 0; i < headerRows; i++)
            {
                headerHeight += layout.Rows[i].Height;
            }

            context.CursorY -= tableGap;

            for (int r = 0; r < layout.Rows.Count; r++)
            {
                double rowHeight = layout.Rows[r].Height;

                // A row that would cross the bottom margin moves to a new page, but only if the
                // current page already holds content. A row taller than a whole page is therefore
                // drawn on the empty page rather than forcing another break.
                if (context.CursorY - rowHeight < context.MarginBottom)
                {
                    if (context.Page.HasContent)
                    {
                        AddPage(context);

                        // Headers are repeated on the new page only when the break falls after
                        // them and their total height is under a third of the page height above
                        // the top margin, which leaves room for body rows.
                        if (r >= headerRows && headerRows > 0 && headerHeight < (context.PageHeight - context.MarginTop) / 3.0)
                        {
                            for (int h = 0; h < headerRows; h++)
                            {
                                DrawRow(context, layout, h, tableLeft, context.CursorY);
                                context.CursorY -= layout.Rows[h].Height;
                            }
                        }
                    }
                }

                // Rows are never split: each is drawn whole at the current cursor, and then the
                // cursor drops by its height.
                DrawRow(context, layout, r, tableLeft, context.CursorY);
                context.CursorY -= rowHeight;
            }

            context.CursorY -= tableGap;
        }

        /// <summary>
        /// Builds the grid model for a table. Cells are placed by column index, vertical merges are
        /// folded into the starting cell's RowSpan, column widths are resolved and scaled, and then
        /// row heights are measured.
        /// </summary>
        private TableLayoutInfo LayoutTable(WordDocument.RenderContext context, Table table, double availableWidth, int depth)
        {
            List<RowLayoutInfo> rows = new List<RowLayoutInfo>();
            int maxColumns = 0;

            foreach (IRowContent rowContent in table.Content)
            {
                // Non-Row entries in the table content are skipped and take no row index.
                Row row = rowContent as Row;
                if (row == null)
                {
                    continue;
                }

                RowLayoutInfo rowInfo = new RowLayoutInfo();
                rowInfo.Row = row;
                rowInfo.Header = row.Header == ExtendedBoolean.True;

                // Column positions start after any leading grid columns the row skips, and they
                // advance by each cell's span.
                int columnIndex = row.GridColumnsBeforeFirstCell > 0 ? row.GridColumnsBeforeFirstCell : 0;

                if (row.Content != null)
                {
                    foreach (ICellContent cellContent in row.Content)
                    {
                        Cell cell = cellContent as Cell;
                        if (cell == null)
                        {
                            continue;
                        }

                        CellLayoutInfo cellInfo = new CellLayoutInfo();
                        cellInfo.Cell = cell;
                        cellInfo.ColumnIndex = columnIndex;

                        int span = cell.GridSpan > 1 ? cell.GridSpan : 1;
                        cellInfo.ColSpan = span;

                        // A vertical-merge cell that does not restart continues the cell above it.
                        // It is still kept so that later column positions stay correct, while its
                        // origin's RowSpan grows by one.
                        if (cell.VerticallyMergedCell != null && cell.VerticallyMergedCell.Type != MergeCellType.Restart)
                        {
                            cellInfo.IsMergedContinuation = true;
                            // The current row has not been added to rows yet, so the search only
                            // sees earlier rows.
                            CellLayoutInfo origin = FindMergeStart(rows, columnIndex);
                            if (origin != null)
                            {
                                origin.RowSpan++;
                            }
                        }

                        rowInfo.Cells.Add(cellInfo);
                        columnIndex += span;
                    }
                }

                if (columnIndex > maxColumns)
                {
                    maxColumns = columnIndex;
                }

                rows.Add(rowInfo);
            }

            // Returns null when there are no rows or no columns, and the caller then draws
            // nothing.
            if (rows.Count == 0 || maxColumns == 0)
            {
                return null;
            }

            double[] columnWidths = new double[maxColumns];
            double totalWidth = 0;

            // Grid widths are read only up to maxColumns; extra grid columns are ignored, and
            // missing or null widths stay zero.
            if (table.Grid != null && table.Grid.Columns != null && table.Grid.Columns.Count > 0)
            {
                for (int i = 0; i < table.Grid.Columns.Count && i < maxColumns; i++)
                {
                    if (table.Grid.Columns[i].Width != null)
                    {
                        columnWidths[i] = table.Grid.Columns[i].Width.Value / 20.0;
                    }
                }
            }

            int withoutWidthCount = 0;
            foreach (double width in columnWidths)
            {
                if (width > 0)
                {
                    totalWidth += width;
                }
                else
                {
                    withoutWidthCount++;
                }
            }

            // Columns without a width share what is left of the available width equally, with a
            // floor of 15 points. With 468 available, 200 already assigned and two blank columns,
            // each blank column gets 134.
            if (withoutWidthCount > 0)
            {
                double equalWidth = (availableWidth - totalWidth) / withoutWidthCount;
                // If the assigned widths already exceed the available width, the share goes
                // negative, and this floor keeps the blank columns visible.
                if (equalWidth < 15)
                {
                    equalWidth = 15;
                }

                for (int i = 0; i < maxColumns; i++)
                {
                    if (columnWidths[i] <= 0)
                    {
                        columnWidths[i] = equalWidth;
                    }
                }

                totalWidth = 0;
                foreach (double width in columnWidths)
                {
                    totalWidth += width;
                }
            }

            // A point width is divided by 20 and a percent width takes that share of the available
            // width; either result is then capped to the available width.
            double desiredWidth = 0;
            if (table.Width != null)
            {
                if (table.Width.Type == TableWidthUnit.Point && table.Width.Value > 0)
                {
                    desiredWidth = table.Width.Value / 20.0;
                }
                else if (table.Width.Type == TableWidthUnit.Percent && table.Width.Value > 0)
                {
                    desiredWidth = availableWidth * table.Width.Value / 100.0;
                }
            }

            if (desiredWidth > availableWidth)
            {
                desiredWidth = availableWidth;
            }

            // The target width is the requested table width when there is one; otherwise it is the
            // available width, but only if the columns overflow it. In every other case the grid
            // widths are kept as they are.
            double effectiveWidth = 0;
            if (desiredWidth > 0)
            {
                effectiveWidth = desiredWidth;
            }
            else if (totalWidth > availableWidth)
            {
                effectiveWidth = availableWidth;
            }

            // Columns are scaled proportionally when the total differs from the target by more
            // than one point. For example, 600 points of columns against a 468-point target are
            // each multiplied by 0.78.
            if (effectiveWidth > 0 && totalWidth > 0 && System.Math.Abs(totalWidth - effectiveWidth) > 1.0)
            {
                double scale = effectiveWidth / totalWidth;
                for (int i = 0; i < maxColumns; i++)
                {
                    columnWidths[i] *= scale;
                }

                totalWidth = effectiveWidth;
            }

            TableLayoutInfo layout = new TableLayoutInfo();
            layout.Rows = rows;
            layout.ColumnWidths = columnWidths;
            layout.TotalWidthPoints = totalWidth;
            layout.Depth = depth;

            // Borders and margins are resolved before measurement because the measured cell width
            // and height depend on the margins.
            DetermineTableBorders(table, layout);
            DetermineTableMargins(table, layout);

            // Each entry holds the start row, the span and the required height of a multi-row
            // cell; the indexes are stored as doubles and cast back to int below.
            List<double[]> deferredMergeRows = new List<double[]>();

            // This pass runs after every row has been built, so each origin's RowSpan already
            // counts all of its continuation rows.
            for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
            {
                RowLayoutInfo rowInfo = rows[rowIndex];
                // Twelve points is the minimum height for a row that has no content or only short
                // content.
                double rowHeight = 12;
                double specifiedHeight = 0;
                bool exactHeight = false;

                if (rowInfo.Row.Height != null && rowInfo.Row.Height.Value > 0)
                {
                    specifiedHeight = rowInfo.Row.Height.Value / 20.0;
                    exactHeight = rowInfo.Row.Height.HeightRule == HeightRule.Exact;
                }

                foreach (CellLayoutInfo cellInfo in rowInfo.Cells)
                {
                    if (cellInfo.IsMergedContinuation)
                    {
                        continue;
                    }

                    // Content is measured at the cell's spanned width minus the left and right
                    // margins, and the top and bottom margins are added to the measured height.
                    double cellWidth = GetCellWidth(columnWidths, cellInfo.ColumnIndex, cellInfo.ColSpan) - layout.MarginLeft - layout.MarginRight;
                    cellInfo.Height = MeasureCellHeight(context, cellInfo.Cell, cellWidth, depth) + layout.MarginTop + layout.MarginBottom;
                    if (cellInfo.RowSpan == 1)
                    {
                        if (cellInfo.Height > rowHeight)
                        {
                            rowHeight = cellInfo.Height;
                        }
                    }
                    else
                    {
                        // A multi-row cell does not raise its own row's height; its need is
                        // settled after all rows have their heights.
                        deferredMergeRows.Add(new double[] { rowIndex, cellInfo.RowSpan, cellInfo.Height });
                    }
                }

                // An exact height overrides the measured content height, with a floor of 10
                // points; otherwise the specified height acts only as a minimum.
                if (exactHeight && specifiedHeight > 0)
                {
                    rowHeight = System.Math.Max(specifiedHeight, 10);
                }
                else if (specifiedHeight > rowHeight)
                {
                    rowHeight = specifiedHeight;
                }

                rowInfo.Height = rowHeight;
            }

            // If the rows a merged cell spans are shorter in total than its content, the shortfall
            // goes to the last spanned row. A cell needing 60 over rows of 20 and 25 makes the
            // second row 40, and the span is clipped at the last row.
            foreach (double[] merge in deferredMergeRows)
            {
                int startRow = (int)merge[0];
                int spanCount = (int)merge[1];
                double requiredHeight = merge[2];
                int endRow = System.Math.Min(startRow + spanCount - 1, rows.Count - 1);
                double existingHeight = 0;
                for (int r = startRow; r <= endRow; r++)
                {
                    existingHeight += rows[r].Height;
                }
                if (existingHeight < requiredHeight)
                {
                    rows[endRow].Height += (requiredHeight - existingHeight);
                }
            }

            return layout;
        }

        /// <summary>
        /// Searches earlier rows, nearest first, for the cell covering columnIndex. A continuation
        /// there means the merge goes further up, so the search moves to the previous row; the
        /// first non-continuation cell found is the origin. Returns null if there is none.
        /// </summary>
        private CellLayoutInfo FindMergeStart(List<RowLayoutInfo> rows, int columnIndex)
        {
            for (int r = rows.Count - 1; r >= 0; r--)
            {
                foreach (CellLayoutInfo cellInfo in rows[r].Cells)
                {
                    if (columnIndex >= cellInfo.ColumnIndex && columnIndex < cellInfo.ColumnIndex + cellInfo.ColSpan)
                    {
                        if (cellInfo.IsMergedContinuation)
                        {
                            break;
                        }
                        return cellInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sums span columns starting at start and stops at the end of the array. With start 0 and
        /// span equal to a column index, it yields that column's left offset.
        /// </summary>
        private double GetCellWidth(double[] columnWidths, int start, int span)
        {
            double width = 0;
            for (int i = start; i < start + span && i < columnWidths.Length; i++)
            {
                width += columnWidths[i];
            }
            return width;
        }

        /// <summary>
        /// Collects the six default table borders. Each later style yielded by GetTableStyleChain
        /// overrides earlier ones side by side, and the table's own borders override all of them.
        /// Sides that are never set stay null.
        /// </summary>
        private void DetermineTableBorders(Table table, TableLayoutInfo layout)
        {
            foreach (Style style in GetTableStyleChain(table.StyleName))
            {
                TableProperties tableProperties = style.TableProperties;
                if (tableProperties == null)
                {
                    continue;
                }
                if (tableProperties.TopBorder != null)
                {
                    layout.DefaultTopBorder = tableProperties.TopBorder;
                }
                if (tableProperties.BottomBorder != null)
                {
                    layout.DefaultBottomBorder = tableProperties.BottomBorder;
                }
                if (tableProperties.LeftBorder != null)
                {
                    layout.DefaultLeftBorder = tableProperties.LeftBorder;
                }
                if (tableProperties.RightBorder != null)
                {
                    layout.DefaultRightBorder = tableProperties.RightBorder;
                }
                if (tableProperties.HorizontalInsideBorder != null)
                {
                    layout.DefaultInsideHorizontalBorder = tableProperties.HorizontalInsideBorder;
                }
                if (tableProperties.VerticalInsideBorder != null)
                {
                    layout.DefaultInsideVerticalBorder = tableProperties.VerticalInsideBorder;
                }
            }

            if (table.TopBorder != null)
            {
                layout.DefaultTopBorder = table.TopBorder;
            }
            if (table.BottomBorder != null)
            {
                layout.DefaultBottomBorder = table.BottomBorder;
            }
            if (table.LeftBorder != null)
            {
                layout.DefaultLeftBorder = table.LeftBorder;
            }
            if (table.RightBorder != null)
            {
                layout.DefaultRightBorder = table.RightBorder;
            }
            if (table.HorizontalInsideBorder != null)
            {
                layout.DefaultInsideHorizontalBorder = table.HorizontalInsideBorder;
            }
            if (table.VerticalInsideBorder != null)
            {
                layout.DefaultInsideVerticalBorder = table.VerticalInsideBorder;
            }
        }

        /// <summary>
        /// Cell margins start at 5.4 points left and right and 2 points top and bottom. They are
        /// then overridden by the style chain in order, and finally by the table itself.
        /// </summary>
        private void DetermineTableMargins(Table table, TableLayoutInfo layout)
        {
            layout.MarginLeft = 5.4;
            layout.MarginRight = 5.4;
            layout.MarginTop = 2;
            layout.MarginBottom = 2;

            foreach (Style style in GetTableStyleChain(table.StyleName))
            {
                TableProperties tableProperties = style.TableProperties;
                if (tableProperties == null)
                {
                    continue;
                }

                ApplyMargin(tableProperties.CellLeftMargin, ref layout.MarginLeft);
                ApplyMargin(tableProperties.CellRightMargin, ref layout.MarginRight);
                ApplyMargin(tableProperties.CellTopMargin, ref layout.MarginTop);
                ApplyMargin(tableProperties.CellBottomMargin, ref layout.MarginBottom);
            }

            ApplyMargin(table.CellLeftMargin, ref layout.MarginLeft);
            ApplyMargin(table.CellRightMargin, ref layout.MarginRight);
            ApplyMargin(table.CellTopMargin, ref layout.MarginTop);
            ApplyMargin(table.CellBottomMargin, ref layout.MarginBottom);

            // Top and bottom margins are kept at 1.5 points or more, while left and right may be
            // reduced to zero.
            if (layout.MarginTop < 1.5)
            {
                layout.MarginTop = 1.5;
            }

            if (layout.MarginBottom < 1.5)
            {
                layout.MarginBottom = 1.5;
            }
        }

        /// <summary>
        /// Only a point-type width with a non-negative value replaces the margin, after dividing by
        /// 20; null widths or other unit types leave it unchanged.
        /// </summary>
        private void ApplyMargin(Width width, ref double margin)
        {
            if (width != null && width.Type == TableWidthUnit.Point && width.Value >= 0)
            {
                margin = width.Value / 20.0;
            }
        }

        /// <summary>
        /// Draws one row's cells at rowTop: fill, four borders, then content. Continuation cells
        /// are skipped because their origin cell is drawn once at its full merged height.
        /// </summary>
        private void DrawRow(WordDocument.RenderContext context, TableLayoutInfo layout, int rowIndex, double tableLeft, double rowTop)
        {
            RowLayoutInfo rowInfo = layout.Rows[rowIndex];

            foreach (CellLayoutInfo cellInfo in rowInfo.Cells)
            {
                if (cellInfo.IsMergedContinuation)
                {
                    continue;
                }

                // The cell's left edge is the table's left edge plus the widths of all columns
                // before the cell.
                double x = tableLeft + GetCellWidth(layout.ColumnWidths, 0, cellInfo.ColumnIndex);
                double cellWidth = GetCellWidth(layout.ColumnWidths, cellInfo.ColumnIndex, cellInfo.ColSpan);
                double cellHeight = layout.Rows[rowIndex].Height;

                // A merged origin covers the summed heights of the rows it spans, clipped at the
                // last row.
                if (cellInfo.RowSpan > 1)
                {
                    cellHeight = 0;
                    int spanEnd = System.Math.Min(rowIndex + cellInfo.RowSpan - 1, layout.Rows.Count - 1);
                    for (int r = rowIndex; r <= spanEnd; r++)
                    {
                        cellHeight += layout.Rows[r].Height;
                    }
                }

                double y = rowTop;
                double width = cellWidth;
                double height = cellHeight;

                string fillColor = null;
                // Only a six-character background other than AUTO fills the cell. The rectangle is
                // drawn before the borders and text, so they appear over it.
                if (cellInfo.Cell.Shading != null && string.IsNullOrEmpty(cellInfo.Cell.Shading.BackgroundColor) == false && cellInfo.Cell.Shading.BackgroundColor != OfficeDocument.AUTO && cellInfo.Cell.Shading.BackgroundColor.Length == 6)
                {
                    fillColor = GetHexColor(cellInfo.Cell.Shading.BackgroundColor);
                }

                if (fillColor != null)
                {
                    context.Page.AddRectangleFilled(x, y - height, width, height, fillColor);
                }

                // Outer edges take the table's outer default borders and interior edges take the
                // inside borders. isLastRow counts the row span, so a merged cell reaching the
                // final row uses the bottom border.
                bool isFirstColumn = cellInfo.ColumnIndex == 0;
                bool isLastColumn = cellInfo.ColumnIndex + cellInfo.ColSpan >= layout.ColumnWidths.Length;
                bool isFirstRow = rowIndex == 0;
                bool isLastRow = rowIndex + cellInfo.RowSpan >= layout.Rows.Count;

                Border left = ResolveBorder(cellInfo.Cell.LeftBorder, isFirstColumn ? layout.DefaultLeftBorder : layout.DefaultInsideVerticalBorder);
                Border right = ResolveBorder(cellInfo.Cell.RightBorder, isLastColumn ? layout.DefaultRightBorder : layout.DefaultInsideVerticalBorder);
                Border top = ResolveBorder(cellInfo.Cell.TopBorder, isFirstRow ? layout.DefaultTopBorder : layout.DefaultInsideHorizontalBorder);
                Border bottom = ResolveBorder(cellInfo.Cell.BottomBorder, isLastRow ? layout.DefaultBottomBorder : layout.DefaultInsideHorizontalBorder);

                if (left != null)
                {
                    DrawBorder(context.Page, left, x, y - height, x, y);
                }
                if (right != null)
                {
                    DrawBorder(context.Page, right, x + width, y - height, x + width, y);
                }
                if (top != null)
                {
                    DrawBorder(context.Page, top, x, y, x + width, y);
                }
                if (bottom != null)
                {
                    DrawBorder(context.Page, bottom, x, y - height, x + width, y - height);
                }

                double textWidth = width - layout.MarginLeft - layout.MarginRight;
                // Content is drawn only when more than 5 points remain between the left and right
                // margins.
                if (textWidth > 5 && cellInfo.Cell.Content != null)
                {
                    double textTop = y - layout.MarginTop;
                    double textBottom = y - height + layout.MarginBottom;
                    double innerHeight = textTop - textBottom;

                    // Center and Bottom alignment move the text top down by half or all of the
                    // free space. The free space is the inner height minus the content height
                    // measured during layout; when there is none, the text stays at the top.
                    if (cellInfo.Cell.VerticalAlignment == VerticalAlignmentType.Center || cellInfo.Cell.VerticalAlignment == VerticalAlignmentType.Bottom)
                    {
                        double contentHeight = cellInfo.Height - layout.MarginTop - layout.MarginBottom;
                        double extraSpace = innerHeight - contentHeight;
                        if (contentHeight > 0 && extraSpace > 0)
                        {
                            if (cellInfo.Cell.VerticalAlignment == VerticalAlignmentType.Center)
                            {
                                textTop -= extraSpace / 2;
                            }
                            else
                            {
                                textTop -= extraSpace;
                            }
                        }
                    }

                    DrawCellContent(context, cellInfo.Cell, x + layout.MarginLeft, textWidth, textTop, textBottom, layout.Depth);
                }
            }
        }

        /// <summary>
        /// A border set on the cell decides on its own: if visible it is used, and if invisible it
        /// suppresses the inherited border. With no cell border, the inherited border is used only
        /// if it is visible.
        /// </summary>
        private Border ResolveBorder(Border specific, Border inherited)
        {
            if (specific != null)
            {
                if (IsBorderVisible(specific))
                {
                    return specific;
                }
                return null;
            }
            if (inherited != null && IsBorderVisible(inherited))
            {
                return inherited;
            }
            return null;
        }

    }
}
