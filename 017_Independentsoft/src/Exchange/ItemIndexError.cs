// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum ItemIndexError
	{
		GenericError,
		Timeout,
		StaleEvent,
		MailboxOffline,
		AttachmentLimitReached,
		MarsWriterTruncation,
		DocumentParserFailure,
		None
	}
}
