namespace Independentsoft.Office.Spreadsheet
{
/// <summary>
/// Specifies date time grouping.
/// </summary>
	public enum DateTimeGrouping
	{
/// <summary>
/// Day.
/// </summary>
		Day,

/// <summary>
/// Hour.
/// </summary>
		Hour,

/// <summary>
/// Minute.
/// </summary>
		Minute,

/// <summary>
/// Month.
/// </summary>
		Month,

/// <summary>
/// Second.
/// </summary>
		Second,

/// <summary>
/// Year.
/// </summary>
		Year,

		/// <summary>
		/// Returned for unrecognised text. It is declared last, so default(DateTimeGrouping) is
		/// Day.
		/// </summary>
		None
	}
}
