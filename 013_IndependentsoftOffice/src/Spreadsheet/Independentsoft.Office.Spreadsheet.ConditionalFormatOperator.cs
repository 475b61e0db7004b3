namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies the operator to use when evaluating the condition headed by the conditional format rule.
	/// </summary>
	public enum ConditionalFormatOperator
	{
		/// <summary>
		/// Specifies beginsWith
		/// </summary>
		BeginsWith,
		/// <summary>
		/// Specifies between
		/// </summary>
		Between,
		/// <summary>
		/// Specifies containsText
		/// </summary>
		ContainsText,
		/// <summary>
		/// Specifies endsWith
		/// </summary>
		EndsWith,
		/// <summary>
		/// Specifies equal
		/// </summary>
		Equal,
		/// <summary>
		/// Specifies greater than
		/// </summary>
		GreaterThan,
		/// <summary>
		/// Specifies greater than or equal
		/// </summary>
		GreaterThanOrEqual,
		/// <summary>
		/// Specifies less than
		/// </summary>
		LessThan,
		/// <summary>
		/// Specifies less than or equal
		/// </summary>
		LessThanOrEqual,
		/// <summary>
		/// Specifies notBetween
		/// </summary>
		NotBetween,
		/// <summary>
		/// Specifies notContains
		/// </summary>
		DoesNotContain,
		/// <summary>
		/// Specifies not equal
		/// </summary>
		NotEqual,
		/// <summary>
		/// Unsupported ConditionalFormatOperator
		/// </summary>
		None
	}
}
