using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents a Graph service client.
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Gets the events of the specified calendar within a time range.
        /// </summary>
        /// <param name="startTime">Start of the time range.</param>
        /// <param name="endTime">End of the time range.</param>
        /// <param name="calendarId">Calendar's unique identifier.</param>
        /// <param name="calendarGroupId">Calendar group's unique identifier.</param>
        /// <returns>List of events.</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime startTime, DateTime endTime, CalendarId calendarId, CalendarGroupId calendarGroupId)
        {
            return await GetCalendarView(startTime, endTime, calendarId, calendarGroupId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the events of the specified calendar within a time range for the specified user.
        /// </summary>
        /// <param name="startTime">Start of the time range.</param>
        /// <param name="endTime">End of the time range.</param>
        /// <param name="calendarId">Calendar's unique identifier.</param>
        /// <param name="calendarGroupId">Calendar group's unique identifier.</param>
        /// <param name="userId">User's unique identifier.</param>
        /// <returns>List of events.</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime startTime, DateTime endTime, string calendarId, string calendarGroupId, string userId)
        {
            // A null query means no query options are appended to the URL.
            return await GetCalendarView(startTime, endTime, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(userId), null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the events of the specified calendar within a time range for the specified user.
        /// </summary>
        /// <param name="startTime">Start of the time range.</param>
        /// <param name="endTime">End of the time range.</param>
        /// <param name="calendarId">Calendar's unique identifier.</param>
        /// <param name="calendarGroupId">Calendar group's unique identifier.</param>
        /// <param name="userId">User's unique identifier.</param>
        /// <param name="query">Query options.</param>
        /// <returns>List of events.</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime startTime, DateTime endTime, string calendarId, string calendarGroupId, string userId, Query query)
        {
            return await GetCalendarView(startTime, endTime, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(userId), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the events of the specified calendar within a time range for the specified user.
        /// </summary>
        /// <param name="startTime">Start of the time range.</param>
        /// <param name="endTime">End of the time range.</param>
        /// <param name="calendarId">Calendar's unique identifier.</param>
        /// <param name="calendarGroupId">Calendar group's unique identifier.</param>
        /// <param name="userId">User's unique identifier.</param>
        /// <returns>List of events.</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime startTime, DateTime endTime, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId)
        {
            return await GetCalendarView(startTime, endTime, calendarId, calendarGroupId, userId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the events of the specified calendar within a time range for the specified user.
        /// </summary>
        /// <param name="startTime">Start of the time range.</param>
        /// <param name="endTime">End of the time range.</param>
        /// <param name="calendarId">Calendar's unique identifier.</param>
        /// <param name="calendarGroupId">Calendar group's unique identifier.</param>
        /// <param name="userId">User's unique identifier.</param>
        /// <param name="query">Query options.</param>
        /// <returns>List of events.</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime startTime, DateTime endTime, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
        {
            // ConfigureAwait(false) keeps continuations off the caller's synchronization context,
            // so callers that block on the task do not deadlock.
            return await GetCalendarViewInternal(startTime, endTime, calendarId, calendarGroupId, userId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the calendar view URL from the identifiers and the time range, sends a GET
        /// request and reads the events from the response body.
        /// </summary>
        private async Task<IList<Event>> GetCalendarViewInternal(DateTime startTime, DateTime endTime, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
        {
            // Both times are converted to UTC and formatted with the invariant culture, so the URL
            // does not depend on the machine's time zone or culture. A DateTime of kind
            // Unspecified is treated as local time. For example, local 10:00 at an offset of
            // +02:00 is sent as 08:00.
            string requestUrl = string.Concat(new string[]
            {
                GetUserCalendarViewUrl(userId, calendarGroupId, calendarId),
                aip.stc(64204),
                startTime.ToUniversalTime().ToString(aip.stc(64060), System.Globalization.CultureInfo.InvariantCulture),
                aip.stc(64024),
                endTime.ToUniversalTime().ToString(aip.stc(64060), System.Globalization.CultureInfo.InvariantCulture)
            });

            // A query string of one character or less adds nothing to the URL. Otherwise its first
            // character is dropped and the rest follows the separator appended here. ToString is
            // called twice, so it must return the same text each time.
            if (query != null && query.ToString().Length > 1)
            {
                requestUrl = requestUrl + aip.stc(13016) + query.ToString().Substring(1);
            }

            // The list is created before the request. If the response is not successful and the
            // failure handling returns normally, or the body parses to null, the caller gets an
            // empty list rather than null.
            IList<Event> events = new List<Event>();

            // The request and the response are disposed even when parsing or the failure handling
            // throws.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The top-level JSON value is cast to an object, so a body that is an
                            // array or a scalar throws InvalidCastException.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonValue value in jsonObject.GetArrayValues(aip.stc(34628)))
                                {
                                    // Each array element must be a JSON object, otherwise the cast
                                    // throws and no events are returned.
                                    events.Add(new Event((JsonObject)value));
                                }
                            }
                        }
                    }
                    else
                    {
                        // Failed responses are not parsed. The request URL is passed along with
                        // the response for error reporting.
                        await ThrowResponseError(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return events;
        }

        /// <summary>
        /// Gets a list of calendars object.
        /// </summary>
        /// <returns>List of calendars.</returns>
        public async Task<IList<Calendar>> GetCalendars()
        {
            return await GetCalendars(new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a list of calendars for the specified user.
        /// </summary>
        /// <param name="userId">User's unique identifier.</param>
        /// <returns>List of calendars.</returns>
        public async Task<IList<Calendar>> GetCalendars(string userId)
        {
            return await GetCalendars(new UserId(userId)).ConfigureAwait(false);
        }
    }
}
