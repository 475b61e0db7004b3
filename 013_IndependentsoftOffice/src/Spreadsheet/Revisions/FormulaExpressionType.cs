namespace Independentsoft.Office.Spreadsheet.Revisions
{
	/// <summary>
	/// Expression type enumeration. 
	/// </summary>
	public enum FormulaExpressionType
	{
		/// <summary>
		/// Area
		/// </summary>
		Area,

		/// <summary>
		/// AreaError
		/// </summary>
		AreaError,

		/// <summary>
		/// Computed area
		/// </summary>
		ComputedArea,

		/// <summary>
		/// Reference
		/// </summary>
		Reference,

		/// <summary>
		/// Reference error
		/// </summary>
		ReferenceIsError,

		/// <summary>
		/// None
		/// </summary>
		None
	}
}
