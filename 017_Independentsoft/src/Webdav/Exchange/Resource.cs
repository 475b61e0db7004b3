/*
 * Builds and configures HttpWebRequest objects for WebDAV calls against an Exchange server, using
 * settings, credentials, proxy and cookies held on a Resource instance. Every request goes through
 * CreateHttpWebRequest, which copies the instance settings, and then CreateWebRequest, which sets
 * the HTTP method and adds extra headers. PerformFormsBasedAuthentication posts the session
 * credentials to a login page and keeps the returned session cookies in the shared cookie
 * container, so it must run before the requests that need those cookies. The CreateFolder
 * overloads build content-class and container-class properties and end in an MKCOL request, and
 * CreateSearchFolder turns a query into text and passes it to SendMkcol.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using Independentsoft.Webdav.Exchange.Methods;
using Independentsoft.Webdav.Exchange.Properties;
using de;

namespace Independentsoft.Webdav.Exchange
{
    public partial class Resource
    {   
        /// <summary>
        /// Default target address: set from the session's UserMailbox, or from an explicit address
        /// passed to a constructor.
        /// </summary>
        private string resourceAddress;
        private WebdavSession session;
        private Mailbox mailbox = null;
        /// <summary>
        /// Each non-null entry is passed to WebHeaderCollection.Add(string), so it must be in
        /// "Name: value" form.
        /// </summary>
        private string[] headers;
        private bool sendChunked = false;
        private bool preAuthenticate = true;
        private bool keepAlive = true;
        private bool allowAutoRedirect = true;
        /// <summary>
        /// In milliseconds, as HttpWebRequest.Timeout expects; 100000 ms is 100 seconds.
        /// </summary>
        private int timeout = 100000;
        private Encoding encoding = Encoding.UTF8;
        /// <summary>
        /// Attached to each new request when not null, and replaced by
        /// PerformFormsBasedAuthentication with a container holding only the session cookies.
        /// </summary>
        private CookieContainer cookies = null;
        /// <summary>
        /// Name/value pairs written into a literal Cookie header on each request;
        /// ConfigureCookieHeaders indexes into it, so it has to be non-null before that method
        /// runs.
        /// </summary>
        private Hashtable cookieHeaders = null;
        private X509Certificate certificate = null;
        private WebHeaderCollection responseHeaders;
        private bool unsafeAuthenticatedConnectionSharing;
        private string connectionGroupName = null;
        private DownloadProgressEventHandler downloadProgress;
        private UploadProgressEventHandler uploadProgress;
        private bool allowWriteStreamBuffering = true;
        /// <summary>
        /// When true, POST and MKCOL bodies get an explicit ContentLength counted with the encoding
        /// field.
        /// </summary>
        private bool setContentLength = true;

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

        /// <summary>
        /// Copied to each request when it is created, so a change affects only requests created
        /// afterwards.
        /// </summary>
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

        public CookieContainer Cookies
        {
            get
            {
                return cookies;
            }

            set
            {
                cookies = value;
            }
        }

        public bool UnsafeAuthenticatedConnectionSharing
        {
            get { return unsafeAuthenticatedConnectionSharing; }
            set { unsafeAuthenticatedConnectionSharing = value; }
        }

        public string ConnectionGroupName
        {
            get { return connectionGroupName; }
            set { connectionGroupName = value; }
        }

        /// <summary>
        /// Custom accessors store handlers in the private delegate field, so code in this class can
        /// raise the event through that field.
        /// </summary>
        public event DownloadProgressEventHandler DownloadProgress
        {
            add
            {
                downloadProgress += value;
            }
            remove
            {
                downloadProgress -= value;
            }
        }

        public event UploadProgressEventHandler UploadProgress
        {
            add
            {
                uploadProgress += value;
            }
            remove
            {
                uploadProgress -= value;
            }
        }

        /// <summary>
        /// Assigns the process-wide ServicePointManager callback, so building any Resource replaces
        /// whatever certificate validation callback was set before.
        /// </summary>
        public Resource()
        {
			LicenseCheck.Check ();
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(OnRemoteCertificateValidate);
        }

        public Resource(string address)
            : this()
        {
            this.resourceAddress = address;
        }

        /// <summary>
        /// A null session throws NullReferenceException when UserMailbox is read.
        /// </summary>
        public Resource(WebdavSession session)
            : this()
        {
            this.session = session;
            this.resourceAddress = session.UserMailbox;
            this.mailbox = null;
        }

        /// <summary>
        /// Runs the session constructor first, then replaces its UserMailbox address with the given
        /// one.
        /// </summary>
        public Resource(WebdavSession session, string address)
            :this(session)
        {
            this.resourceAddress = address;
        }

        /// <summary>
        /// Settings are copied onto the request in a fixed order. UseNagleAlgorithm and
        /// Expect100Continue are set on the ServicePoint, which is shared by all requests to the
        /// same endpoint, so those two settings reach beyond this request.
        /// </summary>
        private HttpWebRequest CreateHttpWebRequest(string address)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);
                
                request.Timeout = timeout;
                request.KeepAlive = keepAlive;
                request.AllowWriteStreamBuffering = allowWriteStreamBuffering;
                request.ServicePoint.UseNagleAlgorithm = false;
                request.PreAuthenticate = preAuthenticate;
                if(cookies!=null)
                {
                    request.CookieContainer = cookies;
                }

                request.ServicePoint.Expect100Continue = false;
                request.SendChunked = sendChunked;
                request.AllowAutoRedirect = allowAutoRedirect;
                request.UnsafeAuthenticatedConnectionSharing = unsafeAuthenticatedConnectionSharing;
                request.ConnectionGroupName = connectionGroupName;

                // The pairs are joined as key=value; with a trailing semicolon, e.g. {a:1, b:2}
                // gives "a=1;b=2;". Hashtable does not guarantee key order.
                if (cookieHeaders != null)
                {
                    string cookieValue = "";
                    foreach (string key in cookieHeaders.Keys)
                    {
                        cookieValue = cookieValue + key + "=" + cookieHeaders[key] + ";";
                    }

                    request.Headers.Add("Cookie", cookieValue);
                }

                if(certificate!=null)
                {
                    request.ClientCertificates.Add(certificate);
                }

                // Without a session, no credentials or proxy are set and the request uses the
                // WebRequest defaults.
                if(session!=null)
                {
                    request.Credentials = session.Credentials;

                    if(session.Proxy!=null)
                    {
                        request.Proxy = session.Proxy;
                    }
                }

                request.UserAgent = LicenseCheck.licenseText;

                return request;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// All public calls build requests through here, so any header in the headers array is
        /// added to every request after the instance settings are applied.
        /// </summary>
        private HttpWebRequest CreateWebRequest(string methodName, string address)
        {
            HttpWebRequest request = CreateHttpWebRequest(address);
            request.Method = methodName;

            if (headers != null)
            {
                for (int i = 0; i < headers.Length; i++)
                {
                    if (headers[i] != null)
                    {
                        request.Headers.Add(headers[i]);
                    }
                }
            }

            return request;
        }

        public void PerformFormsBasedAuthentication(string address)
        {
            PerformFormsBasedAuthentication(address, false);
        }

        /// <summary>
        /// Performs forms-based authentication and keeps the session cookies returned by the server.
        /// </summary>
        /// <param name="address">Address on the server; only the scheme and host part are used</param>
        public void PerformFormsBasedAuthentication(string address, bool useOwaVirtualFolder)
        {
            // Needs a session whose Credentials is a NetworkCredential. Without a session, reading
            // Credentials throws NullReferenceException, and other credential types make the cast
            // throw InvalidCastException.
            try
            {
                string mailboxPageAddress = address.Substring(0, address.IndexOf("/", 8)) + "/exchweb/controls/internal.aspx";

                if (useOwaVirtualFolder)
                {
                    mailboxPageAddress = address.Substring(0, address.IndexOf("/", 8)) + "/owa/";
                }

                HttpWebRequest submitResquest = CreateWebRequest(WebRequestMethods.Http.Post, mailboxPageAddress);

                submitResquest.KeepAlive = true;
                // With redirects off, the cookies come from the login response itself and not from
                // the page it redirects to. A fresh CookieContainer is needed because
                // HttpWebResponse.Cookies is only filled when the request has a container.
                submitResquest.AllowAutoRedirect = false;
                submitResquest.CookieContainer = new CookieContainer();
                submitResquest.ContentType = "application/x-www-form-urlencoded";

                NetworkCredential credentials = (NetworkCredential)session.Credentials;

                string userName = credentials.UserName;
                string password = credentials.Password;
                string domain = credentials.Domain;

                userName = Uri.EscapeDataString(userName);
                password = Uri.EscapeDataString(password);

                // With a domain, the escaped domain and user are joined by an unescaped backslash,
                // e.g. CORP\jdoe. The destination field is sent as the address given, without
                // escaping.
                if (domain != null && domain.Length > 0)
                {
                    domain = Uri.EscapeDataString(domain);
                    userName = domain + "\\" + userName;
                }

                string submitPostBody = "destination=" + address + "&flags=&username=" + userName + "&password=" + password;

                if (setContentLength)
                {
                    submitResquest.ContentLength = encoding.GetByteCount(submitPostBody);
                }

                StreamWriter submitStreamWriter = new StreamWriter(submitResquest.GetRequestStream());

                using (submitStreamWriter)
                {
                    submitStreamWriter.Write(submitPostBody);
                }

                HttpWebResponse submitResponse = (HttpWebResponse)submitResquest.GetResponse();

                Stream responseStream = submitResponse.GetResponseStream();

                using (responseStream)
                {
                    responseHeaders = submitResponse.Headers;

                    // Fewer than two cookies is taken as a failed login and throws
                    // ApplicationException.
                    if (submitResponse.Cookies.Count < 2)
                    {
                        throw new ApplicationException("No cookies");
                    }

                    // Only the cookies named sessionid and cadata are kept. The new container then
                    // goes to every later request through CreateHttpWebRequest.
                    cookies = new CookieContainer();
                    for (int i = 0; i < submitResponse.Cookies.Count; i++)
                    {
                        if (submitResponse.Cookies[i].Name == "sessionid" || submitResponse.Cookies[i].Name == "cadata")
                        {
                            cookies.Add(submitResponse.Cookies[i]);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses Set-Cookie style text into cookieHeaders. For "a=1; path=/, b=2" the text splits
        /// on commas into "a=1; path=/" and "b=2". Each part is cut at its first ';', then split at
        /// its first '=', which gives a=1 and b=2. A part whose '=' is missing or comes first is
        /// skipped. A later pair with the same key overwrites the earlier one.
        /// </summary>
        private void ConfigureCookieHeaders(string cookieText)
        {
            string[] tokens = null;

            if (cookieText.IndexOf(',') > 0)
            {
                tokens = cookieText.Split(',');
            }
            else
            {
                tokens = new string[1];
                tokens[0] = cookieText;
            }

            for (int i = 0; i < tokens.Length; i++)
            {
                String cookie = tokens[i];
                cookie = cookie.Trim();

                if (cookie.IndexOf(';') > 0)
                {
                    cookie = cookie.Split(';')[0];
                }

                string key = null;
                string value = null;

                int index = cookie.IndexOf('=');
                if (index > 0)
                {
                    key = cookie.Substring(0, index);
                    value = cookie.Substring(index + 1);
                }

                if (key != null && value != null)
                {
                    cookieHeaders[key] = value;
                }
            }
        }

        /// <summary>
        /// Returns a request with all instance settings applied, for callers who send it and read
        /// the response themselves.
        /// </summary>
        public HttpWebRequest GetRequest(string address, string methodName)
        {
            return CreateWebRequest(methodName, address);
        }

        public bool CreateFolder(string address)
        {
            return CreateFolder(address, null);
        }

        public bool CreateFolder(Property[] property)
        {
            return CreateFolder(resourceAddress, property);
        }

        public bool CreateFolder(string address, FolderType type)
        {
            return CreateFolder(address, type, null);
        }

        /// <summary>
        /// Starts from the generic folder content class and IPF.Note. A FolderType not listed in
        /// the switch keeps those defaults.
        /// </summary>
        public bool CreateFolder(string address, FolderType type, Property[] property)
        {
            Property contentClass = new Property(DavProperty.ContentClass.Name, DavProperty.ContentClass.Namespace, ContentClassType.Folder);
            Property containerClass = new Property(FolderProperty.ContainerClass.Name, FolderProperty.ContainerClass.Namespace, "IPF.Note");

            switch (type)
            {
                case FolderType.CalendarFolder:
                    contentClass.Value = ContentClassType.CalendarFolder;
                    containerClass.Value = "IPF.Appointment";
                    break;
                case FolderType.ContactFolder:
                    contentClass.Value = ContentClassType.ContactFolder;
                    containerClass.Value = "IPF.Contact";
                    break;
                case FolderType.JournalFolder:
                    contentClass.Value = ContentClassType.JournalFolder;
                    containerClass.Value = "IPF.Journal";
                    break;
                case FolderType.MailFolder:
                    contentClass.Value = ContentClassType.MailFolder;
                    containerClass.Value = "IPF.Note";
                    break;
                case FolderType.NoteFolder:
                    contentClass.Value = ContentClassType.NoteFolder;
                    containerClass.Value = "IPF.StickyNote";
                    break;
                case FolderType.TaskFolder:
                    contentClass.Value = ContentClassType.TaskFolder;
                    containerClass.Value = "IPF.Task";
                    break;                
            }

            // The content class and container class always take slots 0 and 1, and caller
            // properties follow. For example, three caller properties give a five-element array.
            Property[] folderProperty = new Property[2];

            if (property != null && property.Length > 0)
            {
                folderProperty = new Property[property.Length + 2];
                folderProperty[0] = contentClass;
                folderProperty[1] = containerClass;

                for (int i = 0; i < property.Length; i++)
                {
                    folderProperty[i + 2] = property[i];
                }                
            }
            else
            {
                folderProperty[0] = contentClass;
                folderProperty[1] = containerClass;
            }

            return CreateFolder(address, folderProperty);
        }

        public bool CreateFolder(string address, Property[] property)
        {
            return CreateFolderCore(address, property);   
        }

        /// <summary>
        /// A null address throws ArgumentNullException before any request is built. Other addresses
        /// are escaped with WebdavUtil.EscapeAddress before use.
        /// </summary>
        private bool CreateFolderCore(string address, Property[] property)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address", "Address may not be null");
            }

            address = WebdavUtil.EscapeAddress(address);

            bool createResult = false;
            try
            {
                HttpWebRequest request = CreateWebRequest(MkcolMethod.MethodName, address);

                // With properties, the MKCOL request carries a PROPPATCH-style XML body so the
                // folder gets them when it is created. Without properties, no body is written.
                if(property!=null && property.Length>0)
                {
                    PropPatchMethod propPatch = new PropPatchMethod();
                    for(int i = 0; i < property.Length; i++)
                    {
                        propPatch.AddPropertyToSet(property[i]);
                    }
                    string requestBody = propPatch.GenerateRequestBody();

                    request.ContentType = "text/xml";
                    if (setContentLength)
                    {
                        request.ContentLength = encoding.GetByteCount(requestBody);
                    }

                    StreamWriter streamWriter = new StreamWriter(request.GetRequestStream());

                    using (streamWriter)
                    {
                        streamWriter.Write(requestBody);
                    }
                }                

                // Error statuses make GetResponse throw WebException, and the catch block rethrows
                // it unchanged. A success status other than Created therefore returns false.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Stream responseStream = response.GetResponseStream();

                using (responseStream)
                {
                    // Saved so callers can inspect the headers of the last response.
                    responseHeaders = response.Headers;

                    if (response.StatusCode.Equals(HttpStatusCode.Created) || response.StatusCode.ToString().Equals("507"))
                    {
                        createResult = true;
                    }
                }                
            }
            catch (Exception)
            {
                throw;
            }

            return createResult;
        }

        /// <summary>
        /// The SqlQuery is turned into text with ToSql, so a null query throws
        /// NullReferenceException before anything is sent.
        /// </summary>
        public MultiStatus CreateSearchFolder(string address, Sql.SqlQuery sqlQuery)
        {
            return CreateSearchFolder(address, sqlQuery.ToSql(), null);
        }

        public MultiStatus CreateSearchFolder(string address, Sql.SqlQuery sqlQuery, Property[] property)
        {
            return CreateSearchFolder(address, sqlQuery.ToSql(), property);
        }

        /// <summary>
        /// Both string overloads hand the address, query text and optional properties to SendMkcol,
        /// with null meaning no extra properties.
        /// </summary>
        public MultiStatus CreateSearchFolder(string address, string sqlQuery)
        {
            return SendMkcol(address, sqlQuery, null);
        }

        public MultiStatus CreateSearchFolder(string address, string sqlQuery, Property[] property)
        {
            return SendMkcol(address, sqlQuery, property);
        }


    }
}
