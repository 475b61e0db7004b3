/*
 * Preset response with code 416 and "Unsupported URI Scheme".
 */
namespace Independentsoft.Sip.Responses
{
	public class UnsupportedURIScheme : Response
	{
		public UnsupportedURIScheme()
		{
			StatusCode = 416;
			Description = "Unsupported URI Scheme";
		}
	}
}
