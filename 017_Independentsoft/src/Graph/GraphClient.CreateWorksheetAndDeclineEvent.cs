/*
 * Adds a worksheet to a workbook stored as a drive item, and declines calendar events. Every
 * CreateWorksheet overload funnels into CreateWorksheetInternal, which posts a JSON body to the
 * item's workbook/worksheets/add endpoint. A successful response is parsed into a Worksheet, and a
 * failed one is passed to ProcessErrorResponse. The DeclineEvent overloads fill in defaults and
 * forward to longer overloads.
 */
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents a client that can be used to interact with the Microsoft Graph API service.
    /// </summary>
    public partial class GraphClient
    {
        public async Task<Workbooks.Worksheet> CreateWorksheet(string itemId, string sessionId)
        {
            return await this.CreateWorksheet(itemId, sessionId, null).ConfigureAwait(false);
        }

        public async Task<Workbooks.Worksheet> CreateWorksheet(string itemId, ResourceId drive)
        {
            return await this.CreateWorksheet(itemId, null, drive).ConfigureAwait(false);
        }

        public async Task<Workbooks.Worksheet> CreateWorksheet(string itemId, string sessionId, ResourceId drive)
        {
            return await this.CreateWorksheetInternal(itemId, sessionId, drive).ConfigureAwait(false);
        }

        private async Task<Workbooks.Worksheet> CreateWorksheetInternal(string itemId, string sessionId, ResourceId drive)
        {
            // Only itemId is required; sessionId and drive may be null and simply change the body
            // or the URL built below.
            if (itemId == null)
            {
                throw new ArgumentNullException("itemId");
            }

            string resource = this.GetDriveItemUrl(drive, itemId) + "/workbook/worksheets/add";
            // Without a session, the body is an empty JSON object.
            string requestData = "{}";

            if (sessionId != null)
            {
                // For example, sessionId "abc" yields the body { "session-id": "abc" }.
                requestData = "{ \"session-id\": \"" + sessionId + "\" }";
            }

            // Stays null unless a successful response parses to a non-null object, so callers can
            // receive null.
            Workbooks.Worksheet worksheet = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, resource))
            {
                request.Content = new StringContent(requestData, this.RequestEncoding, MimeType.Json);

                using (HttpResponseMessage response = await this.SendHttpRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root is cast to JsonObject; a non-object root would throw
                            // InvalidCastException here.
                            JsonObject responseObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (responseObject != null)
                            {
                                worksheet = new Workbooks.Worksheet(responseObject);
                            }
                        }
                    }
                    else
                    {
                        // Passes the URL and body along with the failed response.
                        await ProcessErrorResponse(response, resource, requestData).ConfigureAwait(false);
                    }
                }
            }

            return worksheet;
        }

        public async Task DeclineEvent(string eventId)
        {
            // The shortest form defaults sendResponse to true.
            await this.DeclineEvent(eventId, true).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string eventId, TimeSlot proposedNewTime)
        {
            // Passes null as the comment while keeping sendResponse true.
            await this.DeclineEvent(eventId, true, null, proposedNewTime).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string eventId, UserId user)
        {
            await this.DeclineEvent(eventId, true, user).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string eventId, TimeSlot proposedNewTime, UserId user)
        {
            await this.DeclineEvent(eventId, true, null, proposedNewTime, user).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string eventId, bool sendResponse)
        {
            // Supplies a new UserId as the user when the caller gives none.
            await this.DeclineEvent(eventId, sendResponse, new UserId()).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string eventId, bool sendResponse, TimeSlot proposedNewTime)
        {
            await this.DeclineEvent(eventId, sendResponse, null, proposedNewTime).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string eventId, bool sendResponse, string comment)
        {
            // The cast on null picks the overload that takes a TimeSlot, since a bare null could
            // match more than one signature.
            await this.DeclineEvent(eventId, sendResponse, comment, (TimeSlot)null, new UserId()).ConfigureAwait(false);
        }
    }
}
