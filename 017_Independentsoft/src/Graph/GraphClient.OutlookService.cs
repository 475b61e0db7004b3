using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {

        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, CalendarId calendarId, Query query)
        {
            // userId is null here, so the request goes to the signed-in user. calendarGroupId is
            // also null, so a set calendar Id selects that calendar, and no calendar Id selects
            // the default view.
            return await GetCalendarViewInternal(start, end, calendarId, null, null, query);
        }


        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, CalendarId calendarId, UserId userId)
        {
            // With a calendar Id this reads that user's calendar. Without one it reads the user's
            // default calendar view.
            return await GetCalendarViewInternal(start, end, calendarId, null, userId, null);
        }


        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, CalendarId calendarId, UserId userId, Query query)
        {
            return await GetCalendarViewInternal(start, end, calendarId, null, userId, query);
        }


        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, string calendarGroupId)
        {
            // The string overloads always pass non-null CalendarId and CalendarGroupId objects,
            // even for null strings. So the branches that require calendarGroupId to be null are
            // never taken from these overloads.
            return await GetCalendarViewInternal(start, end, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), null, null);
        }


        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, string calendarGroupId, Query query)
        {
            return await GetCalendarViewInternal(start, end, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), null, query);
        }


        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, CalendarId calendarId, CalendarGroupId calendarGroupId)
        {
            // The null binds to the UserId overload, because it is the only five-argument overload
            // that takes a CalendarId and a CalendarGroupId. This call therefore always reads the
            // signed-in user's calendars.
            return await GetCalendarView(start, end, calendarId, calendarGroupId, null); 
        }

        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, string calendarGroupId, string userId)
        {
            return await GetCalendarViewInternal(start, end, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(userId), null);
        }

        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, string calendarGroupId, string userId, Query query)
        {
            return await GetCalendarViewInternal(start, end, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(userId), query);
        }

        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId)
        {
            return await GetCalendarViewInternal(start, end, calendarId, calendarGroupId, userId, null);
        }

        /// <summary>
        /// Gets a calendar view (exceptions and occurrences expanded) for a calendar.
        /// </summary>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetCalendarView(DateTime start, DateTime end, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
        {
            return await GetCalendarViewInternal(start, end, calendarId, calendarGroupId, userId, query);
        }

        /// <summary>
        /// Picks the endpoint from which ids are present and sends the time range with the request.
        /// query is passed through as given and may be null.
        /// </summary>
        private async Task<IList<Event>> GetCalendarViewInternal(DateTime start, DateTime end, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
        {
            GraphHttpWebResponse response;

            // Branches run from most to least specific. The group branches need both a calendar Id
            // and a group Id. The next two need calendarGroupId itself to be null, not just its
            // Id, so a group object with a null Id never reaches them.
            if (userId != null && calendarId != null && calendarId.Id != null && calendarGroupId != null && calendarGroupId.Id != null)
            {
                // The DateTime is formatted as it stands: its Kind is ignored and 'Z' is copied as
                // a literal letter, so no conversion to UTC happens here. A value of 9:05 pm with
                // no fraction is written as ...T21:05:00.000Z. Milliseconds always take three
                // digits.
                response = await GetResponse(HttpMethod.GET, "/users/" + userId.Id + "/calendarGroups/" + calendarGroupId.Id + "/calendars/" + calendarId.Id + "/calendarView", query, null,
                      GetWebHeader("startDateTime", start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")), GetWebHeader("endDateTime", end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")));
            }
            else if (userId == null && calendarId != null && calendarId.Id != null && calendarGroupId != null && calendarGroupId.Id != null)
            {
                response = await GetResponse(HttpMethod.GET, "/me/calendarGroups/" + calendarGroupId.Id + "/calendars/" + calendarId.Id + "/calendarView", query, null,
                      GetWebHeader("startDateTime", start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")), GetWebHeader("endDateTime", end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")));
            }
            else if (userId != null && calendarId != null && calendarId.Id != null && calendarGroupId == null)
            {
                response = await GetResponse(HttpMethod.GET, "/users/" + userId.Id + "/calendars/" + calendarId.Id + "/calendarView", query, null,
                      GetWebHeader("startDateTime", start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")), GetWebHeader("endDateTime", end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")));
            }
            else if (userId == null && calendarId != null && calendarId.Id != null && calendarGroupId == null)
            {
                response = await GetResponse(HttpMethod.GET, "/me/calendars/" + calendarId.Id + "/calendarView", query, null,
                      GetWebHeader("startDateTime", start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")), GetWebHeader("endDateTime", end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")));
            }
            else if (userId != null && (calendarId == null || calendarId.Id == null) && calendarGroupId == null)
            {
                response = await GetResponse(HttpMethod.GET, "/users/" + userId.Id + "/calendarView", query, null,
                      GetWebHeader("startDateTime", start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")), GetWebHeader("endDateTime", end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")));
            }
            else
            {
                // Every combination not matched above ends here and userId is not used. That
                // includes a group id given without a calendar id, a group whose Id is null, and a
                // user id given with either of those.
                response = await GetResponse(HttpMethod.GET, "/me/calendarView", query, null,
                      GetWebHeader("startDateTime", start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")), GetWebHeader("endDateTime", end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")));
            }

            JsonParser parser = new JsonParser();
            ODataValue<Event> oValue = parser.Parse<ODataValue<Event>>(response.GetResponseStream());
            // Only the Value list of this one response is returned; no further request is made
            // here for more results.
            return oValue.Value;
        }

        /// <summary>
        /// Get the occurrences of an event in the specified time window.
        /// </summary>
        /// <param name="eventId">Specifies event id</param>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime start, DateTime end)
        {
            // No resource id means the event is looked up among the signed-in user's events.
            return await GetOccurrencesInternal(eventId, start, end, null, null);
        }

        /// <summary>
        /// Get the occurrences of an event in the specified time window.
        /// </summary>
        /// <param name="eventId">Specifies event id</param>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <param name="query">Specifies a query. This is an optional method parameter</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime start, DateTime end, Query query)
        {
            return await GetOccurrencesInternal(eventId, start, end, null, query);
        }

        /// <summary>
        /// Get the occurrences of an event in the specified time window.
        /// </summary>
        /// <param name="eventId">Specifies event id</param>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <param name="userId">Specifies user id</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime start, DateTime end, UserId userId)
        {
            return await GetOccurrencesInternal(eventId, start, end, userId, null);
        }

        /// <summary>
        /// Get the occurrences of an event in the specified time window.
        /// </summary>
        /// <param name="eventId">Specifies event id</param>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <param name="userId">Specifies user id</param>
        /// <param name="query">Specifies a query. This is an optional method parameter</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime start, DateTime end, UserId userId, Query query)
        {
            return await GetOccurrencesInternal(eventId, start, end, userId, query);
        }

        /// <summary>
        /// Get the occurrences of an event in the specified time window.
        /// </summary>
        /// <param name="eventId">Specifies event id</param>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <param name="groupId">Specifies group id</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime start, DateTime end, GroupId groupId)
        {
            return await GetOccurrencesInternal(eventId, start, end, groupId, null);
        }

        /// <summary>
        /// Get the occurrences of an event in the specified time window.
        /// </summary>
        /// <param name="eventId">Specifies event id</param>
        /// <param name="start">Specifies start range</param>
        /// <param name="end">Specifies end range</param>
        /// <param name="groupId">Specifies group id</param>
        /// <param name="query">Specifies a query. This is an optional method parameter</param>
        /// <returns>A list of events</returns>
        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime start, DateTime end, GroupId groupId, Query query)
        {
            return await GetOccurrencesInternal(eventId, start, end, groupId, query);
        }

        /// <summary>
        /// Routes on the runtime type of resourceId: a group, any other resource treated as a user,
        /// or none for the signed-in user.
        /// </summary>
        private async Task<IList<Event>> GetOccurrencesInternal(string eventId, DateTime start, DateTime end, ResourceId resourceId, Query query)
        {
            GraphHttpWebResponse response;

            // The GroupId test must come before the general one. A GroupId is also a ResourceId,
            // so the next branch would send it to the users path. A GroupId whose Id is null skips
            // both branches and is treated as the signed-in user.
            if (resourceId is GroupId && resourceId.Id != null)
            {
                response = await GetResponse(HttpMethod.GET, "/groups/" + resourceId.Id + "/calendar/events/" + eventId + "/instances", query, null,
                      GetWebHeader("startDateTime", start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")), GetWebHeader("endDateTime", end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")));
            }
            else if (resourceId != null && resourceId.Id != null)
            {
                response = await GetResponse(HttpMethod.GET, "/users/" + resourceId.Id + "/calendar/events/" + eventId + "/instances", query, null,
                      GetWebHeader("startDateTime", start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")), GetWebHeader("endDateTime", end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")));
            }
            else
            {
                // With no resource id the event is addressed directly under /me/events. The user
                // and group paths go through their default calendar instead.
                response = await GetResponse(HttpMethod.GET, "/me/events/" + eventId + "/instances", query, null,
                      GetWebHeader("startDateTime", start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")), GetWebHeader("endDateTime", end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ")));
            }

            JsonParser parser = new JsonParser();
            ODataValue<Event> oValue = parser.Parse<ODataValue<Event>>(response.GetResponseStream());
            return oValue.Value;
        }

        /// <summary>
        /// Creates a category in the master category list of a mailbox.
        /// </summary>
        /// <param name="category">Specifies the category</param>
        /// <returns>The created category</returns>
        public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category)
        {
            return await CreateOutlookCategoryInternal(category, null);
        }

        /// <summary>
        /// Creates a category in the master category list of a mailbox.
        /// </summary>
        /// <param name="category">Specifies the category</param>
        /// <param name="userId">Specifies user id</param>
        /// <returns>The created category</returns>
        public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category, string userId)
        {
            // The string is wrapped even when null; the Id check in the shared method then decides
            // the path.
            return await CreateOutlookCategoryInternal(category, new UserId(userId));
        }

        /// <summary>
        /// Creates a category in the master category list of a mailbox.
        /// </summary>
        /// <param name="category">Specifies the category</param>
        /// <param name="userId">Specifies user id</param>
        /// <returns>The created category</returns>
        public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category, UserId userId)
        {
            return await CreateOutlookCategoryInternal(category, userId);
        }

        /// <summary>
        /// A null userId, or a UserId whose Id is null, creates the category in the signed-in
        /// user's mailbox.
        /// </summary>
        private async Task<OutlookCategory> CreateOutlookCategoryInternal(OutlookCategory category, UserId userId)
        {
            GraphHttpWebResponse response;

            if (userId != null && userId.Id != null)
            {
                response = await GetResponse(HttpMethod.POST, "/users/" + userId.Id + "/outlook/masterCategories", null, category.ToJson());
            }
            else
            {
                response = await GetResponse(HttpMethod.POST, "/me/outlook/masterCategories", null, category.ToJson());
            }

            // The created category is built from the response body, not from the object that was
            // sent.
            JsonParser parser = new JsonParser();
            return parser.Parse<OutlookCategory>(response.GetResponseStream());
        }

        /// <summary>
        /// Updates a category in the master category list of a mailbox.
        /// </summary>
        /// <param name="category">Specifies the category</param>
        /// <returns>The updated category</returns>
        public async Task<OutlookCategory> UpdateOutlookCategory(OutlookCategory category)
        {
            return await UpdateOutlookCategory(category, null);
        }

        /// <summary>
        /// Updates a category in the master category list of a mailbox.
        /// </summary>
        /// <param name="category">Specifies the category</param>
        /// <param name="propertyNames">Specifies the properties to update</param>
        /// <returns>The updated category</returns>
        public async Task<OutlookCategory> UpdateOutlookCategory(OutlookCategory category, IList<string> propertyNames)
        {
            // This always targets the signed-in user's mailbox; no user id is taken. category.Id
            // forms the last path segment, so it must be set before calling. propertyNames goes to
            // ToJson as given; the one-argument overload passes null.
            GraphHttpWebResponse response = await GetResponse(HttpMethod.PATCH, "/me/outlook/masterCategories/" + category.Id, null, category.ToJson(propertyNames));

            JsonParser parser = new JsonParser();
            return parser.Parse<OutlookCategory>(response.GetResponseStream());
        }
    }
}
