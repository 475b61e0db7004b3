/*
 * Fetches Teams chats and chat messages over HTTP and turns the "value" array of each JSON
 * response into Chat or ChatMessage objects. Every public GetChats overload ends in
 * GetChatsInternal: string ids are wrapped in UserId, and a missing user or query is passed on as
 * null. GetChatsInternal connects on demand, builds the URI with GetUserUri, sends through
 * httpClient, and runs any query callbacks on the finished list. GetChatMessages reads responses
 * the same way, but it sends through SendRequest and gets its URI from GetChatMessagesUri. Both
 * methods pass non-success responses to HandleError.
 */
namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Get list of chats.
		/// </summary>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Teams.Chat>> GetChats()
		{
			// With no user id, GetUserUri receives null, and that method decides which chats path
			// a null user maps to.
			return await GetChatsInternal(null, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get list of chats.
		/// </summary>
		/// <param name="query">Query for filtering search results</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Teams.Chat>> GetChats(Independentsoft.Graph.QueryOptions.Query query)
		{
			return await GetChatsInternal(null, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get list of chats.
		/// </summary>
		/// <param name="userId">User id</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Teams.Chat>> GetChats(string userId)
		{
			// The cast on null makes the target explicit: the (UserId, Query) overload, which in
			// turn reaches GetChatsInternal.
			return await GetChats(new Independentsoft.Graph.Users.UserId(userId), (Independentsoft.Graph.QueryOptions.Query)null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get list of chats.
		/// </summary>
		/// <param name="userId">User id</param>
		/// <param name="query">Query for filtering search results</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Teams.Chat>> GetChats(string userId, Independentsoft.Graph.QueryOptions.Query query)
		{
			return await GetChats(new Independentsoft.Graph.Users.UserId(userId), query).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get list of chats.
		/// </summary>
		/// <param name="userId">User id</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Teams.Chat>> GetChats(Independentsoft.Graph.Users.UserId userId)
		{
			return await GetChats(userId, (Independentsoft.Graph.QueryOptions.Query)null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get list of chats.
		/// </summary>
		/// <param name="userId">User id</param>
		/// <param name="query">Query for filtering search results</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Teams.Chat>> GetChats(Independentsoft.Graph.Users.UserId userId, Independentsoft.Graph.QueryOptions.Query query)
		{
			return await GetChatsInternal(userId, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Connects if needed, then sends one GET and reads one response page into the list. After
		/// the request and response are disposed, it hands the list to the query callbacks.
		/// </summary>
		private async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Teams.Chat>> GetChatsInternal(Independentsoft.Graph.Users.UserId userId, Independentsoft.Graph.QueryOptions.Query query)
		{
			// The null check comes before any connect attempt, so a client without connection info
			// fails here and sends nothing.
			if (connectionInfo is null)
			{
				throw new System.ArgumentNullException("connectionInfo");
			}

			if (!connectionInfo.IsConnected)
			{
				// Connecting on demand means callers need not call ConnectAsync before the first
				// request.
				await ConnectAsync().ConfigureAwait(continueOnCapturedContext: false);
			}

			string uri = GetUserUri(userId, "chats");

			if (query is object)
			{
				// String concatenation calls the query's ToString, so its text is appended
				// directly after the "chats" path.
				uri += query;
			}

			// The list is created before sending, so a response with no entries in "value" yields
			// an empty list rather than null.
			System.Collections.Generic.IList<Independentsoft.Graph.Teams.Chat> chats = new System.Collections.Generic.List<Independentsoft.Graph.Teams.Chat>();

			System.Net.Http.HttpRequestMessage httpRequestMessage = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, uri);
			System.Net.Http.HttpResponseMessage httpResponseMessage = null;

			try
			{
				// Nested finally blocks dispose the response before the request, even when parsing
				// throws.
				try
				{
					httpResponseMessage = await httpClient.SendAsync(httpRequestMessage).ConfigureAwait(continueOnCapturedContext: false);

					if (httpResponseMessage.IsSuccessStatusCode)
					{
						System.IO.Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false);

						using (stream)
						{
							// The explicit cast requires the top-level JSON to be an object; any
							// other parsed type makes the cast throw.
							Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

							if (jsonObject is object)
							{
								// Each array element is cast to JsonObject by the foreach and
								// wrapped in a Chat, keeping the server's order.
								foreach (Independentsoft.Json.Parser.JsonObject i in jsonObject.GetArrayValues("value"))
								{
									Independentsoft.Graph.Teams.Chat chat = new Independentsoft.Graph.Teams.Chat(i);
									chats.Add(chat);
								}
							}
						}
					}
					else
					{
						// If HandleError returns without throwing, execution continues and the
						// still-empty list is returned.
						await HandleError(httpResponseMessage, uri).ConfigureAwait(continueOnCapturedContext: false);
					}
				}
				finally
				{
					if (httpResponseMessage is object)
					{
						httpResponseMessage.Dispose();
					}
				}
			}
			finally
			{
				if (httpRequestMessage is object)
				{
					httpRequestMessage.Dispose();
				}
			}

			// Callbacks run only after the HTTP objects are disposed and only on the complete
			// list. The query's own callback needs Select to be set, and it runs before the Expand
			// callback.
			if (query is object && query.Select is object && !((query.Callback) is null))
			{
				query.Callback(chats);
			}

			if (query is object && query.Expand is object && !((query.Expand.Callback) is null))
			{
				query.Expand.Callback(chats);
			}

			return chats;
		}

		/// <summary>
		/// Get list of chat messages.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="chatId">Chat id</param>
		/// <param name="query">Query</param>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Teams.ChatMessage>> GetChatMessages(Independentsoft.Graph.Users.UserId sender, string chatId, Independentsoft.Graph.QueryOptions.Query query)
		{
			// Only chatId is checked here; sender goes unchecked to GetChatMessagesUri.
			if (chatId is null)
			{
				throw new System.ArgumentNullException("chatId");
			}

			string uri = GetChatMessagesUri(sender, chatId);

			if (query is object)
			{
				// Unlike GetChatsInternal, the query text is appended through an explicit ToString
				// call.
				uri += query.ToString();
			}

			System.Collections.Generic.IList<Independentsoft.Graph.Teams.ChatMessage> messages = new System.Collections.Generic.List<Independentsoft.Graph.Teams.ChatMessage>();

			System.Net.Http.HttpRequestMessage httpRequestMessage = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, uri);
			System.Net.Http.HttpResponseMessage httpResponseMessage = null;

			try
			{
				try
				{
					// This path neither checks connectionInfo nor connects, and it sends through
					// SendRequest rather than calling httpClient directly.
					httpResponseMessage = await SendRequest(httpRequestMessage).ConfigureAwait(continueOnCapturedContext: false);

					if (httpResponseMessage.IsSuccessStatusCode)
					{
						System.IO.Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false);

						using (stream)
						{
							Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

							if (jsonObject is object)
							{
								foreach (Independentsoft.Json.Parser.JsonObject i in jsonObject.GetArrayValues("value"))
								{
									Independentsoft.Graph.Teams.ChatMessage message = new Independentsoft.Graph.Teams.ChatMessage(i);
									messages.Add(message);
								}
							}
						}
					}
					else
					{
						// HandleError gets a third argument, null, which the chats path does not
						// pass.
						await HandleError(httpResponseMessage, uri, null).ConfigureAwait(continueOnCapturedContext: false);
					}
				}
				finally
				{
					if (httpResponseMessage is object)
					{
						httpResponseMessage.Dispose();
					}
				}
			}
			finally
			{
				if (httpRequestMessage is object)
				{
					httpRequestMessage.Dispose();
				}
			}

			// No Select or Expand callbacks are run here, even when the query defines them.
			return messages;
		}
	}
}
