/*
 * Sends a tentative acceptance for a calendar event by POSTing a JSON body to the user's
 * events/{id}/tentativelyAccept path. The first eight overloads fill in missing arguments and
 * forward to TentativelyAcceptEvent: a null comment or proposed time, sendResponse true, or a new
 * UserId where no user is given. The five-argument form calls SendTentativeAcceptance, which
 * builds the URI and body, sends the request and hands any failed reply to ThrowResponseError, so
 * failures surface as exceptions.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        private async Task TentativelyAcceptEventAsync(string id, bool sendResponse, string comment)
        {
            await TentativelyAcceptEvent(id, sendResponse, comment, (TimeSlot)null, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        private async Task TentativelyAcceptEventAsync(string id, bool sendResponse, TimeSlot proposedNewTime)
        {
            await TentativelyAcceptEvent(id, sendResponse, (string)null, proposedNewTime).ConfigureAwait(false);
        }

        private async Task TentativelyAcceptEventAsync(string id, Independentsoft.Graph.Users.UserId userId)
        {
            // With no sendResponse argument, this overload and the one taking a proposed time both
            // pass true, so the organizer is notified by default.
            await TentativelyAcceptEvent(id, true, userId).ConfigureAwait(false);
        }

        private async Task TentativelyAcceptEventAsync(string id, TimeSlot proposedNewTime, Independentsoft.Graph.Users.UserId userId)
        {
            await TentativelyAcceptEvent(id, true, (string)null, proposedNewTime, userId).ConfigureAwait(false);
        }

        private async Task TentativelyAcceptEventAsync(string id, bool sendResponse, Independentsoft.Graph.Users.UserId userId)
        {
            await TentativelyAcceptEvent(id, sendResponse, userId).ConfigureAwait(false);
        }

        private async Task TentativelyAcceptEventAsync(string id, bool sendResponse, string comment, Independentsoft.Graph.Users.UserId userId)
        {
            await TentativelyAcceptEvent(id, sendResponse, comment, (TimeSlot)null, userId).ConfigureAwait(false);
        }

        private async Task TentativelyAcceptEventAsync(string id, bool sendResponse, TimeSlot proposedNewTime, Independentsoft.Graph.Users.UserId userId)
        {
            await TentativelyAcceptEvent(id, sendResponse, (string)null, proposedNewTime, userId).ConfigureAwait(false);
        }

        private async Task TentativelyAcceptEventAsync(string id, bool sendResponse, string comment, TimeSlot proposedNewTime)
        {
            await TentativelyAcceptEvent(id, sendResponse, comment, proposedNewTime, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// No defaults are applied here, so a null comment or null proposedNewTime simply leaves
        /// that field out of the body.
        /// </summary>
        private async Task TentativelyAcceptEventAsync(string id, bool sendResponse, string comment, TimeSlot proposedNewTime, Independentsoft.Graph.Users.UserId userId)
        {
            await SendTentativeAcceptance(id, sendResponse, comment, proposedNewTime, userId).ConfigureAwait(false);
        }

        private async Task SendTentativeAcceptance(string id, bool sendResponse, string comment, TimeSlot proposedNewTime, Independentsoft.Graph.Users.UserId userId)
        {
            // Only id is checked here; a null userId goes straight into GetUserPath.
            if (id == null)
            {
                throw new System.ArgumentNullException("id");
            }

            // GetUserPath(userId) supplies the path prefix for the user; a default UserId is passed where
            // no user is named.
            string uri = GetUserPath(userId) + "/events/" + id + "/tentativelyAccept";
            // The body is built by concatenating fragments in the order comment, sendResponse,
            // proposedNewTime. Because sendResponse is always written, the object is never empty.
            // For example, with a null comment, sendResponse true and no proposed time, the body
            // carries only the sendResponse field.
            string content = "{";

            if (comment != null)
            {
                content = content + JsonPair.CreateString("comment", comment);
            }

            content = content + JsonPair.CreateBoolean("sendResponse", sendResponse);

            if (proposedNewTime != null)
            {
                content = content + JsonPair.CreateObject("proposedNewTime", proposedNewTime);
            }

            // Each JsonPair fragment may end with a comma, so the trailing one is stripped before the
            // object is closed.
            content = content.TrimEnd(',');
            content = content + "}";

            // The request is disposed after the send completes or throws.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/json");

                // ThrowResponseError is awaited inside this using block, so it reads the response
                // body before the response is disposed.
                using (System.Net.Http.HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    // A successful reply is not read at all, and the method just returns.
                    if (!response.IsSuccessStatusCode)
                    {
                        await GraphClient.ThrowResponseError(response, uri, content).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Turns an unsuccessful reply into a GraphException built from its JSON body, passing
        /// along the request URI and body. If the body parses to null, an HttpRequestException is
        /// thrown for the status code instead.
        /// </summary>
        internal static async Task ThrowResponseError(System.Net.Http.HttpResponseMessage response, string uri, string content)
        {
            using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
            {
                Json.Parser.JsonParser parser = new Json.Parser.JsonParser(new System.IO.StreamReader(stream));
                // The parser result is null when the body yields no JSON value, for example when
                // the body is empty.
                object json = parser.Parse();

                // A non-null result is cast to JsonObject, so the top-level JSON value is expected
                // to be an object.
                if (json != null)
                {
                    throw new Graph.GraphException(((Json.Parser.JsonObject)json), uri, content);
                }

                // This only throws because the caller passes unsuccessful replies. If a successful
                // reply with an empty body reached this point, the method would return without
                // throwing.
                response.EnsureSuccessStatusCode();
            }
        }
    }
}
