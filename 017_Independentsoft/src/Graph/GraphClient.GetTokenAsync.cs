/*
 * Obtains OAuth tokens by posting a form-encoded body to the token endpoint built from
 * GetAuthorizationUrl(), for a device code, a refresh token or a client secret. All three methods
 * follow one path: build the body, send it through SendMessageAsync, pass a non-success response
 * to ThrowResponseExceptionAsync, otherwise parse the JSON reply and store it in the shared
 * OAuthToken property. Each method returns that property rather than a local value, so callers see
 * whatever token was stored last.
 */
using Independentsoft.Json.Parser;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Trades a device code for a token; with ClientId "abc" the body starts
        /// "client_id=abc&amp;scope=" followed by the encoded Scope, then "&amp;code=", the code
        /// and "&amp;grant_type=device_code".
        /// </summary>
        public async Task<OAuthToken> GetTokenAsync(string deviceCode)
        {
            if (deviceCode == null)
            {
                throw new ArgumentNullException(nameof(deviceCode));
            }

            // All three methods use the same endpoint, formed by appending "/token" to the
            // authorization URL.
            string url = GetAuthorizationUrl() + "/token";

            string body = "";
            body += "client_id=" + ClientId;
            body += "&scope=" + Util.UrlEncode(Scope);
            body += "&code=" + deviceCode;
            body += "&grant_type=device_code";

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("POST"), url))
            {
                // The content type tells the endpoint to read the body as form fields joined by
                // '&', matching how the string was built.
                request.Content = new StringContent(body, RequestEncoding, "application/x-www-form-urlencoded");

                using (System.Net.Http.HttpResponseMessage response = await SendMessageAsync(request, true).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // The URL and body are passed along with the response so the failure can
                        // be reported with the request that caused it.
                        await ThrowResponseExceptionAsync(response, url, body).ConfigureAwait(false);
                    }
                    else
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // A reply that parses to null leaves the cast result null; a non-null
                            // value that is not a JsonObject makes the cast throw
                            // InvalidCastException.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            // When parsing yields null, the earlier OAuthToken is kept, so the
                            // method returns the previous token.
                            if (jsonObject != null)
                            {
                                OAuthToken = new OAuthToken(jsonObject);
                            }
                        }
                    }
                }
            }

            return OAuthToken;
        }

        /// <summary>
        /// Requests a new token with a refresh token, keeping the same ClientId and Scope as the
        /// device-code request.
        /// </summary>
        public async Task<OAuthToken> RefreshTokenAsync(string refreshToken)
        {
            if (refreshToken == null)
            {
                throw new ArgumentNullException(nameof(refreshToken));
            }

            string url = GetAuthorizationUrl() + "/token";

            string body = "";
            body += "client_id=" + ClientId;
            body += "&scope=" + Util.UrlEncode(Scope);
            // Encoding the refresh token stops characters such as '&' or '=' inside it from
            // splitting or adding form fields.
            body += "&refresh_token=" + Util.UrlEncode(refreshToken);
            body += "&grant_type=refresh_token";

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("POST"), url))
            {
                request.Content = new StringContent(body, RequestEncoding, "application/x-www-form-urlencoded");

                using (System.Net.Http.HttpResponseMessage response = await SendMessageAsync(request, true).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await ThrowResponseExceptionAsync(response, url, body).ConfigureAwait(false);
                    }
                    else
                    {

                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                OAuthToken = new OAuthToken(jsonObject);
                            }
                        }
                    }
                }
            }
            return OAuthToken;
        }

        /// <summary>
        /// Requests an app-only token with the client secret; unlike the other two methods, the
        /// body carries no scope field.
        /// </summary>
        public async Task<OAuthToken> GetClientCredentialsTokenAsync(string clientSecret)
        {
            if (clientSecret == null)
            {
                throw new ArgumentNullException(nameof(clientSecret));
            }

            string url = GetAuthorizationUrl() + "/token";

            string body = "";
            body += "client_id=" + ClientId;
            // The secret is URL-encoded before it is appended to the form body.
            body += "&client_secret=" + Util.UrlEncode(clientSecret) + "&grant_type=client_credentials";

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("POST"), url))
            {
                request.Content = new StringContent(body, RequestEncoding, "application/x-www-form-urlencoded");

                using (System.Net.Http.HttpResponseMessage response = await SendMessageAsync(request, true).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await ThrowResponseExceptionAsync(response, url, body).ConfigureAwait(false);
                    }
                    else
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                OAuthToken = new OAuthToken(jsonObject);
                            }
                        }
                    }
                }
            }

            // Returns the stored property, so a null parse result gives back the token held before
            // this call.
            return OAuthToken;
        }

    }
}
