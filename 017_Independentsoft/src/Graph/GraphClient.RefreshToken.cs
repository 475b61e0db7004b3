using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using System.Net.Http;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Calendars;
using System.Net.Http.Headers;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Message> SendMail(string messageId, string message, UserId userId = null)
        {
            if (messageId == null)
            {
                throw new ArgumentNullException("messageId");
            }

            if (message == null)
            {
                // The parameter name reported here is "mail", not "message".
                throw new ArgumentNullException("mail");
            }

            // messageId is inserted into the path as given, so it must already be in the form the
            // URL accepts.
            string url = GetUrl(userId) + "/messages/" + messageId + "/sendMail";

            // message is passed as the value of the "message" property; its expected form depends
            // on JsonHelper.CreateProperty.
            string content = @"{ " + JsonHelper.CreateProperty("message", message) + @" }";

            Message result = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url))
            {
                httpRequestMessage.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await GetResponse(httpRequestMessage).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            JsonObject jsonObject = parser.Parse() as JsonObject;

                            // A success response whose body is not a JSON object leaves result
                            // null, so a null return does not by itself mean the send failed.
                            if (jsonObject != null)
                            {
                                result = new Message(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The request body is handed over with the error, so error reports can
                        // include the message being sent.
                        await ProcessHttpResponseError(response, url, content).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        public async Task<OAuthToken> RefreshAccessToken()
        {
            if (OAuthToken == null || OAuthToken.RefreshToken == null)
            {
                throw new NullReferenceException("OAuth token does not have a refresh token or OAuth token has not been set.");
            }

            // Renewal reuses the client's own ClientId, Tenant, Scope and ClientSecret, so those
            // must still hold the values the refresh token was issued for.
            return await RequestOAuthToken(ClientId, Tenant, OAuthToken.RefreshToken, Scope, ClientSecret).ConfigureAwait(false);
        }

#if REPEAT  // repeat of the copy in GraphClient.cs, which is built
        public async Task<OAuthToken> RefreshOAuthToken(string clientId, string tenant, string refreshToken)
        {
            return await RefreshOAuthToken(clientId, tenant, refreshToken, null).ConfigureAwait(false);
        }
#endif

#if REPEAT  // repeat of the copy in GraphClient.cs, which is built
        public async Task<OAuthToken> RefreshOAuthToken(string clientId, string tenant, string refreshToken, IList<string> scope)
        {
            return await RefreshOAuthToken(clientId, tenant, refreshToken, scope, null).ConfigureAwait(false);
        }
#endif

#if REPEAT  // repeat of the copy in GraphClient.cs, which is built
        public async Task<OAuthToken> RefreshOAuthToken(string clientId, string tenant, string refreshToken, IList<string> scope, string clientSecret)
        {
            return await RequestOAuthToken(clientId, tenant, refreshToken, scope, clientSecret).ConfigureAwait(false);
        }
#endif

        private async Task<OAuthToken> RequestOAuthToken(string clientId, string tenant, string refreshToken, IList<string> scope, string clientSecret)
        {
            if (clientId == null)
            {
                throw new ArgumentNullException("clientId");
            }

            if (refreshToken == null)
            {
                throw new ArgumentNullException("refreshToken");
            }

            // The token request goes to the authority URL for the tenant, not to the service URL
            // built by GetUrl, and GetResponse is called with true for this request only.
            string url = GetAuthorityUrl(tenant) + "/oauth2/v2.0/token";

            string content = "";

            content += "client_id=" + Uri.EscapeDataString(clientId);
            // The scope string is appended as ScopeHelper returns it, without further encoding;
            // the other values are URL-encoded.
            content += "&scope=" + ScopeHelper.ScopeToString(scope);
            content += "&refresh_token=" + Uri.EscapeDataString(refreshToken);
            content += "&grant_type=" + "refresh_token";

            // A client secret is sent only when one is given; callers that pass none send a
            // public-client request.
            if (clientSecret != null)
            {
                content += "&client_secret=" + Uri.EscapeDataString(clientSecret);
            }

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url))
            {
                httpRequestMessage.Content = new StringContent(content, RequestEncoding, "application/x-www-form-urlencoded");

                using (HttpResponseMessage response = await GetResponse(httpRequestMessage, true).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            JsonObject jsonObject = parser.Parse() as JsonObject;

                            if (jsonObject != null)
                            {
                                // On success the new token replaces OAuthToken on this client, so
                                // later requests use it. If the body is not a JSON object, the
                                // previous token stays and is returned unchanged.
                                OAuthToken = new OAuthToken(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ProcessHttpResponseError(response, url, content).ConfigureAwait(false);
                    }
                }
            }

            // When ProcessHttpResponseError returns instead of throwing, the caller gets the token
            // that was current before the request.
            return OAuthToken;
        }

        public async Task RefreshWorkbookSession(string fileId)
        {
            // Passing null for the user and the last argument leaves the overload below to apply
            // its own defaults.
            await RefreshWorkbookSession(fileId, null, null).ConfigureAwait(false);
        }

        public async Task RefreshWorkbookSession(string fileId, string userId)
        {
            await RefreshWorkbookSession(fileId, userId, null).ConfigureAwait(false);
        }
    }
}
