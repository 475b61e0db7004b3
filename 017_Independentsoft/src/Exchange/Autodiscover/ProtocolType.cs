// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange.Autodiscover
{
	public enum ProtocolType
	{
		Exchange,
		ExchangeProxy,
		Web
	}
}
