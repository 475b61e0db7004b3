/*
 * Query table grow and shrink modes; None follows the three real modes, with value 3.
 */
namespace Independentsoft.Office.Spreadsheet.QueryTables
{
	public enum GrowShrinkType
	{
		InsertClear, InsertDelete, OverwriteClear, None 
	}
}
