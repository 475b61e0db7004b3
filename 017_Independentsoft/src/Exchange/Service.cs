using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// The class represents exchange service.
    /// </summary>
    public partial class Service
    {
        private bool chunked;
        private bool unsafeAuthenticatedConnectionSharing;
        private string mailboxCulture;
        private WebProxy proxy;
        private ICredentials credentials;
        private Identity identity;
        private X509Certificate certificate;
        private TimeZoneDefinition timeZone;
        private string connectionGroupName;
        private OAuthToken oauthToken;
        private string clientId;
        private string tenant;
        private string username;
        private string password;
        private string clientSecret;
        private string clientAssertion;
        private string authorizationCode;
        private string authorizationCodeRedirectUri;
        private string deviceCode;

        int timeout = 100000;
        bool keepAlive = true;
        bool preAuthenticate = true;
        bool allowAutoRedirect = true;
        bool allowWriteStreamBuffering = true;

        private string url = "https://outlook.office365.com/EWS/Exchange.asmx";
        private CookieContainer cookies = new CookieContainer();
        private Encoding encoding = Encoding.UTF8;
        private RequestServerVersion requestServerVersion = RequestServerVersion.Exchange2010SP1;
        private DateTimePrecision dateTimePrecision = DateTimePrecision.None;

        private IDictionary<string, string> headers = new Dictionary<string, string>();

        private WebHeaderCollection responseHeaders = new WebHeaderCollection();

        private IList<string> scope = new List<string>();

        /// <summary>
        /// Constructs a service.
        /// </summary>
        public Service()
        {
            OperationSystem.Initialize();

            ServicePointManager.ServerCertificateValidationCallback = CertificateValidationCallBack;
        }

        /// <summary>
        /// Constructs a service.
        /// </summary>
        /// <param name="url">The exchange URL.</param>
        public Service(string url) : this()
        {
            this.url = url;
        }

        /// <summary>
        /// Constructs a service.
        /// </summary>
        /// <param name="url">The exchange URL.</param>
        /// <param name="credentials">Network credentials used for authenticate the request.</param>
        public Service(string url, ICredentials credentials) : this()
        {
            this.url = url;
            this.credentials = credentials;
        }

        private HttpWebResponse Invoke(string soapBody)
        {
            string body = ""; 
            byte[] bodyBytes;

            HttpWebRequest request = null;
            HttpWebResponse response = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);

                request.Method = "POST";

                request.AllowAutoRedirect = allowAutoRedirect;

                request.SendChunked = chunked;

                request.AllowWriteStreamBuffering = allowWriteStreamBuffering;

                request.PreAuthenticate = preAuthenticate;

                request.KeepAlive = keepAlive;

                request.Timeout = timeout;

                request.Credentials = credentials;

                request.ContentType = "text/xml";
                request.UserAgent = OperationSystem.UserAgent;

                request.ConnectionGroupName = connectionGroupName;

                if (ClientId != null && url != null && url.ToLower().StartsWith("https"))
                {
                    if (OAuthToken == null || OAuthToken.AccessToken == null || (OAuthToken.RefreshToken == null && (OAuthToken.ExpiresOn.CompareTo(DateTime.MinValue) == 0 || DateTime.Now.CompareTo(OAuthToken.ExpiresOn.AddSeconds(-30)) > 0)))
                    {
                        FetchOAuthToken();
                    }
                    else
                    {
                        if (OAuthToken != null && OAuthToken.RefreshToken != null && OAuthToken.ExpiresOn.CompareTo(DateTime.MinValue) != 0 && DateTime.Now.CompareTo(OAuthToken.ExpiresOn.AddSeconds(-30)) > 0)
                        {
                            RefreshOAuthToken();
                        }
                    }
                }

                if (this.OAuthToken != null && this.OAuthToken.AccessToken != null)
                {
                    request.Headers.Add("Authorization", "Bearer " + this.OAuthToken.AccessToken);
                }
                
                foreach (string key in headers.Keys)
                {
                    request.Headers.Add(key, headers[key]);
                }

                if (proxy != null)
                {
                    request.Proxy = proxy;
                }

                request.UnsafeAuthenticatedConnectionSharing = unsafeAuthenticatedConnectionSharing;

                if (cookies != null)
                {
                    request.CookieContainer = cookies;
                }

                if (certificate != null)
                {
                    request.ClientCertificates.Add(certificate);
                }

                String soapString = "<?xml version=\"1.0\" encoding=\"" + encoding.WebName + "\" ?>";
                soapString += "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
                soapString += "<soap:Header>";

                soapString += "<t:RequestServerVersion Version=\"" + global::EnumStrings.GetRequestServerVersion(requestServerVersion) + "\"/>";

                if (mailboxCulture != null)
                {
                    soapString += "<t:MailboxCulture>" + Util.EscapeXml(mailboxCulture) + "</t:MailboxCulture>";
                }

                if (identity != null)
                {
                    soapString += identity.ToXml();
                }

                if (timeZone != null)
                {
                    soapString += "<t:TimeZoneContext>" + timeZone.ToXml("t:TimeZoneDefinition") + "</t:TimeZoneContext>";
                }

                if (dateTimePrecision != DateTimePrecision.None)
                {
                    soapString += "<t:DateTimePrecision>" + Converter.ConvertDateTimePrecision(dateTimePrecision) + "</t:DateTimePrecision>";
                }

                soapString += "</soap:Header>";

                soapString += "<soap:Body>";

                soapString += soapBody;

                soapString += "</soap:Body>";
                soapString += "</soap:Envelope>";

                body = body + soapString;

                bodyBytes = encoding.GetBytes(body);

                request.ContentLength = bodyBytes.Length;

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bodyBytes, 0, bodyBytes.Length);
                }

                response = (HttpWebResponse)request.GetResponse();
                responseHeaders = response.Headers;
            }
            catch (WebException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }

            return response;
        }

        private HttpWebResponse Invoke(string url, string body)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;

            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);

                request.ContentType = "application/x-www-form-urlencoded";
                request.SendChunked = chunked;
                request.UserAgent = OperationSystem.UserAgent;

                request.KeepAlive = keepAlive;

                request.AllowAutoRedirect = allowAutoRedirect;

                request.AllowWriteStreamBuffering = allowWriteStreamBuffering;

                request.ConnectionGroupName = connectionGroupName;

                request.Method = "POST";

                request.Timeout = timeout;

                if (proxy != null)
                {
                    request.Proxy = proxy;
                }

                request.UnsafeAuthenticatedConnectionSharing = unsafeAuthenticatedConnectionSharing;

                if (cookies != null)
                {
                    request.CookieContainer = cookies;
                }

                if (certificate != null)
                {
                    request.ClientCertificates.Add(certificate);
                }

                byte[] bodyBytes = encoding.GetBytes(body);

                request.ContentLength = bodyBytes.Length;

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bodyBytes, 0, bodyBytes.Length);
                }

                response = (HttpWebResponse)request.GetResponse();
                responseHeaders = response.Headers;
            }
            catch (Exception)
            {
                throw;
            }

            return response;
        }

        private void FetchOAuthToken()
        {
            if (ClientId != null && Username != null && Password != null)
            {
                this.OAuthToken = GetOAuthTokenWithUsernamePassword(Username, Password);
                return;
            }

            if (ClientId != null && AuthorizationCode != null && AuthorizationCodeRedirectUri != null)
            {
                this.OAuthToken = GetOAuthTokenWithAuthorizationCode(AuthorizationCode, AuthorizationCodeRedirectUri);
                return;
            }

            if (ClientId != null && DeviceCode != null)
            {
                this.OAuthToken = GetOAuthTokenWithDeviceAuthorizationCode(DeviceCode);
                return;
            }

            if (ClientId != null && ClientSecret != null)
            {
                this.OAuthToken = GetOAuthTokenWithClientSecret(ClientSecret);
                return;
            }

            if (ClientId != null && ClientAssertion != null)
            {
                this.OAuthToken = GetOAuthTokenWithClientAssertion(ClientAssertion);
                return;
            }
        }

        /// <summary>
        /// Returns the sign-in request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <returns>An URI as string.</returns>
        public string GetSignInRequestUri(string redirectUri)
        {
            return GetSignInRequestUri(redirectUri, null);
        }

        /// <summary>
        /// Returns the sign-in request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <param name="responseType">Type of response sent by the identity provider.</param>
        /// <returns>An URI as string.</returns>
        public string GetSignInRequestUri(string redirectUri, string responseType)
        {
            return GetSignInRequestUri(redirectUri, responseType, null);
        }

        /// <summary>
        /// Returns the sign-in request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <param name="responseType">Type of response sent by the identity provider.</param>
        /// <param name="responseMode">Defines the method to be used for sending data back from identity provider to the application.</param>
        /// <returns>An URI as string.</returns>
        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, null);
        }

        /// <summary>
        /// Returns the sign-in request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <param name="responseType">Type of response sent by the identity provider.</param>
        /// <param name="responseMode">Defines the method to be used for sending data back from identity provider to the application.</param>
        /// <param name="state">A value included in the request that is also returned in token response.</param>
        /// <returns>An URI as string.</returns>
        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, state, null);
        }

        /// <summary>
        /// Returns the sign-in request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <param name="responseType">Type of response sent by the identity provider.</param>
        /// <param name="responseMode">Defines the method to be used for sending data back from identity provider to the application.</param>
        /// <param name="state">A value included in the request that is also returned in token response.</param>
        /// <param name="nonce">A value included in the request that is also returned in token response.</param>
        /// <returns>An URI as string.</returns>
        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, null);
        }

        /// <summary>
        /// Returns the sign-in request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <param name="responseType">Type of response sent by the identity provider.</param>
        /// <param name="responseMode">Defines the method to be used for sending data back from identity provider to the application.</param>
        /// <param name="state">A value included in the request that is also returned in token response.</param>
        /// <param name="nonce">A value included in the request that is also returned in token response.</param>
        /// <param name="loginHint">Hint to the identity provider on the username or email address of user logging in.</param>
        /// <returns>An URI as string.</returns>
        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, loginHint, null);
        }

        /// <summary>
        /// Returns the sign-in request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <param name="responseType">Type of response sent by the identity provider.</param>
        /// <param name="responseMode">Defines the method to be used for sending data back from identity provider to the application.</param>
        /// <param name="state">A value included in the request that is also returned in token response.</param>
        /// <param name="nonce">A value included in the request that is also returned in token response.</param>
        /// <param name="loginHint">Hint to the identity provider on the username or email address of user logging in.</param>
        /// <param name="domainHint">Hint to the identity provider about the type of account the user should sign in with.</param>
        /// <returns>An URI as string.</returns>
        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint)
        {
            return GetSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, loginHint, domainHint, null);
        }

        /// <summary>
        /// Returns the sign-in request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <param name="responseType">Type of response sent by the identity provider.</param>
        /// <param name="responseMode">Defines the method to be used for sending data back from identity provider to the application.</param>
        /// <param name="state">A value included in the request that is also returned in token response.</param>
        /// <param name="nonce">A value included in the request that is also returned in token response.</param>
        /// <param name="loginHint">Hint to the identity provider on the username or email address of user logging in.</param>
        /// <param name="domainHint">Hint to the identity provider about the type of account the user should sign in with.</param>
        /// <param name="prompt">Prompt value.</param>
        /// <returns>An URI as string.</returns>
        public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint, string prompt)
        {
            return BuildSignInRequestUri(redirectUri, responseType, responseMode, state, nonce, loginHint, domainHint, prompt);
        }

        private string BuildSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint, string prompt)
        {
            if (this.ClientId == null)
            {
                throw new ArgumentNullException("ClientId");
            }

            String request = GetTenantEndpoint() + "authorize?";
            request = request + "client_id=" + ClientId;

            if (Scope != null)
            {
                request = request + "&scope=" + Util.Join(Scope);
            }

            if (redirectUri != null)
            {
                request = request + "&redirect_uri=" + redirectUri;
            }

            if (responseType != null)
            {
                request = request + "&response_type=" + responseType;
            }
            else
            {
                request += "&response_type=id_token";
            }

            if (responseMode != null)
            {
                request = request + "&response_mode=" + responseMode;
            }
            else
            {
                if (responseType != null && responseType.IndexOf("id_token") > -1)
                {
                    request += "&response_mode=form_post";
                }
            }

            if (state != null)
            {
                request = request + "&state=" + state;
            }

            if (nonce != null)
            {
                request = request + "&nonce=" + nonce;
            }
            else
            {
                byte[] nonceBytes = new byte[4];

                using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
                {
                    generator.GetBytes(nonceBytes);
                }

                request = request + "&nonce=" + (BitConverter.ToInt32(nonceBytes, 0) & int.MaxValue);
            }

            if (loginHint != null)
            {
                request = request + "&login_hint=" + loginHint;
            }

            if (domainHint != null)
            {
                request = request + "&domain_hint=" + domainHint;
            }

            if (prompt != null)
            {
                request = request + "&prompt=" + prompt;
            }

            return request;
        }

        /// <summary>
        /// Requests Oauth access token using authorization code.
        /// </summary>
        /// <param name="authorizationCode">The authorization code received from the authorization server.</param>
        /// <param name="authorizationCodeRedirectUri">The redirect URI used in authorization code request.</param>
        /// <returns>An OAuth token.</returns>
        public OAuthToken GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri)
        {
            return GetOAuthTokenWithAuthorizationCode(authorizationCode, authorizationCodeRedirectUri, null);
        }

        /// <summary>
        /// Requests Oauth access token using authorization code.
        /// </summary>
        /// <param name="authorizationCode">The authorization code received from the authorization server.</param>
        /// <param name="authorizationCodeRedirectUri">The redirect URI used in authorization code request.</param>
        /// <param name="clientSecret">The client secret based client credentials used by the application to obtain an access token.</param>
        /// <returns>An OAuth token</returns>
        public OAuthToken GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri, string clientSecret)
        {
            if (authorizationCode == null)
            {
                throw new ArgumentNullException("authorizationCode");
            }
            
            if (authorizationCodeRedirectUri == null)
            {
                throw new ArgumentNullException("authorizationCodeRedirectUri");
            }

            string url = GetTenantEndpoint() + "token";
            
            string body = "";
            body = body + "client_id=" + ClientId;

            if (Scope != null)
            {
                body += "&scope=" + Util.Join(Scope);
            }

            body = body + "&code=" + authorizationCode;

            body = body + "&redirect_uri=" + authorizationCodeRedirectUri;

            body += "&grant_type=authorization_code";

            if (clientSecret != null)
            {
                body = body + "&client_secret=" + clientSecret;
            }

            try
            {
                using (HttpWebResponse response = Invoke(url, body))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            Independentsoft.Json.Parser.JsonParser parser = new Independentsoft.Json.Parser.JsonParser(reader);
                            Independentsoft.Json.Parser.JsonObject tokenJsonObject = (Independentsoft.Json.Parser.JsonObject)parser.Parse();

                            if (tokenJsonObject != null)
                            {
                                this.OAuthToken = new OAuthToken(tokenJsonObject);
                            }
                        }
                    }
                }
            }
            catch (WebException we)
            {
                throw ParseWebException(we, body);
            }
            catch (Exception)
            {
                throw;
            }

            return this.OAuthToken;
        }

        /// <summary>
        /// Returns the authorization code request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <returns>An URI as string.</returns>
        public string GetAuthorizationCodeRequestUri(string redirectUri)
        {
            return GetAuthorizationCodeRequestUri(redirectUri, null);
        }

        /// <summary>
        /// Returns the authorization code request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <param name="responseMode">Defines the method to be used for sending data back from identity provider to the application.</param>
        /// <returns>An URI as string.</returns>
        public string GetAuthorizationCodeRequestUri(string redirectUri, string responseMode)
        {
            return GetAuthorizationCodeRequestUri(redirectUri, responseMode, null);
        }

        /// <summary>
        /// Returns the authorization code request URI.
        /// </summary>
        /// <param name="redirectUri">The redirect URI configured in application registration portal.</param>
        /// <param name="responseMode">Defines the method to be used for sending data back from identity provider to the application.</param>
        /// <param name="state">A value included in the request that is also returned in token response.</param>
        /// <returns>An URI as string.</returns>
        public string GetAuthorizationCodeRequestUri(string redirectUri, string responseMode, string state)
        {
            if (redirectUri == null)
            {
                throw new ArgumentNullException("redirectUri");
            }

            String request = GetTenantEndpoint() + "authorize?";
            request = request + "client_id=" + ClientId;

            if (Scope != null)
            {
                request = request + "&scope=" + Util.Join(Scope);
            }

            request += "&response_type=code";

            request = request + "&redirect_uri=" + redirectUri;

            if (responseMode != null)
            {
                request = request + "&response_mode=" + responseMode;
            }
            else
            {
                request += "&response_mode=form_post";
            }

            if (state != null)
            {
                request = request + "&state=" + state;
            }

            return request;
        }

        /// <summary>
        /// Requests Oauth access token using client assertion based client credentials.
        /// </summary>
        /// <param name="clientAssertion">Client assertion based client credentials used by the application to obtain an access token.</param>
        /// <returns>An OAuth token</returns>
        public OAuthToken GetOAuthTokenWithClientAssertion(string clientAssertion)
        {
            return GetOAuthTokenWithAuthorizationCode(clientAssertion);
        }
    }
}
