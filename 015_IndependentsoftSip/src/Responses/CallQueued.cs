/*
 * Preset provisional response with code 182 and "Call Queued".
 */
namespace Independentsoft.Sip.Responses
{
	public class CallQueued : Response
	{
		public CallQueued()
		{
			StatusCode = 182;
			Description = "Call Queued";
		}
	}
}
