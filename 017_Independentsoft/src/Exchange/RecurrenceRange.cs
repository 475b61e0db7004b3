// Missing in every copy: written from its implementers and callers.
namespace Independentsoft.Exchange
{
	/// <summary>
	/// The range of a recurrence; each range writes its XML with ToString().
	/// </summary>
	public interface RecurrenceRange
	{
	}
}
