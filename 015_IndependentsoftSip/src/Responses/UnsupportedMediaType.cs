/*
 * Preset response with code 415 and "Unsupported Media Type".
 */
using System;

namespace Independentsoft.Sip.Responses
{
	public class UnsupportedMediaType : Response
	{
		public UnsupportedMediaType()
		{
			StatusCode = 415;
			Description = "Unsupported Media Type";
		}
	}

}
