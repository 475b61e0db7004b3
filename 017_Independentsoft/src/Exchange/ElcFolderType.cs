// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum ElcFolderType
	{
		All,
		Calendar,
		Contacts,
		ConversationHistory,
		DeletedItems,
		Drafts,
		Inbox,
		Journal,
		JunkEmail,
		ManagedCustomFolder,
		NonIpmRoot,
		Notes,
		Outbox,
		Personal,
		RecoverableItems,
		RssSubscriptions,
		SentItems,
		SyncIssues,
		Tasks
	}
}
