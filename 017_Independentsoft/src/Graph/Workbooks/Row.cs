/*
 * A row of a workbook range: an Index field plus a Cells list created empty with the row, which
 * Range fills in column order.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Workbooks
{
    public class Row
    {
        public int Index;

        private readonly IList<Cell> cells = new List<Cell>();

        public IList<Cell> Cells
        {
            get
            {
                return cells;
            }
        }

        public Row()
        {
        }
    }
}
