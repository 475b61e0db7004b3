/*
 * Two Graph calls live here, each sending one HTTP request built from a URL helper and passing
 * failed responses to ThrowExceptionAsync. FindRooms issues a GET, parses the JSON reply and turns
 * each object in its Keyword.Value array into an EmailAddress. The ForwardEvent overloads fill in
 * a default UserId or null comment and funnel into the last overload, which validates input,
 * assembles a JSON body by hand and POSTs it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<EmailAddress>> FindRooms(string pageToken, string userId)
		{
			return await FindRooms(pageToken, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<IList<EmailAddress>> FindRooms(string pageToken, UserId userId)
		{
			// The page token is passed into the URL builder along with the user.
			string url = GetFindUrl(userId, pageToken);

			IList<EmailAddress> list = new List<EmailAddress>();

			using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// A reply whose top level is not a JSON object fails this cast; a null
							// parse result leaves the list empty.
							JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								foreach (JsonObject item in jsonObject.GetArrayValues(Keyword.Value))
								{
									EmailAddress emailAddress = new EmailAddress(item);
									list.Add(emailAddress);
								}
							}
						}
					}
					else
					{
						await ThrowExceptionAsync(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return list;
		}

		public async Task ForwardEvent(string eventId, IList<EmailAddress> addresses)
		{
			// The parameterless UserId is passed when no user is given.
			await ForwardEvent(eventId, addresses, new UserId()).ConfigureAwait(false);
		}

		public async Task ForwardEvent(string eventId, IList<EmailAddress> addresses, UserId userId)
		{
			await ForwardEvent(eventId, addresses, (string)null, userId).ConfigureAwait(false);
		}

		public async Task ForwardEvent(string eventId, IList<EmailAddress> addresses, string comment)
		{
			await ForwardEvent(eventId, addresses, comment, new UserId()).ConfigureAwait(false);
		}

		public async Task ForwardEvent(string eventId, IList<EmailAddress> addresses, string comment, string userId)
		{
			await ForwardEvent(eventId, addresses, comment, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task ForwardEvent(string eventId, IList<EmailAddress> addresses, string comment, UserId userId)
		{
			if (eventId == null)
			{
				throw new ArgumentNullException(nameof(eventId));
			}

			// An empty list is rejected with the same ArgumentNullException as a null one.
			if (addresses == null || addresses.Count == 0)
			{
				throw new ArgumentNullException(nameof(addresses));
			}

			string url = GetForwardUrl(userId, eventId);

			string content = "{";

			if (addresses.Count > 0)
			{
				// Each address is written using its string form, joined by commas.
				content += "\"ToRecipients\": [" + String.Join(",", addresses) + "],";
			}

			if (comment != null)
			{
				// Backslashes are doubled before quotes are escaped, so the backslashes added for
				// quotes are not doubled again.
				content += "\"Comment\": \"" + comment.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
			}

			// Without a comment the body would end in a comma, e.g. {"ToRecipients": [a], is
			// trimmed so the closing brace yields {"ToRecipients": [a]}.
			content = content.TrimEnd(',');

			content += "}";

			using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, url))
			{
				message.Content = new StringContent(content, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						// The request body is passed along with the failed response.
						await ThrowExceptionAsync(response, url, content).ConfigureAwait(false);
					}
				}
			}
		}
	}
}
