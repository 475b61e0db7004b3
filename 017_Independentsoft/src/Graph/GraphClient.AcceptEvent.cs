/*
 * Posts an "accept" reply to a calendar event's accept endpoint for a given user. The overloads
 * fill in defaults: sendResponse true, no comment, and a default-constructed UserId. All of them
 * funnel into the four-argument UserId version, which builds the URL and JSON body, sends a POST,
 * and converts a failed status into a calendar exception.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async System.Threading.Tasks.Task AcceptEvent(string uri, bool sendResponse, string comment)
        {
            await AcceptEvent(uri, sendResponse, comment, new UserId()).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task AcceptEvent(string uri, bool sendResponse)
        {
            await AcceptEvent(uri, sendResponse, null, new UserId()).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task AcceptEvent(string uri)
        {
            // Delegates to the two-argument overload, which supplies a null comment and a new
            // UserId.
            await AcceptEvent(uri, true).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task AcceptEvent(string uri, string comment)
        {
            await AcceptEvent(uri, true, comment, new UserId()).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task AcceptEvent(string uri, UserId id)
        {
            await AcceptEvent(uri, true, id).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task AcceptEvent(string uri, bool sendResponse, UserId id)
        {
            await AcceptEvent(uri, sendResponse, null, id).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task AcceptEvent(string uri, bool sendResponse, string comment, UserId id)
        {
            // Only null is rejected; an empty uri still produces a request.
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            // The event identifier is concatenated as-is, without escaping, between "events/" and
            // "/accept".
            string requestUri = GetUserOrMeUri(id) + "events/" + uri + "/accept";

            string body = "{";

            // The comment key is omitted entirely when null, so only sendResponse is sent.
            if (comment != null)
            {
                body += Utils.ToJson("comment", comment);
            }

            body += Utils.ToJson("sendResponse", sendResponse);
            // Removes any trailing commas left by the appended fragments, so the closing brace
            // does not follow a comma.
            body = body.TrimEnd(new char[] { ',' } );

            body += "}";
              
            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUri))
            {
                requestMessage.Content = new StringContent(body, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {

                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        // The request URI and body are passed so the exception can describe the
                        // failed call; on success nothing is returned.
                        await ThrowCalendarException(responseMessage, requestUri, body).ConfigureAwait(false);
                    }
                }
            }
        }

        public async System.Threading.Tasks.Task AcceptEvent(string uri, bool sendResponse, string comment, string userPrincipalName)
        {
            // Wraps the principal name in a UserId and uses the main overload.
            await AcceptEvent(uri, sendResponse, comment, new UserId(userPrincipalName)).ConfigureAwait(false);
        }
    }
}
