namespace Independentsoft.Office.Spreadsheet.Connections
{
	/// <summary>
	/// Text field data type enumeration.
	/// </summary>
	public enum TextFieldDataType
	{
		/// <summary>
		/// DayMonthYear
		/// </summary>
		DayMonthYear,

		/// <summary>
		/// DayYearMonth
		/// </summary>
		DayYearMonth,

		/// <summary>
		/// EastAsianYearMonthDay
		/// </summary>
		EastAsianYearMonthDay,

		/// <summary>
		/// General
		/// </summary>
		General,

		/// <summary>
		/// MonthDayYear
		/// </summary>
		MonthDayYear,

		/// <summary>
		/// MonthYearDay
		/// </summary>
		MonthYearDay,

		/// <summary>
		/// Skip
		/// </summary>
		Skip,

		/// <summary>
		/// Text
		/// </summary>
		Text,

		/// <summary>
		/// YearDayMonth
		/// </summary>
		YearDayMonth,

		/// <summary>
		/// YearMonthDay
		/// </summary>
		YearMonthDay,

		/// <summary>
		/// None
		/// </summary>
		None
	}
}
