/*
 * Builds and sends SOAP requests to a mail web service endpoint, and obtains the OAuth tokens
 * those requests carry. The `Service` constructors set the endpoint and credentials. The first
 * `Post` overload wraps a caller-supplied body in an envelope and sends it with the connection
 * settings held in the fields. Before sending, it fetches, renews or refreshes the bearer token
 * when a client id is set and the URL is HTTPS. The second `Post` overload sends form-encoded
 * bodies to the authority's token endpoint, and the token methods parse the JSON reply into
 * `OAuthToken`. Both overloads share the cookie container and overwrite `responseHeaders`.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Exchange
{	
	public partial class Service
	{
		/// <summary>
		/// Request timeout in milliseconds, so the default is 100 seconds; both `Post` overloads
		/// apply it.
		/// </summary>
		private int timeout = 100000;
		private bool keepAlive = true;
		private bool preAuthenticate = true;
		private bool allowAutoRedirect = true;
		private bool allowWriteStreamBuffering = true;
		/// <summary>
		/// Default endpoint, replaced by the constructors that take a URL.
		/// </summary>
		private string url = "https://outlook.office365.com/EWS/Exchange.asmx";
		/// <summary>
		/// One container is reused by both `Post` overloads, so cookies set by one response are
		/// sent on later requests from this instance.
		/// </summary>
		private CookieContainer cookieContainer = new CookieContainer();				
		private bool sendChunked;		 
		private bool unsafeAuthenticatedConnectionSharing;
		private string mailboxCulture;
		private WebProxy proxy;
		private ICredentials credentials;
		private string connectionGroupName;
		private X509Certificate clientCertificate;
		private Encoding encoding = Encoding.UTF8;
		private RequestServerVersion requestServerVersion = RequestServerVersion.Exchange2010SP1;
		private Identity impersonatedUserIdentity;
		private DateTimePrecision dateTimePrecision = DateTimePrecision.None;
		private TimeZoneDefinition clientTimeZone;
		/// <summary>
		/// Added as extra headers to every SOAP request, but not to the form posts sent to the
		/// token endpoint.
		/// </summary>
		private IDictionary<string, string> customHeaders = new Dictionary<string, string>();
		/// <summary>
		/// Replaced with the headers of the most recent successful response from either `Post`
		/// overload.
		/// </summary>
		private WebHeaderCollection responseHeaders = new WebHeaderCollection();
		private OAuthToken oauthToken;
		private string signInRequestUri;
		private string clientId;
		private IList<string> scope = new List<string>();
		private string username;
		private string password;
		private string clientSecret;
		private string clientAssertion;
		private string authorizationCode;
		private string authorizationCodeRedirectUri;
		private string deviceCode;
		
		/// <summary>
		/// Every other constructor chains here, so activation and callback registration happen for
		/// each instance.
		/// </summary>
		public Service()
		{			
			License.Activate();

			// `ServicePointManager` is static, so this callback applies to HTTPS requests across
			// the whole application domain, and each new `Service` assigns it again.
			ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
		}

		public Service( string url) : this()
        {
			this.url = url;
		}

		public Service(string url, ICredentials credentials) : this()
        {
			this.url = url;
			this.credentials = credentials;
		}
		
		/// <summary>
		/// Returns the open response without disposing it, so the caller must dispose it. Any
		/// exception from building, writing or reading the request propagates unchanged.
		/// </summary>
		private HttpWebResponse Post( string content)
		{
			string httpContent = null;
			byte[] bytes = null;

			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;

			try
			{
                webRequest = (HttpWebRequest)WebRequest.Create(this.url);				

				webRequest.ContentType = "text/xml";
				webRequest.UserAgent = License.UserAgent;
				webRequest.Method = "POST";
				webRequest.PreAuthenticate = preAuthenticate;
				webRequest.Timeout = timeout;
				webRequest.KeepAlive = keepAlive;
				webRequest.ConnectionGroupName = connectionGroupName;
				webRequest.SendChunked = sendChunked;
				webRequest.AllowWriteStreamBuffering = allowWriteStreamBuffering;
				webRequest.AllowAutoRedirect = allowAutoRedirect;
				webRequest.Credentials = credentials;

				// Tokens are managed automatically only when a client id is set and the endpoint
				// starts with `https:`, compared case-insensitively. Otherwise a previously stored
				// token, if any, is sent as it stands.
				if (this.ClientId != null && this.url != null)
				{
					if( this.url.ToLower().StartsWith("https:") )
					{
						if (this.OAuthToken == null || this.OAuthToken.AccessToken == null)
						{
							AssertToken();
						} 
						else if (this.OAuthToken.RefreshToken == null)
						{
							// With no refresh token, a new token is asserted when the expiry is
							// unknown (`DateTime.MinValue`) or falls within 30 seconds. For
							// example, with expiry 12:00:00 the threshold is 11:59:30, so at
							// 11:59:45 the token is renewed.
							if (this.OAuthToken.ExpiresOn.CompareTo(DateTime.MinValue) == 0 ||
								DateTime.Now.CompareTo(this.OAuthToken.ExpiresOn.AddSeconds(-30.0)) > 0)
							{
								AssertToken();
							}
						} 
						else
						{						
							// Same 30-second window, but a token that has a refresh token is
							// refreshed instead of asserted again.
							if (this.OAuthToken.ExpiresOn.CompareTo(DateTime.MinValue) == 0 ||
								DateTime.Now.CompareTo(this.OAuthToken.ExpiresOn.AddSeconds(-30.0)) > 0)
							{
								RefreshOAuthToken();
							}
						}
					}
				}

				// Uses whatever token is stored after the checks above. If `AssertToken` matched
				// no credential set, no `Authorization` header is added.
				if (oauthToken != null)
				{
					if (oauthToken.AccessToken != null)
					{
						webRequest.Headers.Add("Authorization","Bearer " + oauthToken.AccessToken);
					}
				}

				foreach( string header in customHeaders.Keys)
				{
					webRequest.Headers.Add( header, customHeaders[header]);
				}

				if (proxy != null)
				{
					webRequest.Proxy = proxy;
				}

				webRequest.UnsafeAuthenticatedConnectionSharing = unsafeAuthenticatedConnectionSharing;

				if(cookieContainer != null)
				{
					webRequest.CookieContainer = cookieContainer;
				}

				if(clientCertificate != null)
				{
					webRequest.ClientCertificates.Add(clientCertificate);
				}				

				// The types (`a`) and messages (`m`) prefixes declared here are the ones the
				// header parts and the caller's body content are expected to use.
				httpContent  = "<s:Envelope xmlns:a='http://schemas.microsoft.com/exchange/services/2006/types' xmlns:m='http://schemas.microsoft.com/exchange/services/2006/messages' xmlns:s='http://schemas.xmlsoap.org/soap/envelope/'>";
				httpContent += "<s:Header><a:RequestServerVersion Version='" + EnumConverter.ConvertBack( requestServerVersion) + "'/>";								

				if(mailboxCulture != null)
				{
					httpContent += "" + mailboxCulture.EscapeXml() + "";
				}

				if(impersonatedUserIdentity != null)
				{
					httpContent += impersonatedUserIdentity.ToXml();
				}

				if(clientTimeZone != null)
				{
					httpContent += "<m:TimeZoneContext><a:TimeZoneDefinition Id='" + clientTimeZone.ToString("Id") + "'/></m:TimeZoneContext>";
				}

				if(dateTimePrecision != DateTimePrecision.None)
				{
					httpContent += "<a:DateTimePrecision>" + EnumConverter.ConvertBack(dateTimePrecision) + "</a:DateTimePrecision>";
				}

				httpContent += "</s:Header><s:Body xmlns:a='http://schemas.microsoft.com/exchange/services/2006/types' xmlns:m='http://schemas.microsoft.com/exchange/services/2006/messages' xmlns:s='http://schemas.xmlsoap.org/soap/envelope/'>";
				
				// `content` is inserted verbatim, so it must already be well-formed XML body
				// elements.
				httpContent += content + "</s:Body></s:Envelope>";

				// `ContentLength` must be the encoded byte count, not the string length. With
				// UTF-8, a character such as é counts as two bytes.
				bytes = encoding.GetBytes(httpContent);

				webRequest.ContentLength = bytes.Length;

				using( Stream stream = webRequest.GetRequestStream() )
				{
					stream.Write(bytes, 0, bytes.Length);
				}

				webResponse = (HttpWebResponse)webRequest.GetResponse();
				responseHeaders = webResponse.Headers;
			}
			catch( Exception)
			{
				throw;
			}
			
			return webResponse;
		}

		/// <summary>
		/// Form-post variant for token endpoints. It sets no credentials, bearer header or custom
		/// headers, and the caller disposes the returned response.
		/// </summary>
		private HttpWebResponse Post( string url, string content)
		{
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;

			try
			{
				webRequest = (HttpWebRequest)WebRequest.Create(url);

				webRequest.Method = "POST";
				webRequest.AllowWriteStreamBuffering = allowWriteStreamBuffering;
				webRequest.UserAgent = License.UserAgent;
				webRequest.SendChunked = sendChunked;
				webRequest.ContentType= "application/x-www-form-urlencoded";
				webRequest.Timeout = timeout;
				webRequest.KeepAlive = keepAlive;
				webRequest.ConnectionGroupName = connectionGroupName;
				webRequest.AllowAutoRedirect = allowAutoRedirect;

				if (proxy != null)
				{
					webRequest.Proxy = proxy;
				}

				webRequest.UnsafeAuthenticatedConnectionSharing = unsafeAuthenticatedConnectionSharing;

				if(cookieContainer != null)
				{
					webRequest.CookieContainer = cookieContainer;
				}

				if(clientCertificate != null)
				{
					webRequest.ClientCertificates.Add(clientCertificate);
				}				

				byte[] bytes = encoding.GetBytes(content);
				
				webRequest.ContentLength = bytes.Length;

				using( Stream stream = webRequest.GetRequestStream() )
				{
					stream.Write(bytes, 0, bytes.Length);
				}

				webResponse = (HttpWebResponse)webRequest.GetResponse();
				responseHeaders = webResponse.Headers;
			}
			catch( Exception)
			{
				throw;
			}
			
			return webResponse;
		}

		/// <summary>
		/// Tries the credential sets in a fixed priority: username/password, then authorization
		/// code with redirect URI, then device code, then client secret, then client assertion. The
		/// first complete set wins; if none is complete, the token is left unchanged.
		/// </summary>
		private void AssertToken()
		{
			if (this.ClientId != null && this.Username != null && this.Password != null)
			{
				this.OAuthToken = GetOAuthTokenWithUsernamePassword(this.Username, this.Password);
				return;
			}

			if (this.ClientId != null && this.AuthorizationCode != null && this.AuthorizationCodeRedirectUri != null)
			{
				this.OAuthToken = GetOAuthTokenWithAuthorizationCode(this.AuthorizationCode, this.AuthorizationCodeRedirectUri);
				return;
			}

			if (this.ClientId != null && this.DeviceCode != null)
			{
				this.OAuthToken = GetOAuthTokenWithDeviceAuthorizationCode(this.DeviceCode);
				return;
			}

			if (this.ClientId != null && this.ClientSecret != null)
			{
				this.OAuthToken = GetOAuthTokenWithClientSecret(this.ClientSecret);
				return;
			}

			if (this.ClientId != null && this.ClientAssertion != null)
			{
				this.OAuthToken = GetOAuthTokenWithClientAssertion(this.ClientAssertion);
				return;
			}
		}

		/// <summary>
		/// Each shorter overload passes null for its next parameter and delegates, ending at the
		/// eight-argument version.
		/// </summary>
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

		/// <summary>
		/// Builds an authorize URL by plain string concatenation. Values are appended as given,
		/// without URL encoding.
		/// </summary>
		public string GetSignInRequestUri(string redirectUri, string responseType, string responseMode, string state, string nonce, string loginHint, string domainHint, string prompt)
		{
			if (this.ClientId == null)
			{
				throw new System.ArgumentNullException("Client id is not specified");
			}

			// The query starts with `?&`, because every parameter below is appended with a leading
			// ampersand.
			string url = GetAuthority() + "/authorize?";

			url += "&client_id=" + this.ClientId;

			url += "&scope=" + this.Scope.GetParameterString();

			if (redirectUri != null)
			{
				url += "&redirect_uri=" + redirectUri;
			}

			if (responseType != null)
			{
				url += "&response_type=" + responseType;
			} 
			else
			{
				// When no response type is given, the request asks for an ID token.
				url += "&response_type=id_token";
			}

			if (responseMode != null)
			{
				url += "&response_mode=" + responseMode;
			} 
			else
			{
				// When no response mode is given and the caller's response type includes
				// `id_token` (for example `code id_token`), `form_post` is requested.
				if (responseType != null && responseType.IndexOf("id_token") > -1)
				{
					url += "&response_mode=form_post";
				}
			}

			if (state != null)
			{
				url += "&state=" + state;
			}

			if (nonce != null)
			{
				url += "&nonce=" + nonce;
			} 
			else
			{
				// Without a caller nonce, four random bytes are read as an `Int32`. Masking with
				// `int.MaxValue` clears the sign bit, so bytes reading as -5 give 2147483643, and
				// the value is always 0 to 2147483647.
				byte[] nonceBytes = new byte[4];

				using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
				{
					generator.GetBytes(nonceBytes);
				}

				url += "&nonce=" + (BitConverter.ToInt32(nonceBytes, 0) & int.MaxValue);
			}

			if (loginHint != null)
			{
				url += "&login_hint=" + loginHint;
			}

			if (domainHint != null)
			{
				url += "&domain_hint=" + domainHint;
			}

			if (prompt != null)
			{
				url += "&prompt=" + prompt;
			}
	
			return url;
		}

		/// <summary>
		/// Delegates with no client secret, so the body carries no `client_secret` parameter.
		/// </summary>
		public OAuthToken GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri)
		{
			return GetOAuthTokenWithAuthorizationCode(authorizationCode, authorizationCodeRedirectUri, null);
		}		

		public OAuthToken GetOAuthTokenWithAuthorizationCode(string authorizationCode, string authorizationCodeRedirectUri, string clientSecret)
		{
			if (authorizationCode == null)
			{
				throw new System.ArgumentNullException("Authorization code not specified");
			}

			if (authorizationCodeRedirectUri == null)
			{
				throw new System.ArgumentNullException("Authorization code redirect uri not specified");
			}

			// Form body for the authorization-code grant, posted to the authority's `/token`
			// endpoint.
			string url = GetAuthority() + "/token?";

			string body = "";
			body += "&client_id=" + this.ClientId;
			body += "&scope="+ this.Scope.GetParameterString();
			body += "&code=" + authorizationCode;
			body += "&redirect_uri=" + authorizationCodeRedirectUri;
			body += "&grant_type=authorization_code";

			if (clientSecret != null)
			{
				body += "&client_secret=" + clientSecret;
			}

			try
			{
				// The response, stream and reader are disposed in reverse order once the JSON is
				// parsed.
				using (HttpWebResponse webResponse = Post(url, body))
				{
					using (Stream responseStream = webResponse.GetResponseStream())
					{
						using (StreamReader responseStreamReader = new StreamReader(responseStream))
						{
							JsonParser parser = new JsonParser(responseStreamReader);

							JsonObject response = parser.Parse() as JsonObject;

							// If the reply does not parse to a JSON object, the stored token stays
							// as it was and is still returned.
							if (response != null)
							{
								this.OAuthToken = new OAuthToken(response);
							}
						}
					}
				}
			}
			catch (WebException ex)
			{
				// Web errors are replaced by the exception that `GetSpecificWebException` builds
				// from the failure and the request body.
				Exception _ex = GetSpecificWebException(ex, body);

				throw _ex;
			}
            catch (Exception)
            {
				throw;
            }

			return this.OAuthToken;
		}

		public string GetAuthorizationCodeRequestUri(string redirectUri)
		{
			return GetAuthorizationCodeRequestUri(redirectUri, null);
		}

		public string GetAuthorizationCodeRequestUri(string redirectUri, string responseMode)
		{
			return GetAuthorizationCodeRequestUri(redirectUri, responseMode, null);
		}

		/// <summary>
		/// Always requests `response_type=code`. The redirect URI is required here because the code
		/// is delivered to it.
		/// </summary>
		public string GetAuthorizationCodeRequestUri(string redirectUri, string responseMode, string state)
		{
			if (redirectUri == null)
			{
				throw new System.ArgumentNullException("Redirect uri is not specified");
			}

			string url = GetAuthority() + "/authorize?";

			url += "&client_id=" + this.ClientId;

			url += "&scope="+ this.Scope.GetParameterString();

			url += "&response_type=code";

			url += "&redirect_uri=" + redirectUri;

			if (responseMode != null)
			{
				url += "&response_mode=" + responseMode;
			}
			else
			{
				url += "";
			}

			if (state != null)
			{
				url += "&state=" + state;
			}

			return url;
		}

		/// <summary>
		/// Thin public entry that delegates to `RequestOAuthTokenWithClientAssertion`.
		/// `AssertToken` calls it when only a client assertion is configured.
		/// </summary>
		public OAuthToken GetOAuthTokenWithClientAssertion(string clientAssertion)
		{
			return RequestOAuthTokenWithClientAssertion(clientAssertion);
		}
	}
}
