namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// The type of cell.
	/// </summary>
	public enum CellType
	{
		/// <summary>
		/// Boolean.
		/// </summary>
		Boolean,
		/// <summary>
		/// Error.
		/// </summary>
		Error,
		/// <summary>
		/// Inline string.
		/// </summary>
		InlineString,
		/// <summary>
		/// Number.
		/// </summary>
		Number,
		/// <summary>
		/// SharedString.
		/// </summary>
		SharedString,
		/// <summary>
		/// String.
		/// </summary>
		String,
		/// <summary>
		/// None.
		/// </summary>
		None
	}
}
