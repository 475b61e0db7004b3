/*
 * Fetches room and site lists with HTTP GET requests, parses each JSON response and wraps every
 * element of its "value" array in a Room or Site object. The public GetRooms overloads all lead to
 * one private sender, passing null for a user id or query options the caller left out. Sites are
 * requested with a fixed search query and no options. On a non-success status the response goes to
 * GetAndThrowGraphException instead of being parsed.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Sites;

namespace Independentsoft.Graph
{
    public partial class GraphClient
	{
		/// <summary>
		/// Passes a null user id, so the base URI is whatever GetRequestUri builds for null.
		/// </summary>
		public async Task<IList<Room>> GetRooms(QueryOptions.Query queryOptions)
		{
			return await GetRooms((String)null, queryOptions).ConfigureAwait(false);
		}

		public async Task<IList<Room>> GetRooms(String userId)
		{
			return await GetRooms(userId, (QueryOptions.Query)null).ConfigureAwait(false);
		}

		public async Task<IList<Room>> GetRooms(String userId, QueryOptions.Query queryOptions)
		{
			return await SendGetRequestAndGetRooms(userId, queryOptions).ConfigureAwait(false);
		}

		private async Task<IList<Room>> SendGetRequestAndGetRooms(String userId, QueryOptions.Query queryOptions)
		{
			String requestUri = GetRequestUri(userId);

			if (queryOptions != null)
			{
				// The options' string form is appended as-is, with no separator added here.
				requestUri += queryOptions.ToString();
			}

			IList<Room> elements = new List<Room>();

			using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);
			using HttpResponseMessage responseMessage = await SendRequestAsync(requestMessage).ConfigureAwait(false);

			if (responseMessage.IsSuccessStatusCode)
			{
				using Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
				// The parse result is cast directly, so a top-level value that is not a JsonObject
				// throws InvalidCastException before the null check is reached.
				JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

				if (jsonObject != null)
				{
					// Items are converted one at a time in response order, and each one must
					// itself be a JSON object.
					foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
					{
						Room room = new Room((JsonObject)jsonValue);
						elements.Add(room);
					}
				}
			}
			else
			{
				await GetAndThrowGraphException(responseMessage, requestUri, null).ConfigureAwait(false);
			}

			// Still empty when the body parses to null.
			return elements;
		}

		public async Task<IList<ScheduleInformation>> GetSchedule(IList<String> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime)
		{
			return await GetSchedule(schedules, startTime, endTime, 30).ConfigureAwait(false);
		}

		public async Task<IList<Site>> GetSites()
		{
			return await SendGetRequestAndGetSites();
		}

		private async Task<IList<Site>> SendGetRequestAndGetSites()
		{
			// search=* matches any site instead of one named site.
			String requestUri = GetSitesRequestUri() + "?search=*";
			IList<Site> elements = new List<Site>();

			using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);
			using HttpResponseMessage responseMessage = await SendRequestAsync(requestMessage).ConfigureAwait(false);

			if (responseMessage.IsSuccessStatusCode)
			{
				using Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
				JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

				if (jsonObject != null)
				{
					foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
					{
						Site site = new Site((JsonObject)jsonValue);
						elements.Add(site);
					}
				}
			}
			else
			{
				await GetAndThrowGraphException(responseMessage, requestUri, null).ConfigureAwait(false);
			}

			return elements;
		}
    }
}
