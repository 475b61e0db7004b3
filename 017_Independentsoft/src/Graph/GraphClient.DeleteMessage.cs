/*
 * Deletes three kinds of mailbox items (messages, message rules and Outlook categories) by sending
 * an HTTP DELETE to a URI built from a user-based base path plus the item id. Each item has three
 * public overloads: one with no user, one with an email address and one with a UserId, all
 * funnelling into a single method that does the work. Messages and rules go through
 * SendRequestAsync and HandleErrorResponse. Categories go through the client field and
 * DefaultClient.DefaultErrorHandler.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Users;


namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Passes a default-constructed UserId, so the base path is whatever GetMessagesUri builds
		/// for that value.
		/// </summary>
		public async Task DeleteMessage(string messageId)
		{
			await DeleteMessage(messageId, new UserId()).ConfigureAwait(false);
		}

		public async Task DeleteMessage(string messageId, string userEmailAddress)
		{
			await DeleteMessage(messageId, new UserId(userEmailAddress)).ConfigureAwait(false);
		}

		public async Task DeleteMessage(string messageId, UserId onBehalfOf)
		{
			await DeleteMessageCore(messageId, onBehalfOf).ConfigureAwait(false);
		}

		private async Task DeleteMessageCore(string messageId, UserId onBehalfOf)
		{
			// Because this check sits inside an async method, the ArgumentNullException is
			// reported through the returned Task, not thrown at the call site.
			if (messageId == null)
			{
				throw new ArgumentNullException(nameof(messageId));
			}

			// For messageId "abc" the URI is the GetMessagesUri result followed by "/abc"; the id
			// is appended as given.
			string resourceUri = GetMessagesUri(onBehalfOf) + "/" + messageId;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, resourceUri))
			{
				using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
				{
					// A successful response body is never read; only non-success responses are
					// handed on, with null as the third argument.
					if (!response.IsSuccessStatusCode)
					{
						await HandleErrorResponse(response, resourceUri, null).ConfigureAwait(false);
					}
				}
			}
		}

		public async Task DeleteMessageRule(string ruleId)
		{
			await DeleteMessageRule(ruleId, new UserId()).ConfigureAwait(false);
		}

		public async Task DeleteMessageRule(string ruleId, string userEmailAddress)
		{
			await DeleteMessageRule(ruleId, new UserId(userEmailAddress)).ConfigureAwait(false);
		}

		public async Task DeleteMessageRule(string ruleId, UserId onBehalfOf)
		{
			await DeleteMessageRuleCore(ruleId, onBehalfOf).ConfigureAwait(false);
		}

		private async Task DeleteMessageRuleCore(string ruleId, UserId onBehalfOf)
		{
			if (ruleId == null)
			{
				throw new ArgumentNullException(nameof(ruleId));
			}

			// The same pattern as for messages, but based on GetMessageRulesUri.
			string resourceUri = GetMessageRulesUri(onBehalfOf) + "/" + ruleId;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, resourceUri))
			{
				using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await HandleErrorResponse(response, resourceUri, null).ConfigureAwait(false);
					}
				}
			}
		}

		public async Task DeleteOutlookCategory(string categoryId)
		{
			await DeleteOutlookCategory(categoryId, new UserId()).ConfigureAwait(false);
		}

		public async Task DeleteOutlookCategory(string categoryId, string userEmailAddress)
		{
			await DeleteOutlookCategory(categoryId, new UserId(userEmailAddress)).ConfigureAwait(false);
		}

		public async Task DeleteOutlookCategory(string categoryId, UserId onBehalfOf)
		{
			if (categoryId == null)
			{
				throw new ArgumentNullException(nameof(categoryId));
			}

			// For categoryId "c1" this yields the user resource URI followed by
			// "/outlook/masterCategories/c1".
			string resourceUri = GetUserResourceUri(onBehalfOf) + "/outlook/masterCategories/" + categoryId;

			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, resourceUri);

			// This sends through the client field rather than SendRequestAsync, so any behaviour
			// that method adds is not applied here.
			using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
			{
				if (!response.IsSuccessStatusCode)
				{
					await DefaultClient.DefaultErrorHandler(response, resourceUri).ConfigureAwait(false);
				}
			}
		}
	}
}
