/*
 * Holds a spreadsheet cell reference as a column name string plus an integer row, built from a
 * combined reference, a column number or separate parts; ColumnIndex converts between the stored
 * name and a number through Util on every get and set.
 */
using System;

namespace Independentsoft.Office.Odf
{
	public class CellPosition
	{
		private string column;
		private int row;

		public CellPosition()
		{

		}

		public CellPosition(string position)
		{
			SetPosition(position);
		}

		public CellPosition(int column, int row)
		{
			this.column = Util.CreateColumnName(column);
			this.row = row;
		}

		public CellPosition(string column, int row)
		{
			this.column = column;
			this.row = row;
		}

		private void SetPosition(string position)
		{
			// Scanning starts at index 1 so the column keeps at least one character: for "AB12"
			// the first digit is at index 2, giving column "AB" and row 12. If no digit is found,
			// column and row keep their defaults.
			for (int i = 1; i < position.Length; i++)
			{
				if (Char.IsNumber(position, i))
				{
					column = position.Substring(0, i);
					row = Util.ParseInt(position.Substring(i));
					break;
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

		public int ColumnIndex
		{
			get
			{
				return Util.ParseColumnNameToInt(column);
			}
			set
			{
				column = Util.CreateColumnName(value);
			}
		}

		public string Column
		{
			get
			{
				return column;
			}
			set
			{
				column = value;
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
				row = value;
			}
		}
	}
}
