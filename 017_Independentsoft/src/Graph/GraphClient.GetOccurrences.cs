using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Provides client that let you view and manage resources including mail, OneDrive for Business etc.
    /// </summary>
    public partial class GraphClient
    {
#if REPEAT  // repeat of the copy in GraphClient.cs, which is built, and the helper only it calls
        public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password)
        {
            // The shorter overloads pass null for each argument they omit.
            return await GetOAuthTokenWithUsernamePassword(username, password, null).ConfigureAwait(false);
        }

        public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password, string tenantName)
        {
            return await GetOAuthTokenWithUsernamePassword(username, password, null, tenantName).ConfigureAwait(false);
        }

        public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password, string scope, string tenantName)
        {
            return await GetOAuthTokenWithUsernamePasswordHelper(username, password, null, null).ConfigureAwait(false);
        }

        private async Task<OAuthToken> GetOAuthTokenWithUsernamePasswordHelper(string username, string password, string redirectUri, string clientSecret)
        {
            // Only null is rejected. An empty user name or password is still sent to the endpoint.
            if (username == null)
            {
                throw new ArgumentNullException("username");
            }

            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            // The token request goes to the "/oauth2/v2.0/token" path under the authority URI. It
            // is posted as a password-grant form.
            string uri = GetAuthorityUri() + "/oauth2/v2.0/token";

            string content = "";
            content += "client_id=" + ClientId;
            content += "&scope=" + StringHelper.AddPercentEncoding(Scope);
            // The user name and password are percent-escaped so that an "&" or "=" inside them
            // cannot split or add form fields. For example, "a&b" is sent as "a%26b".
            content += "&username=" + Uri.EscapeDataString(username);
            content += "&password=" + Uri.EscapeDataString(password);
            content += "&grant_type=password";

            // Optional fields are appended only when non-null, and their values are added without
            // escaping.
            if (redirectUri != null)
            {
                content += "&redirect_uri=" + redirectUri;
            }

            if (clientSecret != null)
            {
                content += "&client_secret=" + clientSecret;
            }

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/x-www-form-urlencoded");

                using (HttpResponseMessage response = await SendRequestHelper(request, true).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parse result is cast directly to JsonObject, so a body that
                            // parses to another JSON type makes the cast throw.
                            Json.Parser.JsonObject json = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

                            // If the body parses to null, the stored OAuthToken is left unchanged,
                            // and that earlier token is what the method returns.
                            if (json != null)
                            {
                                OAuthToken = new OAuthToken(json);
                            }
                        }
                    }
                    else
                    {
                        // A non-success response is handed to the error helper. If that helper
                        // returns without throwing, the method still returns the current stored
                        // token.
                        await ParseOAuthTokenRequestExceptionHelper(response, uri, content).ConfigureAwait(false);
                    }
                }
            }

            // The token is kept on the client as well as returned, so later requests on this
            // client can see it.
            return OAuthToken;
        }
#endif

        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime startDateTime, DateTime endDateTime)
        {
            // A new UserId() is passed as the owner when the caller gives none, and the query
            // defaults to null.
            return await GetOccurrences(eventId, startDateTime, endDateTime, new UserId(), null).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime startDateTime, DateTime endDateTime, Query query)
        {
            return await GetOccurrences(eventId, startDateTime, endDateTime, new UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime startDateTime, DateTime endDateTime, UserId owner)
        {
            return await GetOccurrences(eventId, startDateTime, endDateTime, owner, null).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime startDateTime, DateTime endDateTime, UserId owner, Query query)
        {
            return await GetOccurrencesHelper(eventId, startDateTime, endDateTime, owner, query).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime startDateTime, DateTime endDateTime, GroupId group)
        {
            return await GetOccurrencesHelper(eventId, startDateTime, endDateTime, group, null).ConfigureAwait(false);
        }

        public async Task<IList<Event>> GetOccurrences(string eventId, DateTime startDateTime, DateTime endDateTime, GroupId group, Query query)
        {
            return await GetOccurrencesHelper(eventId, startDateTime, endDateTime, group, query).ConfigureAwait(false);
        }
    }
}
