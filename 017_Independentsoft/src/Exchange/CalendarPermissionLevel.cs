// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum CalendarPermissionLevel
	{
		Author,
		Contributor,
		Custom,
		Editor,
		FreeBusyTimeAndSubjectAndLocation,
		FreeBusyTimeOnly,
		NoneditingAuthor,
		Owner,
		PublishingAuthor,
		PublishingEditor,
		Reviewer,
		None
	}
}
