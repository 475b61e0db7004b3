// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class MessageName
	{
		internal const string MeetingTime = "MeetingTime";
		internal const string IsWorkTime = "IsWorkTime";
		internal const string SuggestionQuality = "SuggestionQuality";
		internal const string AttendeeConflicts = "AttendeeConflicts";
		internal const string IndividualAttendeeConflict = "IndividualAttendeeConflict";
		internal const string GroupAttendeeConflict = "GroupAttendeeConflict";
		internal const string TooBigGroupAttendeeConflict = "TooBigGroupAttendeeConflict";
		internal const string UnknownAttendeeConflict = "UnknownAttendeeConflict";
		internal const string Suggestion = "Suggestion";
		internal const string Date = "Date";
		internal const string DayQuality = "DayQuality";
		internal const string Suggestions = "Suggestions";
		internal const string SuggestionDay = "SuggestionDay";
		internal const string MessageText = "MessageText";
		internal const string ResponseCode = "ResponseCode";
		internal const string DescriptiveLinkKey = "DescriptiveLinkKey";
		internal const string MessageXml = "MessageXml";
		internal const string SuggestionDayResult = "SuggestionDayResult";
		internal const string SuggestionsResponseType = "SuggestionsResponseType";
	}
}
