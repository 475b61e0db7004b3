namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Specifies the axis type of a PivotTable.
	/// </summary>
	public enum PivotTableAxis
	{
		/// <summary>
		/// Specifies column
		/// </summary>
		Column,
		/// <summary>
		/// Specifies page
		/// </summary>
		Page,
		/// <summary>
		/// Specifies row
		/// </summary>
		Row,
		/// <summary>
		/// Specifies values
		/// </summary>
		Values,
		/// <summary>
		/// Unsupported PivotTableAxis
		/// </summary>
		None
	}
}
