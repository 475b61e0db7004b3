namespace Independentsoft.Webdav.Exchange.Replication
{
	/// <summary>Added for the WebDAV client: the members its parsers and callers use.</summary>
	public enum ChangeType
	{
		Changed,
		Deleted
	}
}
