namespace Independentsoft.Office.Spreadsheet
{
/// <summary>
/// Indicates the rule type. 
/// </summary>
	public enum ConditionalFormatType
	{
/// <summary>
/// Above or below average. 
/// </summary>
		AboveOrBelowAverage,
/// <summary>
/// Begins with. 
/// </summary>
		BeginsWith,
/// <summary>
/// Cell is. 
/// </summary>
		CellIs, 
/// <summary>
/// Color scale. 
/// </summary>
		ColorScale, 
/// <summary>
/// Blanks. 
/// </summary>
		ContainsBlanks, 
/// <summary>
/// Errors. 
/// </summary>
		ContainsErrors,  
/// <summary>
/// Text. 
/// </summary>
		ContainsText,  
/// <summary>
/// Data bar. 
/// </summary>
		DataBar,  
/// <summary>
/// Duplicate values. 
/// </summary>
		DuplicateValues,  
/// <summary>
/// Ends with. 
/// </summary>
		EndsWith,  
/// <summary>
/// Expression. 
/// </summary>
		Expression, 
/// <summary>
/// Icon set. 
/// </summary>
		IconSet, 
/// <summary>
/// Not blanks. 
/// </summary>
		DoesNotContainBlanks, 
/// <summary>
/// Not errors. 
/// </summary>
		DoesNotContainErrors, 
/// <summary>
/// Does not contain text. 
/// </summary>
		DoesNotContainText, 
/// <summary>
/// Time period. 
/// </summary>
		TimePeriod, 
/// <summary>
/// Top 10. 
/// </summary>
		Top, 
/// <summary>
/// Unique values. 
/// </summary>
		UniqueValues,

		/// <summary>
		/// Returned by ParseConditionalFormatType for unrecognised text. It is declared last, so
		/// default(ConditionalFormatType) is AboveOrBelowAverage. A field that has never been
		/// assigned therefore reads as a real rule type, not as None.
		/// </summary>
		None
	}
}
