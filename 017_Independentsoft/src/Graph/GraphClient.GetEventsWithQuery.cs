/*
 * These GetEvents overloads each fetch a calendar's events with a query. Every overload ends up
 * calling GetEventsInternal. String arguments are wrapped in CalendarId, CalendarGroupId or UserId
 * objects first. When no calendar group is given, null is passed for it. When no user is given, a
 * default-constructed UserId is passed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Event>> GetEvents(string calendarId, string calendarGroupId, string emailAddress, QueryOptions.Query query)
        {
            // The email address string becomes the UserId value, and all three ids are wrapped
            // before moving to the typed overload.
            return await GetEvents(new Calendars.CalendarId(calendarId), new Calendars.CalendarGroupId(calendarGroupId), new Users.UserId(emailAddress), query).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetEvents(CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, QueryOptions.Query query)
        {
            // This is the only overload that passes the arguments to GetEventsInternal.
            return await GetEventsInternal(calendarId, calendarGroupId, userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetEvents(CalendarId calendarId, UserId userId, QueryOptions.Query query)
        {
            // The cast gives the null group an explicit CalendarGroupId type for overload
            // resolution.
            return await GetEvents(calendarId, (CalendarGroupId)null, userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetEvents(string calendarId, UserId userId, QueryOptions.Query query)
        {
            return await GetEvents(new Calendars.CalendarId(calendarId), userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetEvents(Calendars.CalendarId calendarId, QueryOptions.Query query)
        {
            // Omitting the user passes new UserId() rather than null.
            return await GetEvents(calendarId, (CalendarGroupId)null, new UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetEvents(string calendarId, QueryOptions.Query query)
        {
            return await GetEvents(new Calendars.CalendarId(calendarId), query).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetEvents(CalendarId calendarId, CalendarGroupId calendarGroupId, QueryOptions.Query query)
        {
            // The group is kept and only the user falls back to the default UserId.
            return await GetEvents(calendarId, calendarGroupId, new UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetEvents(string calendarId, string calendarGroupId, QueryOptions.Query query)
        {
            return await GetEvents(new Calendars.CalendarId(calendarId), new Calendars.CalendarGroupId(calendarGroupId), query).ConfigureAwait(false);
        }
    }
}
