using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Lists mail folders for the given user and collection; when the request fails, GetError
		/// handles the response and the list returned stays empty.
		/// </summary>
		public async Task<IList<MailFolder>> GetMailFolders(UserId userId, string foldersCollection, Query query)
		{
			string url = GetMailFoldersUrl(userId, foldersCollection);

			// A null query leaves the URL unchanged; otherwise its text is appended directly, so
			// it must carry its own separator.
			if (query != null)
			{
				url += query.ToString();
			}

			IList<MailFolder> mailFolders = new List<MailFolder>();

			using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendRequestAsync(requestMessage).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The parser reads the whole body, and a null result skips the loop,
							// giving an empty list rather than an error.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								// Each element of the "value" array becomes one folder, in the
								// order the service sent them.
								foreach (JsonValue value in jsonObject.GetArrayValues("value"))
								{
									MailFolder mailFolder = new MailFolder((JsonObject)value);
									mailFolders.Add(mailFolder);
								}
							}
						}
					}
					else
					{
						await GetError(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return mailFolders;
		}
		
		/// <summary>
		/// An empty UserId stands for the signed-in user, the fallback used by every overload here
		/// without a user.
		/// </summary>
		public async Task<Contact> GetContact(string contactId)
		{
			return await GetContact(contactId, new UserId()).ConfigureAwait(false);
		}

		public async Task<Contact> GetContact(string contactId, string userId)
		{
			return await GetContact(contactId, new UserId(userId)).ConfigureAwait(false);
		}

#if REPEAT  // repeat of the copy in GraphClient.GetContactFolders.cs, which is built
		public async Task<Contact> GetContact(string contactId, UserId userId)
		{
			return await GetContactInternal(contactId, userId).ConfigureAwait(false);
		}
#endif

		public async Task<IList<ContactFolder>> GetContactFolders()
		{
			return await GetContactFolders(new UserId()).ConfigureAwait(false);
		}

		public async Task<IList<ContactFolder>> GetContactFolders(string contactCollectionId)
		{
			return await GetContactFolders(contactCollectionId, new UserId()).ConfigureAwait(false);
		}

		public async Task<IList<ContactFolder>> GetContactFolders(Query query)
		{
			return await GetContactFolders(new UserId(), query).ConfigureAwait(false);
		}

		public async Task<IList<ContactFolder>> GetContactFolders(string contactCollectionId, Query query)
		{
			return await GetContactFolders(contactCollectionId, new UserId(), query).ConfigureAwait(false);
		}

		public async Task<IList<ContactFolder>> GetContactFolders(UserId userId)
		{
			// The cast picks the Query overload, since a bare null would be ambiguous with the
			// string one.
			return await GetContactFolders(userId, (Query)null).ConfigureAwait(false);
		}

#if REPEAT  // repeat of the copy in GraphClient.GetContactFolders.cs, which is built
		public async Task<IList<ContactFolder>> GetContactFolders(UserId userId, Query query)
		{
			// A null collection id lists the top-level contact folders.
			return await GetContactFolders(null, userId, query).ConfigureAwait(false);
		}
#endif
	}
}
