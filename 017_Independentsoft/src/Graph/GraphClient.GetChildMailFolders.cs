/*
 * Lists the child folders of one mail folder. Every public overload fills in a default `UserId` or
 * a null query and ends in `GetChildMailFoldersInternal`. That method builds the request path,
 * sends a GET through `GetResponse` and reads the JSON reply. Each element of its "value" array
 * becomes a `MailFolder`. A failed status goes to `ThrowException` instead.
 */
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId)
		{
			return await GetChildMailFolders(parentFolderId, new UserId()).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, string userId)
		{
			return await GetChildMailFolders(parentFolderId, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, Query query)
		{
			return await GetChildMailFolders(parentFolderId, new UserId(), query).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, string userId, Query query)
		{
			return await GetChildMailFolders(parentFolderId, new UserId(userId), query).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, UserId userId)
		{
			return await GetChildMailFolders(parentFolderId, userId, (Query)null).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, UserId userId, Query query)
		{
			return await GetChildMailFoldersInternal(parentFolderId, userId, query).ConfigureAwait(false);
		}

		private async Task<IList<MailFolder>> GetChildMailFoldersInternal(string parentFolderId, UserId userId, Query query)
		{
			// For parent id "AAA" the path is whatever `GetUserResource(userId)` returns followed
			// by "/mailFolders/AAA/childFolders". The id is concatenated without escaping.
			string serviceOperationPath = GetUserResource(userId) + "/mailFolders/" + parentFolderId + "/childFolders";

			if (query != null)
			{
				// The query's string form is appended exactly as it is. It must therefore carry
				// its own separator. With a null query the path ends at "childFolders".
				serviceOperationPath += query.ToString();
			}

			List<MailFolder> mailFolders = new List<MailFolder>();

			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, serviceOperationPath))
			{
				using (HttpResponseMessage httpResponseMessage = await GetResponse(httpRequestMessage).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (System.IO.Stream responseStream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(responseStream)).Parse();

							// If the parse yields null, no folders are added and the empty list is
							// returned.
							if (jsonObject != null)
							{
								// Only the top-level "value" array is read. Each entry is cast to
								// `JsonObject`, so an element of another type would throw an
								// `InvalidCastException` here.
								foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
								{
									MailFolder mailFolder = new MailFolder((JsonObject)jsonValue);
									mailFolders.Add(mailFolder);
								}
							}
						}
					}
					else
					{
						// The failing path is passed along with the response, presumably so the
						// error can name the request. If this call returns normally, the method
						// goes on to return an empty list.
						await ThrowException(httpResponseMessage, serviceOperationPath).ConfigureAwait(false);
					}
				}
			}

			return mailFolders;
		}
	}
}
