/*
 * Reads calendar events, the children of the signed-in user's drive root, and single groups
 * through HTTP GET requests, turning each JSON reply into model objects. Each method builds a URL
 * from GetRoot and sends it through GetResponseAsync. On a success status it parses the body and
 * wraps the result in an Event, a DriveItem or a Group. Otherwise it passes the response to
 * HandleErrorResponseAsync. Either way the response is disposed in a finally block. The public
 * GetChildren and GetGroup only forward to private workers, and GetGroups forwards to an overload
 * with a null argument.
 */
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Groups;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Event>> GetEvents(UserId userId, CalendarGroupId calendarGroupId, CalendarId calendarId, Query query = null)
        {
            // The three ids pick the calendar path through GetRoot.
            string url = GetRoot(userId, calendarGroupId, calendarId);

            // A null query leaves the URL unchanged.
            if (query != null)
            {
                // The query text is added directly, with no separator inserted here.
                url += query.ToString();
            }

            // The list starts empty, so a failed request whose error handler returns, or a null
            // parse result, gives an empty list rather than null.
            IList<Event> events = new List<Event>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                HttpResponseMessage responseMessage = await GetResponseAsync(request).ConfigureAwait(false);

                try
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {                            
                            // The parse result is cast to JsonObject, so a reply whose top level
                            // is not an object throws instead of being skipped.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {

                                // Only the items in this reply's "value" array are read; nothing
                                // here asks for further pages.
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    // Each array element is cast to JsonObject, so an element of
                                    // any other kind throws an InvalidCastException.
                                    Event calendarEvent = new Event((JsonObject)jsonValue);
                                    events.Add(calendarEvent);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If this returns without throwing, the method still returns the empty
                        // list.
                        await HandleErrorResponseAsync(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
                finally
                {
                    // Disposing in finally releases the response even when parsing or error
                    // handling throws.
                    responseMessage?.Dispose();
                }
            }

            return events;
        }


        public async Task<IList<DriveItem>> GetChildren()
        {
            return await GetChildrenInternal().ConfigureAwait(false);
        }

        private async Task<IList<DriveItem>> GetChildrenInternal()
        {
            // The path is fixed to the current user's drive root, so only its direct children are
            // listed.
            string url = GetRoot() + "/me/drive/root/children";

            IList<DriveItem> driveItems = new List<DriveItem>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                HttpResponseMessage responseMessage = await GetResponseAsync(request).ConfigureAwait(false);

                try
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                            if (jsonObject != null)
                            {
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    DriveItem driveItem = new DriveItem((JsonObject)jsonValue);
                                    driveItems.Add(driveItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        // As with events, the empty list is returned if this call returns.
                        await HandleErrorResponseAsync(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
                finally
                {
                    responseMessage?.Dispose();
                }
            }

            return driveItems;
        }

        public async Task<IList<Group>> GetGroups()
        {
            // A null argument selects the overload's behaviour without extra options.
            return await GetGroups(null).ConfigureAwait(false);
        }

        public async Task<Group> GetGroup(string id)
        {
            return await GetGroupInternal(id).ConfigureAwait(false);
        }

        private async Task<Group> GetGroupInternal(string id)
        {
            // The null check runs before any request is built, but an empty string is not rejected
            // here.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // The group id goes straight into GetRoot to form the URL.
            string url = GetRoot(id);

            // Stays null unless a success reply parses to a non-null object.
            Group group = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                HttpResponseMessage responseMessage = await GetResponseAsync(request).ConfigureAwait(false);

                try
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                            if (jsonObject != null)
                            {
                                group = new Group(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await HandleErrorResponseAsync(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
                finally
                {
                    responseMessage?.Dispose();
                }
            }

            // Callers must handle null, which comes back if the error handler returns or the body
            // parses to null.
            return group;
        }

    }
}
