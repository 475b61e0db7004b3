namespace Independentsoft.Webdav.Exchange.Sql
{
	/// <summary>Added for the WebDAV client: the members its parsers and callers use.</summary>
	public enum Order
	{
		ASC,
		DESC
	}
}
