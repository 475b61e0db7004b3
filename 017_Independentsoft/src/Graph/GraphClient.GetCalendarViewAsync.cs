using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;
using Newtonsoft.Json;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime)
        {
            // The casts on null pick the GetCalendarView overload at compile time. A bare null
            // could match more than one overload, so removing a cast can make the call ambiguous
            // or bind to a different routine. A default-constructed UserId stands in for "no user
            // given"; the shared routine receives a UserId object, never null.
            return await GetCalendarView(startDateTime, endDateTime, (CalendarId)null, (CalendarGroupId)null, new UserId(), null).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="query">A query object.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, Query query)
        {
            // ConfigureAwait(false) keeps the continuation off any captured synchronization
            // context. This stops callers that block on the returned task from deadlocking, so
            // every overload keeps it.
            return await GetCalendarView(startDateTime, endDateTime, (CalendarId)null, (CalendarGroupId)null, new UserId(), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="calendarId">Calendar id.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, string calendarId)
        {
            // The string overloads call a five-argument GetCalendarView with no calendar group
            // slot, not the six-argument routine the CalendarId overloads use. Moving this onto
            // the six-argument form with a null group could change which request gets built.
            // Wrapping the string does not check it, so a null or empty id reaches the shared
            // routine inside a CalendarId.
            return await GetCalendarView(startDateTime, endDateTime, new CalendarId(calendarId), (CalendarGroupId)null, new UserId(), null).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="calendarId">Calendar id.</param>
        /// <param name="query">A query object.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, string calendarId, Query query)
        {
            // A null query is passed through unchanged, as the overloads without a query do
            // explicitly. This overload and the one above differ only in that argument.
            return await GetCalendarView(startDateTime, endDateTime, new CalendarId(calendarId), (CalendarGroupId)null, new UserId(), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="calendarId">Calendar id.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId)
        {
            // Only the calendar is fixed here. The group is cast to null so this call binds to the
            // same six-argument routine as the other CalendarId overloads.
            return await GetCalendarView(startDateTime, endDateTime, calendarId, (CalendarGroupId)null, new UserId(), null).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="calendarId">Calendar id.</param>
        /// <param name="query">A query object.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, Query query)
        {
            return await GetCalendarView(startDateTime, endDateTime, calendarId, (CalendarGroupId)null, new UserId(), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="calendarId">Calendar id.</param>
        /// <param name="userId">User id.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, UserId userId)
        {
            // The caller's userId is passed through as given. A null here reaches the shared
            // routine as null, unlike the other overloads, which always supply a default UserId.
            return await GetCalendarView(startDateTime, endDateTime, calendarId, (CalendarGroupId)null, userId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="calendarId">Calendar id.</param>
        /// <param name="userId">User id.</param>
        /// <param name="query">A query object.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, UserId userId, Query query)
        {
            // This overload is the only variant that forwards every caller-supplied value except
            // the group.
            return await GetCalendarView(startDateTime, endDateTime, calendarId, (CalendarGroupId)null, userId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="calendarId">Calendar id.</param>
        /// <param name="calendarGroupId">Calendar group id.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, string calendarId, string calendarGroupId)
        {
            // Both strings are wrapped unchecked, so a null calendar or group id still arrives as
            // a non-null CalendarId or CalendarGroupId object. The routine then cannot tell an
            // omitted id from one given as null.
            return await GetCalendarView(startDateTime, endDateTime, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(), null).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="calendarId">Calendar id.</param>
        /// <param name="calendarGroupId">Calendar group id.</param>
        /// <param name="query">A query object.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, string calendarId, string calendarGroupId, Query query)
        {
            // This is the same request as the overload above with the query forwarded.
            return await GetCalendarView(startDateTime, endDateTime, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a collection of calendar events.
        /// </summary>
        /// <param name="startDateTime">Min value for the calendar view range.</param>
        /// <param name="endDateTime">Max value for the calendar view range.</param>
        /// <param name="calendarId">Calendar id.</param>
        /// <param name="calendarGroupId">Calendar group id.</param>
        /// <returns>A collection of calendar <see cref="Independentsoft.Graph.Calendars.Event">events</see>.</returns>
        public async Task<IList<Event>> GetCalendarViewAsync(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, CalendarGroupId calendarGroupId)
        {
            // The ids are typed, so they are passed through as given with no wrapping. A null here
            // stays null.
            return await GetCalendarView(startDateTime, endDateTime, calendarId, calendarGroupId, new UserId(), null).ConfigureAwait(false);
        }
    }
}
