/*
 * Preset provisional response: code 181, "Call Is Being Forwarded".
 */
namespace Independentsoft.Sip.Responses
{
	public class CallIsBeingForwarded : Response
	{
		public CallIsBeingForwarded()
		{
			StatusCode = 181;
			Description = "Call Is Being Forwarded";
		}
	}
}
