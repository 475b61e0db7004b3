// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum ViewFilter
	{
		All,
		Flagged,
		HasAttachment,
		Suggestions,
		SuggestionsDelete,
		SuggestionsRespond,
		TaskActive,
		TaskCompleted,
		TaskOverdue,
		ToOrCcMe,
		Unread,
		None
	}
}
