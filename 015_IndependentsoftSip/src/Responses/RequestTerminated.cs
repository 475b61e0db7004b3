/*
 * Preset response with code 487 and "Request Terminated".
 */
namespace Independentsoft.Sip.Responses
{
	public class RequestTerminated : Response
	{
		public RequestTerminated()
		{
			StatusCode = 487;
			Description = "Request Terminated";
		}
	}
}
