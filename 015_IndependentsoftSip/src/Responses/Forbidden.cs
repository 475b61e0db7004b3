/*
 * Preset response with status code 403 and description "Forbidden".
 */
namespace Independentsoft.Sip.Responses
{
	public class Forbidden : Response
	{
		public Forbidden()
		{
			StatusCode = 403;
			Description = "Forbidden";
		}
	}
}
