/*
 * Preset response with status code 400 and description "Bad Request".
 */
namespace Independentsoft.Sip.Responses
{
	public class BadRequest : Response
	{
		public BadRequest()
		{
			StatusCode = 400;
			Description = "Bad Request";
		}
	}
}
