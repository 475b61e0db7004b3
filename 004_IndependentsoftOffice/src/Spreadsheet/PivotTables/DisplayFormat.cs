/*
 * Pivot table display formats; the zero default is Difference, not None.
 */
namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public enum DisplayFormat
	{
		Difference, Index, Normal, Percentage, PercentageDifference, PercentageOfColumn, PercentageOfRow, PercentageOfTotal, RunningTotal, None
	}
}
