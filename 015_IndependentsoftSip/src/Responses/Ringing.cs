/*
 * Preset provisional response with code 180 and description "Ringing".
 */
namespace Independentsoft.Sip.Responses
{
	public class Ringing : Response
	{
		public Ringing()
		{
			StatusCode = 180;
			Description = "Ringing";
		}
	}
}
