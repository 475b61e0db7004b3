using System;

namespace Independentsoft.Office.Spreadsheet
{
/// <summary>
/// Specifies the type of a formula. 
/// </summary>
	public enum FormulaType
	{
/// <summary>
/// Array formula. 
/// </summary>
		Array,
/// <summary>
/// Data table. 
/// </summary>
		DataTable,
/// <summary>
/// Normal formula. 
/// </summary>
		Normal,
/// <summary>
/// Shared formula. 
/// </summary>
		Shared,

		/// <summary>
		/// Returned by ParseFormulaType for unrecognised text. It is declared last, so
		/// default(FormulaType) is Array, not None.
		/// </summary>
		None
	}
}
