using System;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Class represents position (column, row) of the table cell.
	/// </summary>
	public class CellPosition
	{
		private string column;
		private int row;

		/// <summary> 
		/// Create an empty CellPosition.
		/// </summary>
		public CellPosition()
		{
		}

		/// <summary> 
		/// Sets cell position from string.
		/// </summary>
		/// <param name="position">String representation of cell position.</param>
		public CellPosition(string position)
		{
			Parse(position);
		}

		/// <summary> 
		/// Sets cell position from column and row.
		/// </summary>
		/// <param name="column">Cell column index.</param>
		/// <param name="row">Cell row index.</param>
		public CellPosition(int column, int row)
		{
			this.column = Util.ConvertColumnIndex(column);
			this.row = row;
		}

		/// <summary> 
		/// Sets cell position from column and row.
		/// </summary>
		/// <param name="column">Column name in R1C1 notation.</param>
		/// <param name="row">Cell row index.</param>
		public CellPosition(string column, int row)
		{
			this.column = column;
			this.row = row;
		}

		/// <summary>
		/// Splits at the first digit after index 0, so "AB12" gives column "AB" and row 12. If no
		/// digit follows, column and row are left unset.
		/// </summary>
		private void Parse(string position)
		{
			// The loop starts at 1 so at least one character is always kept for the column.
			for (int i = 1; i < position.Length; i++)
			{
				if (char.IsNumber(position, i))
				{
					column = position.Substring(0, i);
					row = Util.ParseInteger(position.Substring(i));

					break;
				}
			}
		}

		/// <summary> 
		/// Create a copy of the CellPosition.
		/// </summary>
		/// <returns>A copy of the CellPosition.</returns>
		public CellPosition Clone()
		{
			// The column is copied as its stored string, so the clone does not go through the
			// index conversion.
			return new CellPosition{column = column, row = row};
		}

		/// <summary> 
		/// Gets or sets cell column index.
		/// </summary>
		public int ColumnIndex
		{
			get
			{
				// The index is worked out from the stored column string on every read, so a Column
				// set to any text is converted only here.
				return Util.ConvertColumnIndex(column);
			}
			set
			{
				column = Util.ConvertColumnIndex(value);
			}
		}

		/// <summary> 
		/// Gets or sets cell column  in R1C1 notation.
		/// </summary>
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

		/// <summary> 
		/// Gets or sets cell row index.
		/// </summary>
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
