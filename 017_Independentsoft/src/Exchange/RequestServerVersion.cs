// Missing in every copy: written from its callers (converters and the code that reads its members).
namespace Independentsoft.Exchange
{
	public enum RequestServerVersion
	{
		Exchange2016,
		Exchange2013SP1,
		Exchange2013,
		Exchange2010,
		Exchange2010SP1,
		Exchange2010SP2,
		Exchange2007,
		Exchange2007SP1
	}
}
