using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Independentsoft.Exchange.UnifiedMessaging
{   
    /// <summary>
    /// Represents client web service proxy for accessing all UnifiedMessagingService Web method operations.
    /// </summary>
	public class UnifiedMessagingService
	{
        /// <summary>
        /// The timeout is in milliseconds and is copied into each request as it is created. A
        /// change applies only to later calls.
        /// </summary>
        private int timeout = 100000;
        private bool allowAutoRedirect = true;
        private bool keepAlive = true;
        private bool preAuthenticated = true;
        private bool allowWriteStreamBuffering = true;
        private bool sendChunked = false;
        private bool unsafeAuthenticatedConnectionSharing = false;
        private string url;
        private string serializedMailboxCulture = null;
        private WebProxy proxy;
        private ICredentials credentials;
        private Identity identity = null;
        private X509Certificate clientCertificate;
        private CookieContainer cookieContainer = new CookieContainer();
        private Encoding requestEncoding = Encoding.UTF8;
        /// <summary>
        /// This is the version sent in the header of every request unless the caller changes it.
        /// </summary>
        private RequestServerVersion requestServerVersion = RequestServerVersion.Exchange2007SP1;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public UnifiedMessagingService()
        {
            
            
            // This assignment replaces a process-wide setting on ServicePointManager, so every
            // HTTPS request in the application domain uses this callback, not only requests from
            // this class. Creating each new instance assigns it again.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCert);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">Service URL. For example https://server/EWS/UnifiedMessaging.asmx</param>
        public UnifiedMessagingService(string url)
            : this()
        {
            this.url = url;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">Service URL. For example https://server/EWS/UnifiedMessaging.asmx</param>
        /// <param name="credentials">User's credentials</param>
        public UnifiedMessagingService(string url, ICredentials credentials)
            : this()
        {
            this.url = url;
            this.credentials = credentials;
        }

        /// <summary>
        /// Indicates to the client proxy whose WebRequest.AllowAutoRedirect property whether to follow HTTP redirect headers.
        /// </summary>
        public bool AllowAutoRedirect
        {
            get { return allowAutoRedirect; }
            set { allowAutoRedirect = value; }
        }

        /// <summary>
        /// A Boolean value that indicates whether to enable buffering.
        /// </summary>
        public bool AllowWriteStreamBuffering
        {
            get { return allowWriteStreamBuffering; }
            set { allowWriteStreamBuffering = value; }
        }

        /// <summary>
        /// Indicates whether SOAP requests sent by the client are sent with chunked transfer encoding.
        /// </summary>
        public bool SendChunked
        {
            get { return sendChunked; }
            set { sendChunked = value; }
        }

        /// <summary>
        /// Indicates whether a request has already been authorized.
        /// </summary> 
        public bool PreAuthenticate
        {
            get { return preAuthenticated; }
            set { preAuthenticated = value; }
        }

        /// <summary>
        /// Gets or sets a Boolean value that specifies whether to make a persistent connection to the Web service.
        /// </summary>
        public bool KeepAlive
        {
            get { return keepAlive; }
            set { keepAlive = value; }
        }

        /// <summary>
        /// Gets and sets the time-out value in milliseconds. The default value is 100000 milliseconds (100 seconds). 
        /// </summary>
        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// Gets and sets the cookies for the request. 
        /// </summary>
        public CookieContainer CookieContainer
        {
            get { return cookieContainer; }
            set { cookieContainer = value; }
        }

        /// <summary>
        /// Client certificate to authenticate the Web service provider for any request sent over this proxy. 
        /// </summary>
        public X509Certificate ClientCertificate
        {
            get { return clientCertificate; }
            set { clientCertificate = value; }
        }

        /// <summary>
        /// Indicates whether to allow the use of trusts relationships with proxy and destination servers when the NTLM protocol is used.
        /// </summary>
        public bool UnsafeAuthenticatedConnectionSharing
        {
            get { return unsafeAuthenticatedConnectionSharing; }
            set { unsafeAuthenticatedConnectionSharing = value; }
        }

        /// <summary>
        /// Gets and sets the authentication information for the client.
        /// </summary>
        public ICredentials Credentials
        {
            get { return credentials; }
            set { credentials = value; }
        }

        /// <summary>
        /// Gets and sets the proxy.
        /// </summary>
        public WebProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        /// <summary>
        /// Gets and sets the service URL. For example https://server/EWS/UnifiedMessaging.asmx.
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>
        /// Gets and sets the encoding of the request.
        /// </summary>
        public Encoding RequestEncoding
		{
            get { return requestEncoding; }
            set { requestEncoding = value; }
        }

        /// <summary>
        /// Gets and sets the impersonated user.
        /// </summary>
        public Identity ExchangeImpersonation
        {
            get { return identity; }
            set { identity = value; }
        }

       /// <summary>
       /// Indicates the Client server version based.
       /// </summary>
        public RequestServerVersion RequestServerVersion
        {
            get { return requestServerVersion; }
            set { requestServerVersion = value; }
        }

        /// <summary>
        /// Gets and sets the client language identifier.
        /// </summary>
        public string MailboxCulture
        {
            get { return serializedMailboxCulture; }
            set { serializedMailboxCulture = value; }
        }    

        /// <summary>
        /// Builds the SOAP envelope around soapMessage, posts it to url, and returns the open
        /// response. The caller owns the response and must dispose it. A non-success status
        /// surfaces as a WebException from GetResponse.
        /// </summary>
        private HttpWebResponse CreateResponse(string soapMessage)
        {
            HttpWebRequest request = null;
            Stream stream = null;

            try
            {
                // url must be set before any operation. WebRequest.Create rejects a null or
                // malformed URL, and a non-HTTP scheme fails the cast to HttpWebRequest.
                request = (HttpWebRequest)WebRequest.Create(url);
            
                // The header declares the charset of RequestEncoding, so the body bytes match this
                // header and the XML declaration below.
                request.ContentType = "text/xml; charset=" + requestEncoding.WebName;
                request.KeepAlive = keepAlive;
                request.Method = "POST";
                request.Timeout = timeout;
                request.AllowWriteStreamBuffering = allowWriteStreamBuffering;
                request.SendChunked = sendChunked;

                if (proxy != null)
                {
                    request.Proxy = proxy;
                }

                request.Credentials = credentials;
                request.AllowAutoRedirect = allowAutoRedirect;
                request.PreAuthenticate = preAuthenticated;
                request.UserAgent = Constants.UserAgent;
                request.UnsafeAuthenticatedConnectionSharing = unsafeAuthenticatedConnectionSharing;

                // Sharing one container across calls keeps session cookies from earlier responses.
                // Setting CookieContainer to null sends no cookies.
                if (cookieContainer != null)
                {
                    request.CookieContainer = cookieContainer;
                }

                if (clientCertificate != null)
                {
                    request.ClientCertificates.Add(clientCertificate);
                }
                
                string xml = "<?xml version=\"1.0\" encoding=\"" + requestEncoding.WebName + "\"?>";
                xml = xml + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";
                // The header carries the server version for every request. MailboxCulture and the
                // impersonation XML are added only when they are set, and they must stay inside
                // soap:Header.
                xml = xml + "<soap:Header>" + "<t:RequestServerVersion Version=\"" + global::EnumStrings.GetRequestServerVersion(requestServerVersion) + "\"/>";

                if (serializedMailboxCulture != null)
                {
                    // The culture text is escaped because it goes into element content. The
                    // identity XML is inserted as returned, without escaping.
                    xml = xml + "<t:MailboxCulture>" + Util.EscapeXml(serializedMailboxCulture) + "</t:MailboxCulture>";
                }

                if (identity != null)
                {
                    xml += identity.ToXml();
                }

                xml += "</soap:Header>";

                // soapMessage is inserted verbatim. Each caller must already have escaped any user
                // values it placed in it.
                xml = xml + "<soap:Body>" + soapMessage + "</soap:Body></soap:Envelope>";
                byte[] requestBytes = requestEncoding.GetBytes(xml);

                // ContentLength is the encoded byte count, not the string length. For example, one
                // "é" is two UTF-8 bytes but one char.
                request.ContentLength = requestBytes.Length;

                // The request stream has to be closed before GetResponse. Otherwise the request is
                // never completed.
                using (stream = request.GetRequestStream())
                {
                    stream.Write(requestBytes, 0, requestBytes.Length);
                }

                return (HttpWebResponse)request.GetResponse();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the unified messaging properties for the user.
        /// </summary>
        /// <returns>The unified messaging properties for the user.</returns>
        public UnifiedMessagingProperties GetUnifiedMessagingProperties()
        {
            return GetUnifiedMessagingPropertiesInternal();
        }

        private UnifiedMessagingProperties GetUnifiedMessagingPropertiesInternal()
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            // An empty request element, because the operation takes no parameters.
            string soapMessage = "<m:GetUnifiedMessagingProperties xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\"/>";

            try
            {
                // Both the response and its stream are disposed after parsing. The parser must
                // therefore read everything it needs before returning.
                using (webResponse = CreateResponse(soapMessage))
                {
                    using (stream = webResponse.GetResponseStream())
                    {
                        return ParseUnifiedMessagingProperties(stream);
                    }
                }
            }
            catch (WebException e)
            {
                // The rethrown exception is either a ServiceRequestException built from a SOAP
                // fault or the original WebException.
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Instructs phone system to play the email message using TUI (touchtone user interface). The phone system calls back either the subscriber's phone (if the subscriber is currently logged in) or an extension that is specified by the phone user.
        /// </summary>
        /// <param name="entryId">Specifies the entry ID of the email message to be played over the telephone.</param>
        /// <param name="dialString">Specifies a callback number. If the callback number is not provided, the callback number is looked up in Active Directory, or the phone user is prompted (if the phone system is so configured).</param>
        /// <returns>Opaque string that uniquely identifies the request for PlayOnPhone.</returns>
        public string PlayOnPhone(string entryId, string dialString)
        {
            return PlayOnPhoneInternal(entryId, dialString);
        }

        private string PlayOnPhoneInternal(string entryId, string dialString)
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            string result = null;
            string soapMessage = null;

            // Both values are required. An empty string passes this check and is sent as is. The
            // dial string is sent even when empty, and the server decides how to resolve the
            // callback number.
            if (entryId == null)
            {
                throw new System.ArgumentNullException("itemId");
            }

            if (dialString == null)
            {
                throw new System.ArgumentNullException("dialString");
            }

            // The entry ID goes into an attribute and the dial string into element text. Both are
            // escaped so that quotes or angle brackets cannot break the envelope.
            soapMessage = "<m:PlayOnPhone xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">" +
             "<m:ItemId Id=\"" + Util.EscapeXml(entryId) + "\"/>" +
             "<m:DialString>" + Util.EscapeXml(dialString) + "</m:DialString>" +
             "</m:PlayOnPhone>";

            try
            {
                using (webResponse = CreateResponse(soapMessage))
                {
                    using (stream = webResponse.GetResponseStream())
                    {
                        result = ParsePlayOnPhoneResponse(stream);
                    }
                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Customizes individual greetings for multistage, user-customizable call answering rules.
        /// </summary>
        /// <param name="greetingType">Type of the greeting.</param>
        /// <param name="dialString">Callback number.</param>
        /// <returns>Opaque string that uniquely identifies the request for PlayOnPhoneGreeting.</returns>
        public string PlayOnPhoneGreeting(GreetingType greetingType, string dialString)
        {
            return PlayOnPhoneGreetingInternal(greetingType, dialString);
        }

        private string PlayOnPhoneGreetingInternal(GreetingType greetingType, string dialString)
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            string result = null;
            string soapMessage = null;

            if (dialString == null)
            {
                throw new System.ArgumentNullException("dialString");
            }

            // The greeting type comes from a fixed mapping, so it is not escaped. The dial string
            // comes from the caller and is escaped.
            soapMessage = "<m:PlayOnPhoneGreeting xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">" + 
                "<m:GreetingType>" + global::EnumStrings.GetGreetingType(greetingType) + "</m:GreetingType>" +
                "<m:DialString>" + Util.EscapeXml(dialString) + "</m:DialString>" +
                "</m:PlayOnPhoneGreeting>";

            try
            {
                using (webResponse = CreateResponse(soapMessage))
                {
                    using (stream = webResponse.GetResponseStream())
                    {
                        result = ParsePlayOnPhoneGreetingResponse(stream);
                    }
                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Sets the play-on-phone dial string.
        /// </summary>
        /// <param name="dialString">Callback number.</param>
        public void SetPlayOnPhoneDialString(string dialString)
        {
            SetPlayOnPhoneDialStringInternal(dialString);
        }

        private void SetPlayOnPhoneDialStringInternal(string dialString)
        {
            HttpWebResponse webResponse = null;
            string soapMessage = null;

            if (dialString == null)
            {
                throw new System.ArgumentNullException("dialString");
            }

            // Only PlayOnPhoneDialString is placed in PhoneSettings, so this request carries no
            // other phone setting.
            soapMessage = "<m:SetPhoneSettings xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">" +
             "<m:PhoneSettings>" +
             "<t:PlayOnPhoneDialString>" + Util.EscapeXml(dialString) + "</t:PlayOnPhoneDialString>" +
             "</m:PhoneSettings>" +
             "</m:SetPhoneSettings>";

            try
            {
                // The response body is not read. Success means only that no WebException was
                // raised, and the using block closes the connection.
                using (webResponse = CreateResponse(soapMessage))
                {

                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sets email turn on or off flag, and, if turned on, sets a folder id.
        /// </summary>
        /// <param name="folderId">Folder's unique identifier.</param>
        public void SetTelephoneAccessFolderEmail(string folderId)
        {
            SetTelephoneAccessFolderEmailInternal(folderId);
        }

        private void SetTelephoneAccessFolderEmailInternal(string folderId)
        {
            HttpWebResponse webResponse = null;
            string soapMessage = null;

            if (folderId == null)
            {
                throw new System.ArgumentNullException("folderId");
            }

            // FolderId is written as an attribute. An empty string still passes the null check and
            // is sent.
            soapMessage = "<m:SetPhoneSettings xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">" +
             "<m:PhoneSettings>" +
             "<t:TelephoneAccessFolderEmail FolderId=\"" + Util.EscapeXml(folderId) + "\"/>" +
             "</m:PhoneSettings>" +
             "</m:SetPhoneSettings>";

            try
            {
                using (webResponse = CreateResponse(soapMessage))
                {

                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Instructs the phone system to disconnect the specified call, and not to subsequently initiate the next call. 
        /// </summary>
        /// <param name="callId">The ID of the call to be disconnected</param>
        public void Disconnect(string callId)
        {
            DisconnectInternal(callId);
        }

        private void DisconnectInternal(string callId)
        {
            HttpWebResponse webResponse = null;
            string soapMessage = null;

            if (callId == null)
            {
                throw new System.ArgumentNullException("callId");
            }

            // The call ID is the opaque string a previous request returned. It is escaped and sent
            // unchanged.
            soapMessage = "<m:Disconnect xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">" +
             "<m:CallId>" + Util.EscapeXml(callId) + "</m:CallId>" +
             "</m:Disconnect>";

            try
            {
                using (webResponse = CreateResponse(soapMessage))
                {

                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets call information for specified call request that was initiated through scripts or a previous call to PlayOnPhone.
        /// </summary>
        /// <param name="callId">The ID of the call.</param>
        /// <returns>Call information.</returns>
        public CallInfo GetCallInfo(string callId)
        {
            return GetCallInfoInternal(callId);
        }

        private CallInfo GetCallInfoInternal(string callId)
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            string soapMessage = null;
            CallInfo result = null;

            if (callId == null)
            {
                throw new System.ArgumentNullException("callId");
            }

            // GetCallInfo returns null when the response has no CallInfo element at the expected
            // depth.
            soapMessage = "<m:GetCallInfo xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">" +
            "<m:CallId>" + Util.EscapeXml(callId) + "</m:CallId>" +
            "</m:GetCallInfo>";

            try
            {
                using (webResponse = CreateResponse(soapMessage))
                {
                    using (stream = webResponse.GetResponseStream())
                    {
                        result = ParseCallInfoResponse(stream);
                    }
                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Enables or disables Microsoft Outlook Voice Access out-of-office mode.
        /// </summary>
        /// <param name="enable">true if enable out-of-office mode, false if disable out-of-office mode.</param>
        public void SetOutOfOffice(bool enable)
        {
            SetOutOfOfficeInternal(enable);
        }

        private void SetOutOfOfficeInternal(bool enable)
        {
            HttpWebResponse webResponse = null;
            // The value is written as the lowercase literal xs:boolean expects. bool.ToString
            // would give "True" or "False".
            string enableString = "false";

            if (enable)
            {
                enableString = "true";
            }

            string soapMessage = "<m:SetPhoneSettings xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">" +
             "<m:PhoneSettings>" +
             "<t:OutOfOffice>" +
             "<t:Enabled>" + enableString + "</t:Enabled>" +
             "</t:OutOfOffice>" +
             "</m:PhoneSettings>" +
             "</m:SetPhoneSettings>";

            try
            {
                using (webResponse = CreateResponse(soapMessage))
                {

                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Enables or disables missed-call notifications. This operation can also be used to change the phone number that receives missed call notifications.
        /// </summary>
        /// <param name="enable">true if enable missed-call notification, false if disable missed-call notification.</param>
        public void SetMissedCallNotification(bool enable)
        {
            SetMissedCallNotificationInternal(enable);
        }

        private void SetMissedCallNotificationInternal(bool enable)
        {
            HttpWebResponse webResponse = null;
            // Uses the same lowercase boolean literal as SetOutOfOffice. The request carries only
            // the Enabled flag and no phone number.
            string enableString = "false";

            if (enable)
            {
                enableString = "true";
            }

            string soapMessage = "<m:SetPhoneSettings xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">" +
                "<m:PhoneSettings>" +
                "<t:MissedCallNotification>" +
                "<t:Enabled>" + enableString + "</t:Enabled>" +
                "</t:MissedCallNotification>" +
                "</m:PhoneSettings>" +
                "</m:SetPhoneSettings>";

            try
            {
                using (webResponse = CreateResponse(soapMessage))
                {

                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Checks whether the specified mailbox is enable for unified messaging.
        /// </summary>
        /// <returns>true if user is enabled for unified messaging, otherwise false</returns>
        public bool IsUnifiedMessagingEnabled()
        {
            return IsUnifiedMessagingEnabledInternal();
        }

        private bool IsUnifiedMessagingEnabledInternal()
        {
            HttpWebResponse webResponse = null;
            Stream stream = null;
            // Enablement is read from the GetPhoneCallInformation response, not from
            // GetUnifiedMessagingProperties.
            string soapMessage = "<m:GetPhoneCallInformation xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\"/>";
            
            // Stays false when the response has no UMEnabled element.
            bool result = false;

            try
            {
                using (webResponse = CreateResponse(soapMessage))
                {
                    using (stream = webResponse.GetResponseStream())
                    {
                        result = ParseIsUnifiedMessagingEnabledResponse(stream);
                    }
                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Resets Outlook-Voice-Access first time user experience.
        /// </summary>
        public void ResetPin()
        {
            ResetPinInternal();
        }

        private void ResetPinInternal()
        {
            HttpWebResponse webResponse = null;
            // Takes no parameters and reads no response. Success means only that no WebException
            // occurred.
            string soapMessage = "<m:ResetPinRequest xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\"/>";

            try
            {
                using (webResponse = CreateResponse(soapMessage))
                {

                }
            }
            catch (WebException e)
            {
                throw ProcessWebException(e, soapMessage);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks for UMEnabled only at depth 3: Envelope (0), Body (1), response element (2), field
        /// (3). A UMEnabled element nested at any other depth is ignored.
        /// </summary>
        private static bool ParseIsUnifiedMessagingEnabledResponse(Stream stream)
        {
            bool result = false;

            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            // A null resolver stops the reader from fetching external DTDs or entities named in
            // the response.
            xmlTextReader.XmlResolver = null;

            while (xmlTextReader.Read())
            {
                if (xmlTextReader.Depth == 3 && xmlTextReader.IsStartElement())
                {
                    if (xmlTextReader.LocalName == "UMEnabled" && xmlTextReader.NamespaceURI == Constants.TypeNamespace)
                    {
                        // An empty element leaves the result false. Text other than "True" or
                        // "False" in any case, with whitespace allowed, makes bool.Parse throw
                        // FormatException. Because the catch rethrows it, xs:boolean "1" or "0"
                        // would throw.
                        String value = xmlTextReader.ReadString();

                        if (value != null)
                        {
                            if (value.Length > 0)
                            {
                                result = bool.Parse(value);   
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Matches UnifiedMessaging at any depth. If several appear, the last one wins. Returns
        /// null when none is present.
        /// </summary>
        private static UnifiedMessagingProperties ParseUnifiedMessagingProperties(Stream stream)
        {
            UnifiedMessagingProperties result = null;

            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;

            while (xmlTextReader.Read())
            {
                if (xmlTextReader.IsStartElement())
                {
                    if (xmlTextReader.LocalName == "UnifiedMessaging" && xmlTextReader.NamespaceURI == Constants.TypeNamespace)
                    {
                        // The constructor reads from the shared reader. Whatever it consumes is
                        // skipped by this loop when reading resumes.
                        result = new UnifiedMessagingProperties(xmlTextReader);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the text of the last RequestId element at depth 3 in the type namespace, or null
        /// when there is none. ReadString returns an empty string for an empty element.
        /// </summary>
        private static string ParsePlayOnPhoneResponse(Stream stream)
        {
            string result = null;

            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;

            while (xmlTextReader.Read())
            {
                if (xmlTextReader.Depth == 3 && xmlTextReader.IsStartElement())
                {
                    if (xmlTextReader.LocalName == "RequestId" && xmlTextReader.NamespaceURI == Constants.TypeNamespace)
                    {
                        result = xmlTextReader.ReadString();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same depth and namespace rule as ParsePlayOnPhoneResponse, and its result is
        /// treated the same way.
        /// </summary>
        private static string ParsePlayOnPhoneGreetingResponse(Stream stream)
        {
            string result = null;

            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;

            while (xmlTextReader.Read())
            {
                if (xmlTextReader.Depth == 3 && xmlTextReader.IsStartElement())
                {
                    if (xmlTextReader.LocalName == "RequestId" && xmlTextReader.NamespaceURI == Constants.TypeNamespace)
                    {
                        result = xmlTextReader.ReadString();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The element must be named CallInfo and be in the type namespace at depth 3. Otherwise
        /// the result stays null.
        /// </summary>
        private static CallInfo ParseCallInfoResponse(Stream stream)
        {
            CallInfo result = null;
 
            XmlTextReader xmlTextReader = new XmlTextReader(stream);
            xmlTextReader.XmlResolver = null;

            while (xmlTextReader.Read())
            {
                if (xmlTextReader.Depth == 3 && xmlTextReader.IsStartElement())
                {
                    if (xmlTextReader.LocalName == "CallInfo")
                    {
                        if (xmlTextReader.NamespaceURI == Constants.TypeNamespace)
                        {
                            result = new CallInfo(xmlTextReader);
                        }               
                    }               
                }
            }

            return result;
        }

        /// <summary>
        /// Turns a failed call into the exception the caller sees. An HTTP 500 whose content type
        /// contains "xml" is read as a SOAP fault and wrapped in a ServiceRequestException that
        /// keeps the request text and the original WebException. Any other status, a missing
        /// response, or a non-XML body returns the original WebException unchanged.
        /// </summary>
        private static Exception ProcessWebException(WebException e, string req)
        {           
            HttpWebResponse webResponse = e.Response as HttpWebResponse;

            try
            {
                if (webResponse != null)
                {
                    // Only status 500 is treated as a SOAP fault. Other failure codes keep the
                    // plain WebException.
                    if (webResponse.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        if (webResponse.ContentType != null)
                        {
                            // This is a substring test, so "text/xml" and "application/soap+xml"
                            // both match.
                            if (webResponse.ContentType.IndexOf("xml") > -1)
                            {
                                using (Stream stream = webResponse.GetResponseStream())
                                {
                                    XmlTextReader xmlTextReader = new XmlTextReader(stream);
                                    xmlTextReader.XmlResolver = null;
                                    // The fault is parsed inside the using block because the
                                    // stream closes once it ends. ServiceRequestException has to
                                    // consume the reader before it returns.
                                    return new ServiceRequestException(xmlTextReader, req, e);
                                }
                            }
                        }
                    }
                }

                return e;
            }
            finally
            {
                // The finally block closes the error response on every path, including after the
                // fault has been read, so the connection goes back to the pool. The response
                // cannot be read after this method returns.
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }
        }

		/// <summary>
		/// Accepts a server certificate only when the platform reports no SSL policy errors.
		/// Because the callback is global, this rule also applies to HTTPS calls made elsewhere in
		/// the process.
		/// </summary>
		private static bool ValidateServerCert(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
		{
            // Any chain, name or availability error returns false, and the TLS handshake then
            // fails with a WebException.
            return error == SslPolicyErrors.None;
        }
	}
}
