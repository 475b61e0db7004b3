namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Specifies the type of a PivotTable item.
	/// </summary>
	public enum PivotItemType
	{
		/// <summary>
		///  Specifies average
		/// </summary>
		Average,
		/// <summary>
		/// Specifies blank
		/// </summary>
		Blank,
		/// <summary>
		/// Specifies count
		/// </summary>
		Count,
		/// <summary>
		/// Specifies countA
		/// </summary>
		CountA,
		/// <summary>
		/// Specifies data
		/// </summary>
		Data,
		/// <summary>
		/// Specifies default
		/// </summary>
		Default,
		/// <summary>
		/// Specifies grand total
		/// </summary>
		GrandTotal,
		/// <summary>
		/// Specifies max
		/// </summary>
		Maximum,
		/// <summary>
		/// Specifies min
		/// </summary>
		Minimum,
		/// <summary>
		/// Specifies product
		/// </summary>
		Product,
		/// <summary>
		/// Specifies stdDev
		/// </summary>
		StandardDeviation,
		/// <summary>
		/// Specifies stdDevp
		/// </summary>
		StandardDeviationPopulation,
		/// <summary>
		/// Specifies sum
		/// </summary>
		Sum,
		/// <summary>
		/// Specifies var
		/// </summary>
		Variance,
		/// <summary>
		/// Specifies varp
		/// </summary>
		VariancePopulation,
		/// <summary>
		/// Unsupported PivotItemtType
		/// </summary>
		None
	}
}
