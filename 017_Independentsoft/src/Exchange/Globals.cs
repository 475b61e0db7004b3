// Missing in every copy: the paging element names that FindItem writes through View.ToXml(name)
// (each view writes "<t:" + name + ...), written from that caller.
namespace Independentsoft.Exchange
{
	internal static class Globals
	{
		internal const string IndexedPageViewPrefix = "IndexedPageItemView";
		internal const string FractionalPageViewPrefix = "FractionalPageItemView";
		internal const string CalendarViewPrefix = "CalendarView";
		internal const string ContactsViewPrefix = "ContactsView";
		internal const string SeekToConditionPageItemViewPrefix = "SeekToConditionPageItemView";
	}
}
