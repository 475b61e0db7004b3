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
        /// Get the Calendar and its properties from the calendar group of the current user.
        /// </summary>
        /// <param name="calendarId">A unique Id for the calendarGroup.</param>
        public async Task<Calendar> GetCalendar(string calendarId)
        {
            // The parameterless UserId is what selects the current user. The empty-string form is
            // used by GetAutomaticRepliesSettings.
            return await GetCalendar(calendarId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
		/// Get the Calendar and its properties from the calendar group of the specified user.
        /// </summary>
        /// <param name="calendarId">A unique Id for the calendarGroup.</param>
        /// <param name="userEmail">User id or email address.</param>
        public async Task<Calendar> GetCalendar(string calendarId, string userEmail)
        {
            return await GetCalendar(calendarId, new UserId(userEmail)).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Get the Calendar and its properties from the calendar group of the specified user.
        /// </summary>
        /// <param name="calendarId">A unique Id for the calendarGroup.</param>
        /// <param name="userId">User id or email address.</param>
        public async Task<Calendar> GetCalendar(string calendarId, UserId userId)
        {
            // Kept as a thin wrapper so the public overloads share one request path.
            return await GetCalendarInternal(calendarId, userId).ConfigureAwait(false);
        }

        private async Task<Calendar> GetCalendarInternal(string calendarId, UserId userId)
        {
            // calendarId is concatenated without escaping, so characters such as '/' or '?' change
            // the request URL. An empty id yields a path ending in "/calendars/".
            string path = GetUsersUrl(userId) + "/calendars/" + calendarId;
            Calendar result = null;

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("GET"), path))
            {
                // Calls httpClient directly and bypasses SendRequest, so nothing SendRequest does
                // is applied to this request.
                using (var response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // Throws InvalidCastException if the body is valid JSON but not an
                            // object, for example an array.
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

                            // A null parse result leaves the method returning null rather than
                            // throwing.
                            if (jsonObject != null)
                            {
                                result = new Calendar(jsonObject);                               
                            }
                        }
                    }
                    else
                    {
                        // If HandleException returns instead of throwing, callers get null and
                        // cannot tell a failure from an empty body.
                        await HandleException(response, path).ConfigureAwait(false);
                    }
                }                    
            }

            return result;
        }
	}
}
