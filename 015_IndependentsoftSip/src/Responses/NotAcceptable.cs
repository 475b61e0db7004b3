/*
 * Preset response with status code 606 and "Not Acceptable".
 */
namespace Independentsoft.Sip.Responses
{
	public class NotAcceptable : Response
	{
		public NotAcceptable()
		{
			StatusCode = 606;
			Description = "Not Acceptable";
		}
	}
}
