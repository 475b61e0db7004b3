/*
 * Lists the messages in one of a user's mail folders and obtains OAuth tokens from the token
 * endpoint. GetMailMessagesAsync sends a GET to the folder URL, reads the JSON "value" array and
 * turns each entry into either a calendar EventMessage or a plain mail Message, keeping the
 * server's order. GetOAuthTokenAsync picks one grant from whichever credential properties are set,
 * checking them in a fixed priority order, and stores the result in the shared OAuthToken
 * property. The username/password grant posts a form-encoded body and also writes OAuthToken
 * itself before returning it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net;
using System.Threading.Tasks;

using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Independentsoft.Graph.Mails.Message>> GetMailMessagesAsync(UserId userId, string folderId, QueryOptions.Query query = null)
        {
            string url = GetUserAndFolderUrl(userId, folderId);

            // The query text is appended to the folder URL exactly as Query.ToString renders it,
            // so that string must already carry its own separator and encoding.
            if (query != null)
            {
                url += query.ToString();
            }

            IList<Independentsoft.Graph.Mails.Message> mailMessages = new List<Independentsoft.Graph.Mails.Message>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await GetResponseAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast means a top-level JSON value that is not an object raises
                            // InvalidCastException rather than producing an empty list.
                            JsonObject obj = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (obj != null)
                            {
                                foreach (JsonObject value in obj.GetArrayValues("value"))
                                {
                                    string type = value.GetStringValue("@odata.type");

                                    // Only these two @odata.type values become EventMessage; any
                                    // other type, or a missing one, is built as a Mails.Message.
                                    // Both kinds go into the same list, so EventMessage must
                                    // derive from Mails.Message.
                                    if (type == "#microsoft.graph.eventMessageResponse" || type == "#microsoft.graph.eventMessageRequest")
                                    {
                                        Independentsoft.Graph.Calendars.EventMessage calendarEventMessage = new Independentsoft.Graph.Calendars.EventMessage(value);
                                        mailMessages.Add(calendarEventMessage);
                                        continue;
                                    }

                                    Independentsoft.Graph.Mails.Message mailMessage = new Mails.Message(value);
                                    mailMessages.Add(mailMessage);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-success response is handed to ThrowExceptionAsync with the request
                        // URL and no post data, because a GET has no body.
                        await ThrowExceptionAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return mailMessages;
        }

        public async Task GetOAuthTokenAsync()
        {
            // The branches are tested in order, so the first complete set wins. If Username,
            // Password and ClientSecret are all set, for example, the password grant is used and
            // the secret is ignored.
            if (this.ClientId != null && this.Username != null && this.Password != null)
            {
                this.OAuthToken = await GetOAuthTokenWithUsernamePassword(Username, Password).ConfigureAwait(false);
            }
            else if (this.ClientId != null && this.AuthorizationCode != null && this.AuthorizationCodeRedirectUri != null)
            {
                this.OAuthToken = await GetOAuthTokenWithAuthorizationCode(AuthorizationCode, AuthorizationCodeRedirectUri).ConfigureAwait(false);
            }
            else if (this.ClientId != null && this.DeviceCode != null)
            {
                this.OAuthToken = await GetOAuthTokenWithDeviceAuthorizationCode(DeviceCode).ConfigureAwait(false);
            }
            else if (this.ClientId != null && this.ClientSecret != null)
            {
                this.OAuthToken = await GetOAuthTokenWithClientSecret(ClientSecret).ConfigureAwait(false);
            }
            else if (this.ClientId != null && this.ClientAssertion != null)
            {
                this.OAuthToken = await GetOAuthTokenWithClientAssertion(ClientAssertion).ConfigureAwait(false);
            }
            else
            {
                // Reached when ClientId is null or when no complete credential set is configured.
                throw new NullReferenceException("Username, Password, Authorization code, Device code, Client Secret or Client Assertion can not be null");
            }
        }

        public async Task<OAuthToken> GetOAuthTokenWithAuthorizationCode(string authorizationCode, string redirectUri)
        {
            // Passes a null code verifier to the three-argument overload.
            return await GetOAuthTokenWithAuthorizationCode(authorizationCode, redirectUri, null).ConfigureAwait(false);
        }

        public async Task<OAuthToken> GetOAuthTokenWithAuthorizationCode(string authorizationCode, string redirectUri, string codeVerifier)
        {
            return await RequestOAuthTokenWithAuthorizationCode(authorizationCode, redirectUri, codeVerifier).ConfigureAwait(false);
        }

        public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password, string scope = null)
        {
            if (username == null)
            {
                throw new ArgumentNullException("username");
            }

            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            // The token endpoint is the OAuth server URL with "/token" appended.
            string url = GetOAuthServerUrl() + "/token";

            string postData = "";
            postData += "client_id=" + ClientId;
            // The configured Scope is sent unless a scope argument is given, which replaces it.
            if (scope == null)
            {
                postData += "&scope=" + Util.UrlEncode(Scope);
            }
            // Uri.EscapeDataString percent-encodes reserved characters, so a password such as
            // "a&b" is sent as "a%26b" and cannot be read as the start of another form field.
            postData += "&username=" + Uri.EscapeDataString(username);
            postData += "&password=" + Uri.EscapeDataString(password);
            postData += "&grant_type=password";

            // An explicit scope is added after grant_type and is encoded with Util.UrlEncode, the
            // same encoder used for the configured Scope.
            if (scope != null)
            {
                postData += "&scope=" + Util.UrlEncode(scope);
            }

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(postData, RequestEncoding, "application/x-www-form-urlencoded");

                // The request goes through GetResponseWithoutTokenAsync rather than
                // GetResponseAsync, which the mail listing above uses.
                using (HttpResponseMessage response = await GetResponseWithoutTokenAsync(request, true).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responsStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject obj = (JsonObject)new JsonParser(new StreamReader(responsStream)).Parse();

                            if (obj != null)
                            {
                                // The parsed token is stored on the client before it is returned.
                                // If parsing yields null, the earlier OAuthToken value is left in
                                // place and is what the method returns.
                                OAuthToken = new OAuthToken(obj);
                            }
                        }
                    }
                    else
                    {
                        // On failure the form body, including the escaped password, is passed to
                        // ThrowExceptionAsync along with the URL.
                        await ThrowExceptionAsync(response, url, postData).ConfigureAwait(false);
                    }
                }
            }

            return OAuthToken;
        }
    }
}
