// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum SearchItemKind
	{
		Email,
		Meetings,
		Tasks,
		Notes,
		Docs,
		Journals,
		Contacts,
		IM,
		VoiceMail,
		Faxes,
		Posts,
		RssFeeds
	}
}
