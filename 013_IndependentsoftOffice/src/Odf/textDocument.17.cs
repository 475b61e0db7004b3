/*
 * Lays out and draws an OpenDocument table into the context passed around as iw. DrawTable first
 * settles the table's width and left edge from its style. It then builds one width per column,
 * from the column styles or shared out when none are set, and expands repeated rows and cells.
 * MeasureRowHeights sizes every row, and DrawTableRow then draws the rows one by one. Measuring
 * and drawing walk cells the same way and break paragraphs into lines with the same arguments, so
 * drawn content fits the measured heights. context.quw is read as the top of the next row and
 * lowered by each row drawn; header rows are drawn again after qnt is called when a row would go
 * below context.wmy.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf;

/// <summary>
/// Represents an OpenDocument text file. 
/// </summary>
public partial class TextDocument : Document
{
    private void DrawTable(iw context, Table table)
    {
        // Width between the margins is context.qum minus context.qup minus context.quo. The table
        // starts at quo unless its style moves it.
        double availableWidth = context.qum - context.qup - context.quo;
        double tableWidth = availableWidth;
        double tableLeft = context.quo;
        TableStyle tableStyle = qnh(table.Style);

        if (tableStyle != null)
        {
            if (tableStyle.Width != null)
            {
                double styleWidth;

                styleWidth = qmf(tableStyle.Width);

                // A style width is used only when it is above 10 and narrower than the available
                // width; otherwise the table fills the whole width.
                if (styleWidth > 10 && styleWidth < tableWidth)
                {
                    tableWidth = styleWidth;
                }
            }
        }

        if (tableStyle != null)
        {
            // Alignment matters only when the table is narrower than the space; a full-width table
            // always starts at quo.
            if (tableWidth < availableWidth)
            {
                double leftMargin;

                if (tableStyle.Alignment == TableAlignment.Center)
                {
                    // Example: quo 50, available width 500 and table width 300 give a left edge of
                    // 50 + 100 = 150.
                    tableLeft = context.quo + ((availableWidth - tableWidth) / 2);
                }
                else if (tableStyle.Alignment == TableAlignment.Right)
                {
                    // Right alignment puts the table's right edge at qum minus qup, the right end
                    // of the available width.
                    tableLeft = context.qum - context.qup - tableWidth;
                }
                else
                {
                    if (tableStyle.LeftMargin != null)
                    {
                        leftMargin = qmf(tableStyle.LeftMargin);

                        // The margin is applied only when it is positive and less than the free
                        // space plus 1, so the table stays within the available width up to that
                        // one unit.
                        if (leftMargin > 0 && leftMargin < availableWidth - tableWidth + 1)
                        {
                            tableLeft = context.quo + leftMargin;
                        }
                    }
                }
            }
        }

        var columnWidths = new List<double>();

        if (table.Columns != null)
        {
            if (table.Columns.Count > 0)
            {
                foreach (Column column in table.Columns)
                {
                    // Columns with no style or no width stay at 0 and are treated below as auto
                    // columns that share the remaining width.
                    var columnStyle = qni(column.Style);
                    double columnWidth;
                    columnWidth = 0;

                    if (columnStyle != null)
                    {
                        if (columnStyle.Width != null)
                        {
                            columnWidth = qmf(columnStyle.Width);
                        }
                    }

                    int repeatCount, index;

                    // A repeat count of zero or less means one column, and the count is capped at
                    // 100. Each copy gets the same width.
                    repeatCount = column.NumberOfRepeatedColumns > 0 ? column.NumberOfRepeatedColumns : 1;
                    if (repeatCount > 100) repeatCount = 100;

                    for (index = 0; index < repeatCount; index++)
                    {
                        columnWidths.Add(columnWidth);
                    }
                }
            }
        }

        List<Row> headerRows, rows;

        // Header rows go first in rows, so header row i keeps index i both in rows and in the
        // height array, which the page-break code relies on when it draws them again.
        headerRows = ExpandRows(table.HeaderRows);
        rows = new List<Row>();
        rows.AddRange(headerRows);
        rows.AddRange(ExpandRows(table.Rows));
        // A table with no rows draws nothing and leaves context.quw untouched.
        if (rows.Count == 0) return;

        // Without column definitions the column count comes from the widest row: a covered cell
        // counts as one column and any other cell as its column span.
        if (columnWidths.Count == 0)
        {
            int maxColumnCount;

            maxColumnCount = 0;

            foreach (var row in rows)
            {
                int columnCount;

                columnCount = 0;

                foreach (var cell in ExpandCells(row))
                {
                    if (cell is CoveredCell)
                    {
                        columnCount++;
                    }
                    else
                    {
                        columnCount += cell.SpannedColumnsCount > 1 ? cell.SpannedColumnsCount : 1;
                    }
                }

                if (columnCount > maxColumnCount)
                {
                    maxColumnCount = columnCount;
                }
            }

            // If every row has no cells there is nothing to lay out, so the method returns before
            // any drawing.
            if (maxColumnCount == 0) return;

            int index;

            for (index = 0; index < maxColumnCount; index++)
            {
                columnWidths.Add(0);
            }
        }

        double fixedWidth;
        int autoCount;

        fixedWidth = 0;
        autoCount = 0;

        // Splits columns into fixed ones, which have a positive width and are summed, and auto
        // ones, which have a width of 0 or less and are counted.
        foreach (double width in columnWidths)
        {
            if (width > 0)
            {
                fixedWidth += width;
            }
            else
            {
                autoCount++;
            }
        }

        if (autoCount > 0)
        {
            double remainingWidth, autoWidth;
            int index;

            remainingWidth = tableWidth - fixedWidth;

            // If the leftover space gives less than 20 per auto column, each auto column takes a
            // share of the whole table width instead, and the scaling step below pulls the total
            // back. Example: width 400, fixed 390 and two auto columns: 10 is under 40, so each
            // auto column gets 200, the total is 790, and every column is then scaled by 400/790.
            if (remainingWidth < autoCount * 20)
            {
                remainingWidth = tableWidth;
            }

            // Example: width 400, one fixed column of 100 and two auto columns leave 300, so each
            // auto column gets 150.
            autoWidth = remainingWidth / autoCount;

            for (index = 0; index < columnWidths.Count; index++)
            {
                if (columnWidths[index] <= 0)
                {
                    columnWidths[index] = autoWidth;
                }
            }
        }

        double totalWidth;

        totalWidth = 0;

        foreach (double width in columnWidths) totalWidth += width;

        // Widths are rescaled to the table width only when the total differs from it by more than
        // one unit. Proportions are kept, which also shrinks fixed columns whose sum exceeds the
        // table width.
        if (totalWidth > 0 && Math.Abs(totalWidth - tableWidth) > 1)
        {
            double scale;
            int index;

            scale = tableWidth / totalWidth;

            for (index = 0; index < columnWidths.Count; index++)
            {
                columnWidths[index] = columnWidths[index] * scale;
            }
        }

        double[] rowHeights;
        int[] rowSpans;

        // All heights are measured before drawing starts, because a cell spanning several rows is
        // drawn using the heights of the rows below it.
        rowHeights = MeasureRowHeights(rows, columnWidths);
        // Leaves a gap of 4 above the table; another 4 is taken after the last row.
        context.quw -= 4;
        // Tracks, per column, the rows still covered by a cell that spans rows. DrawTableRow
        // updates it, and it carries over from one body row to the next.
        rowSpans = new int[columnWidths.Count];

        for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
        {
            double rowHeight = rowHeights[rowIndex];

            // A row that would go below context.wmy triggers qnt only when context.quk.wmz is
            // true; otherwise the row is drawn in place regardless.
            if (context.quw - rowHeight < context.wmy)
            {
                if (context.quk.wmz)
                {
                    qnt(context, null);

                    // Headers are repeated only when the row being moved is a body row, so a
                    // header row that does not fit is not drawn twice.
                    if (rowIndex >= headerRows.Count && headerRows.Count > 0)
                    {
                        // A fresh span array is used for the repeated headers, so their row spans
                        // leave the tracking for the body rows unchanged.
                        int[] headerSpans = new int[columnWidths.Count];

                        for (int headerIndex = 0; headerIndex < headerRows.Count; headerIndex++)
                        {
                            DrawTableRow(context, rows[headerIndex], rowHeights, headerIndex, columnWidths, tableLeft, headerSpans);
                        }
                    }
                }
            }

            // Each row is drawn at the current context.quw, which DrawTableRow then lowers by that
            // row's height.
            DrawTableRow(context, rows[rowIndex], rowHeights, rowIndex, columnWidths, tableLeft, rowSpans);
        }

        context.quw -= 4;
    }

    /// <summary>
    /// Turns rows into a flat list, repeating each row by its NumberOfRepeatedRows; the same Row
    /// instance is added for every repeat. A null list gives an empty list.
    /// </summary>
    private List<Row> ExpandRows(IList<Row> rows)
    {
        var result = new List<Row>();

        if (rows == null) return result;

        foreach (Row row in rows)
        {
            int repeatCount;

            repeatCount = row.NumberOfRepeatedRows > 0 ? row.NumberOfRepeatedRows : 1;
            // Counts of zero or less mean one row, and the cap of 200 bounds the list for very
            // large repeat values.
            if (repeatCount > 200) repeatCount = 200;
            int index;

            for (index = 0; index < repeatCount; index++)
            {
                result.Add(row);
            }
        }

        return result;
    }

    /// <summary>
    /// Flattens a row's cells the same way, repeating each Cell instance by NumberOfRepeatedCells
    /// up to 100; null Cells gives no cells. Column counting, measuring and drawing all use this,
    /// so they see the same sequence.
    /// </summary>
    private List<Cell> ExpandCells(Row row)
    {
        var result = new List<Cell>();

        if (row.Cells == null) return result;

        foreach (Cell cell in row.Cells)
        {
            int repeatCount;

            repeatCount = cell.NumberOfRepeatedCells > 0 ? cell.NumberOfRepeatedCells : 1;
            if (repeatCount > 100) repeatCount = 100;
            int index;

            for (index = 0; index < repeatCount; index++)
            {
                result.Add(cell);
            }
        }

        return result;
    }

    /// <summary>
    /// Computes one height per row, in the order of rows, for the given column widths. The first
    /// pass sizes each row from its single-row cells and its style. The second pass raises rows
    /// until every cell spanning several rows fits.
    /// </summary>
    private double[] MeasureRowHeights(List<Row> rows, List<double> columnWidths)
    {
        double[] heights;
        heights = new double[rows.Count];

        // pendingSpans follows the same rules as the rowSpans tracking in DrawTableRow.
        // spannedCells stores the row index, row span and needed height of each row-spanning cell
        // for the second pass.
        int[] pendingSpans = new int[columnWidths.Count];
        var spannedCells = new List<double[]>();

        for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
        {
            Row row = rows[rowIndex];
            // 14 is the smallest height a row gets when nothing in it is taller.
            double height = 14;
            double styleHeight = 0;
            bool exactHeight = false;
            var rowStyle = qnj(row.Style);

            if (rowStyle != null)
            {
                if (rowStyle.Height != null)
                {
                    styleHeight = qmf(rowStyle.Height);
                    // A fixed Height marks the row as exact. MinHeight can only raise the row, and
                    // it is applied after the cells are measured.
                    exactHeight = true;
                }
                else if (rowStyle.MinHeight != null)
                {
                    styleHeight = qmf(rowStyle.MinHeight);
                }
            }

            int columnIndex = 0, skipCount = 0;

            foreach (Cell cell in ExpandCells(row))
            {
                // Cells past the last column are ignored, both here and when drawing.
                if (columnIndex >= columnWidths.Count)
                {
                    break;
                }

                if (cell is CoveredCell)
                {
                    // A cell spanning n columns is followed by n - 1 covered cells. skipCount
                    // consumes those without moving columnIndex, which already advanced by the
                    // span; any other covered cell takes up one column.
                    if (skipCount > 0)
                    {
                        skipCount--;
                    }
                    else
                    {
                        if (pendingSpans[columnIndex] > 0)
                        {
                            pendingSpans[columnIndex]--;
                        }

                        columnIndex++;
                    }
                }
                else
                {
                    int columnSpan, rowSpan;
                    double cellWidth;
                    columnSpan = cell.SpannedColumnsCount > 1 ? cell.SpannedColumnsCount : 1;
                    rowSpan = cell.SpannedRowsCount > 1 ? cell.SpannedRowsCount : 1;
                    cellWidth = 0;

                    // The cell's width is the sum of the columns it spans, cut off at the last
                    // column.
                    for (int offset = 0; offset < columnSpan && columnIndex + offset < columnWidths.Count; offset++)
                    {
                        cellWidth += columnWidths[columnIndex + offset];
                    }

                    GetCellPadding(qng(cell.Style), out double leftPadding, out double rightPadding, out double topPadding, out double bottomPadding);
                    double cellHeight;
                    // Content is measured in the width left after left and right padding, and top
                    // and bottom padding are added to the result.
                    cellHeight = MeasureCellContentHeight(cell, cellWidth - leftPadding - rightPadding) + topPadding + bottomPadding;

                    // A cell within one row can raise that row. A cell spanning rows is kept
                    // aside, because the rows below it are not measured yet.
                    if (rowSpan == 1)
                    {
                        if (cellHeight > height)
                        {
                            height = cellHeight;
                        }
                    }
                    else
                    {
                        spannedCells.Add(new double[] { rowIndex, rowSpan, cellHeight });

                        for (int offset = 0; offset < columnSpan && columnIndex + offset < columnWidths.Count; offset++)
                        {
                            pendingSpans[columnIndex + offset] += rowSpan - 1;
                        }
                    }

                    skipCount += columnSpan - 1;
                    columnIndex += columnSpan;
                }
            }

            // An exact style height overrides the content height but is never less than 14.
            // Otherwise the row takes the larger of its content height and MinHeight.
            if (exactHeight && styleHeight > 0)
            {
                height = Math.Max(styleHeight, 14);
            }
            else if (styleHeight > height)
            {
                height = styleHeight;
            }

            heights[rowIndex] = height;
        }

        // Any shortfall for a row-spanning cell is added to the last row it covers. Example: a
        // cell at row 0 with span 3 over rows of 14 each has 42; if it needs 60, row 2 grows by 18
        // to 32.
        foreach (double[] spannedCell in spannedCells)
        {
            int firstRow = (int)spannedCell[0];
            int rowSpan = (int)spannedCell[1];
            double requiredHeight = spannedCell[2];
            int lastRow;
            double spannedHeight = 0;

            // A span reaching past the last row is cut at the last row.
            lastRow = Math.Min(firstRow + rowSpan - 1, rows.Count - 1);

            for (int index = firstRow; index <= lastRow; index++)
            {
                spannedHeight += heights[index];
            }

            if (spannedHeight < requiredHeight)
            {
                heights[lastRow] += requiredHeight - spannedHeight;
            }
        }

        return heights;
    }

    /// <summary>
    /// Defaults are 3 on the left and right and 2 at the top and bottom. A Padding value replaces
    /// all four, then each side given on its own replaces that side. Example: Padding 5 with
    /// LeftPadding 8 gives 8, 5, 5, 5.
    /// </summary>
    private void GetCellPadding(CellStyle style, out double left, out double right, out double top, out double bottom)
    {
        left = 3;
        right = 3;
        top = 2;
        bottom = 2;
        if (style == null || style.CellProperties == null) return;
        var properties = style.CellProperties;

        if (properties.Padding != null)
        {
            double padding;

            padding = qmf(properties.Padding);
            left = padding;
            right = padding;
            top = padding;
            bottom = padding;
        }

        if (properties.LeftPadding != null)
        {
            left = qmf(properties.LeftPadding);
        }

        if (properties.RightPadding != null)
        {
            right = qmf(properties.RightPadding);
        }

        if (properties.TopPadding != null)
        {
            top = qmf(properties.TopPadding);
        }

        if (properties.BottomPadding != null)
        {
            bottom = qmf(properties.BottomPadding);
        }
    }

    /// <summary>
    /// Estimates the height of a cell's paragraphs and list paragraphs at the given width by
    /// breaking them into lines as DrawCellContent does and summing qpc for each line. It returns
    /// 14 for null content or a width of 1 or less, and never less than 14.
    /// </summary>
    private double MeasureCellContentHeight(Cell cell, double width)
    {
        if (cell.Content == null || width <= 1) return 14;
        double height;
        height = 0;

        foreach (ICellContent content in cell.Content)
        {
            if (content is Paragraph)
            {
                var paragraph = (Paragraph)content;
                ip paragraphStyle = qoj(paragraph.Style);
                // qor gets null here, where DrawCellContent passes the context.
                List<iq> items = qor(null, paragraph.Content, paragraph.Style);
                List<List<iq>> lines;

                lines = qqa(items, width, 0, paragraphStyle.qsi, paragraphStyle.qsj);

                // A paragraph with no lines still takes 13, and every paragraph adds 2 after it,
                // matching the 2 that DrawCellContent subtracts after each paragraph.
                if (lines.Count == 0)
                {
                    height += 13;
                }
                else
                {
                    foreach (List<iq> line in lines)
                    {
                        height += qpc(line, paragraphStyle.qsd, paragraphStyle.qse, paragraphStyle.qsf);
                    }
                }

                height += 2;
            }
            else if (content is List)
            {
                var list = (List)content;

                if (list.Items != null)
                {
                    foreach (ListItem item in list.Items)
                    {
                        if (item.Content != null)
                        {
                            foreach (var itemContent in item.Content)
                            {
                                if (itemContent is Paragraph)
                                {
                                    Paragraph para = (Paragraph)itemContent;
                                    List<iq> items = qor(null, para.Content, para.Style);
                                    List<List<iq>> lines;

                                    // List paragraphs are broken at 12 less than the cell width,
                                    // the indent DrawCellContent uses for list items, with the
                                    // same fixed arguments as drawing. Other list content is not
                                    // counted.
                                    lines = qqa(items, width - 12, 0, null, 36);

                                    if (lines.Count == 0)
                                    {
                                        height += 13;
                                    }
                                    else
                                    {
                                        foreach (List<iq> line in lines)
                                        {
                                            height += qpc(line, 0, 0, 0);
                                        }
                                    }

                                    height += 2;
                                }
                            }
                        }
                    }
                }
            }
        }

        return Math.Max(height, 14);
    }

    /// <summary>
    /// Draws one row at context.quw. For each cell it fills the background, draws the borders, then
    /// draws the content inside the padding, moving cellLeft by each column or span. Afterwards
    /// context.quw is lowered by the row's height, so rows stack downward.
    /// </summary>
    private void DrawTableRow(iw context, Row row, double[] rowHeights, int rowIndex, List<double> columnWidths, double tableLeft, int[] rowSpans)
    {
        double rowHeight;

        rowHeight = rowHeights[rowIndex];

        double cellLeft = tableLeft;
        int columnIndex = 0;
        int skipCount = 0;

        foreach (Cell cell in ExpandCells(row))
        {
            if (columnIndex >= columnWidths.Count) break;

            // Covered cells follow the same rules as in MeasureRowHeights, but a covered cell that
            // takes up a column also moves cellLeft past it, so later cells land under their own
            // columns.
            if (cell is CoveredCell)
            {
                if (skipCount > 0)
                {
                    skipCount--;
                }
                else
                {
                    if (rowSpans[columnIndex] > 0)
                    {
                        rowSpans[columnIndex]--;
                    }

                    cellLeft += columnWidths[columnIndex];
                    columnIndex++;
                }
            }
            else
            {
                int columnSpan, rowSpan;
                double cellWidth = 0;

                columnSpan = cell.SpannedColumnsCount > 1 ? cell.SpannedColumnsCount : 1;
                rowSpan = cell.SpannedRowsCount > 1 ? cell.SpannedRowsCount : 1;

                for (int offset = 0; offset < columnSpan && columnIndex + offset < columnWidths.Count; offset++)
                {
                    cellWidth += columnWidths[columnIndex + offset];
                }

                double cellHeight = rowHeight;

                // A cell spanning rows is drawn as tall as all the rows it covers, using the
                // measured heights and cut at the last row, so it reaches below the current row.
                if (rowSpan > 1)
                {
                    int lastRow, index;

                    cellHeight = 0;

                    for (lastRow = Math.Min(rowIndex + rowSpan - 1, rowHeights.Length - 1), index = rowIndex; index <= lastRow; index++)
                    {
                        cellHeight += rowHeights[index];
                    }

                    int offset;

                    for (offset = 0; offset < columnSpan && columnIndex + offset < columnWidths.Count; offset++)
                    {
                        rowSpans[columnIndex + offset] += rowSpan - 1;
                    }
                }

                var cellStyle = qng(cell.Style);
                var properties = cellStyle != null ? cellStyle.CellProperties : null;
                double cellTop, cellBottom, textTop, textBottom;
                double contentWidth;

                cellTop = context.quw;
                // Y values decrease downward here: the cell runs from context.quw down by its
                // height.
                cellBottom = context.quw - cellHeight;

                if (properties != null)
                {
                    if (!string.IsNullOrEmpty(properties.BackgroundColor))
                    {
                        string color;

                        // The background is filled only when qqh returns a non-null value, and
                        // this happens before any border is drawn.
                        color = qqh(properties.BackgroundColor);

                        if (color != null)
                        {
                            context.quk.qwa(cellLeft, cellBottom, cellWidth, cellHeight, color);
                        }
                    }
                }

                // For a cell with no style or no cell properties, qvz is called over the whole
                // cell rectangle with a fixed argument instead of drawing per-side borders.
                if (properties == null)
                {
                    context.quk.qvz(cellLeft, cellBottom, cellWidth, cellHeight, jv.vtr(64414));
                }
                else
                {
                    Border leftBorder = null, rightBorder = null, topBorder = null, bottomBorder = null;

                    // The shared Border is used for all four sides only when qol accepts it.
                    if (qol(properties.Border))
                    {
                        leftBorder = properties.Border;
                        rightBorder = properties.Border;
                        topBorder = properties.Border;
                        bottomBorder = properties.Border;
                    }

                    // A side given on its own replaces the shared border. If qol rejects it, that
                    // side gets no border even when the shared one was accepted.
                    if (properties.LeftBorder != null)
                    {
                        leftBorder = qol(properties.LeftBorder) ? properties.LeftBorder : null;
                    }

                    if (properties.RightBorder != null)
                    {
                        rightBorder = qol(properties.RightBorder) ? properties.RightBorder : null;
                    }

                    if (properties.TopBorder != null)
                    {
                        topBorder = qol(properties.TopBorder) ? properties.TopBorder : null;
                    }

                    if (properties.BottomBorder != null)
                    {
                        bottomBorder = qol(properties.BottomBorder) ? properties.BottomBorder : null;
                    }

                    if (leftBorder != null)
                    {
                        qpg(context.quk, leftBorder, cellLeft, cellBottom, cellLeft, cellTop);
                    }

                    if (rightBorder != null)
                    {
                        qpg(context.quk, rightBorder, cellLeft + cellWidth, cellBottom, cellLeft + cellWidth, cellTop);
                    }

                    if (topBorder != null)
                    {
                        qpg(context.quk, topBorder, cellLeft, cellTop, cellLeft + cellWidth, cellTop);
                    }

                    if (bottomBorder != null)
                    {
                        qpg(context.quk, bottomBorder, cellLeft, cellBottom, cellLeft + cellWidth, cellBottom);
                    }
                }

                GetCellPadding(cellStyle, out double leftPadding, out double rightPadding, out double topPadding, out double bottomPadding);
                contentWidth = cellWidth - leftPadding - rightPadding;

                // Content is drawn only when more than one unit of width remains after padding,
                // the same limit below which MeasureCellContentHeight returns its fixed 14.
                if (contentWidth > 1)
                {
                    if (cell.Content != null)
                    {
                        double contentHeight, availableHeight;
                        textTop = cellTop - topPadding;
                        textBottom = cellBottom + bottomPadding;

                        if (properties != null)
                        {
                            // With Bottom, content is pushed to the bottom of the cell. With Middle
                            // it is centred, and any other alignment stays at the top. The content
                            // is measured only when it needs shifting.
                            if (properties.VerticalAlignment == CellVerticalAlignment.Middle ||
                                properties.VerticalAlignment == CellVerticalAlignment.Bottom)
                            {
                                contentHeight = MeasureCellContentHeight(cell, contentWidth);

                                availableHeight = textTop - textBottom;

                                // Content is shifted only when it is shorter than the space;
                                // taller content starts at the top. Example: space 60 and content
                                // 20: Middle lowers the top by 20, and Bottom lowers it by 40.
                                if (contentHeight < availableHeight)
                                {
                                    if (properties.VerticalAlignment == CellVerticalAlignment.Middle)
                                    {
                                        textTop -= (availableHeight - contentHeight) / 2;
                                    }
                                    else
                                    {
                                        textTop -= availableHeight - contentHeight;
                                    }
                                }
                            }
                        }

                        // textBottom is passed on as the lower limit for the content.
                        DrawCellContent(context, cell, cellLeft + leftPadding, contentWidth, textTop, textBottom);
                    }
                }

                // The covered cells that follow a spanning cell are consumed through skipCount, as
                // in measuring.
                skipCount += columnSpan - 1;
                cellLeft += cellWidth;
                columnIndex += columnSpan;
            }
        }

        context.quw -= rowHeight;
    }

    /// <summary>
    /// Draws a cell's paragraphs and list paragraphs from top downward. Each qpq call returns the
    /// position for the next block, and 2 is left between blocks, as MeasureCellContentHeight
    /// allows. List paragraphs are indented by 12 and get a marker near the left edge.
    /// </summary>
    private void DrawCellContent(iw context, Cell cell, double left, double width, double top, double bottom)
    {
        double position;

        position = top;

        foreach (ICellContent content in cell.Content)
        {
            if (content is Paragraph)
            {
                var paragraph = (Paragraph)content;
                var paragraphStyle = qoj(paragraph.Style);
                List<iq> items = qor(context, paragraph.Content, paragraph.Style);
                List<List<iq>> lines;

                // Lines are broken with the same arguments as in MeasureCellContentHeight, so the
                // drawn content matches the measured height.
                lines = qqa(items, width, 0, paragraphStyle.qsi, paragraphStyle.qsj);
                position = qpq(context, lines, left, width, position, bottom, paragraphStyle.qrs, paragraphStyle);
                position -= 2;
            }
            else if (content is List)
            {
                var list = (List)content;

                if (list.Items != null)
                {
                    foreach (ListItem item in list.Items)
                    {
                        if (item.Content != null)
                        {
                            foreach (ITextContent itemContent in item.Content)
                            {
                                if (itemContent is Paragraph)
                                {
                                    var itemParagraph = (Paragraph)itemContent;
                                    List<iq> items = qor(context, itemParagraph.Content, itemParagraph.Style);
                                    List<List<iq>> lines;

                                    lines = qqa(items, width - 12, 0, null, 36);

                                    // The marker is drawn only when the item has lines and more
                                    // than 11 units remain above bottom.
                                    if (lines.Count > 0 && position - 11 > bottom)
                                    {
                                        double baseline;

                                        // The marker's baseline comes from the first line: down by
                                        // its qpc height, then back up by 0.21 times qpb of that
                                        // line.
                                        baseline = position - qpc(lines[0], 0, 0, 0) + qpb(lines[0]) * 0.21;

                                        context.quk.qvx(qqi(jv.vtr(63548)), qqe(0, false, false), 9, left + 2, baseline, jv.vtr(64414), 0);
                                    }

                                    // List paragraphs are drawn with a new ip style and left
                                    // alignment rather than their own paragraph style.
                                    var itemStyle = new ip();

                                    position = qpq(context, lines, left + 12, width - 12, position, bottom, TextAlignment.Left, itemStyle);
                                    position -= 2;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
