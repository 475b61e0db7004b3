// Missing in every copy: written from its implementers and callers.
namespace Independentsoft.Exchange
{
	/// <summary>
	/// A grouping of FindItem results (GroupBy, StandardGroupBy); Service writes it with ToString().
	/// </summary>
	public interface IGroupBy
	{
	}
}
