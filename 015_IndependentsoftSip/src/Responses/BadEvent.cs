/*
 * Preset response with status code 489 and description "Bad Event".
 */
namespace Independentsoft.Sip.Responses
{
	public class BadEvent : Response
	{
		public BadEvent()
		{
			StatusCode = 489;
			Description = "Bad Event";
		}
	}
}
