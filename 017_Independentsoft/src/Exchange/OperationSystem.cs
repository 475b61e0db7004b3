// Missing in every copy: the user agent that Service sends with every request; the Service
// constructor calls Initialize() once.
using System;

namespace Independentsoft.Exchange
{
	internal static class OperationSystem
	{
		internal static string UserAgent = Constants.UserAgent;

		internal static void Initialize()
		{
			UserAgent = Constants.UserAgent + " (" + Environment.OSVersion.VersionString + ")";
		}
	}
}
