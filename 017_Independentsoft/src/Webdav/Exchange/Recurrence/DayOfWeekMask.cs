namespace Independentsoft.Webdav.Exchange.Recurrence
{
	/// <summary>Added for the WebDAV client: a day mask read from a recurrence blob; no member is named by its callers.</summary>
	[System.Flags]
	public enum DayOfWeekMask
	{
	}
}
