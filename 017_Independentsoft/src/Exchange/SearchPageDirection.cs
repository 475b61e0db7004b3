// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum SearchPageDirection
	{
		Next,
		Previous,
		None
	}
}
