namespace Independentsoft.Office.Spreadsheet.Connections
{
	/// <summary>
	/// File type enumeration.
	/// </summary>
	public enum FileType
	{
		/// <summary>
		/// Dos
		/// </summary>
		Dos,

		/// <summary>
		/// Macintosh
		/// </summary>
		Macintosh,

		/// <summary>
		/// Windows
		/// </summary>
		Windows,

		/// <summary>
		/// None
		/// </summary>
		None
	}
}
