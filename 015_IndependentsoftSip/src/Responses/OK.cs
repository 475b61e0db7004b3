/*
 * Preset response with status code 200 and description "OK".
 */
namespace Independentsoft.Sip.Responses
{
	public class OK : Response
	{
		public OK()
		{
			StatusCode = 200;
			Description = "OK";
		}
	}
}
