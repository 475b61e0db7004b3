using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
		
namespace Independentsoft.Graph
{
	public partial class GraphClient
	{              
        /// <summary>
        /// Get the calendar group and its calendars of the current user.
        /// </summary>
        /// <param name="calendarGroupId">A unique identifier for the calendarGroup.</param>
        public async Task<CalendarGroup> GetCalendarGroup(string calendarGroupId)
        {
            // The parameterless UserId selects the current user, the same as in GetCalendar.
            return await GetCalendarGroup(calendarGroupId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
		/// Get the calendar group and its calendars of the specified user.
        /// </summary>
        /// <param name="calendarGroupId">A unique identifier for the calendarGroup.</param>
        /// <param name="userEmail">User id or email address.</param>
        public async Task<CalendarGroup> GetCalendarGroup(string calendarGroupId, string userEmail)
        {
            return await GetCalendarGroup(calendarGroupId, new UserId(userEmail)).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Get the calendar group and its calendars of the specified user.
        /// </summary>
        /// <param name="calendarGroupId">A unique identifier for the calendarGroup.</param>
        /// <param name="userId">User id or email address.</param>
        public async Task<CalendarGroup> GetCalendarGroup(string calendarGroupId, UserId userId)
        {
            // All overloads end here, so behaviour changes belong in GetCalendarGroupInternal.
            return await GetCalendarGroupInternal(calendarGroupId, userId).ConfigureAwait(false);
        }

        private async Task<CalendarGroup> GetCalendarGroupInternal(string calendarGroupId, UserId userId)
        {
            // calendarGroupId is appended unescaped, so reserved URL characters in it change the
            // request URL. An empty id yields a path ending in "/calendarGroups/".
            string path = GetUsersUrl(userId) + "/calendarGroups/" + calendarGroupId;
            CalendarGroup result = null;

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("GET"), path))
            {
                // Sends through httpClient directly, not SendRequest, so any handling SendRequest
                // adds is skipped here as it is in GetCalendarInternal.
                using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // Throws InvalidCastException when the top-level JSON value is not an
                            // object.
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Only this constructor reads the group's fields from the reply. A
                                // null parse result returns null.
                                result = new CalendarGroup(jsonObject);                               
                            }
                        }
                    }
                    else
                    {
                        // Uses the two-argument HandleException. If it does not throw, the method
                        // falls through and returns null.
                        await HandleException(response, path).ConfigureAwait(false);
                    }
                }                    
            }

            return result;
        }
	}
}
