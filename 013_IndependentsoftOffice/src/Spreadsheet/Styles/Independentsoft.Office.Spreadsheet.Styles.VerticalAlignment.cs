namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Specifies the vertical alignment of cell content.
	/// </summary>
	public enum VerticalAlignment
	{
		/// <summary>
		/// Specifies top
		/// </summary>
		Top,
		/// <summary>
		/// Specifies center
		/// </summary>
		Center,
		/// <summary>
		/// Specifies bottom
		/// </summary>
		Bottom,
		/// <summary>
		/// Specifies justify
		/// </summary>
		Justify,
		/// <summary>
		/// Specifies distributed
		/// </summary>
		Distributed,
		/// <summary>
		/// Unsupported VerticalAlignment
		/// </summary>
		None
	}
}
