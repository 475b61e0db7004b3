namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async System.Threading.Tasks.Task<Independentsoft.Graph.Mails.Message> CreateReplyToAllMessage(string messageId, Independentsoft.Graph.Mails.Message message, Independentsoft.Graph.Users.UserId userId)
		{
			return await CreateReplyToAllMessage(messageId, null, message, userId).ConfigureAwait(false);
		}

#if REPEAT  // repeat of the copy in GraphClient.CreateReplyToAllMessage.cs, which is built, and the helper only it calls
		public async System.Threading.Tasks.Task<Independentsoft.Graph.Mails.Message> CreateReplyToAllMessage(string messageId, string comment, Independentsoft.Graph.Mails.Message message, Independentsoft.Graph.Users.UserId userId)
		{
			return await CreateReplyToAllMessageCore(messageId, comment, message, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Both public reply-to-all overloads funnel here; a null comment and a null message are
		/// each treated as absent.
		/// </summary>
		private async System.Threading.Tasks.Task<Independentsoft.Graph.Mails.Message> CreateReplyToAllMessageCore(string messageId, string comment, Independentsoft.Graph.Mails.Message message, Independentsoft.Graph.Users.UserId userId)
		{
			// Only a null messageId is rejected here; an empty string is passed into the URL
			// unchanged.
			if (messageId == null)
			{
				throw new System.ArgumentNullException(StringResources.Get(62971));
			}

			string requestUrl = GetUserPath(userId) + StringResources.Get(10998) + messageId + StringResources.Get(62698);
			string requestBody = StringResources.Get(706);

			// The message and comment properties are each written only when non-null, so a call
			// with neither sends a body with no properties.
			if (message != null)
			{
				requestBody += JsonUtil.WriteMessageProperty(StringResources.Get(14270), message);
			}

			if (comment != null)
			{
				requestBody += JsonUtil.WriteStringProperty(StringResources.Get(5833), comment);
			}

			// A property writer may leave a trailing comma; removing it before the closing text
			// keeps the body valid when either or both optional properties were written, and
			// leaves it unchanged when neither was.
			requestBody = requestBody.TrimEnd(new char[] { ',' });
			requestBody += StringResources.Get(708);

			Independentsoft.Graph.Mails.Message result = null;

			using (System.Net.Http.HttpRequestMessage request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, requestUrl))
			{
				request.Content = new System.Net.Http.StringContent(requestBody, RequestEncoding, StringResources.Get(62243));

				using (System.Net.Http.HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The cast assumes the response body is a JSON object; any other JSON
							// value would fail the cast.
							Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

							// A successful response whose parsed body is null also yields a null
							// result rather than an exception.
							if (jsonObject != null)
							{
								result = new Independentsoft.Graph.Mails.Message(jsonObject);
							}
						}
					}
					else
					{
						// The error path is expected to throw; if it returns instead, the method
						// returns null.
						await ThrowResponseErrorAsync(response, requestUrl, requestBody).ConfigureAwait(false);
					}
				}
			}

			return result;
		}
#endif

		public async System.Threading.Tasks.Task<Independentsoft.Graph.Mails.Message> CreateReplyToMessage(string messageId)
		{
			// Overloads without a userId pass a new UserId, so GetUserPath builds the path from a
			// default-constructed value.
			return await CreateReplyToMessage(messageId, null, null, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<Independentsoft.Graph.Mails.Message> CreateReplyToMessage(string messageId, string comment)
		{
			return await CreateReplyToMessage(messageId, comment, null, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<Independentsoft.Graph.Mails.Message> CreateReplyToMessage(string messageId, Independentsoft.Graph.Mails.Message message)
		{
			return await CreateReplyToMessage(messageId, null, message).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<Independentsoft.Graph.Mails.Message> CreateReplyToMessage(string messageId, string comment, Independentsoft.Graph.Mails.Message message)
		{
			return await CreateReplyToMessage(messageId, comment, message, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<Independentsoft.Graph.Mails.Message> CreateReplyToMessage(string messageId, Independentsoft.Graph.Users.UserId userId)
		{
			return await CreateReplyToMessage(messageId, null, null, userId).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<Independentsoft.Graph.Mails.Message> CreateReplyToMessage(string messageId, string comment, Independentsoft.Graph.Users.UserId userId)
		{
			return await CreateReplyToMessage(messageId, comment, null, userId).ConfigureAwait(false);
		}
	}
}
