// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum StandardPropertySet
	{
		Address,
		Appointment,
		CalendarAssistant,
		Common,
		InternetHeaders,
		Meeting,
		PublicStrings,
		Task,
		Sharing,
		UnifiedMessaging,
		Note,
		Journal,
		Mapi
	}
}
