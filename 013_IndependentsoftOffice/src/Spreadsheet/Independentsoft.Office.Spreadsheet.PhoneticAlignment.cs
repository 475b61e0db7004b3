namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies the type of phonetic guide alignment to be used.
	/// </summary>
	public enum PhoneticAlignment
	{
		/// <summary>
		/// Specifies center
		/// </summary>
		Center,
		/// <summary>
		/// Specifies distributed
		/// </summary>
		Distributed,
		/// <summary>
		/// Specifies left
		/// </summary>
		Left,
		/// <summary>
		/// Specifies noControl
		/// </summary>
		NoControl,
		/// <summary>
		/// Unsupported PhoneticAlignment
		/// </summary>
		None
	}
}
