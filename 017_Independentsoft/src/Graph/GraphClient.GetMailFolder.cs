/*
 * Fetches a site's lists and looks up a mail folder through HTTP GET requests. GetLists builds the
 * request URL, sends it, and turns each entry of the JSON "value" array into a List. The
 * GetMailFolder overloads narrow their arguments step by step, from folder enum or name and user
 * id string, down to a single call that takes the UserId first and the name second.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using System.IO;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<List>> GetLists(ResourceId resourceId, string siteId, Query query = null)
		{
			string requestUri = BuildListsUrl(resourceId, siteId);

			// The query's string form is appended to the built URL as is.
			if (query != null)
			{
				requestUri += query.ToString();
			}

			// Starts empty, so a successful response that parses to null still yields an empty
			// list.
			IList<List> result = new List<List>();
			HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);

			using (requestMessage)
			{
				using (HttpResponseMessage response = await SendAsync(requestMessage).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								// Each element of the "value" array becomes one List.
								foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
								{
									List list = new List((JsonObject)jsonValue);
									result.Add(list);
								}
							}
						}
					}
					else
					{
						// If ProcessErrorResult returns without throwing, the empty result is
						// returned.
						await ProcessErrorResult(response, requestUri, null).ConfigureAwait(false);
					}
				}
			}

			return result;
		}

		public async Task<MailFolder> GetMailFolder(StandardMailboxFolder standardMailboxFolder)
		{
			return await GetMailFolder(standardMailboxFolder, new UserId()).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(StandardMailboxFolder standardMailboxFolder, string id)
		{
			return await GetMailFolder(standardMailboxFolder, new UserId(id)).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(StandardMailboxFolder standardMailboxFolder, UserId userId)
		{
			// The enum is turned into its folder name and then takes the same path as a name
			// lookup.
			return await GetMailFolder(StringHelper.MailboxFolderToString(standardMailboxFolder), userId).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(string name)
		{
			return await GetMailFolder(name, new UserId()).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(string name, string id)
		{
			return await GetMailFolder(name, new UserId(id)).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(string name, UserId userId)
		{
			// The arguments are swapped to pick the UserId-first overload, since calling with the
			// name first would call this method again.
			return await GetMailFolder(userId, name).ConfigureAwait(false);
		}
	}
}
