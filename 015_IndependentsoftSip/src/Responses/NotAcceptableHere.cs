/*
 * Preset response with code 488 and "Not Acceptable Here".
 */
namespace Independentsoft.Sip.Responses
{
	public class NotAcceptableHere : Response
	{
		public NotAcceptableHere()
		{
			StatusCode = 488;
			Description = "Not Acceptable Here";
		}
	}

}
