namespace Independentsoft.Webdav.Exchange.Recurrence
{
	/// <summary>Added for the WebDAV client: the members its parsers and callers use.</summary>
	public enum RecurrenceType
	{
		Daily,
		Weekly,
		Monthly,
		MonthNth,
		Yearly,
		YearNth
	}
}
