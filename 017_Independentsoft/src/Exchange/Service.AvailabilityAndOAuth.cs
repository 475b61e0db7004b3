/*
 * Gets and renews OAuth tokens from a tenant token endpoint, and passes free/busy availability
 * requests on to one internal call. Each token method builds a form-style body of key=value pairs
 * joined by &. It hands that body and the endpoint URL to Invoke, parses the response stream as
 * JSON and wraps the root object. Token grants store their result in the shared OAuthToken
 * property and return it, so a later parameterless RefreshOAuthToken can reuse the stored refresh
 * token. The device flow takes two calls: GetDeviceAuthorizationCode first, then
 * GetOAuthTokenWithDeviceAuthorizationCode with the device code it returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Independentsoft.Json.Parser;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Requests a token with the client credentials grant, sending the given value as
        /// client_assertion instead of a client secret. A null code is rejected before any request
        /// is built.
        /// </summary>
        private OAuthToken GetOAuthTokenWithAuthorizationCode(string code)
        {
            if (code == null)
            {
                throw new ArgumentNullException(nameof(code));
            }

            // "token" is appended straight onto the base that GetTenantEndpoint returns; no
            // separator is added here.
            string url = GetTenantEndpoint() + "token";

            string contentString = "";
            contentString += "client_id=" + ClientId;
            // All scopes go into one space-separated parameter; for example, a Scope of "a" and
            // "b" gives scope=a b.
            contentString += "&scope=" + String.Join(" ", Scope);
            contentString += "&client_assertion=" + code;
            contentString += "&grant_type=client_credentials";

            try
            {
                using (HttpWebResponse webResponse = Invoke(url, contentString))
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    // The parse result is cast to JsonObject, so a JSON root that is not an object
                    // raises InvalidCastException, which the general catch below rethrows
                    // unchanged.
                    JsonParser jsonParser = new JsonParser(reader);
                    JsonObject resultObject = (JsonObject)jsonParser.Parse();

                    // When parsing yields null, OAuthToken is left as it was, and that earlier
                    // value, possibly null, is what gets returned.
                    if (resultObject != null)
                    {
                        OAuthToken = new OAuthToken(resultObject);
                    }
                }
            }
            catch (WebException e)
            {
                // The request body goes along with the caught error, and the exception thrown is
                // whatever GetWebException builds from the two.
                throw GetWebException(e, contentString);
            }
            catch (Exception)
            {
                throw;
            }

            return OAuthToken;
        }

        /// <summary>
        /// Public entry point for the client credentials grant using a shared secret.
        /// </summary>
        public OAuthToken GetOAuthTokenWithClientSecret(string clientSecret)
        {
            return GetOAuthTokenWithClientSecretInternal(clientSecret);
        }

        private OAuthToken GetOAuthTokenWithClientSecretInternal(string clientSecret)
        {
            // Null is rejected here, before any network call, so the caller gets
            // ArgumentNullException and not a server error.
            if (clientSecret == null)
            {
                throw new ArgumentNullException(nameof(clientSecret));
            }

            string url = GetTenantEndpoint() + "token";

            string contentString = "";
            contentString += "client_id=" + ClientId;
            contentString += "&scope=" + String.Join(" ", Scope);
            contentString += "&client_secret=" + clientSecret;
            contentString += "&grant_type=client_credentials";

            try
            {
                using (HttpWebResponse webResponse = Invoke(url, contentString))
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    JsonParser jsonParser = new JsonParser(reader);
                    JsonObject resultObject = (JsonObject)jsonParser.Parse();

                    if (resultObject != null)
                    {
                        // A successful grant replaces any token stored earlier on this instance.
                        OAuthToken = new OAuthToken(resultObject);
                    }
                }
            }
            catch (WebException e)
            {
                throw GetWebException(e, contentString);
            }
            catch (Exception)
            {
                throw;
            }

            return OAuthToken;
        }

        /// <summary>
        /// Leaving out the client secret and assertion passes null for both, and that keeps those
        /// parameters out of the request body.
        /// </summary>
        public OAuthToken GetOAuthTokenWithUsernamePassword(string username, string password)
        {
            return GetOAuthTokenWithUsernamePassword(username, password, null, null);
        }

        public OAuthToken GetOAuthTokenWithUsernamePassword(string username, string password, string clientSecret)
        {
            return GetOAuthTokenWithUsernamePassword(username, password, clientSecret, null);
        }

        public OAuthToken GetOAuthTokenWithUsernamePassword(string username, string password, string clientSecret, string clientAssertion)
        {
            return GetOAuthTokenWithUsernamePasswordInternal(username, password, clientSecret, clientAssertion);
        }

        /// <summary>
        /// Resource owner password grant. Username and password are required; the client secret and
        /// client assertion are each added only when non-null, so a caller can send either, both or
        /// neither.
        /// </summary>
        private OAuthToken GetOAuthTokenWithUsernamePasswordInternal(string username, string password, string clientSecret, string clientAssertion)
        {
            if (username == null)
            {
                throw new ArgumentNullException(nameof(username));
            }

            if (password == null)
            {
                throw new ArgumentNullException(nameof(password));
            }

            string url = GetTenantEndpoint() + "token";
            
            string contentString = "";         
            contentString += "client_id=" + ClientId;
            contentString += "&scope=" + String.Join(" ", Scope);
            // Username and password are percent-escaped so characters such as & or = cannot split
            // the form body; for example, "p&ss" is sent as "p%26ss".
            contentString += "&username=" + Uri.EscapeDataString(username);
            contentString += "&password=" + Uri.EscapeDataString(password);
            contentString += "&grant_type=password";

            // An optional confidential-client credential is appended only when supplied.
            if (clientSecret != null)
            {
                contentString += "&client_secret=" + clientSecret;
            }

            if (clientAssertion != null)
            {
                contentString += "&client_assertion=" + clientAssertion;
            }

            try
            {
                using (HttpWebResponse webResponse = Invoke(url, contentString))
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    JsonParser jsonParser = new JsonParser(reader);
                    JsonObject resultObject = (JsonObject)jsonParser.Parse();

                    if (resultObject != null)
                    {
                        OAuthToken = new OAuthToken(resultObject);
                    }
                }
            }
            catch (WebException e)
            {
                throw GetWebException(e, contentString);
            }
            catch (Exception)
            {
                throw;
            }

            return OAuthToken;
        }

        public DeviceAuthorizationCode GetDeviceAuthorizationCode()
        {
            return GetDeviceAuthorizationCodeInternal();  
        }

        /// <summary>
        /// First step of the device flow: posts only the client_id and scope to the "devicecode"
        /// endpoint. Unlike the token methods, it does not touch OAuthToken.
        /// </summary>
        private DeviceAuthorizationCode GetDeviceAuthorizationCodeInternal()
        {
            string url = GetTenantEndpoint() + "devicecode";

            string contentString = "";
            contentString += "client_id=" + ClientId;
            contentString += "&scope=" + String.Join(" ", Scope);

            // Stays null when the response parses to null, so callers must check the result before
            // reading the device code.
            DeviceAuthorizationCode result = null;

            try
            {
                using (HttpWebResponse webResponse = Invoke(url, contentString))
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    JsonParser jsonParser = new JsonParser(reader);
                    JsonObject resultObject = (JsonObject)jsonParser.Parse();

                    if (resultObject != null)
                    {
                        result = new DeviceAuthorizationCode(resultObject);
                    }
                }
            }
            catch (WebException e)
            {
                throw GetWebException(e, contentString);
            }
            catch (Exception)
            {
                throw;
            }  

            return result;
        }

        public OAuthToken GetOAuthTokenWithDeviceAuthorizationCode(string deviceCode)
        {
            return GetOAuthTokenWithDeviceAuthorizationCodeInternal(deviceCode);
        }

        /// <summary>
        /// Second step of the device flow: exchanges the device code from
        /// GetDeviceAuthorizationCode for a token. No scope is sent here, only the client id, the
        /// device code and the device code grant type.
        /// </summary>
        private OAuthToken GetOAuthTokenWithDeviceAuthorizationCodeInternal(string deviceCode)
        {
            if (deviceCode == null)
            {
                throw new ArgumentNullException(nameof(deviceCode));
            }

            string url = GetTenantEndpoint() + "token";

            string contentString = "";        
            contentString += "client_id=" + ClientId;
            contentString += "&device_code=" + deviceCode;
            // The grant type is a URN, and it is sent unescaped like the other values.
            contentString += "&grant_type=urn:ietf:params:oauth:grant-type:device_code";

            try
            {
                using (HttpWebResponse webResponse = Invoke(url, contentString))
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    JsonParser jsonParser = new JsonParser(reader);
                    JsonObject resultObject = (JsonObject)jsonParser.Parse();

                    if (resultObject != null)
                    {
                        OAuthToken = new OAuthToken(resultObject);
                    }
                }
            }
            catch (WebException e)
            {
                throw GetWebException(e, contentString);
            }
            catch (Exception)
            {
                throw;
            }

            return OAuthToken;
        }

        /// <summary>
        /// Refreshes using the token already stored on this instance, together with the instance's
        /// ClientId, Tenant, Scope and ClientSecret. A token must have been obtained first.
        /// </summary>
        public OAuthToken RefreshOAuthToken()
        {
            if (OAuthToken == null || OAuthToken.RefreshToken == null)
            {
                // The exception names the stored property path, since there is no method argument
                // to blame.
                throw new ArgumentNullException("OAuthToken.RefreshToken");
            }

            return RefreshOAuthTokenInternal(ClientId, Tenant, OAuthToken.RefreshToken, Scope, ClientSecret);         
        }

        /// <summary>
        /// Overloads let a caller refresh a token that this instance never obtained; scope and
        /// secret default to null and are then left out.
        /// </summary>
        public OAuthToken RefreshOAuthToken(string clientId, string tenant, string refreshToken)
        {
            return RefreshOAuthToken(clientId, tenant, refreshToken, null);
        }

        public OAuthToken RefreshOAuthToken(string clientId, string tenant, string refreshToken, IList<string> scope)
        {
            return RefreshOAuthToken(clientId, tenant, refreshToken, scope, null);
        }

        public OAuthToken RefreshOAuthToken(string clientId, string tenant, string refreshToken, IList<string> scope, string clientSecret)
        {
            return RefreshOAuthTokenInternal(clientId, tenant, refreshToken, scope, clientSecret);
        }

        /// <summary>
        /// Client id and refresh token are required. Tenant, scope and client secret may be null:
        /// the last two are then simply omitted, and tenant goes to GetTenantEndpoint as given.
        /// </summary>
        private OAuthToken RefreshOAuthTokenInternal(string clientId, string tenant, string refreshToken, IList<string> scope, string clientSecret)
        {
            if (clientId == null)
            {
                throw new ArgumentNullException(nameof(clientId));
            }

            if (refreshToken == null)
            {
                throw new ArgumentNullException(nameof(refreshToken));
            }

            // Uses the tenant argument rather than the instance's setting, so a refresh can target
            // a tenant other than the one this instance was set up with.
            string url = GetTenantEndpoint(tenant) + "token";

            string contentString = "";
            contentString += "client_id=" + clientId;

            // A null scope omits the parameter entirely. This differs from the other grants, which
            // always send the instance Scope.
            if (scope != null)
            {
                contentString += "&scope=" + String.Join(" ", scope);
            }

            contentString += "&refresh_token=" + refreshToken;
            contentString += "&grant_type=refresh_token";          

            if (clientSecret != null)
            {
                contentString += "&client_secret=" + clientSecret;
            }

            try
            {
                using (HttpWebResponse webResponse = Invoke(url, contentString))
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    JsonParser jsonParser = new JsonParser(reader);
                    JsonObject resultObject = (JsonObject)jsonParser.Parse();

                    if (resultObject != null)
                    {
                        // The refreshed token replaces the stored one, so the next parameterless
                        // RefreshOAuthToken reads RefreshToken from this new object.
                        OAuthToken = new OAuthToken(resultObject);
                    }
                }
            }
            catch (WebException e)
            {
                throw GetWebException(e, contentString);
            }
            catch (Exception)
            {
                throw;
            }

            return OAuthToken;
        }

        /// <summary>
        /// Availability overloads fill in null for whichever view options are omitted. They then
        /// narrow down to the list-based four-argument form.
        /// </summary>
        public AvailabilityResponse GetAvailability(MailboxData mailbox, SerializableTimeZone timeZone, SuggestionsViewOptions suggestionsViewOptions)
        {
            return GetAvailability(mailbox, timeZone, null, suggestionsViewOptions);
        }

        public AvailabilityResponse GetAvailability(MailboxData mailbox, SerializableTimeZone timeZone, FreeBusyViewOptions freeBusyViewOptions)
        {
            return GetAvailability(mailbox, timeZone, freeBusyViewOptions, null);
        }

        public AvailabilityResponse GetAvailability(MailboxData mailbox, SerializableTimeZone timeZone, FreeBusyViewOptions freeBusyViewOptions, SuggestionsViewOptions suggestionsViewOptions)
        {
            // A single mailbox is wrapped in a one-element list so that every overload shares the
            // same list-based path.
            IList<MailboxData> mailboxes = new List<MailboxData>();
            mailboxes.Add(mailbox);

            return GetAvailability(mailboxes, timeZone, freeBusyViewOptions, suggestionsViewOptions);
        }

        public AvailabilityResponse GetAvailability(IList<MailboxData> mailboxes, SerializableTimeZone timeZone, SuggestionsViewOptions suggestionsViewOptions)
        {
            return GetAvailability(mailboxes, timeZone, null, suggestionsViewOptions);
        }

        public AvailabilityResponse GetAvailability(IList<MailboxData> mailboxes, SerializableTimeZone timeZone, FreeBusyViewOptions freeBusyViewOptions)
        {
            return GetAvailability(mailboxes, timeZone, freeBusyViewOptions, null);
        }

        public AvailabilityResponse GetAvailability(IList<MailboxData> mailboxes, SerializableTimeZone timeZone, FreeBusyViewOptions freeBusyViewOptions, SuggestionsViewOptions suggestionsViewOptions)
        {
            // Free/busy and suggestion options are both passed through as given, either of them
            // possibly null.
            return InternalGetUserAvailability(mailboxes, timeZone, freeBusyViewOptions, suggestionsViewOptions);
        }
    }
}
