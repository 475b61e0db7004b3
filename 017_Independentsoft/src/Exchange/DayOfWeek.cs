// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum DayOfWeek
	{
		Monday,
		Tuesday,
		Wednesday,
		Thursday,
		Friday,
		Saturday,
		Sunday,
		Day,
		Weekday,
		WeekendDay,
		None
	}
}
