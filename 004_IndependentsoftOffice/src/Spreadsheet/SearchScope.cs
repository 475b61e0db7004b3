using System;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// The parts of a workbook that a find or replace walks. Values combine; All takes every part.
	/// </summary>
	[Flags]
	public enum SearchScope
	{
		None = 0,
		Cells = 1,
		Formulas = 2,
		Comments = 4,
		Shapes = 8,
		Headers = 16,
		Footers = 32,
		All = Cells | Formulas | Comments | Shapes | Headers | Footers
	}
}
