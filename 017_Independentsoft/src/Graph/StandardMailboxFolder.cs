// Graph enum named by 017's Graph files and missing from the repo; members are the ones the files name plus the service's values.
namespace Independentsoft.Graph
{
	public enum StandardMailboxFolder
	{
		None,
		Inbox,
		Drafts,
		SentItems,
		DeletedItems,
		Outbox,
		Archive,
		JunkEmail,
		Clutter,
		Conflicts,
		ConversationHistory,
		LocalFailures,
		MsgFolderRoot,
		RecoverableItemsDeletions,
		ScheduledFolder,
		SearchFolders,
		ServerFailures,
		SyncIssues,
		Contacts
	}
}
