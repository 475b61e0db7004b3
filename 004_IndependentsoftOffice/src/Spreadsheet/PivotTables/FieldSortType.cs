/*
 * Pivot field sort orders; None sits last, so default(FieldSortType) is Ascending.
 */
namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public enum FieldSortType
	{
		Ascending, Descending, Manual, None
	}
}
