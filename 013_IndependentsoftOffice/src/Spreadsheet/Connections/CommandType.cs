namespace Independentsoft.Office.Spreadsheet.Connections
{
	/// <summary>
	/// Commend type enumeration.
	/// </summary>
	public enum CommandType
	{
		/// <summary>
		/// CubeName
		/// </summary>
		CubeName,

		/// <summary>
		/// SqlStatement
		/// </summary>
		SqlStatement,

		/// <summary>
		/// TableName
		/// </summary>
		TableName,

		/// <summary>
		/// Default
		/// </summary>
		Default,

		/// <summary>
		/// ListDataProvider
		/// </summary>
		ListDataProvider,

		/// <summary>
		/// None
		/// </summary>
		None
	}
}
