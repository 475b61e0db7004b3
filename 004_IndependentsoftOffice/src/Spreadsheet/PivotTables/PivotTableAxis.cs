/*
 * Pivot table axes; None is last with value 4, while the zero default is Column.
 */
namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public enum PivotTableAxis
	{
		Column, Page, Row, Values, None
	}
}
