/*
 * Pivot area kinds; an unassigned value of this type reads as All, not None.
 */
namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public enum PivotAreaType
	{
		All, Button, Data, Normal, Origin, TopRight, None 
	}
}
