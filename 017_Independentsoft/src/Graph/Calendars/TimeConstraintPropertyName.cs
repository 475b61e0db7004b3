// Names used in json, called by 017's Graph files and missing from the repo; written like the *PropertyName classes beside them.
namespace Independentsoft.Graph.Calendars
{
	public static class TimeConstraintPropertyName
	{
		public const string ActivityDomain = "activityDomain";
		public const string TimeSlots = "timeSlots";
	}
}
