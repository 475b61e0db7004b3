// Missing in every copy: written from its implementers and callers.
namespace Independentsoft.Exchange
{
	/// <summary>
	/// A recurrence pattern of a task; each pattern writes its XML with ToString().
	/// </summary>
	public interface TaskRecurrencePattern
	{
	}
}
