namespace Independentsoft.Webdav.Exchange
{
	/// <summary>Added for the WebDAV client: the members its parsers and callers use.</summary>
	public enum UserDefinedFieldType
	{
		Text,
		Number,
		Currency,
		Boolean,
		Date,
		Duration,
		Keywords,
		Integer,
		Formula,
		Combination
	}
}
