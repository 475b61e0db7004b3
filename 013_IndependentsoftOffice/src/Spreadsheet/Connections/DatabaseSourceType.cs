namespace Independentsoft.Office.Spreadsheet.Connections
{
	/// <summary>
	/// Database source type enumeration.
	/// </summary>
	public enum DatabaseSourceType
	{
		/// <summary>
		/// ODBC data source.
		/// </summary>
		Odbc,

		/// <summary>
		/// DAO data source.
		/// </summary>
		Dao,

		/// <summary>
		/// File data source
		/// </summary>
		File,

		/// <summary>
		/// Web query result.
		/// </summary>
		WebQuery,

		/// <summary>
		/// OLEDB data source.
		/// </summary>
		OleDB,

		/// <summary>
		/// Text file
		/// </summary>
		Text,

		/// <summary>
		/// ActiveX data object.
		/// </summary>
		Ado,

		/// <summary>
		/// Data source provider
		/// </summary>
		Dsp,

		/// <summary>
		/// No database source type.
		/// </summary>
		None
	}
}
