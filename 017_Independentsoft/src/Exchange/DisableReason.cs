// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum DisableReason
	{
		None,
		MobileClientPerformance,
		OutlookClientPerformance,
		OWAClientPerformance
	}
}
