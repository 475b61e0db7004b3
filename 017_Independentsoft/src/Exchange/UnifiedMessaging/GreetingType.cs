// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange.UnifiedMessaging
{
	public enum GreetingType
	{
		OutOfOffice,
		Default
	}
}
