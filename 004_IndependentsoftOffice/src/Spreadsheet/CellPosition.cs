/*
 * Holds a cell address as column and row numbers, built from text like "B12" or from numbers, and
 * turns it back into text; -1 in either field marks it unset.
 */
using System;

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
            this.column = Util.ConvertColumnIndex(column);
            this.row = row;
        }

        /// <summary>
        /// Splits at the first digit found from the second character on: in "B12" index 1 gives
        /// column text "B" and row 12. Without a digit both fields stay -1, and text after the
        /// digit that is not a number makes Int32.Parse throw.
        /// </summary>
        private void Parse(string position)
        {   
            for (int i = 1; i < position.Length; i++)
            {
                if (Char.IsNumber(position, i))
                {
                    string columnString = position.Substring(0, i);
                    column = Util.ConvertColumnIndex(columnString);
                    row = Int32.Parse(position.Substring(i));
                    break;
                }
            }
        }

	    public CellPosition Clone()
        {
		    return new CellPosition() { column = column, row = row};
	    }

        public override string ToString()
        {
            // An unset field gives an empty string instead of a partial address.
            if (column == -1 || row == -1)
            {
                return "";
            }
            return Util.ConvertColumnIndex(column) + row.ToString();
        }

	    public int Column
	    {
		    get { return column; }
		    set { this.column = value; }
	    }

	    public int Row
	    {
            get { return row; }
		    set { this.row = value; }
	    }
    }
}
