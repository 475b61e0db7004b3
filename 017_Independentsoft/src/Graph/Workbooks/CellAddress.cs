// A cell of a worksheet range address ("Sheet1!A1:C2"), called by 017's Workbooks/Range.cs and missing from the repo.
// Address.GetCellAddress lists the cells of a range row by row, in the order the range's value arrays come.
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Graph.Workbooks
{
	public class CellAddress
	{
		public string Worksheet;
		public int RowIndex;
		public int ColumnIndex;

		public override string ToString()
		{
			string cell = Address.ColumnName(ColumnIndex) + (RowIndex + 1).ToString(CultureInfo.InvariantCulture);
			return Worksheet != null ? Worksheet + "!" + cell : cell;
		}
	}

	internal static class Address
	{
		internal static IList<CellAddress> GetCellAddress(string address)
		{
			IList<CellAddress> cells = new List<CellAddress>();
			if (string.IsNullOrEmpty(address))
			{
				return cells;
			}
			string worksheet = null;
			int sheetEnd = address.LastIndexOf('!');
			if (sheetEnd >= 0)
			{
				worksheet = address.Substring(0, sheetEnd);
				address = address.Substring(sheetEnd + 1);
			}
			string[] corners = address.Replace("$", "").Split(':');
			int firstRow, firstColumn, lastRow, lastColumn;
			Parse(corners[0], out firstRow, out firstColumn);
			Parse(corners[corners.Length - 1], out lastRow, out lastColumn);
			for (int row = firstRow; row <= lastRow; row++)
			{
				for (int column = firstColumn; column <= lastColumn; column++)
				{
					cells.Add(new CellAddress { Worksheet = worksheet, RowIndex = row, ColumnIndex = column });
				}
			}
			return cells;
		}

		// "B3" gives row 2 and column 1 (zero-based).
		private static void Parse(string cell, out int row, out int column)
		{
			int i = 0;
			column = 0;
			while (i < cell.Length && char.IsLetter(cell[i]))
			{
				column = column * 26 + (char.ToUpperInvariant(cell[i]) - 'A' + 1);
				i++;
			}
			column--;
			row = int.Parse(cell.Substring(i), CultureInfo.InvariantCulture) - 1;
		}

		internal static string ColumnName(int column)
		{
			string name = "";
			for (column++; column > 0; column = (column - 1) / 26)
			{
				name = (char)('A' + (column - 1) % 26) + name;
			}
			return name;
		}
	}
}
