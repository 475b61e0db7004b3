/*
 * Preset response with status code 202 and description "Accepted".
 */
namespace Independentsoft.Sip.Responses
{
	public class Accepted : Response
	{
		public Accepted()
		{
			StatusCode = 202;
			Description = "Accepted";
		}
	}
}
