/*
 * Reads chat messages across a user's chats and attachments of a user's mail message over HTTP.
 * Both private async methods build a URL from getUserPath, a fixed path segment and an optional
 * query string, then send a GET through sendAsync. On a non-success status they pass the response
 * to checkForErrorAsync and then return an empty list or null. Otherwise they parse the body with
 * JsonParser and wrap JSON objects in ChatMessage or Attachment.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Json.Parser;
namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public Task<IList<Independentsoft.Graph.Teams.ChatMessage>> ListChatMessagesAsync(Independentsoft.Graph.Users.UserId userId)
		{
			// Passing a null query adds nothing after "/chats/getAllMessages".
			return listChatMessagesAsync(userId, null);
		}

		public Task<IList<Independentsoft.Graph.Teams.ChatMessage>> ListChatMessagesAsync(Independentsoft.Graph.Users.UserId userId, Independentsoft.Graph.QueryOptions.Query query)
		{
			return listChatMessagesAsync(userId, query);
		}
		
		/// <summary>
		/// The result list gets one ChatMessage for each element of the response's "value" array,
		/// in array order.
		/// </summary>
		private async Task<IList<Independentsoft.Graph.Teams.ChatMessage>> listChatMessagesAsync(Independentsoft.Graph.Users.UserId userId, Independentsoft.Graph.QueryOptions.Query query)
		{
			string url = getUserPath(userId);
			url += "/chats/getAllMessages";
			
			if (query != null)
			{
				// The query's string form is appended verbatim, and no separator is inserted here.
				url += query.ToString();
			}
			
			// The list is created before the request, so the error path and a null parse both
			// return an empty list rather than null.
			IList<Independentsoft.Graph.Teams.ChatMessage> resource = new List<Independentsoft.Graph.Teams.ChatMessage>();
            
			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using HttpResponseMessage httpResponseMessage = await sendAsync(httpRequestMessage).ConfigureAwait(continueOnCapturedContext: false);
				if (!httpResponseMessage.IsSuccessStatusCode)
				{
					await checkForErrorAsync(httpResponseMessage, url, null).ConfigureAwait(continueOnCapturedContext: false);
					// If checkForErrorAsync returns instead of throwing, callers get an empty
					// list, the same as a user with no messages.
					return resource;
				}

				using Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false);
				using StreamReader reader = new StreamReader(stream);
				JsonValue jsonValue = new JsonParser(reader).Parse();
				if (jsonValue != null)
				{
					// An explicit cast, so a top-level JSON value that is not an object throws
					// InvalidCastException.
					JsonObject jsonObject = (JsonObject)jsonValue;

					using IEnumerator<JsonValue> enumerator = jsonObject.GetArrayValues("value").GetEnumerator();
					// Only this response's "value" array is read, and no further request is made.
					while (enumerator.MoveNext())
					{
						Independentsoft.Graph.Teams.ChatMessage value = new Independentsoft.Graph.Teams.ChatMessage((JsonObject)enumerator.Current);
						resource.Add(value);
					}
				}
			}

			return resource;
		}

		public Task<Attachment> GetAttachment(string messageId, OutlookResourceId resourceId)
		{
			// This and the next two overloads fill the missing attachment id or query with null
			// and forward to the four-argument form.
			return GetAttachment(messageId, resourceId, null, null);
		}
		
		public Task<Attachment> GetAttachment(string messageId, OutlookResourceId resourceId, ResourceId attachmentId)
		{
			return GetAttachment(messageId, resourceId, attachmentId, null);
		}
		
		public Task<Attachment> GetAttachment(string messageId, OutlookResourceId resourceId, Independentsoft.Graph.QueryOptions.Query query)
		{
			return GetAttachment(messageId, resourceId, null, query);
		}

		public Task<Attachment> GetAttachment(string messageId, OutlookResourceId resourceId, ResourceId attachmentId, Independentsoft.Graph.QueryOptions.Query query)
		{
			return getAttachmentAsync(messageId, resourceId, attachmentId, query);
		}
		
		private async Task<Attachment> getAttachmentAsync(string messageId, OutlookResourceId resourceId, ResourceId attachmentId, Independentsoft.Graph.QueryOptions.Query query)
		{
			string url = getUserPath(resourceId);
			url += "/messages/" + messageId;

			// Without an attachment id the URL names the whole collection, and the first
			// attachment in its "value" array is returned.
			if (attachmentId != null)
			{
				url += "/attachments/" + attachmentId;
			}
			else
			{
				url += "/attachments";
			}

			if (query != null)
			{
				url += query.ToString();
			}
			
			
			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using HttpResponseMessage httpResponseMessage = await sendAsync(httpRequestMessage).ConfigureAwait(continueOnCapturedContext: false);
				if (!httpResponseMessage.IsSuccessStatusCode)
				{
					await checkForErrorAsync(httpResponseMessage, url, null).ConfigureAwait(continueOnCapturedContext: false);
					// A failed request yields null, not an exception, unless checkForErrorAsync
					// throws.
					return null;
				}

				using Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false);
				using StreamReader reader = new StreamReader(stream);
				JsonValue jsonValue = new JsonParser(reader).Parse();
				if (jsonValue != null)
				{
					JsonObject jsonObject = (JsonObject)jsonValue;

					if (attachmentId == null)
					{
						using IEnumerator<JsonValue> enumerator = jsonObject.GetArrayValues("value").GetEnumerator();
						// For example, a "value" array of three attachments returns the first one,
						// and an empty array returns null.
						return enumerator.MoveNext() ? new Attachment((JsonObject)enumerator.Current) : null;
					}

					// With an id, the whole body is the attachment object itself.
					return new Attachment(jsonObject);
				}
			}

			// This is reached only when the body parses to null.
			return null;
		}
	}
}
