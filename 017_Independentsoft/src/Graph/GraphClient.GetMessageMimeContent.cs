/*
 * Fetches a single mail message from Microsoft Graph, either as raw MIME text or as a parsed
 * Message, and offers overloads for reading message rules. Each MIME overload turns its user
 * argument into a UserId, using a parameterless UserId when none is given, and passes it on to
 * DownloadMessageMimeContent. Both fetch paths build a URL, send a GET through SendAsync, and pass
 * failed responses to ProcessErrorResponse.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;

using Independentsoft.Json.Parser;

using Independentsoft.Graph.Users;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		public async Task<string> GetMessageMimeContent(string messageId)
		{
			return await GetMessageMimeContent(messageId, new UserId()).ConfigureAwait(false);
		}

		public async Task<string> GetMessageMimeContent(string messageId, string userEmailAddress)
		{
			return await GetMessageMimeContent(messageId, new UserId(userEmailAddress)).ConfigureAwait(false);
		}

		public async Task<string> GetMessageMimeContent(string messageId, UserId userId)
		{
			return await DownloadMessageMimeContent(messageId, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Appending "/$value" to the message URL asks Graph for the message's MIME stream rather
		/// than its JSON form, so the whole body is read as text. If ProcessErrorResponse returns
		/// instead of throwing, content stays null and null is returned.
		/// </summary>
		private async Task<string> DownloadMessageMimeContent(string messageId, UserId userId)
		{
			if(messageId == null)
			{
				throw new ArgumentNullException("messageId");
			}
			
            string url = GetMessagesUrl(userId) + "/" + messageId + "/$value";

			string content = null;

            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
					if(response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							using (StreamReader reader = new StreamReader(stream))
							{
								content = reader.ReadToEnd();
							}
						}
					}
					else
					{
						await ProcessErrorResponse(response, url, null).ConfigureAwait(false);
					}
                }
            }

			return content;
		}

		public async Task<Message> GetMessage(string messageId, UserId userId, Query query)
		{
			if(messageId == null)
			{
				throw new ArgumentNullException("messageId");
			}
			
            // The folder argument is null, so no folder is chosen here. When query options are
            // given, their string form is appended to the URL.
            string url = GetMailFolderMessagesUrl(userId, null) + "/" + messageId;

            if(query != null)
            {
                url += query.ToString();
            }
			
			Message message = null;

            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
					if(response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The body is cast to a JsonObject. A null parse result leaves message
							// null, and null is also returned after a failed response whose
							// handler returns without throwing.
							JsonObject responseValue = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (responseValue != null)
							{
								message = new Message(responseValue);
							}
						}
					}
					else
					{
						await ProcessErrorResponse(response, url, null).ConfigureAwait(false);
					}
                }
            }
			
            return message;
		}

		/// <summary>
		/// With no arguments, rules are read for the default UserId with no query options.
		/// </summary>
		public async Task<IList<MessageRule>> GetMessageRules()
		{
			return await GetMessageRules(new UserId(), null).ConfigureAwait(false);
		}
		
		/// <summary>
		/// The address is wrapped in a UserId before the call is passed on.
		/// </summary>
		public async Task<IList<MessageRule>> GetMessageRules(string userEmailAddress)
		{
			return await GetMessageRules(new UserId(userEmailAddress)).ConfigureAwait(false);
		}
		
		public async Task<IList<MessageRule>> GetMessageRules(Query query)
		{
			return await GetMessageRules(new UserId(), query).ConfigureAwait(false);
		}
    }
}
