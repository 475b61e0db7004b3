/*
 * Finds tables on one page and turns each into a Word table with its bounding box. Ruled grids
 * come first: the midpoints of the page's lines are split into row and column positions by their
 * cua flag, and positions closer than Tolerance are merged. Each item in page.cuk then goes into
 * the cell whose intervals hold its horizontal center and its cto value. Text-only tables come
 * second, built from items that no ruled table contains. Those items are grouped into rows by cto
 * and split into columns at wide gaps, and runs of at least three rows with matching column starts
 * become tables. Both paths fill cells through CreateParagraph.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.Tables;

internal static class TableDetector
{
    /// <summary>
    /// Slack in page units, shared by MergePositions for clustering and by FindInterval for
    /// boundary matching.
    /// </summary>
    const double Tolerance = 3.0;

    public static List<DetectedTable> Detect( cn page )
    {
        // Ruled tables run first so that DetectTextTables can skip every item they already cover.
        List<DetectedTable> tables = DetectRuledTables( page );
        tables.AddRange( DetectTextTables( page, tables ) );
        return tables;
    }

    /// <summary>
    /// Treats all of the page's lines as one grid, so this returns either no table or exactly one.
    /// </summary>
    static List<DetectedTable> DetectRuledTables( cn page )
    {
        List<DetectedTable> tables = new List<DetectedTable>();
        List<double> rowLines = new List<double>();
        List<double> columnLines = new List<double>();

        foreach ( ck line in page.cul )
        {
            if ( line.cua )
            {
                // For a line with cua set, the average of ctx and ctz is kept as a row position.
                // Any other line gives the average of ctw and cty as a column position.
                rowLines.Add( ( line.ctx + line.ctz ) / 2 );
            }
            else
            {
                columnLines.Add( ( line.ctw + line.cty ) / 2 );
            }
        }

        List<double> rowPositions = MergePositions( rowLines );
        List<double> columnPositions = MergePositions( columnLines );

        if ( rowPositions.Count < 2 || columnPositions.Count < 2 )
        {
            return tables;
        }

        // Requires at least five merged lines. Two row lines and two column lines (a single boxed
        // cell) are rejected, while three row lines and two column lines give a 2×1 grid.
        if ( rowPositions.Count + columnPositions.Count < 5 )
        {
            return tables;
        }

        DetectedTable table = BuildGridTable( page, rowPositions, columnPositions );
        if ( table != null )
        { 
            tables.Add( table );
        }

        return tables;
    }

    /// <summary>
    /// Only items with non-blank text that lie outside every table in existing take part. The
    /// result holds only the new tables.
    /// </summary>
    static List<DetectedTable> DetectTextTables( cn page, List<DetectedTable> existing )
    {
        List<DetectedTable> tables = new List<DetectedTable>();
        List<cj> items = new List<cj>();

        foreach ( cj item in page.cuk )
        {
            if ( item.ctm == null )
            {
                continue;
            }

            int length = item.ctm.Trim().Length;

            if ( length == 0 )
            {
                continue;
            }

            bool covered = false;
            foreach ( DetectedTable table in existing )
            {
                if ( table.Contains( item ) )
                {
                    covered = true;
                    break;
                }
            }

            if ( covered )
            {
                continue;
            }

            items.Add( item );
        }

        // Six items is the least that can fill three rows of two columns, the smallest table
        // accepted below.
        if ( items.Count < 6 )
        {
            return tables;
        }

        // GroupIntoRows compares each item only with the first baseline of the row being built. It
        // therefore needs items in ascending cto order, with ctn breaking ties.
        items.Sort( delegate ( cj first, cj second )
        {
            int result = first.cto.CompareTo( second.cto );
            if ( result != 0 )
            {
                return result;
            }
            return first.ctn.CompareTo( second.ctn );
        } );

        List<TextRow> rows = GroupIntoRows( items );

        int index = 0;
        while ( index < rows.Count )
        {
            // A run can only start at a row with at least two columns.
            if ( rows[index].Columns.Count < 2 )
            {
                index++;
                continue;
            }

            int end = index + 1;
            double[] starts = GetColumnStarts( rows[index] );

            // The count check runs first, so ColumnsMatch never indexes past a row's columns. Rows
            // must also stay close: with both heights 10, the baseline step must be under 30.
            while ( end < rows.Count && rows[end].Columns.Count == starts.Length && ColumnsMatch( rows[end], starts )
                && rows[end].Baseline - rows[end - 1].Baseline < 3.0 * Math.Max( rows[end].Height, rows[end - 1].Height ) )
            {
                end++;
            }

            // The starts.Length check always passes here, because single-column rows were skipped
            // above.
            if ( end - index >= 3 && starts.Length >= 2 )
            {
                DetectedTable table = BuildTextTable( rows, index, end );
                if ( table != null )
                {
                    tables.Add( table );
                }

                // An accepted run is consumed as a whole. A rejected start moves on by one row, so
                // a later row can still begin a table.
                index = end;
            }
            else
            {
                index++;
            }
        }

        return tables;
    }

    /// <summary>
    /// Sweeps the sorted items and starts a new row whenever an item's cto is too far from the
    /// baseline of the row's first item. The baseline is never re-averaged, but the height grows to
    /// the tallest member.
    /// </summary>
    static List<TextRow> GroupIntoRows( List<cj> items )
    {
        List<TextRow> rows = new List<TextRow>();
        List<cj> current = new List<cj>();

        double baseline = 0.0;
        double height = 0.0;

        foreach ( cj item in items )
        {
            if ( current.Count == 0 )
            {
                current.Add( item );
                baseline = item.cto;
                height = item.ctq;
            }
            else
            {
                // The tolerance is 40% of the larger height, with a floor of 2. For example,
                // heights 10 and 8 give a limit of 4, so cto values 100 and 103.5 share a row.
                double limit = Math.Max( 2.0, 0.4 * Math.Max( height, item.ctq ) );

                if ( Math.Abs( item.cto - baseline ) <= limit )
                {
                    current.Add( item );
                    if ( item.ctq > height )
                    {
                        height = item.ctq;
                    }
                }
                else
                {
                    rows.Add( CreateRow( current, baseline, height ) );
                    current = new List<cj>();
                    current.Add( item );
                    baseline = item.cto;
                    height = item.ctq;
                }
            }
        }

        if ( current.Count > 0 )
        {
            rows.Add( CreateRow( current, baseline, height ) );
        }

        return rows;
    }

    /// <summary>
    /// Sorts the given list in place by ctn. It then opens a new column whenever the horizontal gap
    /// from the previous item's ctp exceeds the threshold.
    /// </summary>
    static TextRow CreateRow( List<cj> items, double baseline, double height )
    {
        items.Sort( delegate ( cj first, cj second )
        {
            return first.ctn.CompareTo( second.ctn );
        } );

        TextRow row = new TextRow();
        row.Baseline = baseline;
        row.Height = height;
        TextColumn column = null;
        double lastRight = double.NaN;
        // The threshold is the larger of two space widths and 1.2 line heights. A space width of
        // 2.5 and height 10 give max(5, 12) = 12.
        double gap = Math.Max( 2.0 * GetSpaceWidth( items ), 1.2 * height );

        foreach ( cj item in items )
        {
            if ( column == null || ( !double.IsNaN( lastRight ) && item.ctn - lastRight > gap ) )
            {
                column = new TextColumn();
                column.Left = item.ctn;
                row.Columns.Add( column );
            }

            column.Items.Add( item );
            column.Right = item.ctp;
            lastRight = item.ctp;
        }

        return row;
    }

    /// <summary>
    /// Returns the first positive ctv among the items. Otherwise it returns 3.0 for an empty list,
    /// or a quarter of the first item's ctq.
    /// </summary>
    static double GetSpaceWidth( List<cj> items )
    {
        foreach ( cj item in items )
        {
            if ( item.ctv > 0.0 )
            {
                return item.ctv;
            }
        }

        if ( items.Count <= 0 )
        {
            return 3.0;
        }

        return 0.25 * items[0].ctq;
    }

    static double[] GetColumnStarts( TextRow row )
    {
        double[] starts = new double[row.Columns.Count];

        for ( int i = 0; i < row.Columns.Count; i++ )
        {
            starts[i] = row.Columns[i].Left;
        }

        return starts;
    }

    /// <summary>
    /// Assumes the row has at least as many columns as starts. It allows each column start to drift
    /// by 60% of the row height, but never less than 10: a height of 20 gives 12.
    /// </summary>
    static bool ColumnsMatch( TextRow row, double[] starts )
    {
        double limit = Math.Max( 10.0, 0.6 * row.Height );

        for ( int i = 0; i < starts.Length; i++ )
        {
            if ( Math.Abs( row.Columns[i].Left - starts[i] ) > limit )
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The column count comes from the first row, and the caller guarantees every row in the range
    /// has the same count. Top is the smallest baseline minus height, and bottom is the largest
    /// baseline.
    /// </summary>
    static DetectedTable BuildTextTable( List<TextRow> rows, int start, int end )
    {
        int columnCount = rows[start].Columns.Count;

        double left = double.MaxValue;
        double right = double.MinValue;
        double top = double.MaxValue;
        double bottom = double.MinValue;

        Table table = new Table();

        for ( int i = start; i < end; i++ )
        {
            TextRow textRow = rows[i];
            Row row = new Row();
            for ( int j = 0; j < columnCount; j++ )
            {
                TextColumn column = textRow.Columns[j];
                Cell cell = new Cell();
                cell.Add( CreateParagraph( column.Items ) );
                row.Add( cell );

                if ( column.Left < left )
                {
                    left = column.Left;
                }

                if ( column.Right > right )
                {
                    right = column.Right;
                }
            }
            table.Add( row );

            if ( textRow.Baseline - textRow.Height < top )
            {
                top = textRow.Baseline - textRow.Height;
            }

            if ( textRow.Baseline > bottom )
            {
                bottom = textRow.Baseline;
            }
        }

        return new DetectedTable
        {
            Table = table,
            Top = top,
            Left = left,
            Right = right,
            Bottom = bottom,
        };
    }

    /// <summary>
    /// The positions arrive sorted from MergePositions, so the first and last entries bound the
    /// grid. N merged lines give N−1 intervals.
    /// </summary>
    static DetectedTable BuildGridTable( cn page, List<double> rowPositions, List<double> columnPositions )
    {
        int rowCount = rowPositions.Count - 1;
        int columnCount = columnPositions.Count - 1;

        if ( rowCount < 1 || columnCount < 1 )
        {
            return null;
        }

        double left = columnPositions[0];
        double right = columnPositions[columnPositions.Count - 1];
        double top = rowPositions[0];
        double bottom = rowPositions[rowPositions.Count - 1];

        List<cj>[,] cells = new List<cj>[rowCount, columnCount];

        // Items whose midpoint or cto falls outside the grid get -1 from FindInterval and are
        // dropped. The cell lists are created only when an item first lands in them.
        foreach ( cj item in page.cuk )
        {
            double center = ( item.ctn + item.ctp ) / 2;
            double vertical = item.cto;

            int rowIndex = FindInterval( rowPositions, vertical );
            int columnIndex = FindInterval( columnPositions, center );
            if ( rowIndex >= 0 && columnIndex >= 0 )
            {
                if ( cells[rowIndex, columnIndex] == null )
                {
                    cells[rowIndex, columnIndex] = new List<cj>();
                }

                cells[rowIndex, columnIndex].Add( item );
            }
        }
          
        Table table = new Table();

        for ( int i = 0; i < rowCount; i++ )
        {
            Row row = new Row();

            for ( int j = 0; j < columnCount; j++ )
            {
                Cell cell = new Cell();

                // Cells that received no item still hold a null list, which yields an empty
                // paragraph.
                cell.Add( CreateParagraph( cells[i, j] ) );

                row.Add( cell );
            }

            table.Add( row );
        }
        
        return new DetectedTable
        {
            Table = table,
            Top = top,
            Left = left,
            Right = right,
            Bottom = bottom,
        };
    }

    /// <summary>
    /// Joins item texts into one run, reading top to bottom by cto and then left to right by ctn. A
    /// null or empty list gives a paragraph with no run. The list passed in is sorted in place.
    /// </summary>
    static Paragraph CreateParagraph( List<cj> items )
    {
        Paragraph paragraph = new Paragraph();
        if ( items == null || items.Count == 0 )
        {
            return paragraph;
        }

        items.Sort( delegate ( cj first, cj second )
        {
            int result = first.cto.CompareTo( second.cto );
            if ( result != 0 )
            {
                return result;
            }
            return first.ctn.CompareTo( second.ctn );
        } );

        StringBuilder stringBuilder = new StringBuilder();
        double lastBaseline = double.NaN;
        foreach ( cj item in items )
        {
            // Moving to another line, by more than half the item's ctq, always adds a space. On
            // the same line a space is added only when neither the text so far nor the next text
            // already supplies one.
            if ( !double.IsNaN( lastBaseline ) && Math.Abs( item.cto - lastBaseline ) > 0.5 * item.ctq )
            {
                stringBuilder.Append( ' ' );
            }
            else if ( stringBuilder.Length > 0 )
            {
                if ( EndsWithSpace( stringBuilder ) == false )
                {
                    if ( StartsWithSpace( item.ctm ) == false )
                    {
                        stringBuilder.Append( ' ' );
                    }
                }
            }

            stringBuilder.Append( item.ctm );
            lastBaseline = item.cto;
        }

        Run run = new Run();
        run.AddText( stringBuilder.ToString() );
        paragraph.Add( run );
        return paragraph;
    }

    /// <summary>
    /// Returns the first interval whose bounds, widened by Tolerance, contain the value. Near a
    /// shared boundary the lower interval wins. With positions 0, 20, 40: the value 21 maps to 0,
    /// 42 maps to 1, and 44 maps to -1.
    /// </summary>
    static int FindInterval( List<double> positions, double value )
    {
        for ( int i = 0; i < positions.Count - 1; i++ )
        {
            if ( value >= positions[i] - Tolerance )
            {
                if ( value <= positions[i + 1] + Tolerance )
                {
                    return i;
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// Sorts the given list in place and averages each cluster. A position joins the cluster when
    /// it is within Tolerance of the previous position, not of the cluster's first one, so chains
    /// of small steps merge. For example, 10, 11.5, 12, 50, 52 become 11.17 and 51.
    /// </summary>
    static List<double> MergePositions( List<double> positions )
    {
        List<double> merged = new List<double>();
        if ( positions.Count == 0 )
        {
            return merged;
        }

        positions.Sort();

        double sum = positions[0];
        int count = 1;
        double previous = positions[0];
        int index = 1;
        while ( index < positions.Count )
        {
            if ( positions[index] - previous <= Tolerance )
            {
                sum += positions[index];
                count++;
            }
            else
            {
                merged.Add( sum / count );
                sum = positions[index];
                count = 1;
            }

            previous = positions[index];

            index++;
        }
        merged.Add( sum / count );
        return merged;
    }

    static bool EndsWithSpace( StringBuilder builder )
    {
        if ( builder.Length <= 0 )
        {
            return false;
        }
        return builder[builder.Length - 1] == ' ';
    }

    static bool StartsWithSpace( string text )
    {
        if ( string.IsNullOrEmpty( text ) )
        {
            return false;
        }
        return text[0] == ' ';
    }

    public sealed class DetectedTable
    {
        public double Top;

        public double Left;

        public double Right;

        public double Bottom;

        public Table Table;

        /// <summary>
        /// Tests the item's horizontal center and cto value against the box, with a margin of 2 on
        /// every side.
        /// </summary>
        public bool Contains( cj item )
        {
            double center = ( item.ctn + item.ctp ) / 2;
            double vertical = item.cto;

            if ( center >= Left - 2 && center <= Right + 2 )
            {
                if ( vertical >= Top - 2 )
                {
                    return vertical <= Bottom + 2;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Left comes from the first item and Right from the last item's ctp, in the left-to-right
    /// order set by CreateRow.
    /// </summary>
    sealed class TextColumn
    {
        public double Left;

        public double Right;

        public List<cj> Items = new List<cj>();
    }

    /// <summary>
    /// Baseline is the cto of the item that opened the row, and Height is the largest ctq in the
    /// row.
    /// </summary>
    sealed class TextRow
    {
        public double Baseline;

        public double Height;

        public List<TextColumn> Columns = new List<TextColumn>();
    }
}
