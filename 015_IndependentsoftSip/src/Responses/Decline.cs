/*
 * Preset response with status code 603 and description "Decline".
 */
namespace Independentsoft.Sip.Responses
{
	public class Decline : Response
	{
		public Decline()
		{
			StatusCode = 603;
			Description = "Decline";
		}
	}
}
