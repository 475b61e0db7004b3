// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange.Autodiscover
{
	public enum AuthenticationMethod
	{
		None,
		Basic,
		Digest,
		Fba,
		Ntlm,
		WindowsIntegrated
	}
}
