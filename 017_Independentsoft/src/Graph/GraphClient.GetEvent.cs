using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Http;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
#if REPEAT  // repeats of the GetEvents copies in GraphClient.GetEventsWithQuery.cs and GraphClient.GetGroup.cs and of GetEventsInternal in GraphClient.Aliases.cs, which are built
		public async Task<IList<Event>> GetEvents(CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId)
		{
			return await GetEvents(calendarId, calendarGroupId, userId, null);
		}

		public async Task<IList<Event>> GetEvents(Query query)
		{
			return await GetEventsInternal(null, null, null, query);
		}

		public async Task<IList<Event>> GetEvents(UserId userId, Query query)
		{
			return await GetEvents(null, null, userId, query);
		}

		public async Task<IList<Event>> GetEvents(string calendarId, Query query)
		{
			return await GetEvents(calendarId, null, null, query);
		}

		public async Task<IList<Event>> GetEvents(CalendarId calendarId, Query query)
		{
			return await GetEvents(calendarId, null, null, query);
		}

		public async Task<IList<Event>> GetEvents(string calendarId, string calendarGroupId, Query query)
		{
			return await GetEvents(calendarId, calendarGroupId, null, query);
		}

		public async Task<IList<Event>> GetEvents(CalendarId calendarId, CalendarGroupId calendarGroupId, Query query)
		{
			return await GetEvents(calendarId, calendarGroupId, null, query);
		}

		public async Task<IList<Event>> GetEvents(string calendarId, UserId userId, Query query)
		{
			// A null string stays null, so that branch of the path choice is skipped rather than
			// built from an empty id.
			return await GetEventsInternal(calendarId != null ? new CalendarId(calendarId) : null, null, userId, query);
		}

		public async Task<IList<Event>> GetEvents(CalendarId calendarId, UserId userId, Query query)
		{
			return await GetEvents(calendarId, null, userId, query);
		}

		public async Task<IList<Event>> GetEvents(string calendarId, string calendarGroupId, string userId, Query query)
		{
			return await GetEventsInternal(calendarId != null ? new CalendarId(calendarId) : null, calendarGroupId != null ? new CalendarGroupId(calendarGroupId) : null, userId != null ? new UserId(userId) : null, query);
		}

		public async Task<IList<Event>> GetEvents(CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
		{
			return await GetEventsInternal(calendarId, calendarGroupId, userId, query);
		}

		private async Task<IList<Event>> GetEventsInternal(CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
		{
			// Checked before any URI is built, so a client without a token fails without sending a
			// request.
			if (accessToken == null)
			{
				throw new GraphException("Unauthorized. Access token is required.");
			}

			Uri uri;

			// Precedence is calendar, then user, then the signed-in user; a calendar group id
			// without a calendar id names no calendar and is rejected;
			// once a calendar id is given, the group and user ids are ignored. No separator is
			// added before "events" here, unlike the user branch.
			if (calendarId != null)
			{
				uri = new Uri(BaseUrl + calendarId.GetPath() + "events");
			}
			else if (calendarGroupId != null)
			{
				throw new GraphException("Invalid value for null calendar identifier with calendar group identifier.");
			}
			else if (userId != null)
			{
				uri = new Uri(BaseUrl + userId.GetPath() + "/calendar/events");
			}
			else
			{
				// With no identifier at all, the signed-in user's default calendar is read.
				uri = new Uri(BaseUrl + "me/calendar/events");
			}

			if (query != null)
			{
				// The query text is appended as is to the absolute URI, so it has to carry its own
				// leading separator.
				uri = new Uri(uri.AbsoluteUri + query);
			}

			HttpRequest httpRequest = new HttpRequest();
			httpRequest.ContentType = "application/json";
			httpRequest.Method = HttpMethod.Get;

			IDictionary<string, string> properties;
			// The authorization value is the token type and value joined by one space, e.g.
			// "Bearer" and "abc" give "Bearer abc".
			string content = await httpRequest.GetResponseAsync(uri.AbsoluteUri, accessToken.Type + " " + accessToken.Value, proxyUri, out properties);
			// An empty or whitespace-only body gives an empty list instead of going to the parser.
			if (string.IsNullOrWhiteSpace(content))
			{
				return new List<Event>();
			}

			return Event.ParseList(content);
		}

#endif
		public async Task<Event> GetEvent(string eventId)
		{
			return await GetEventInternal(eventId, null);
		}

		public async Task<Event> GetEvent(string eventId, string userId)
		{
			return await GetEventInternal(eventId, userId != null ? new UserId(userId) : null);
		}

		public async Task<Event> GetEvent(string eventId, UserId userId)
		{
			return await GetEventInternal(eventId, userId);
		}

		/// <summary>
		/// Single events are always looked up under the default calendar path, for the given user
		/// or the signed-in user.
		/// </summary>
		private async Task<Event> GetEventInternal(string eventId, UserId userId)
		{
			if (accessToken == null)
			{
				throw new GraphException("Unauthorized. Access token is required.");
			}

			// Null, empty and whitespace-only ids are rejected before any request.
			if (string.IsNullOrWhiteSpace(eventId))
			{
				throw new GraphException("Invalid value for null or empty event identifier.");
			}

			// The id is encoded before it becomes part of the request path.
			eventId = GraphUtil.UrlPathEncode(eventId);

			Uri uri;

			if (userId != null)
			{
				uri = new Uri(BaseUrl + userId.GetPath() + "/calendar/events/" + eventId);
			}
			else
			{
				uri = new Uri(BaseUrl + "me/calendar/events/" + eventId);
			}

			HttpRequest httpRequest = new HttpRequest();
			httpRequest.ContentType = "application/json";
			httpRequest.Method = HttpMethod.Get;

			IDictionary<string, string> properties;
			string content = await httpRequest.GetResponseAsync(uri.AbsoluteUri, accessToken.Type + " " + accessToken.Value, proxyUri, out properties);
			// An empty body yields a new Event, never null.
			if (string.IsNullOrWhiteSpace(content))
			{
				return new Event();
			}

			return Event.Parse(content);
		}

		public async Task<Event> GetEvent(EventMessageId eventMessageId)
		{
			return await GetEventInternal(eventMessageId, null);
		}

		public async Task<Event> GetEvent(EventMessageId eventMessageId, string userId)
		{
			return await GetEventInternal(eventMessageId, userId != null ? new UserId(userId) : null);
		}

		public async Task<Event> GetEvent(EventMessageId eventMessageId, UserId userId)
		{
			return await GetEventInternal(eventMessageId, userId);
		}

		private async Task<Event> GetEventInternal(EventMessageId eventMessageId, UserId userId)
		{
			if (accessToken == null)
			{
				throw new GraphException("Unauthorized. Access token is required.");
			}

			// Unlike the string overload, a null id here raises ArgumentNullException, not
			// GraphException.
			if (eventMessageId == null)
			{
				throw new ArgumentNullException(nameof(eventMessageId));
			}

			Uri uri;

			if (userId != null)
			{
				uri = new Uri(BaseUrl + userId.GetPath() + "/calendar/events/" + GraphUtil.UrlPathEncode(eventMessageId));
			}
			else
			{
				uri = new Uri(BaseUrl + "me/calendar/events/" + GraphUtil.UrlPathEncode(eventMessageId));
			}

			HttpRequest httpRequest = new HttpRequest();
			httpRequest.ContentType = "application/json";
			httpRequest.Method = HttpMethod.Get;

			IDictionary<string, string> properties;
			string content = await httpRequest.GetResponseAsync(uri.AbsoluteUri, accessToken.Type + " " + accessToken.Value, proxyUri, out properties);
			if (string.IsNullOrWhiteSpace(content))
			{
				return new Event();
			}

			return Event.Parse(content);
		}

#if OTHER_FORM  // these call a GetCalendarView(start, end, Query, string, CalendarId) that no file holds (the built overloads are in GraphClient.GetCalendarView.cs)
		/// <summary>
		/// These overloads pass the query before the calendar id, and put a CalendarId last, in a
		/// different order from GetEvents.
		/// </summary>
		public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end)
		{
			return await GetCalendarView(start, end, null, null, null);
		}

		public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, Query query)
		{
			return await GetCalendarView(start, end, query, null, null);
		}

		public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, string calendarId)
		{
			return await GetCalendarView(start, end, null, calendarId, null);
		}

		public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, Query query)
		{
			return await GetCalendarView(start, end, query, calendarId, null);
		}

		public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, CalendarId calendarId)
		{
			return await GetCalendarView(start, end, null, null, calendarId);
		}
#endif
	}
}
