// Where the client finds the Graph service and its sign-in service. Both are settings: the environment variables
// GRAPH_SERVICE_URL and GRAPH_SIGNIN_URL, or the appSettings keys of the same names. The files' own service address
// is a hidden string, so request addresses come out relative and the HTTP client resolves them under GRAPH_SERVICE_URL.
using System;
using System.Configuration;

namespace Independentsoft.Graph
{
	internal static class GraphSettings
	{
		// The shared HttpClient's base address: the service URL when it is set, else none (a relative address then fails).
		internal static Uri BaseAddress
		{
			get
			{
				string value = Environment.GetEnvironmentVariable("GRAPH_SERVICE_URL") ?? ConfigurationManager.AppSettings["GRAPH_SERVICE_URL"];
				return string.IsNullOrEmpty(value) ? null : new Uri(value.TrimEnd('/') + "/");
			}
		}

		internal static string SignInUrl
		{
			get { return Get("GRAPH_SIGNIN_URL").TrimEnd('/') + "/"; }
		}

		private static string Get(string name)
		{
			string value = Environment.GetEnvironmentVariable(name) ?? ConfigurationManager.AppSettings[name];

			if (string.IsNullOrEmpty(value))
			{
				throw new InvalidOperationException(name + " is not set.");
			}

			return value;
		}
	}
}
