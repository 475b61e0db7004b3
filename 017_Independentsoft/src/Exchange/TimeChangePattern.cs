// Missing in every copy: written from its implementers and callers.
namespace Independentsoft.Exchange
{
	/// <summary>
	/// The date pattern of a time change (AbsoluteDate, RelativeYearlyRecurrencePattern); written with ToString().
	/// </summary>
	public interface TimeChangePattern
	{
	}
}
