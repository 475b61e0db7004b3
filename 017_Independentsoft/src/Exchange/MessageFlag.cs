// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum MessageFlag
	{
		Draft,
		FromMe,
		HasAttachment,
		NonReadReportPending,
		OriginInternet,
		OriginMiscExternal,
		OriginX400,
		Read,
		Resend,
		ReadReportPending,
		Submit,
		Unmodified,
		Unsent,
		Associated
	}
}
