/*
 * Overloads here fill in missing arguments and forward to one worker method, which sends a JSON
 * POST to a Graph URL and returns nothing on success. Event cancellation posts to the event's
 * cancel action under a user URL, with an optional comment in the body. Workbook recalculation
 * posts a calculation type to the drive item's workbook application, with an optional session
 * header. In both cases a failed status is handed to GetGraphExceptionAndThrow along with the URL
 * and body. The CloseWorkbookSession overloads only forward to CloseWorkbookSessionCore.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    public partial class GraphClient : IDisposable
    {
        #region Methods

        /// <summary>
        /// Each CancelEvent overload uses null for an absent comment and a new UserId for an absent
        /// user, and all of them end in CancelEventCore.
        /// </summary>
        public async Task CancelEvent(string id)
        {
            await CancelEvent(id, null, new UserId());
        }

        public async Task CancelEvent(string id, string comment)
        {
            await CancelEvent(id, comment, new UserId());
        }

        public async Task CancelEvent(string id, UserId userId)
        {
            await CancelEvent(id, null, userId);
        }

        /// <summary>
        /// The mailbox id string is wrapped in a UserId, so this overload resolves the URL the same
        /// way as the UserId form.
        /// </summary>
        public async Task CancelEvent(string id, string comment, string mailboxId)
        {
            await CancelEvent(id, comment, new UserId(mailboxId));
        }

        public async Task CancelEvent(string id, string comment, UserId userId)
        {
            await CancelEventCore(id, comment, userId);
        }

        private async Task CancelEventCore(string id, string comment, UserId userId)
        {
            // Concatenating a null id would give an empty path segment, such as
            // ".../events//cancel", so null is rejected before the URL is built.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            string url = GetUserUrl(userId) + "/events/" + id + "/cancel";
            // The body is built by hand, and TrimEnd drops any trailing comma left after the last
            // property. With a null comment the body is just "{}".
            string requestBody = "{";

            if (comment != null)
            {
                requestBody += JsonHelper.FormatProperty("comment", comment);
            }

            requestBody = requestBody.TrimEnd(',');
            requestBody += "}";

            // The request and the response are both disposed once the status has been checked.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!httpResponseMessage.IsSuccessStatusCode)
                    {
                        // The URL and body are passed along so that the raised exception can
                        // report the failing request.
                        await GetGraphExceptionAndThrow(httpResponseMessage, url, requestBody).ConfigureAwait(false);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Missing sessionId or resourceId values are passed on as null.
        /// </summary>
        public async Task CloseWorkbookSession(string id)
        {
            await CloseWorkbookSession(id, null, null);
        }
        

        public async Task CloseWorkbookSession(string id, string sessionId)
        {
            await CloseWorkbookSession(id, sessionId, null);
        }

        public async Task CloseWorkbookSession(string id, ResourceId resourceId)
        {
            await CloseWorkbookSession(id, null, resourceId);
        }

        
        public async Task CloseWorkbookSession(string id, string sessionId, ResourceId resourceId)
        {
            await CloseWorkbookSessionCore(id, sessionId, resourceId);
        }
        
        /// <summary>
        /// sessionId, when given, is sent as the workbook session header on the request built below.
        /// </summary>
        public async Task RecalculateWorkbookFunctions(string id, CalculationType calculationType)
        {
            // These overloads pass null for the missing session and resource, and all of them
            // reach the four-argument method.
            await RecalculateWorkbookFunctions(id, null, null, calculationType);
        }

        public async Task RecalculateWorkbookFunctions(string id, string sessionId, CalculationType calculationType)
        {
            await RecalculateWorkbookFunctions(id, sessionId, null, calculationType);
        }

        public async Task RecalculateWorkbookFunctions(string id, string sessionId, ResourceId resourceId, CalculationType calculationType)
        {
            if(id == null)
            {
                throw new ArgumentNullException("id");
            }
            
            // The resourceId may be null here; GetDriveItemUrl turns it and the item id into the
            // base path.
            string url = GetDriveItemUrl(resourceId, id) + "/microsoft.graph.workbook/application/calculate";
            // The doubled braces in the interpolated string produce literal JSON braces, giving a
            // body such as {"calculationType":"<name>"}.
            string requestBody = $"{{\"calculationType\":\"{GetCalculationTypeName(calculationType)}\"}}";

            using(HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                if (sessionId != null)
                {
                    request.Headers.Add("workbook-session-id", sessionId);
                }
                request.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                // ConfigureAwait(false) avoids resuming on the caller's context, the same as in
                // CancelEventCore.
                using (HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!httpResponseMessage.IsSuccessStatusCode)
                    {
                        await GetGraphExceptionAndThrow(httpResponseMessage, url, requestBody).ConfigureAwait(false);
                    }
                }
            }
        }
    }
}
