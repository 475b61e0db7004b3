/*
 * Preset response with status code 401 and description "Unauthorized".
 */
namespace Independentsoft.Sip.Responses
{
	public class Unauthorized : Response
	{
		public Unauthorized()
		{
			StatusCode = 401;
			Description = "Unauthorized";
		}
	}
}
