/*
 * Provides GetEvents overloads for reading calendar events; each converts its arguments and
 * forwards them until the call reaches the four-argument overload taking a calendar id, calendar
 * group id, user id and query. String arguments are wrapped in CalendarId, CalendarGroupId or
 * UserId objects. An omitted calendar, group or query becomes null, and an omitted user becomes a
 * default-constructed UserId.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using ContactFolder = Independentsoft.Graph.Contacts.ContactFolder;
using Task = System.Threading.Tasks.Task;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<Calendars.Event>> GetEvents(Users.UserId userId)
		{
			// The nulls bind to the typed three-argument overload because userId is a UserId, and
			// that overload adds a null query.
			return await GetEvents(null, null, userId).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(string calendarId)
		{
			return await GetEvents(new Calendars.CalendarId(calendarId)).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(Calendars.CalendarId calendarId)
		{
			// Passes through the typed three-argument overload, which then adds a null query.
			return await GetEvents(calendarId, null, new Users.UserId()).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(string calendarId, string calendarGroupId)
		{
			return await GetEvents(new Calendars.CalendarId(calendarId), new Calendars.CalendarGroupId(calendarGroupId)).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId)
		{
			return await GetEvents(calendarId, calendarGroupId, new Users.UserId()).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(string calendarId, string calendarGroupId, string userId)
		{
			return await GetEvents(new Calendars.CalendarId(calendarId), new Calendars.CalendarGroupId(calendarGroupId), new Users.UserId(userId)).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(string calendarId, Users.UserId userId)
		{
			return await GetEvents(new Calendars.CalendarId(calendarId), userId).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(Calendars.CalendarId calendarId, Users.UserId userId)
		{
			// Calls the four-argument form directly, with a null group and a null query.
			return await GetEvents(calendarId, null, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId, Users.UserId userId)
		{
			return await GetEvents(calendarId, calendarGroupId, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(QueryOptions.Query query)
		{
			// GetEvents(query) goes to the user overload below, then to the four-argument form
			// with a null calendar and a null group.
			return await GetEvents(new Users.UserId(), query).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(Users.UserId userId, QueryOptions.Query query)
		{
			return await GetEvents(null, null, userId, query).ConfigureAwait(false);
		}
	}
}
