namespace Independentsoft.Office.Spreadsheet.Connections
{
	/// <summary>
	/// Qualifier enumeration.
	/// </summary>
	public enum Qualifier
	{
		/// <summary>
		/// DoubleQuote
		/// </summary>
		DoubleQuote,

		/// <summary>
		/// SingleQuote
		/// </summary>
		SingleQuote,

		/// <summary>
		/// None
		/// </summary>
		None
	}
}
