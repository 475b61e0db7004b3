/*
 * Sends calendar-event decline requests and attachment delete requests as HTTP calls. Public
 * overloads fill missing arguments with null or a new UserId and forward to one private Core
 * method per operation. That method checks its arguments, builds the request URI through GetUri
 * and sends the request through SendAsync. Any non-success response goes to CheckException, and no
 * response content is read.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task DeclineEvent(string userId, bool sendResponse, UserId delegateUserId)
        {
            // Comment and proposedNewTime are passed as null, so neither property is written into
            // the request body.
            await DeclineEvent(userId, sendResponse, null, null, delegateUserId).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string userId, bool sendResponse, string comment, UserId delegateUserId)
        {
            await DeclineEvent(userId, sendResponse, comment, null, delegateUserId).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string userId, bool sendResponse, TimeSlot proposedNewTime, UserId delegateUserId)
        {
            await DeclineEvent(userId, sendResponse, null, proposedNewTime, delegateUserId).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string userId, bool sendResponse, string comment, TimeSlot proposedNewTime)
        {
            // A default UserId stands in for the delegate in this overload.
            await DeclineEvent(userId, sendResponse, comment, proposedNewTime, new UserId()).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string userId, bool sendResponse, string comment, TimeSlot proposedNewTime, UserId delegateUserId)
        {
            await DeclineEventCore(userId, sendResponse, comment, proposedNewTime, delegateUserId).ConfigureAwait(false);
        }

        private async Task DeclineEventCore(string userId, bool sendResponse, string comment, TimeSlot proposedNewTime, UserId delegateUserId)
        {
            // Only null is rejected here; an empty userId still produces a URI and a request.
            if (userId == null)
            {
                throw new ArgumentNullException(nameof(userId));
            }

            // userId is concatenated into the path as given, after the prefix returned by GetUri
            // for the delegate.
            string requestUri = GetUri(delegateUserId) + "users/" + userId + "/calendar/events/decline";
            // The JSON object is built by string concatenation, with optional properties added
            // only when non-null.
            string requestBody = "{";

            if (comment != null)
            {
                requestBody += JsonUtil.StringProperty("comment", comment);
            }

            // sendResponse is always written, so the object is never empty even when comment and
            // proposedNewTime are both null.
            requestBody += JsonUtil.BooleanProperty("sendResponse", sendResponse);

            if (proposedNewTime != null)
            {
                requestBody += JsonUtil.ObjectProperty("proposedNewTime", proposedNewTime);
            }

            // Strips any comma left after the last appended property so the closing brace follows
            // a value directly.
            requestBody = requestBody.TrimEnd(',');

            requestBody += "}";

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUri))
            {
                // The body is encoded with the client's RequestEncoding and sent with the
                // application/json media type.
                request.Content = new StringContent(requestBody, this.RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // The URI and body are passed along so CheckException can use the request
                        // details.
                        await CheckException(response, requestUri, requestBody).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task DeleteAttachment(string userId, OutlookResourceId id)
        {
            await DeleteAttachment(userId, id, new UserId()).ConfigureAwait(false);
        }

        public async Task DeleteAttachment(string userId, OutlookResourceId id, string delegateUserId)
        {
            // A plain string delegate identifier is wrapped in a UserId before forwarding.
            await DeleteAttachment(userId, id, new UserId(delegateUserId)).ConfigureAwait(false);
        }

        public async Task DeleteAttachment(string userId, OutlookResourceId id, UserId delegateUserId)
        {
            await DeleteAttachmentCore(userId, id, delegateUserId).ConfigureAwait(false);
        }

        private async Task DeleteAttachmentCore(string userId, OutlookResourceId id, UserId delegateUserId)
        {
            if (userId == null)
            {
                throw new ArgumentNullException(nameof(userId));
            }

            // Unlike userId, the attachment id feeds GetUri, so it must be present before the URI
            // is built.
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            // GetUri receives both the delegate and the resource id, and the users path segment is
            // appended after that prefix.
            string requestUri = GetUri(delegateUserId, id) + "users/" + userId;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, requestUri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // A DELETE carries no content, so null is passed in place of the request
                        // body.
                        await CheckException(response, requestUri, null).ConfigureAwait(false);
                    }
                }
            }
        }
    }
}
