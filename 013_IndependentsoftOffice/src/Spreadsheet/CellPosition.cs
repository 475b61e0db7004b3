/*
 * Holds a cell address as a column index and a row number, and converts between that pair and text
 * such as "B12" through Util's column-name helpers. Both fields start at -1, meaning unset.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class CellPosition
    {
        private int column = -1;
        private int row = -1;

        public CellPosition()
        {
        }

        public CellPosition(string position)
        {
            Parse(position);
        }

        public CellPosition(int column, int row)
        {
            this.column = column;
            this.row = row;
        }

        public CellPosition(string column, int row)
        {
            this.column = Util.ToColumnIndex(column);
            this.row = row;
        }
        
        /// <summary>
        /// Scans from the second character for the first digit. Everything before it is the column
        /// name and the rest is the row, so "B12" splits into "B" and 12. If no digit is found,
        /// both fields stay -1.
        /// </summary>
        private void Parse(string text)
        {
            for (int i = 1; i < text.Length; i++)
            {
                if (char.IsNumber(text, i))
                {
                    string cellRange = text.Substring(0, i);
                    column = Util.ToColumnIndex(cellRange);
                    row = int.Parse(text.Substring(i));
                    return;
                }
            }
        }

        public CellPosition Clone()
        {
            CellPosition cellPosition = new CellPosition();

            cellPosition.column = column;
            cellPosition.row = row;

            return cellPosition;
        }

        public override string ToString()
        {
            // An empty string is returned unless both column and row have been set.
            if (column != -1 && row != -1)
            {
                return Util.ToColumnName(column) + row.ToString();
            }

            return "";
        }

        public int Column
        {
            get
            {
                return column;
            }
            set
            {
                this.column = value;
            }
        }

        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                this.row = value;
            }
        }
    }
}
