using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

using System.Threading.Tasks;
using Independentsoft.Json.Parser;

using Independentsoft.Graph.Users;
using System.Net.Http.Headers;
using Independentsoft.Json;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
#if REPEAT  // repeat of the copy in GraphClient.cs, which is built
		private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage requestMessage, bool isRecall = false)
		{
			// Recalls skip the token check so a retried send cannot loop back into refreshing.
			if (!isRecall)
			{
				// A token is fetched when none is usable, or when there is no refresh token and
				// the expiry is unknown (MinValue) or within 30 seconds; with 3600 s left nothing
				// happens, with 20 s left it renews.
				if (OAuthToken == null || OAuthToken.AccessToken == null || (OAuthToken.RefreshToken == null && (OAuthToken.ExpiresOn.CompareTo(DateTime.MinValue) == 0 || DateTime.Now.CompareTo(OAuthToken.ExpiresOn.AddSeconds(-30)) > 0)))
				{
					await RefreshOAuthTokenIfNeed().ConfigureAwait(false);
				}
				else if (OAuthToken != null && OAuthToken.RefreshToken != null && (OAuthToken.ExpiresOn.CompareTo(DateTime.MinValue) == 0 || DateTime.Now.CompareTo(OAuthToken.ExpiresOn.AddSeconds(-30)) > 0))
				{
					await RefreshOAuthToken().ConfigureAwait(false);
				}
			}

			if (OAuthToken != null && OAuthToken.AccessToken != null)
			{
				// The header lives on the shared client, so it is only replaced when the token
				// string actually changed.
				if (httpClient.DefaultRequestHeaders.Authorization == null || httpClient.DefaultRequestHeaders.Authorization.Parameter != OAuthToken.AccessToken)
				{
					httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(Globals.RS002(), OAuthToken.AccessToken);
				}
			}

			foreach (HttpHeader header in RequestHttpHeaders)
			{
				if (header != null && header.Name != null && header.Name.Length > 0)
				{
					// Removing first keeps a repeated send from appending the same custom header
					// value twice.
					httpClient.DefaultRequestHeaders.Remove(header.Name);
					httpClient.DefaultRequestHeaders.Add(header.Name, header.Value);
				}
			}

			HttpResponseMessage httpResponse = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);

			// The list is rebuilt on every send, so it only ever holds headers from the latest
			// response.
			ResponseHttpHeaders = new List<HttpHeader>();

			foreach (var header in httpResponse.Headers)
			{
				// Multiple values for one header are joined with a single space.
				ResponseHttpHeaders.Add(new HttpHeader(header.Key, string.Join(" ", header.Value)));
			}

			return httpResponse;
		}
#endif

		public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings settings)
		{
			// An empty UserId targets the default user address.
			return await SetMailboxSettings(settings, new UserId()).ConfigureAwait(false);
		}

		public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings settings, string id)
		{
			return await SetMailboxSettings(settings, new UserId(id)).ConfigureAwait(false);
		}

		public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings settings, UserId id)
		{
			return await UpdateMailboxSettings(settings, id).ConfigureAwait(false);
		}

		private async Task<MailboxSettings> UpdateMailboxSettings(MailboxSettings settings, UserId id)
		{
			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}

			string path = GetAddress(id);

			string json = settings.ToCreateJson();

			MailboxSettings returnValue = null;

			using (HttpRequestMessage httpRequest = new HttpRequestMessage(new HttpMethod("PATCH"), path))
			{
				httpRequest.Content = new StringContent(json, RequestEncoding, Globals.RS023());

				using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
				{
					if (httpResponse.IsSuccessStatusCode)
					{
						using (Stream upstream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(upstream)).Parse();
							// A successful response whose body parses to null yields a null result
							// rather than an exception.
							if (jsonObject != null)
							{
								returnValue = new MailboxSettings(jsonObject);
							}
						}
					}
					else
					{
						// On failure the result stays null unless the error handler throws.
						await HandleApiError(httpResponse, path, null).ConfigureAwait(false);
					}
				}
			}
			return returnValue;
		}

		public async Task SetWorkbookChartPosition(string driveId, string itemId, string workbookSessionId, string chartName, string parentWorkbookName)
		{
			await SetWorkbookChartPosition(driveId, itemId, workbookSessionId, chartName, parentWorkbookName, null).ConfigureAwait(false);
		}

		public async Task SetWorkbookChartPosition(string driveId, string itemId, string workbookSessionId, string chartName)
		{
			await SetWorkbookChartPosition(driveId, itemId, workbookSessionId, chartName, null, null).ConfigureAwait(false);
		}
	}
}
