/*
 * Calls a remote unified messaging web service by posting SOAP envelopes over HTTP and turning the
 * replies into results. Each public method hands off to a private Request method, which checks its
 * arguments and builds the operation's body XML with values XML-encoded. It then passes that body
 * to SendRequest, which wraps it in an envelope whose header comes from the instance's settings;
 * the reply stream then goes to a matching Parse method or is disposed unread. Settings are read
 * on every send, so a changed property affects the next call. A WebException from any call passes
 * through CreateException, which can turn a server XML fault into a ServiceRequestException.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace Independentsoft.Exchange.UnifiedMessaging
{
	public class UnifiedMessagingService
	{
		/// <summary>
		/// Milliseconds, passed straight to HttpWebRequest.Timeout; the constructor's 100000 gives
		/// each request 100 seconds.
		/// </summary>
		private int timeout;

		private bool allowAutoRedirect;

		private bool allowWriteStreamBuffering;

		private bool sendChunked;

		private bool preAuthenticate;

		private bool keepAlive;

		private bool unsafeAuthenticatedConnectionSharing;

		/// <summary>
		/// One container is reused by every request this instance sends, so cookies set by one
		/// reply go out with the next call. Setting it to null makes SendRequest leave the
		/// request's own cookie setting alone.
		/// </summary>
		private CookieContainer cookieContainer;

		/// <summary>
		/// Only this encoding turns the finished envelope into bytes, and ContentLength is taken
		/// from that byte count.
		/// </summary>
		private Encoding requestEncoding;

		private ICredentials credentials;

		private WebProxy proxy;

		private string url;

		/// <summary>
		/// When non-null, written XML-encoded into the SOAP header as a MailboxCulture element.
		/// </summary>
		private string mailboxCulture;

		private X509Certificate clientCertificate;

		/// <summary>
		/// When non-null, its ToXml output goes into the SOAP header after the culture element.
		/// </summary>
		private Identity exchangeImpersonation;

		/// <summary>
		/// Formatted by EnumUtil into the Version attribute of the header's RequestServerVersion
		/// element.
		/// </summary>
		private RequestServerVersion requestServerVersion;

		public bool AllowAutoRedirect
		{
			get
			{
				return allowAutoRedirect;
			}
			set
			{
				allowAutoRedirect = value;
			}
		}

		public bool AllowWriteStreamBuffering
		{
			get
			{
				return allowWriteStreamBuffering;
			}
			set
			{
				allowWriteStreamBuffering = value;
			}
		}

		public bool SendChunked
		{
			get
			{
				return sendChunked;
			}
			set
			{
				sendChunked = value;
			}
		}

		public bool PreAuthenticate
		{
			get
			{
				return preAuthenticate;
			}
			set
			{
				preAuthenticate = value;
			}
		}

		public bool KeepAlive
		{
			get
			{
				return keepAlive;
			}
			set
			{
				keepAlive = value;
			}
		}

		public int Timeout
		{
			get
			{
				return timeout;
			}
			set
			{
				timeout = value;
			}
		}

		public CookieContainer CookieContainer
		{
			get
			{
				return cookieContainer;
			}
			set
			{
				cookieContainer = value;
			}
		}

		public X509Certificate ClientCertificate
		{
			get
			{
				return clientCertificate;
			}
			set
			{
				clientCertificate = value;
			}
		}

		public bool UnsafeAuthenticatedConnectionSharing
		{
			get
			{
				return unsafeAuthenticatedConnectionSharing;
			}
			set
			{
				unsafeAuthenticatedConnectionSharing = value;
			}
		}

		public ICredentials Credentials
		{
			get
			{
				return credentials;
			}
			set
			{
				credentials = value;
			}
		}

		public WebProxy Proxy
		{
			get
			{
				return proxy;
			}
			set
			{
				proxy = value;
			}
		}

		public string Url
		{
			get
			{
				return url;
			}
			set
			{
				url = value;
			}
		}

		public Encoding RequestEncoding
		{
			get
			{
				return requestEncoding;
			}
			set
			{
				requestEncoding = value;
			}
		}

		public Identity ExchangeImpersonation
		{
			get
			{
				return exchangeImpersonation;
			}
			set
			{
				exchangeImpersonation = value;
			}
		}

		public RequestServerVersion RequestServerVersion
		{
			get
			{
				return requestServerVersion;
			}
			set
			{
				requestServerVersion = value;
			}
		}

		public string MailboxCulture
		{
			get
			{
				return mailboxCulture;
			}
			set
			{
				mailboxCulture = value;
			}
		}

		/// <summary>
		/// Defaults are pre-authentication, keep-alive, redirects and write buffering on, chunking
		/// off, UTF-8 bytes and a fresh cookie container. Setting
		/// ServicePointManager.ServerCertificateValidationCallback replaces a process-wide handler.
		/// Constructing any instance therefore changes certificate checks for every HTTPS request
		/// in the application domain, not only this instance's.
		/// </summary>
		public UnifiedMessagingService()
		{
			sendChunked = false;
			preAuthenticate = true;
			timeout = 100000;
			keepAlive = true;
			unsafeAuthenticatedConnectionSharing = false;
			allowAutoRedirect = true;
			allowWriteStreamBuffering = true;
			cookieContainer = new CookieContainer();
			requestEncoding = Encoding.UTF8;
			requestServerVersion = RequestServerVersion.Exchange2007SP1;
			ProductInfo.Initialize();
			ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
		}

		/// <summary>
		/// Runs the parameterless constructor first, so all defaults are set before the url is
		/// stored.
		/// </summary>
		public UnifiedMessagingService(string url)
			: this()
		{
			this.url = url;
		}

		/// <summary>
		/// With the other constructors credentials stay null; they can be set later through the
		/// Credentials property before the first call.
		/// </summary>
		public UnifiedMessagingService(string url, ICredentials credentials)
			: this()
		{
			this.url = url;
			this.credentials = credentials;
		}

		/// <summary>
		/// Builds a new HttpWebRequest per call from the current settings and returns the response
		/// undisposed, so callers own it and dispose it with using. The command string is spliced
		/// into the body unchanged, so every caller must already have XML-encoded any values inside
		/// it. A non-success HTTP status makes GetResponse throw a WebException, which the calling
		/// Request method hands to CreateException.
		/// </summary>
		private HttpWebResponse SendRequest(string getInstanceCommand)
		{
			HttpWebRequest httpWebRequest = null;
			try
			{
				httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				httpWebRequest.Credentials = credentials;
				httpWebRequest.KeepAlive = keepAlive;
				httpWebRequest.ContentType = "text/xml; charset=utf-8";
				httpWebRequest.PreAuthenticate = preAuthenticate;
				httpWebRequest.Method = "POST";
				httpWebRequest.Timeout = timeout;
				// Assigned only when set, so a null proxy keeps the request's default proxy rather
				// than clearing it.
				if (proxy != null)
				{
					httpWebRequest.Proxy = proxy;
				}
				httpWebRequest.UserAgent = ProductInfo.UserAgent;
				httpWebRequest.SendChunked = sendChunked;
				httpWebRequest.AllowAutoRedirect = allowAutoRedirect;
				httpWebRequest.AllowWriteStreamBuffering = allowWriteStreamBuffering;
				httpWebRequest.UnsafeAuthenticatedConnectionSharing = unsafeAuthenticatedConnectionSharing;
				if (cookieContainer != null)
				{
					httpWebRequest.CookieContainer = cookieContainer;
				}
				if (clientCertificate != null)
				{
					httpWebRequest.ClientCertificates.Add(clientCertificate);
				}
				// The header is built in order: RequestServerVersion, then MailboxCulture, then
				// the impersonation XML, as the appends below add them.
				string text = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"" + " xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\"" + " xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">" + "<soap:Header><t:RequestServerVersion Version=\"" + EnumUtil.FormatRequestServerVersion(requestServerVersion) + "\" />";
				if (mailboxCulture != null)
				{
					text = text + "<t:MailboxCulture>" + Utility.EncodeXml(mailboxCulture) + "</t:MailboxCulture>";
				}
				if (exchangeImpersonation != null)
				{
					text += exchangeImpersonation.ToXml();
				}
				text += "</soap:Header><soap:Body>";
				text = text + getInstanceCommand + "</soap:Body></soap:Envelope>";
				// ContentLength must be the encoded byte count, not the string length. In UTF-8 a
				// value like "é" is one char but two bytes, so a char count would declare a length
				// shorter than the body.
				byte[] bytes = requestEncoding.GetBytes(text);
				httpWebRequest.ContentLength = bytes.Length;
				// The body is fully written and the stream closed by the using before GetResponse
				// is called.
				using (Stream stream = httpWebRequest.GetRequestStream())
				{
					stream.Write(bytes, 0, bytes.Length);
				}
				return (HttpWebResponse)httpWebRequest.GetResponse();
			}
			catch (Exception)
			{
				throw;
			}
		}

		public UnifiedMessagingProperties GetUnifiedMessagingProperties()
		{
			return RequestUnifiedMessagingProperties();
		}

		/// <summary>
		/// GetUserUMProperties takes no arguments, so the body is an empty element and nothing
		/// needs checking.
		/// </summary>
		private UnifiedMessagingProperties RequestUnifiedMessagingProperties()
		{
			string getInstanceCommand = "<m:GetUserUMProperties />";
			try
			{
				using (HttpWebResponse httpWebResponse = SendRequest(getInstanceCommand))
				{
					using (Stream stream = httpWebResponse.GetResponseStream())
					{
						return ParseUnifiedMessagingProperties(stream);
					}
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public string PlayOnPhone(string entryId, string dialString)
		{
			return RequestPlayOnPhone(entryId, dialString);
		}

		/// <summary>
		/// Both values are required: null throws before any network traffic, while an empty string
		/// is sent as is. The returned text is the CallId read from the reply, the kind of value
		/// GetCallInfo and Disconnect take.
		/// </summary>
		private string RequestPlayOnPhone(string entryId, string dialString)
		{
			string method = entryId;
			string dialString2 = dialString;
			if (method == null)
			{
				throw new ArgumentNullException("entryId");
			}
			if (dialString2 == null)
			{
				throw new ArgumentNullException("dialString");
			}
			// EntryId and the dial string (sent as Dtmf) are XML-encoded, so characters like & or
			// < cannot break the envelope.
			string getInstanceCommand = "<m:PlayOnPhone><m:EntryId>" + Utility.EncodeXml(entryId) + "</m:EntryId><m:Dtmf>" + Utility.EncodeXml(dialString) + "</m:Dtmf></m:PlayOnPhone>";
			try
			{
				using (HttpWebResponse httpWebResponse = SendRequest(getInstanceCommand))
				{
					using (Stream stream = httpWebResponse.GetResponseStream())
					{
						return ParseCallId(stream);
					}
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public string PlayOnPhoneGreeting(GreetingType greetingType, string dialString)
		{
			return RequestPlayOnPhoneGreeting(greetingType, dialString);
		}

		/// <summary>
		/// GreetingType goes through EnumUtil.FormatGreetingType and is inserted as produced. The
		/// result is the text of the reply's ReturnValue element, or null if none is found.
		/// </summary>
		private string RequestPlayOnPhoneGreeting(GreetingType greetingType, string dialString)
		{
			string method = dialString;
			if (method == null)
			{
				throw new ArgumentNullException("dialString");
			}
			string getInstanceCommand = "<m:PlayOnPhoneGreeting>" + EnumUtil.FormatGreetingType(greetingType) + "<m:Dtmf>" + Utility.EncodeXml(dialString) + "</m:Dtmf></m:PlayOnPhoneGreeting>";
			try
			{
				using (HttpWebResponse httpWebResponse = SendRequest(getInstanceCommand))
				{
					using (Stream stream = httpWebResponse.GetResponseStream())
					{
						return ParseReturnValue(stream);
					}
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void SetPlayOnPhoneDialString(string dialString)
		{
			RequestSetPlayOnPhoneDialString(dialString);
		}

		private void RequestSetPlayOnPhoneDialString(string dialString)
		{
			string method = dialString;
			if (method == null)
			{
				throw new ArgumentNullException("dialString");
			}
			string getInstanceCommand = "<m:SetPlayOnPhoneDialString><m:PlayOnPhoneDialString>" + Utility.EncodeXml(dialString) + "</m:PlayOnPhoneDialString></m:SetPlayOnPhoneDialString>";
			try
			{
				// The reply carries nothing used here; the response is disposed at once, and
				// success means only that no exception was thrown.
				using (HttpWebResponse result = SendRequest(getInstanceCommand))
				{
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void SetTelephoneAccessFolderEmail(string folderId)
		{
			RequestSetTelephoneAccessFolderEmail(folderId);
		}

		private void RequestSetTelephoneAccessFolderEmail(string folderId)
		{
			string method = folderId;
			if (method == null)
			{
				throw new ArgumentNullException("folderId");
			}
			string getInstanceCommand = "<m:SetTelephoneAccessFolderEmail><m:EmailsFolderId>" + Utility.EncodeXml(folderId) + "</m:EmailsFolderId></m:SetTelephoneAccessFolderEmail>";
			try
			{
				using (HttpWebResponse result = SendRequest(getInstanceCommand))
				{
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void Disconnect(string callId)
		{
			RequestDisconnect(callId);
		}

		/// <summary>
		/// Takes a call id such as the one PlayOnPhone returns; null is rejected before sending.
		/// </summary>
		private void RequestDisconnect(string callId)
		{
			string method = callId;
			if (method == null)
			{
				throw new ArgumentNullException("callId");
			}
			string getInstanceCommand = "<m:Disconnect><m:CallId>" + Utility.EncodeXml(callId) + "</m:CallId></m:Disconnect>";
			try
			{
				using (HttpWebResponse result = SendRequest(getInstanceCommand))
				{
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public CallInfo GetCallInfo(string callId)
		{
			return RequestCallInfo(callId);
		}

		private CallInfo RequestCallInfo(string callId)
		{
			string method = callId;
			if (method == null)
			{
				throw new ArgumentNullException("callId");
			}
			string getInstanceCommand = "<m:GetCallInfo><m:CallId>" + Utility.EncodeXml(callId) + "</m:CallId></m:GetCallInfo>";
			try
			{
				using (HttpWebResponse httpWebResponse = SendRequest(getInstanceCommand))
				{
					using (Stream stream = httpWebResponse.GetResponseStream())
					{
						return ParseCallInfo(stream);
					}
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void SetOutOfOffice(bool enable)
		{
			RequestSetOutOfOffice(enable);
		}

		/// <summary>
		/// OofStatus takes the words Enabled or Disabled, unlike the true or false sent by
		/// SetMissedCallNotification.
		/// </summary>
		private void RequestSetOutOfOffice(bool enable)
		{
			string text = (enable ? "Enabled" : "Disabled");
			string getInstanceCommand = "<m:SetOOFStatus><m:OofStatus>" + text + "</m:OofStatus></m:SetOOFStatus>";
			try
			{
				using (HttpWebResponse result = SendRequest(getInstanceCommand))
				{
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void SetMissedCallNotification(bool enable)
		{
			RequestSetMissedCallNotification(enable);
		}

		private void RequestSetMissedCallNotification(bool enable)
		{
			string text = (enable ? "true" : "false");
			// The Enabled element is a boolean, so this sends "true" or "false".
			string getInstanceCommand = "<m:SetMissedCallNotificationEnabled><m:Enabled>" + text + "</m:Enabled></m:SetMissedCallNotificationEnabled>";
			try
			{
				using (HttpWebResponse result = SendRequest(getInstanceCommand))
				{
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public bool IsUnifiedMessagingEnabled()
		{
			return RequestIsUnifiedMessagingEnabled();
		}

		private bool RequestIsUnifiedMessagingEnabled()
		{
			string getInstanceCommand = "<m:IsUMEnabled />";
			try
			{
				using (HttpWebResponse httpWebResponse = SendRequest(getInstanceCommand))
				{
					using (Stream stream = httpWebResponse.GetResponseStream())
					{
						return ParseIsUnifiedMessagingEnabled(stream);
					}
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void ResetPin()
		{
			RequestResetPin();
		}

		private void RequestResetPin()
		{
			string getInstanceCommand = "<m:ResetPIN />";
			try
			{
				using (HttpWebResponse result = SendRequest(getInstanceCommand))
				{
				}
			}
			catch (WebException serviceRequestError)
			{
				throw CreateException(serviceRequestError, getInstanceCommand);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Scans the whole reply and keeps the last matching value; with no IsUMEnabled element or
		/// an empty one it returns false. Text other than true or false makes bool.Parse throw
		/// FormatException. That is not a WebException, so it reaches the caller unchanged.
		/// </summary>
		private static bool ParseIsUnifiedMessagingEnabled(Stream stream)
		{
			bool result = false;
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			xmlTextReader.XmlResolver = null;
			while (xmlTextReader.Read())
			{
				// Depth 3 selects a direct child of the response element. Envelope is depth 0,
				// Body is 1 and the operation's response element is 2, so its child is 3. An
				// element of the same name nested deeper is ignored.
				if (xmlTextReader.Depth == 3 && xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "IsUMEnabled" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					string value = xmlTextReader.ReadString();
					if (value != null && value.Length > 0)
					{
						result = bool.Parse(value);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns null when the reply has no CallInfo at depth 3. CallInfo's constructor reads its
		/// fields from the reader's current position, and scanning resumes wherever it leaves the
		/// reader.
		/// </summary>
		private static CallInfo ParseCallInfo(Stream stream)
		{
			CallInfo result = null;
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			xmlTextReader.XmlResolver = null;
			while (xmlTextReader.Read())
			{
				if (xmlTextReader.Depth == 3 && xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "CallInfo" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					result = new CallInfo(xmlTextReader);
				}
			}
			return result;
		}

		private static string ParseReturnValue(Stream stream)
		{
			string result = null;
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			xmlTextReader.XmlResolver = null;
			while (xmlTextReader.Read())
			{
				if (xmlTextReader.Depth == 3 && xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "ReturnValue" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					result = xmlTextReader.ReadString();
				}
			}
			return result;
		}

		/// <summary>
		/// Works like ParseReturnValue but matches CallId; if several appear at depth 3, the last
		/// one is returned.
		/// </summary>
		private static string ParseCallId(Stream stream)
		{
			string result = null;
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			xmlTextReader.XmlResolver = null;
			while (xmlTextReader.Read())
			{
				if (xmlTextReader.Depth == 3 && xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "CallId" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					result = xmlTextReader.ReadString();
				}
			}
			return result;
		}

		/// <summary>
		/// Unlike the other parsers, this one has no depth test, so a UMProperties element at any
		/// depth in the reply matches, and the last one found wins.
		/// </summary>
		private static UnifiedMessagingProperties ParseUnifiedMessagingProperties(Stream stream)
		{
			UnifiedMessagingProperties result = null;
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			xmlTextReader.XmlResolver = null;
			while (xmlTextReader.Read())
			{
				if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "UMProperties" && xmlTextReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
				{
					result = new UnifiedMessagingProperties(xmlTextReader);
				}
			}
			return result;
		}

		/// <summary>
		/// Only a 500 reply whose content type contains text/xml is read as a SOAP fault and
		/// wrapped in a ServiceRequestException together with the command that was sent. Any other
		/// case, including no response at all after a connection failure, returns the original
		/// WebException. The finally disposes the response after the exception object is built, so
		/// ServiceRequestException must read what it needs from the reader inside its constructor.
		/// </summary>
		private static Exception CreateException(WebException serviceRequestError, string getInstanceCommand)
		{
			HttpWebResponse httpWebResponse = serviceRequestError.Response as HttpWebResponse;
			try
			{
				if (httpWebResponse != null && httpWebResponse.StatusCode == HttpStatusCode.InternalServerError && httpWebResponse.ContentType != null)
				{
					if (httpWebResponse.ContentType.IndexOf("text/xml") > -1)
					{
						using (Stream stream = httpWebResponse.GetResponseStream())
						{
							XmlTextReader reader = new XmlTextReader(stream);
							reader.XmlResolver = null;
							return new ServiceRequestException(reader, getInstanceCommand, serviceRequestError);
						}
					}
				}
				return serviceRequestError;
			}
			finally
			{
				if (httpWebResponse != null)
				{
					((IDisposable)httpWebResponse).Dispose();
				}
			}
		}

		/// <summary>
		/// Accepts a server certificate only when the platform reports no policy errors, such as a
		/// name mismatch or an untrusted chain.
		/// </summary>
		private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			return sslPolicyErrors == SslPolicyErrors.None;
		}
	}
}
