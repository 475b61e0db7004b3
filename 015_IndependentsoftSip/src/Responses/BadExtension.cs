/*
 * Preset response with status code 420 and description "Bad Extension".
 */
namespace Independentsoft.Sip.Responses
{
	public class BadExtension : Response
	{
		public BadExtension()
		{
			StatusCode = 420;
			Description = "Bad Extension";
		}
	}
}
