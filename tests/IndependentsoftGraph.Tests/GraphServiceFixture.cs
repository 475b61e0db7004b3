using System;
using System.Net;
using System.Net.Sockets;
using GraphService;
using Independentsoft.Graph;
using Xunit;

namespace IndependentsoftGraph.Tests
{
	// Starts the stand-in Graph service in this process on a free port of 127.0.0.1, points the client's settings at
	// it, signs in once, and stops the service at the end.
	public sealed class GraphServiceFixture : IDisposable
	{
		public GraphServiceHost Service { get; }

		public GraphClient Client { get; }

		public GraphServiceFixture()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			Service = new GraphServiceHost(port);
			Service.Start();
			Environment.SetEnvironmentVariable("GRAPH_SERVICE_URL", Service.ServiceUrl);
			Environment.SetEnvironmentVariable("GRAPH_SIGNIN_URL", Service.SignInUrl);

			Client = new GraphClient("client-1", "tenant-1");
			Client.OAuthToken = Client.GetOAuthTokenWithClientSecret("secret-1").GetAwaiter().GetResult();
		}

		// The collection address the client used in its last request of the given method.
		public string LastPath(string method)
		{
			var requests = Service.Requests;
			for (int i = requests.Count - 1; i >= 0; i--)
			{
				if (requests[i].StartsWith(method + " ", StringComparison.Ordinal))
				{
					string path = requests[i].Substring(method.Length + 1);
					return path;
				}
			}
			return null;
		}

		public void Dispose()
		{
			Service.Dispose();
		}
	}

	[CollectionDefinition("graph")]
	public class GraphCollection : ICollectionFixture<GraphServiceFixture>
	{
	}
}
