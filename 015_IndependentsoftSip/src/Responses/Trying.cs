/*
 * Preset provisional response with code 100 and description "Trying".
 */
namespace Independentsoft.Sip.Responses
{
	public class Trying : Response
	{
		public Trying()
		{
			StatusCode = 100;
			Description = "Trying";
		}
	}
}
