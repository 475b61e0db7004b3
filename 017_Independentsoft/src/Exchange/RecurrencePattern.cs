// Missing in every copy: written from its implementers and callers.
namespace Independentsoft.Exchange
{
	/// <summary>
	/// A recurrence pattern of an appointment; each pattern writes its XML with ToString().
	/// </summary>
	public interface RecurrencePattern
	{
	}
}
