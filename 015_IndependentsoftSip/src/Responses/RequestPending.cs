/*
 * Preset response with code 491 and description "Request Pending".
 */
namespace Independentsoft.Sip.Responses
{
	public class RequestPending : Response
	{
		public RequestPending()
		{
			StatusCode = 491;
			Description = "Request Pending";
		}
	}
}
