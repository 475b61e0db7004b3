namespace Independentsoft.Webdav.Exchange.Sql
{
	/// <summary>Added for the WebDAV client: the members its parsers and callers use.</summary>
	public enum Operator
	{
		Equals,
		NotEquals,
		LessThen,
		LessThenOrEquals,
		GreatThen,
		GreatThenOrEquals,
		IsNull,
		IsNotNull,
		Like
	}
}
