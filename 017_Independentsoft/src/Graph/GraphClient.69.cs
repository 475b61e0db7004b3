/*
 * Fetches recent drive items, items shared with a user, calendar reminders in a time window, and a
 * room lookup, each by a single GET request against URIs built from the client's root URI and user
 * path. Every method sends its request through GetHttpResponseMessageAsync, parses a successful
 * body with JsonParser, and either maps each element of the "value" array into a model object or
 * wraps the whole body in one. Failed responses go to ParseExceptionAsync. The methods share only
 * the client's graphServerRootUri, userName and authentication state, and need no call order among
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Auth;
using Independentsoft.Json.Parser.Exceptions;
using System.Net.Http.Headers;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using System.Threading.Tasks;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Sites.Pages;
using Independentsoft.Graph.Taxonomy;
using System.Globalization;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
        public async Task<IList<DriveItem>> GetRecentFilesAsync()
        {
            // The pieces are concatenated as they stand with no separator inserted, so userName
            // must already carry the path form the root URI expects.
            string uri = graphServerRootUri + userName + "/drive/recent";
            IList<DriveItem> values = new List<DriveItem>();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponse = await GetHttpResponseMessageAsync(httpRequest).ConfigureAwait(false))
                {

                    try
                    {
                        if (httpResponse.IsSuccessStatusCode)
                        {
                            // This stream is not wrapped in a using here, unlike the shared-files
                            // and reminder methods.
                            Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false);

                            // The "as" cast turns a body whose top level is not a JSON object into
                            // null, so such a response yields an empty list rather than an
                            // exception.
                            JsonObject jsonObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

                            if (jsonObject != null)
                            {
                                foreach (JsonValue item in jsonObject.GetArrayValues("value"))
                                {                                
                                    // An array element that is not a JSON object reaches the
                                    // DriveItem constructor as null.
                                    DriveItem driveItem = new DriveItem(item as JsonObject);
                                    values.Add(driveItem);                                    
                                }                                
                            }
                        }
                        else
                        {
                            // If ParseExceptionAsync returns without throwing, the method falls
                            // through and returns the empty list.
                            await ParseExceptionAsync(httpResponse, httpRequest.RequestUri.ToString()).ConfigureAwait(false);
                        }
                    }
                    finally
                    {
                        httpRequest.Dispose();
                    }
                }
            }

            return values;
        }

        public async Task<IList<DriveItem>> GetSharedFilesAsync()
        {
            string uri = graphServerRootUri + userName;

            // With client-credentials, device-code or on-behalf authentication the segment is
            // "/drives"; every other type gets "/drive". With the default branch the final URI is
            // root + userName + "/drive/sharedWithMe".
            switch (authentication.Type)
            {
                case AuthenticationType.ClientCredentials:
                case AuthenticationType.DeviceCode:
                case AuthenticationType.Onbehalf:
                    uri += "/drives";
                    break;
                default:
                    uri += "/drive";
                    break;
            }

            uri += "/sharedWithMe";

            IList<DriveItem> values = new List<DriveItem>();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponse = await GetHttpResponseMessageAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // A direct cast is used here, so a body whose top level is not a JSON
                            // object throws InvalidCastException instead of producing an empty
                            // list.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonValue item in jsonObject.GetArrayValues("value"))
                                {
                                    DriveItem driveItem = new DriveItem((JsonObject)item);
                                    values.Add(driveItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The locally built uri string is reported here, not the request's
                        // RequestUri.
                        await ParseExceptionAsync(httpResponse, uri).ConfigureAwait(false);
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Omitting the user passes a default UserId, so the path comes from whatever
        /// GetRootPathSiteWithUserPath builds for it.
        /// </summary>
        public async Task<IList<Reminder>> GetReminderView(DateTime startDateTime, DateTime endDateTime)
        {
            return await GetReminderView(startDateTime, endDateTime, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// The string overload wraps the name in a UserId; all three overloads end in
        /// GetReminderViewInternalAsync.
        /// </summary>
        public async Task<IList<Reminder>> GetReminderView(DateTime startDateTime, DateTime endDateTime, string userName)
        {
            return await GetReminderView(startDateTime, endDateTime, new UserId(userName)).ConfigureAwait(false);
        }

        public async Task<IList<Reminder>> GetReminderView(DateTime startDateTime, DateTime endDateTime, UserId user)
        {
            return await GetReminderViewInternalAsync(startDateTime, endDateTime, user).ConfigureAwait(false);
        }

        private async Task<IList<Reminder>> GetReminderViewInternalAsync(DateTime startDateTime, DateTime endDateTime, UserId user)
        {
            // The "s" format gives the sortable pattern yyyy-MM-ddTHH:mm:ss with no offset or Kind
            // marker, and the invariant culture keeps the digits and separators fixed whatever the
            // thread culture is.
            string startDateTimeParameter = startDateTime.ToString("s", CultureInfo.InvariantCulture);
            string endDateTimeParameter = endDateTime.ToString("s", CultureInfo.InvariantCulture);

            // The window is sent in function-call form inside parentheses, with the two values
            // separated by a comma and a space and inserted without escaping.
            string uri = GetRootPathSiteWithUserPath(user) + "/calendar/reminderView(startDateTime=" + startDateTimeParameter + ", endDateTime=" + endDateTimeParameter + ")";
            
            IList<Reminder> values = new List<Reminder>();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponse = await GetHttpResponseMessageAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of the "value" array becomes one Reminder, in
                                // response order; an absent or empty array leaves the list empty.
                                foreach (JsonValue item in jsonObject.GetArrayValues("value"))
                                {
                                    Reminder reminder = new Reminder((JsonObject)item);
                                    values.Add(reminder);
                                }
                            }
                        }
                    }
                    else
                    {
                        await ParseExceptionAsync(httpResponse, uri).ConfigureAwait(false);
                    }
                }
            }

            return values;
        }

        public async Task<Room> GetRoomAsync(string userName)
        {
            return await GetRoomInternalAsync(userName).ConfigureAwait(false);
        }

        private async Task<Room> GetRoomInternalAsync(string userName)
        {
            string uri = graphServerRootUri + userName;

            // Both branches append "/findRooms", so the authentication type does not change the
            // URI; it is always root + userName + "/findRooms".
            switch (authentication.Type)
            {
                case AuthenticationType.ClientCredentials:
                case AuthenticationType.DeviceCode:
                case AuthenticationType.Onbehalf:
                    uri += "/findRooms";
                    break;
                default:
                    uri += "/findRooms";
                    break;
            }

            // The method stays null unless a successful response parses to a JSON object.
            Room room = null;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponse = await GetHttpResponseMessageAsync(httpRequest).ConfigureAwait(false))
                {

                    try
                    {
                        if (httpResponse.IsSuccessStatusCode)
                        {
                            // The stream is read without a using, so it is released only along
                            // with the response.
                            Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false);

                            JsonObject jsonObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

                            if (jsonObject != null)
                            {
                                // The whole response object goes to the Room constructor, not the
                                // elements of a "value" array, so at most one Room is produced.
                                room = new Room(jsonObject);
                            }
                        }
                        else
                        {
                            // After a failed request the method returns null if
                            // ParseExceptionAsync does not throw.
                            await ParseExceptionAsync(httpResponse, httpRequest.RequestUri.ToString()).ConfigureAwait(false);
                        }
                    }
                    finally
                    {
                        // The finally disposes the request even when parsing or
                        // ParseExceptionAsync throws, before the outer using block ends.
                        httpRequest.Dispose();
                    }
                }
            }

            // Callers must handle null, which comes back for a body that is not a JSON object or
            // for a failure that did not throw.
            return room;
        }
	}
}
