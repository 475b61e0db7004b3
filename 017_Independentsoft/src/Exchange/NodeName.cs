// Missing in every copy: the names and namespaces of the web service's XML, written from the
// places that read or write them (element and attribute names, namespace URIs, tags, formats).
namespace Independentsoft.Exchange
{
	internal static class NodeName
	{
		internal const string WATERMARK = "Watermark";
		internal const string TIME_STAMP = "TimeStamp";
		internal const string ITEM_ID = "ItemId";
		internal const string FOLDER_ID = "FolderId";
		internal const string PARENT_FOLDER_ID = "ParentFolderId";
		internal const string EVENT = "FreeBusyChangedEvent";
		internal const string RESPONSE_MESSAGE = "ResponseMessage";
		internal const string RESPONSE_CLASS = "ResponseClass";
		internal const string MESSAGE_TEXT = "MessageText";
		internal const string RESPONSE_CODE = "ResponseCode";
		internal const string DESCRIPTIVE_LINK_KEY = "DescriptiveLinkKey";
		internal const string MESSAGE_XML = "MessageXml";
		internal const string FREE_BUSY_VIEW = "FreeBusyView";
		internal const string FREE_BUSY_RESPONSE = "FreeBusyResponse";
		internal const string RESPONSE_TYPE = "FreeBusyViewType";
		internal const string MERGED_FREE_BUSY = "MergedFreeBusy";
		internal const string CALENDAR_EVENT_ARRAY = "CalendarEventArray";
		internal const string CALENDAR_EVENT = "CalendarEvent";
		internal const string WORKING_HOURS = "WorkingHours";
		internal const string TIME_WINDOW = "TimeWindow";
	}
}
