/*
 * Row and column revision actions; an uninitialized value means DeleteColumn, not None.
 */
namespace Independentsoft.Office.Spreadsheet.Revisions
{
	public enum RowColumnActionType
	{
		DeleteColumn, DeleteRow, InsertColumn, InsertRow, None 
	}
}
