// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class NodeName
	{
		internal const string WATERMARK = "Watermark";
		internal const string TIME_STAMP = "TIME_STAMP";
		internal const string ITEM_ID = "ITEM_ID";
		internal const string FOLDER_ID = "FOLDER_ID";
		internal const string PARENT_FOLDER_ID = "PARENT_FOLDER_ID";
		internal const string EVENT = "EVENT";
		internal const string RESPONSE_MESSAGE = "RESPONSE_MESSAGE";
		internal const string RESPONSE_CLASS = "RESPONSE_CLASS";
		internal const string MESSAGE_TEXT = "MESSAGE_TEXT";
		internal const string RESPONSE_CODE = "RESPONSE_CODE";
		internal const string DESCRIPTIVE_LINK_KEY = "DESCRIPTIVE_LINK_KEY";
		internal const string MESSAGE_XML = "MESSAGE_XML";
		internal const string FREE_BUSY_VIEW = "FREE_BUSY_VIEW";
		internal const string FREE_BUSY_RESPONSE = "FREE_BUSY_RESPONSE";
		internal const string RESPONSE_TYPE = "RESPONSE_TYPE";
		internal const string MERGED_FREE_BUSY = "MERGED_FREE_BUSY";
		internal const string CALENDAR_EVENT_ARRAY = "CALENDAR_EVENT_ARRAY";
		internal const string CALENDAR_EVENT = "CALENDAR_EVENT";
		internal const string WORKING_HOURS = "WORKING_HOURS";
		internal const string TIME_WINDOW = "TimeWindow";
	}
}
