// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange.UnifiedMessaging
{
	public enum CallState
	{
		Alerted,
		Connected,
		Connecting,
		Disconnected,
		Forwarding,
		Idle,
		Incoming,
		Transferring
	}
}
