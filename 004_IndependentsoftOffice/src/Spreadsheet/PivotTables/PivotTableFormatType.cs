/*
 * Pivot format kinds; members take 0 to 4 by position, with None at 4.
 */
namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public enum PivotTableFormatType
	{
		Blank, Drill, Formatting, Formula, None
	}
}
