namespace Independentsoft.Office.Spreadsheet
{
/// <summary>
/// Specifies the type of time period. 
/// </summary>
	public enum TimePeriod
	{
/// <summary>
/// Last seven days. 
/// </summary>
		LastSevenDays,
/// <summary>
/// Last month. 
/// </summary>
		LastMonth, 
/// <summary>
/// Last week. 
/// </summary>
		LastWeek, 
/// <summary>
/// Next month. 
/// </summary>
		NextMonth,  
/// <summary>
/// Next week. 
/// </summary>
		NextWeek,  
/// <summary>
/// This month. 
/// </summary>
		ThisMonth,  
/// <summary>
/// This week. 
/// </summary>
		ThisWeek,  
/// <summary>
/// Today. 
/// </summary>
		Today,  
/// <summary>
/// Tomorrow. 
/// </summary>
		Tomorrow, 
/// <summary>
/// Yesterday. 
/// </summary>
		Yesterday,

		/// <summary>
		/// Returned by ParseTimePeriod for unrecognised text. It is declared last, so
		/// default(TimePeriod) is LastSevenDays, not None.
		/// </summary>
		None
	}
}
