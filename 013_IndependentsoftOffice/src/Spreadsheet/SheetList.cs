using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents a collection of worksheets that is contained within an Excel workbook.
	/// </summary>
	public class SheetList : List<Sheet>
	{
		/// <summary>
		/// Gets a worksheet with specified name.
		/// </summary>
		/// <param name="name">
		/// Name of the worksheet.
		/// </param>
		public Sheet this[string name]
		{
			get
			{
				for (int i = 0; i < this.Count; i++)
				{
					// Names are compared with ordinal, case-sensitive equality, and the first
					// match wins when names repeat.
					if (this[i].Name == name)
					{
						return this[i];
					}
				}

				// Returns null rather than throwing when no sheet has the name, including for a
				// null name unless a sheet's name is also null.
				return null;
			}
		}
	}
}
