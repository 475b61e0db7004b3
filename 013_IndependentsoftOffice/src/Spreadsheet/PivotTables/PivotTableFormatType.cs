namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Pivot table format type enumeration.
	/// </summary>
	public enum PivotTableFormatType
	{
		/// <summary>
		/// Blank
		/// </summary>
		Blank,

		/// <summary>
		/// Drill
		/// </summary>
		Drill,

		/// <summary>
		/// Formatting
		/// </summary>
		Formatting,

		/// <summary>
		/// Formula
		/// </summary>
		Formula,

		/// <summary>
		/// None
		/// </summary>
		None
	}
}
