// Names used in json, called by 017's Graph files and missing from the repo; written like the *PropertyName classes beside them.
namespace Independentsoft.Graph.Calendars
{
	public static class BusyTypePropertyName
	{
		public const string AvailabilityView = "availabilityView";
		public const string End = "end";
		public const string Error = "error";
		public const string IsPrivate = "isPrivate";
		public const string Items = "items";
		public const string Location = "location";
		public const string ScheduleId = "scheduleId";
		public const string Start = "start";
		public const string Status = "status";
		public const string Subject = "subject";
		public const string WorkingHours = "workingHours";
	}
}
