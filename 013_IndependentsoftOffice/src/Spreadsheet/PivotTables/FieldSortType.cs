namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Field sort type enumeration.
	/// </summary>
	public enum FieldSortType
	{
		/// <summary>
		/// Ascending
		/// </summary>
		Ascending,

		/// <summary>
		/// Descending
		/// </summary>
		Descending,

		/// <summary>
		/// Manual
		/// </summary>
		Manual,

		/// <summary>
		/// None
		/// </summary>
		None
	}
}
