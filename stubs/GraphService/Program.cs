// Stand-in for the Graph service and its sign-in service, which can't be had here. Start: GraphService.exe PORT
// (or the GRAPH_SERVICE_PORT variable). It serves the sign-in endpoints under /signin/ and the service under /graph/
// on 127.0.0.1, and runs until it is stopped.
using System;
using System.Threading;

namespace GraphService
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GRAPH_SERVICE_PORT");
			int port;
			if (portText == null || !int.TryParse(portText, out port))
			{
				Console.Error.WriteLine("usage: GraphService.exe PORT (or set GRAPH_SERVICE_PORT)");
				return 2;
			}

			using (GraphServiceHost host = new GraphServiceHost(port))
			{
				host.Start();
				Console.WriteLine("GRAPH_SERVICE_URL=" + host.ServiceUrl);
				Console.WriteLine("GRAPH_SIGNIN_URL=" + host.SignInUrl);
				Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}
	}
}
