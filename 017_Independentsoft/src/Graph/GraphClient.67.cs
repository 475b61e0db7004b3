/*
 * Reads a user's calendar events in a time window and a user's Outlook master categories from the
 * service with HTTP GET requests. Each set of overloads funnels into one worker method that builds
 * the URL, sends it through SendAsync, and turns each element of the response's JSON "value" array
 * into an Event or OutlookCategory. A failed status goes to CheckForException instead, and the
 * worker returns whatever list it has built, possibly empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Migrations;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<Event>> GetEvents(string userPrincipalName, DateTime startDateTime, DateTime endDateTime, GroupId groupId, Query query)
		{
			// Wraps the GroupId in a ResourceId and moves it to the front to match the worker's
			// parameter order.
			return await GetEvents(new ResourceId(groupId), userPrincipalName, startDateTime, endDateTime, query).ConfigureAwait(false);
		}
		
		public async Task<IList<Event>> GetEvents(ResourceId resourceId, string userPrincipalName, DateTime startDateTime, DateTime endDateTime, Query query)
		{
			if (userPrincipalName == null)
			{
				throw new ArgumentNullException("userPrincipalName");
			}

			// Both bounds are converted to UTC and written to the second with a literal Z, so
			// fractional seconds are dropped and the local offset does not reach the server.
			string url = EndPointUrl(resourceId) + "/users/" + userPrincipalName + "/calendarView?startDateTime=" + startDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "&endDateTime=" + endDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
			if (query != null)
			{
				// The query text is appended, with a leading '?' changed to '&', after the
				// startDateTime and endDateTime parameters already in the URL.
				string queryText = query.ToString();
				url += queryText.StartsWith("?", StringComparison.Ordinal) ? "&" + queryText.Substring(1) : queryText;
			}

			IList<Event> events = new List<Event>();

			using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url);
			using HttpResponseMessage response = await SendAsync(requestMessage).ConfigureAwait(false);

			if (response.IsSuccessStatusCode)
			{
				using Stream content = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
				// The cast assumes the top-level JSON is an object; any other kind of value makes
				// the cast throw.
				JsonObject? jsonObject = (JsonObject?)new JsonParser(new StreamReader(content)).Parse();

				if (jsonObject != null)
				{
					foreach (var jsonValue in jsonObject.GetArrayValues("value"))
					{
						// Each array element is cast to JsonObject, so a non-object element throws
						// rather than being skipped.
						Event item = new Event((JsonObject)jsonValue);
						events.Add(item);
					}
				}
			}
			else
			{
				await CheckForException(response, url, null).ConfigureAwait(false);
			}

			// The list is empty when the body parses to null, or when the status is not a success
			// and CheckForException returns without throwing.
			return events;
		}

		public async Task<IList<OutlookCategory>> GetOutlookCategories()
		{
			return await GetOutlookCategories(new UserId()).ConfigureAwait(false);
		}

		public async Task<IList<OutlookCategory>> GetOutlookCategories(Query query)
		{
			return await GetOutlookCategories(new UserId(), query).ConfigureAwait(false);
		}

		public async Task<IList<OutlookCategory>> GetOutlookCategories(string userId)
		{
			// A null query here means no query text is appended in the worker.
			return await GetOutlookCategories(new UserId(userId), null).ConfigureAwait(false);
		}

		public async Task<IList<OutlookCategory>> GetOutlookCategories(UserId userId)
		{
			return await GetOutlookCategories(userId, null).ConfigureAwait(false);
		}

		public async Task<IList<OutlookCategory>> GetOutlookCategories(string userId, Query query)
		{
			return await GetOutlookCategories(new UserId(userId), query).ConfigureAwait(false);
		}

		public async Task<IList<OutlookCategory>> GetOutlookCategories(UserId userId, Query query)
		{
			// The base URL comes from the client's own userId field, while the userId argument's
			// string form is appended directly after it.
			string url = EndPointUrl(this.userId) + userId.ToString() + "/outlook/masterCategories";
			
			if (query != null)
			{
				// Unlike GetEvents, the query text is appended unchanged, so any separator must
				// already be in it.
				url += query.ToString();
			}

			IList<OutlookCategory> outlookCategories = new List<OutlookCategory>();

			using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url);
			using HttpResponseMessage response = await SendAsync(requestMessage).ConfigureAwait(false);

			if (response.IsSuccessStatusCode)
			{
				using Stream content = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
				JsonObject? jsonObject = (JsonObject?)new JsonParser(new StreamReader(content)).Parse();

				if (jsonObject != null)
				{
					foreach (var jsonValue in jsonObject.GetArrayValues("value"))
					{
						OutlookCategory outlookCategory = new OutlookCategory((JsonObject)jsonValue);
						outlookCategories.Add(outlookCategory);
					}
				}
			}
			else
			{
				await CheckForException(response, url).ConfigureAwait(false);
			}

			return outlookCategories;
		}
	}
}
