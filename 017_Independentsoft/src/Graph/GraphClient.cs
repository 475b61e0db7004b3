using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public OAuthToken OAuthToken;

        public string ClientId;
        public string Tenant;
        public string Username;
        public string Password;
        public string ClientSecret;
        public string ClientAssertion;
        private string authorizationCode;

        public IList<string> Scope
        {
            get
            {
                return scope;
            }
        }
        public string AuthorizationCodeRedirectUri;
        public string DeviceCode;

        public string AuthorizationCode
        {
            get
            {
                return authorizationCode;
            }
            set
            {
                authorizationCode = value;
            }
        }

        private readonly string version = "v1.0";
        public Encoding RequestEncoding = Encoding.UTF8;
        /// <summary>
        /// Scope exposes this list through a getter only. Callers add scopes to it, and the same
        /// list instance is used for every request.
        /// </summary>
        private readonly IList<string> scope = new List<string>();

        private static HttpClient httpClient;
        private string userAgent;
        public IList<HttpHeader> RequestHttpHeaders = new List<HttpHeader>();
        public IList<HttpHeader> ResponseHttpHeaders = new List<HttpHeader>();

        /// <summary>
        /// Each constructor assigns a new HttpClient to the static field. Every GraphClient
        /// instance therefore sends through the client created most recently. The Accept header for
        /// JSON is set on that client's defaults.
        /// </summary>
        public GraphClient()
        {
            httpClient = new HttpClient();
            httpClient.BaseAddress = GraphSettings.BaseAddress;
            httpClient.DefaultRequestHeaders.Add("Accept", "application/json");
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the shared HttpClient is set up before
        /// ClientId is assigned.
        /// </summary>
        public GraphClient(string clientId) : this()
        {
            ClientId = clientId;
        }

        public GraphClient(string clientId, string tenant) : this()
        {
            ClientId = clientId;
            Tenant = tenant;
        }

        /// <summary>
        /// Headers are prepared before sending and response headers are recorded after. Requests
        /// sent here therefore pass through the same header handling as every other call.
        /// </summary>
        private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
        {
            await PrepareRequestHeaders(request);

            HttpResponseMessage response = await httpClient.SendAsync(request);

            SetResponseHeaders(response);

            return response;
        }

        /// <summary>
        /// When the flag is true, the call waits for the whole body. When it is false, it returns
        /// as soon as headers arrive, and the caller reads the body from the stream.
        /// </summary>
        private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, bool completionOptionResponseContentRead)
        {
            await PrepareRequestHeaders(request);

            HttpResponseMessage response = await httpClient.SendAsync(request, completionOptionResponseContentRead == true ? HttpCompletionOption.ResponseContentRead : HttpCompletionOption.ResponseHeadersRead);

            SetResponseHeaders(response);

            return response;
        }

        #region Sign in

        public string GetSignInRequestUri(string redirectUri)
        {
            return GetSignInRequestUri(redirectUri, null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType)
        {
            return GetSignInRequestUri(redirectUri, responseType, null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, state, null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, loginHint, null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, loginHint, domainHint, null);
        }

        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint, string prompt)
        {
            return GetSignInUri(redirectUri, responseType, responseMode, state, nonce, loginHint, domainHint, prompt);
        }

        /// <summary>
        /// ClientId is required and is checked first. Each other argument adds its query parameter
        /// only when it is non-null. Values are appended as given, without escaping.
        /// </summary>
        private string GetSignInUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint, string prompt)
        {
            if (ClientId == null)
            {
                throw new NullReferenceException("ClientId");
            }

            string uri = GetAuthorizationBaseUrl() + "authorize?";

            // The scope string comes from the Scope list. An empty list still adds a "scope="
            // parameter.
            uri = uri + "client_id=" + ClientId + "&scope=" + Utility.GetScopeString(Scope);

            if (redirectUri != null)
            {
                uri = uri + "&redirect_uri=" + redirectUri;
            }

            if (responseType != null)
            {
                uri = uri + "&response_type=" + responseType;
            }
            else
            {
                uri += "&response_type=code";
            }

            if (responseMode != null)
            {
                uri = uri + "&response_mode=" + responseMode;
            }
            else if (responseType != null)
            {
                // The match is ordinal and case-sensitive and looks for "token" anywhere in the
                // value. "token" and "id_token" both get fragment mode, so "code id_token" does
                // too. A value with no "token" in it adds no response_mode.
                if (responseType.IndexOf("token", StringComparison.Ordinal) > -1)
                {
                    uri += "&response_mode=fragment";
                }
            }

            if (state != null)
            {
                uri = uri + "&state=" + state;
            }

            if (nonce != null)
            {
                uri = uri + "&nonce=" + nonce; 
            }
            else
            {
                // When the caller gives no nonce, four random bytes from a cryptographic generator
                // are used, so every sign-in address still carries one.
                byte[] nonceBytes = new byte[4];
                using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
                {
                    generator.GetBytes(nonceBytes);
                }
                // Masking with int.MaxValue clears the sign bit, so the nonce is always a
                // non-negative decimal between 0 and 2147483647. For example, bytes that read as
                // -5 (0xFFFFFFFB) become 2147483643.
                uri = uri + "&nonce=" + (BitConverter.ToInt32(nonceBytes, 0) & int.MaxValue).ToString();
            }

            if (loginHint != null)
            {
                uri = uri + "&login_hint=" + loginHint;
            }

            if (domainHint != null)
            {
                uri = uri + "&domain_hint=" + domainHint;
            }

            if (prompt != null)
            {
                uri = uri + "&prompt=" + prompt;
            }

            return uri;

        }

        public async Task<OAuthToken> GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri)
        {
            // This overload takes the client secret from the ClientSecret field. Every value in
            // the form body is escaped with Uri.EscapeDataString.
            string content = "grant_type=" + Uri.EscapeDataString("authorization_code") + "&code=" + Uri.EscapeDataString(authorizationCode) + "&client_id=" + Uri.EscapeDataString(ClientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope)) + "&redirect_uri=" + Uri.EscapeDataString(authorizationCodeRedirectUri) + "&client_secret=" + Uri.EscapeDataString(ClientSecret);

            return await GetOAuthToken(content);
        }

        public async Task<OAuthToken> GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri, string clientSecret)
        {
            // Same request as the overload above, but with an explicit clientSecret instead of the
            // ClientSecret field.
            string content = "grant_type=" + Uri.EscapeDataString("authorization_code") + "&code=" + Uri.EscapeDataString(authorizationCode) + "&client_id=" + Uri.EscapeDataString(ClientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope)) + "&redirect_uri=" + Uri.EscapeDataString(authorizationCodeRedirectUri) + "&client_secret=" + Uri.EscapeDataString(clientSecret);

            return await GetOAuthToken(content);
        }

        private async Task<OAuthToken> GetOAuthToken(string content)
        {

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetTokenBaseUrl() + "token");
            // The body is encoded with RequestEncoding, which defaults to UTF-8.
            request.Content = new StringContent(content, RequestEncoding);
            request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            // Content-Length is set from the character count of the form string.
            request.Content.Headers.ContentLength = content.Length;

            HttpResponseMessage response = await httpClient.SendAsync(request);

            SetResponseHeaders(response);

            // Only 2xx counts as success. For example, 204 is parsed as a token, while 302 or 400
            // goes down the error path. The error body is parsed as a Token, and its error and
            // description become the message and inner exception.
            if ((int)response.StatusCode < 200 || (int)response.StatusCode >= 300)
            {
                string responseContent = await response.Content.ReadAsStringAsync();

                Token token = Token.Parse(responseContent);
                throw new Exception("error: " + token.Error, new Exception(token.ErrorDescription));
            }
            else
            {
                string responseContent = await response.Content.ReadAsStringAsync();

                return OAuthToken.Parse(responseContent);
            }
        }

        public string GetAuthorizationCodeRequestUri(string redirectUri)
        {
            return GetAuthorizationCodeRequestUri(redirectUri, null);
        }

        public string GetAuthorizationCodeRequestUri(string redirectUri, string responseMode)
        {
            return GetAuthorizationCodeRequestUri(redirectUri, responseMode, null);
        }

        public string GetAuthorizationCodeRequestUri(string redirectUri, string responseMode, string state)
        {
            return GetSignInUri(redirectUri, responseMode, state);
        }

        /// <summary>
        /// redirectUri is required here, unlike in the general sign-in builder. The response mode
        /// defaults to query when none is given.
        /// </summary>
        private string GetSignInUri(string redirectUri, string responseMode, string state)
        {
            if (redirectUri == null)
            {
                throw new ArgumentNullException("redirectUri");
            }

            string uri = GetAuthorizationBaseUrl() + "authorize?";

            uri = uri + "response_type=code" + "&client_id=" + ClientId + "&scope=" + Utility.GetScopeString(Scope);

            uri += "&response_type=code";

            uri = uri + "&redirect_uri=" + redirectUri;

            if (responseMode != null)
            {
                uri = uri + "&response_mode=" + responseMode;
            }
            else
            {
                uri += "&response_mode=query";
            }

            if (state != null)
            {
                uri = uri + "&state=" + state;
            }

            return uri;

        }

        public async Task<OAuthToken> GetOAuthTokenWithClientAssertion(string clientAssertion)
        {
            // Client credentials grant that authenticates with a signed assertion of the
            // jwt-bearer type instead of a secret.
            string content = "grant_type=" + Uri.EscapeDataString("client_credentials") + "&client_id=" + Uri.EscapeDataString(ClientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope)) + "&client_assertion_type=" + Uri.EscapeDataString("urn:ietf:params:oauth:client-assertion-type:jwt-bearer") + "&client_assertion=" + Uri.EscapeDataString(clientAssertion);

            return await GetOAuthToken(content);
        }

        public async Task<OAuthToken> GetOAuthTokenWithClientSecret(string clientSecret)
        {
            string content = "grant_type=" + Uri.EscapeDataString("client_credentials") + "&client_id=" + Uri.EscapeDataString(ClientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope)) + "&client_secret=" + Uri.EscapeDataString(clientSecret);

            return await GetOAuthToken(content);
        }

        public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password)
        {
            string content = "grant_type=" + Uri.EscapeDataString("password") + "&client_id=" + Uri.EscapeDataString(ClientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope)) + "&username=" + Uri.EscapeDataString(username) + "&password=" + Uri.EscapeDataString(password);

            return await GetOAuthToken(content);
        }


        public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password, string clientSecret)
        {
            string content = "grant_type=" + Uri.EscapeDataString("password") + "&client_id=" + Uri.EscapeDataString(ClientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope)) + "&username=" + Uri.EscapeDataString(username) + "&password=" + Uri.EscapeDataString(password) + "&client_secret=" + Uri.EscapeDataString(clientSecret);

            return await GetOAuthToken(content);
        }

        public async Task<OAuthToken> GetOAuthTokenWithUsernamePassword(string username, string password, string clientSecret, string clientAssertion)
        {
            string content = "grant_type=" + Uri.EscapeDataString("password") + "&client_id=" + Uri.EscapeDataString(ClientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope)) + "&username=" + Uri.EscapeDataString(username) + "&password=" + Uri.EscapeDataString(password) + "&client_secret=" + Uri.EscapeDataString(clientSecret) + "&client_assertion_type=" + Uri.EscapeDataString("urn:ietf:params:oauth:client-assertion-type:jwt-bearer") + "&client_assertion=" + Uri.EscapeDataString(clientAssertion);

            return await GetOAuthToken(content);
        }

        /// <summary>
        /// Requests a device code for ClientId and the current Scope. It throws before any request
        /// is made if ClientId is null. Success and error handling mirror GetOAuthToken.
        /// </summary>
        public async Task<DeviceAuthorizationCode> GetDeviceAuthorizationCode()
        {
            if (ClientId == null)
            {
                throw new NullReferenceException("ClientId");
            }

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetDeviceCodeBaseUrl() + "devicecode");
            string content = "client_id=" + Uri.EscapeDataString(ClientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope));
            request.Content = new StringContent(content, RequestEncoding);
            request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            request.Content.Headers.ContentLength = content.Length;

            HttpResponseMessage response = await httpClient.SendAsync(request);

            SetResponseHeaders(response);

            if ((int)response.StatusCode < 200 || (int)response.StatusCode >= 300)
            {
                string responseContent = await response.Content.ReadAsStringAsync();

                Token token = Token.Parse(responseContent);
                throw new Exception("error: " + token.Error, new Exception(token.ErrorDescription));
            }
            else
            {
                string responseContent = await response.Content.ReadAsStringAsync();

                return DeviceAuthorizationCode.Parse(responseContent);
            }
        }

        public async Task<OAuthToken> GetOAuthTokenWithDeviceAuthorizationCode(string deviceCode)
        {
            // The device code is appended as given, without escaping, unlike the other form
            // values. Scope is not sent with this grant.
            string content = "grant_type=" + Uri.EscapeDataString("urn:ietf:params:oauth:grant-type:device_code") + "&client_id=" + Uri.EscapeDataString(ClientId) + "&device_code=" + deviceCode;

            return await GetOAuthToken(content);
        }

        /// <summary>
        /// Posts to the devicecode endpoint and parses an OAuthToken on success, with the same
        /// status handling as GetOAuthToken.
        /// </summary>
        private async Task<OAuthToken> GetOAuthTokenDeviceCode(string content)
        {

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetDeviceCodeBaseUrl() + "devicecode");
            request.Content = new StringContent(content, RequestEncoding);
            request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
            request.Content.Headers.ContentLength = content.Length;

            HttpResponseMessage response = await httpClient.SendAsync(request);

            SetResponseHeaders(response);

            if ((int)response.StatusCode < 200 || (int)response.StatusCode >= 300)
            {
                string responseContent = await response.Content.ReadAsStringAsync();

                Token token = Token.Parse(responseContent);
                throw new Exception("error: " + token.Error, new Exception(token.ErrorDescription));
            }
            else
            {
                string responseContent = await response.Content.ReadAsStringAsync();

                return OAuthToken.Parse(responseContent);
            }
        }

        public async Task<OAuthToken> RefreshOAuthToken()
        {
            try
            {
                // Any failure is caught below, and the method then returns null instead of
                // throwing. That includes a null OAuthToken, a failed request and an error
                // response. The existing OAuthToken is left unchanged in that case.
                OAuthToken token = await RefreshOAuthToken(ClientId, Tenant, OAuthToken.RefreshToken);

                // AuthorizationCode is overwritten with the new access token value, not with a
                // code from the authorize endpoint.
                AuthorizationCode = token.Token;

                // Copy the session state before OAuthToken is replaced below. Once it is replaced,
                // the old value is gone.
                if (OAuthToken != null && OAuthToken.SessionState != null)
                {
                    token.SessionState = OAuthToken.SessionState;
                }

                OAuthToken = token;

                return token;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The tenant argument does not take part in the form body. This overload sends no scope.
        /// </summary>
        public async Task<OAuthToken> RefreshOAuthToken(string clientId, string tenant, string refreshToken)
        {
            string content = "grant_type=" + Uri.EscapeDataString("refresh_token") + "&client_id=" + Uri.EscapeDataString(clientId) + "&refresh_token=" + Uri.EscapeDataString(refreshToken);

            return await GetOAuthToken(content);
        }

        /// <summary>
        /// Same as above, but the given scope list is sent instead of the client's Scope.
        /// </summary>
        public async Task<OAuthToken> RefreshOAuthToken(string clientId, string tenant, string refreshToken, IList<string> scope)
        {
            string content = "grant_type=" + Uri.EscapeDataString("refresh_token") + "&client_id=" + Uri.EscapeDataString(clientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope)) + "&refresh_token=" + Uri.EscapeDataString(refreshToken);

            return await GetOAuthToken(content);
        }

        /// <summary>
        /// Same as above, and adds the client secret to the form body.
        /// </summary>
        public async Task<OAuthToken> RefreshOAuthToken(string clientId, string tenant, string refreshToken, IList<string> scope, string clientSecret)
        {
            string content = "grant_type=" + Uri.EscapeDataString("refresh_token") + "&client_id=" + Uri.EscapeDataString(clientId) + "&scope=" + Uri.EscapeDataString(Utility.GetScopeString(scope)) + "&refresh_token=" + Uri.EscapeDataString(refreshToken) + "&client_secret=" + Uri.EscapeDataString(clientSecret);

            return await GetOAuthToken(content);
        }

        #endregion

        #region Mailbox

#if REPEAT  // repeat of the copy in GraphClient.GetMailboxSettings.cs, which is built
        public async Task<Users.MailboxSettings> GetMailboxSettings()
        {
            // Awaits a zero delay and returns null.
            await Task.Delay(0);

            return null;
        }
#endif

        #endregion

    }
}
