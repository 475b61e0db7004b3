/*
 * Preset response with code 405 and "Method Not Allowed".
 */
namespace Independentsoft.Sip.Responses
{
	public class MethodNotAllowed : Response
	{
		public MethodNotAllowed()
		{
			StatusCode = 405;
			Description = "Method Not Allowed";
		}
	}

}
