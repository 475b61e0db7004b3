/*
 * Fetches a user's calendar groups and single calendars with HTTP GET requests and turns each JSON
 * reply into CalendarGroup or Calendar objects. Each method builds its URI from
 * GetCalendarGroupsUri or GetCalendarsUri, appending an id when it fetches a single item. It sends
 * the request through ExecuteReaderAsync and, on a success status, parses the response body with
 * JsonParser. On any other status it passes the response to CheckForErrorAsync. The three
 * GetCalendarGroups overloads differ only in how they build the UserId, and all of them delegate
 * to GetCalendarGroupsCore.
 */
using Independentsoft.Graph;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// The result stays null if a successful body parses to null, or if CheckForErrorAsync
        /// returns without throwing on a failure status.
        /// </summary>
        public async Task<CalendarGroup> GetCalendarGroup(UserId userId, string calendarGroupId)
        {
            // Only the id is checked here; userId is passed straight to GetCalendarGroupsUri.
            if (calendarGroupId == null)
            {
                throw new ArgumentNullException("calendarGroupId");
            }

            // The id is appended unchanged as one path segment, so a base URI U and the id "abc"
            // give U + "/abc".
            string uriString = GetCalendarGroupsUri(userId) + "/" + calendarGroupId;

            CalendarGroup? calendarGroup = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uriString))
            {
                using (HttpResponseMessage response = await ExecuteReaderAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The explicit cast expects the top-level JSON value to be an object.
                            JsonObject? jsonObject = (JsonObject?) new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                calendarGroup = new CalendarGroup(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // If this call returns instead of throwing, the method falls through and
                        // returns null.
                        await CheckForErrorAsync(response, uriString, null).ConfigureAwait(false);
                    }
                }
            }

            return calendarGroup;
        }

        public async Task<IList<CalendarGroup>> GetCalendarGroups()
        {
            // A default UserId is used; GetCalendarGroupsUri decides what that resolves to.
            return await GetCalendarGroups(new UserId()).ConfigureAwait(false);
        }

        public async Task<IList<CalendarGroup>> GetCalendarGroups(string folder)
        {
            // The string is passed as given to the UserId constructor.
            return await GetCalendarGroups(new UserId(folder)).ConfigureAwait(false);
        }

        public async Task<IList<CalendarGroup>> GetCalendarGroups(UserId userId)
        {
            return await GetCalendarGroupsCore(userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Always returns a list, and that list is empty when the body is null or a failed request
        /// does not throw.
        /// </summary>
        private async Task<IList<CalendarGroup>> GetCalendarGroupsCore(UserId userId)
        {
            string uriString = GetCalendarGroupsUri(userId);

            IList<CalendarGroup> calendarGroups = new List<CalendarGroup>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uriString))
            {
                using (HttpResponseMessage response = await ExecuteReaderAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject? jsonObject = (JsonObject?) new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of the "value" array becomes one CalendarGroup,
                                // added in array order; an empty array gives an empty list.
                                foreach (JsonObject value in jsonObject.GetArrayValues("value"))
                                {
                                    CalendarGroup calendarGroup = new CalendarGroup(value);
                                    calendarGroups.Add(calendarGroup);
                                }
                            }
                        }
                    }
                    else
                    {
                        await CheckForErrorAsync(response, uriString, null).ConfigureAwait(false);
                    }
                }
            }

            return calendarGroups;
        }

        /// <summary>
        /// Follows the same steps as GetCalendarGroup, but builds the URI from GetCalendarsUri and
        /// builds a Calendar.
        /// </summary>
        public async Task<Calendar> GetCalendar(UserId userId, string calendarId)
        {
            if (calendarId == null)
            {
                throw new ArgumentNullException("calendarId");
            }

            // A call with userId U and calendarId "x" requests GetCalendarsUri(U) + "/x".
            string uriString = GetCalendarsUri(userId) + "/" + calendarId;

            Calendar? calendar = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uriString))
            {
                using (HttpResponseMessage response = await ExecuteReaderAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject? jsonObject = (JsonObject?) new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                calendar = new Calendar(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await CheckForErrorAsync(response, uriString, null).ConfigureAwait(false);
                    }
                }
            }

            // Null when the body parsed to null or the error check returned without throwing.
            return calendar;
        }
    }
}
