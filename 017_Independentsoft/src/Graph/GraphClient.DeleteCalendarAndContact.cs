/*
 * Deletes a calendar, a calendar group or a contact through Microsoft Graph by sending an HTTP
 * DELETE to a URL built from the user's base path and the item id. Each operation has three
 * overloads, and the two shorter ones pass a UserId down to the third, which does the work. A
 * failed status hands the response and URL to GraphException.CreateFromResponseAsync, and nothing
 * is returned on success.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using Newtonsoft.Json.Linq;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Passes a UserId built with no argument, so the user segment is whatever UsersUrl makes
        /// of that default.
        /// </summary>
        public async Task DeleteCalendar(string id)
        {
            await DeleteCalendar(id, new UserId()).ConfigureAwait(false);
        }

        public async Task DeleteCalendar(string id, string userId)
        {
            await DeleteCalendar(id, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// A null id is rejected before any request is sent. An empty id is not checked here.
        /// </summary>
        public async Task DeleteCalendar(string id, UserId userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // The id is appended as given, so for id "AAA1" the URL ends in "/calendars/AAA1".
            string url = UsersUrl(userId) + "/calendars/" + id;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                // Both the request and the response are disposed when the call ends, even if an
                // exception is thrown.
                using (HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // Any non-2xx status, such as 404 for an unknown id, goes here with the
                        // URL for context.
                        await GraphException.CreateFromResponseAsync(response, url).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task DeleteCalendarGroup(string id)
        {
            await DeleteCalendarGroup(id, new UserId()).ConfigureAwait(false);
        }

        public async Task DeleteCalendarGroup(string id, string userId)
        {
            await DeleteCalendarGroup(id, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task DeleteCalendarGroup(string id, UserId userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // Same flow as DeleteCalendar, but under the "/calendarGroups/" path.
            string url = UsersUrl(userId) + "/calendarGroups/" + id;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await GraphException.CreateFromResponseAsync(response, url).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task DeleteContact(string id)
        {
            await DeleteContact(id, new UserId()).ConfigureAwait(false);
        }

        public async Task DeleteContact(string id, string userId)
        {
            await DeleteContact(id, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task DeleteContact(string id, UserId userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // Contacts use the user's "/contacts/" path, with no contact folder segment.
            string url = UsersUrl(userId) + "/contacts/" + id;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await GraphException.CreateFromResponseAsync(response, url).ConfigureAwait(false);
                    }
                }
            }
        }
    }
}
