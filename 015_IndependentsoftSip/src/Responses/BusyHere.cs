/*
 * Preset response with status code 486 and description "Busy Here".
 */
namespace Independentsoft.Sip.Responses
{
	public class BusyHere : Response
	{
		public BusyHere()
		{
			StatusCode = 486;
			Description = "Busy Here";
		}
	}

}
