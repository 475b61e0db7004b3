namespace Independentsoft.Webdav.Exchange
{
	/// <summary>Added for the WebDAV client: the members its parsers and callers use.</summary>
	public enum Color
	{
		Blue,
		Green,
		Pink,
		Yellow,
		White
	}
}
