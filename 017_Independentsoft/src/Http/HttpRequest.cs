// Independentsoft.Http.HttpRequest, which GraphClient.GetEvent.cs sends its requests through and which is missing from the
// repo: one request with the given authorization; the answer's body is returned and its headers fill "properties".
// A failed answer becomes a GraphException made from the service's error body.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph;

namespace Independentsoft.Http
{
	internal class HttpRequest
	{
		internal string ContentType;
		internal HttpMethod Method = HttpMethod.Get;
		internal string Body;

		internal Task<string> GetResponseAsync(string url, string authorization, string proxyUri, out IDictionary<string, string> properties)
		{
			properties = new Dictionary<string, string>();
			return Send(url, authorization, proxyUri, properties);
		}

		private async Task<string> Send(string url, string authorization, string proxyUri, IDictionary<string, string> properties)
		{
			HttpClientHandler handler = new HttpClientHandler();

			if (proxyUri != null)
			{
				handler.Proxy = new System.Net.WebProxy(proxyUri);
				handler.UseProxy = true;
			}

			using (HttpClient client = new HttpClient(handler))
			using (HttpRequestMessage request = new HttpRequestMessage(Method, url))
			{
				request.Headers.TryAddWithoutValidation("Authorization", authorization);

				if (Body != null)
				{
					request.Content = new StringContent(Body, System.Text.Encoding.UTF8, ContentType ?? "application/json");
				}

				using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
				{
					foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
					{
						properties[header.Key] = string.Join(",", header.Value);
					}

					if (!response.IsSuccessStatusCode)
					{
						await GraphClient.ThrowResponseError(response, url, Body).ConfigureAwait(false);
					}

					return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				}
			}
		}
	}
}
