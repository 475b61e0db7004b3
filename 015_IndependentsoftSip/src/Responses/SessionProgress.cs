/*
 * Preset provisional response with code 183 and "Session Progress".
 */
using System;

namespace Independentsoft.Sip.Responses
{
	public class SessionProgress : Response
	{
		public SessionProgress()
		{
			StatusCode = 183;
			Description = "Session Progress";
		}
	}
}
