// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange.Autodiscover
{
	public enum ErrorCode
	{
		NoError,
		RedirectAddress,
		RedirectUrl,
		InvalidUser,
		InvalidRequest,
		InvalidSetting,
		SettingIsNotAvailable,
		ServerBusy,
		InvalidDomain,
		NotFederated,
		InternalServerError
	}
}
