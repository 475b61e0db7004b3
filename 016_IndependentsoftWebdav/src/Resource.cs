using System;
using System.Collections.Generic;
using System.Text;
using System.Net; 
using System.IO;
using Independentsoft.Webdav.Methods;
namespace Independentsoft.Webdav
{
	/// <summary>
	/// Represents a WebDAV resource
	/// </summary>
	public partial class Resource
	{
		private string url = null;
        private WebdavSession session = null;
        private HttpWebRequest httpWebRequest = null;
        private HttpWebResponse httpWebResponse = null;
        private string[] defaultHeaders = null;
        private bool sendChunked = false;
        private bool preAuthenticate = false;
        private UTF8Encoding utf8Encoding = new UTF8Encoding(false);
        private bool keepAlive = true;
        private bool allowAutoRedirect = true;
        private bool unsafeAuthenticatedConnectionSharing = false;
        private bool unsafePreAuthenticate = false;
        /// <summary>
        /// Applied to HttpWebRequest.Timeout, in milliseconds.
        /// </summary>
        private int timeout = 100000;
        private System.Security.Cryptography.X509Certificates.X509Certificate clientCertificate = null;
        private CookieContainer cookieContainer = null;
        private bool allowWriteStreamBuffering = false;
        private string userAgent = "Independentsoft Webdav";
        private string contentType = "text/xml; charset=\"utf-8\"";
        private DownloadProgressEventHandler downloadProgress = null;
        private UploadProgressEventHandler uploadProgress = null;

        /// <summary>
        /// Event method that notifies that a part of file has been downloaded
        /// </summary>
        public event DownloadProgressEventHandler DownloadProgress
        {
            add
            {
                DownloadProgressEventHandler handler;
                DownloadProgressEventHandler eventFired;

                do
                {
                    handler = downloadProgress;
                    DownloadProgressEventHandler handlerNew = (DownloadProgressEventHandler)Delegate.Combine(handler, value);
                    // Lock-free add: the combined delegate is stored only if the field still holds
                    // the handler read above; if another thread changed it in between,
                    // CompareExchange returns that newer value and the loop retries, so no
                    // concurrent subscription is lost.
                    eventFired = System.Threading.Interlocked.CompareExchange(ref downloadProgress, handlerNew, handler);
                }
                while (eventFired != handler);
            }
            remove
            {
                DownloadProgressEventHandler handler;
                DownloadProgressEventHandler eventFired;

                do
                {
                    handler = downloadProgress;
                    DownloadProgressEventHandler handlerNew = (DownloadProgressEventHandler)Delegate.Remove(handler, value);
                    // Same retry pattern as add; Delegate.Remove returns null once the last
                    // handler is removed, which leaves the field null again.
                    eventFired = System.Threading.Interlocked.CompareExchange(ref downloadProgress, handlerNew, handler);
                }
                while (eventFired != handler);
            }
        }

        /// <summary>
        /// Event method that notifies that a part of file has been uploaded
        /// </summary>
        public event UploadProgressEventHandler UploadProgress
        {
            add
            {
                UploadProgressEventHandler handler;
                UploadProgressEventHandler eventFired;

                do
                {
                    handler = uploadProgress;
                    UploadProgressEventHandler handlerNew = (UploadProgressEventHandler)Delegate.Combine(handler, value);
                    // Lock-free add: the combined delegate is stored only if the field still holds
                    // the handler read above; otherwise the loop retries with the newer value, so
                    // concurrent subscriptions are never dropped.
                    eventFired = System.Threading.Interlocked.CompareExchange(ref uploadProgress, handlerNew, handler);
                }
                while (eventFired != handler);
            }
            remove
            {
                UploadProgressEventHandler handler;
                UploadProgressEventHandler eventFired;

                do
                {
                    handler = uploadProgress;
                    UploadProgressEventHandler handlerNew = (UploadProgressEventHandler)Delegate.Remove(handler, value);
                    // Same retry pattern as add; removing the last handler leaves the field null.
                    eventFired = System.Threading.Interlocked.CompareExchange(ref uploadProgress, handlerNew, handler);
                }
                while (eventFired != handler);
            }
        }

        /// <summary>
        /// The parameterless constructor chained here runs first, so the field defaults are set
        /// before the address is assigned.
        /// </summary>
        public Resource(string address)
            : this()
        {
            this.url = address;
        }

        public Resource(WebdavSession session)
            : this()
		{
            this.session = session;
		}

        /// <summary>
        /// Requests take their credentials and proxy from the session, and parameterless calls use
        /// this address.
        /// </summary>
        public Resource(WebdavSession session, string address)
            : this()
		{
            this.session = session;
            this.url = address;
		}

        /// <summary>
        /// Returns a request built with all of this instance's settings and default headers but not
        /// sent yet, so the caller can send a method this class does not wrap.
        /// </summary>
        public HttpWebRequest GetRequest(string address, string methodName)
        {
            return PrepareRequest(methodName, address);
        }

        /// <summary>
        /// Builds a request from the instance settings; Method and the default headers are added
        /// afterwards in PrepareRequest.
        /// </summary>
        private HttpWebRequest PrepareBaseRequest(string url)
        {
            try
            {
                // Every call replaces the shared httpWebRequest field, so one Resource instance
                // issues one request at a time; concurrent calls on the same instance overwrite
                // each other's request and response.
                httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.AllowWriteStreamBuffering = this.allowWriteStreamBuffering;
                // The ServicePoint is shared by all requests to the same host, so these two
                // settings also apply to other requests to that host, not only to this one.
                httpWebRequest.ServicePoint.Expect100Continue = false; 
                httpWebRequest.ServicePoint.UseNagleAlgorithm = false;
                httpWebRequest.AllowAutoRedirect = this.allowAutoRedirect;
                httpWebRequest.KeepAlive = this.keepAlive;
                httpWebRequest.SendChunked = this.sendChunked;
                httpWebRequest.PreAuthenticate = this.preAuthenticate;
                // Timeout is in milliseconds; the default of 100000 is 100 seconds.
                httpWebRequest.Timeout = this.timeout;
                httpWebRequest.UnsafeAuthenticatedConnectionSharing = this.unsafeAuthenticatedConnectionSharing;
                // Content type is set on every request, including bodiless ones such as HEAD and
                // DELETE; the default is XML encoded as UTF-8.
                httpWebRequest.ContentType = this.contentType;

                if (cookieContainer != null)
                {
                    this.httpWebRequest.CookieContainer = cookieContainer;
                }

                if (clientCertificate != null)
                {
                    this.httpWebRequest.ClientCertificates.Add(this.clientCertificate);
                } 

                // Without a session the request carries no credentials and keeps the default
                // proxy.
                if (session != null)
                {
                    this.httpWebRequest.Credentials = this.session.Credentials;

                    if (session.Proxy != null)
                    {
                        this.httpWebRequest.Proxy = this.session.Proxy;
                    }
                }

                this.httpWebRequest.UserAgent = this.userAgent;

            }
            catch (Exception)
            {
                throw;
            }

            return httpWebRequest;
        }

        /// <summary>
        /// The default headers are added after the base settings, so an entry can add to headers
        /// that were already set but cannot remove them.
        /// </summary>
        private HttpWebRequest PrepareRequest(string method, string url)
        {
            int i = 0;
            HttpWebRequest webRequest = PrepareBaseRequest(url);
            webRequest.Method = method;

            if (defaultHeaders != null)
            {
                while (i < defaultHeaders.Length)
                {
                    if (defaultHeaders[i] != null)
                    { 
                        // Each entry must be a full "Name: value" line, because Headers.Add with
                        // one string parses the name and value from it; null entries are skipped,
                        // and a malformed entry throws.
                        webRequest.Headers.Add(defaultHeaders[i]);
                    }
                     
                    i++; 
                }           
            }

            return webRequest;
        }
	    
		/// <summary>
		/// Creates a new collection
		/// </summary>
		/// <param name="address">      The folder request URI </param>
		public bool CreateFolder(string address)
		{
            return CreateFolderRequest(address);
		}

        /// <summary>
		/// Creates a new folder
		/// </summary>
		/// <param name="address">      The collection request URI </param>
        public bool CreateCollection(string address)
        {
            return CreateFolderRequest(address);
        }

		private bool CreateFolderRequest(string url)
		{
            // A null address is rejected before any network activity; an empty string goes on to
            // WebRequest.Create.
            if(url == null)
			{
				throw new ArgumentNullException("url", "Value cannot be null");
			}

			bool returnValue = false;
			
			try
			{
                this.httpWebRequest = PrepareRequest(MkcolMethod.MethodName, url);

				this.httpWebResponse = (HttpWebResponse)this.httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    // Only 201 Created counts as success; any other 2xx status returns false
                    // instead of throwing.
                    if (this.httpWebResponse.StatusCode.Equals(HttpStatusCode.Created))
                    {
                        returnValue = true;
                    }
                }
			}
            catch (WebException ex)
            {
                // A WebException is passed to HandleWebdavError only when the server response
                // carries a "Webdav-Error" header; network failures and error responses without
                // that header are rethrown unchanged.
                if (ex.Response != null && ex.Response.Headers["Webdav-Error"] != null)
                {
                    HandleWebdavError(ex.Response);
                }
                else
                {
                    throw;
                }
            }
            catch(Exception exception)
			{
				// "throw exception" resets the stack trace to this line, unlike the bare "throw"
				// used in the other methods.
				throw exception;
			}
			
			return returnValue;
		}

        /// <summary>
        /// Gets allowed methods for the specified resource
        /// </summary>
        public string[] GetAllowedMethods()
        {
            // Uses the address given to the constructor; if no address was given, it is null and
            // the call throws ArgumentNullException.
            return GetAllowedMethods(this.url);
        }

        /// <summary>
        /// Gets allowed methods for the specified resource
        /// </summary>
        /// <param name="address"> The folder or file URI </param>
        public string[] GetAllowedMethods(string address)
		{
			return GetAllowedMethodsRequest(address);
		}

		private string[] GetAllowedMethodsRequest(string url)
		{
            if (url == null)
			{
				throw new ArgumentNullException("url", "Value cannot be null");
			}

            string[] returnValue = null;

			try
			{
                // Allowed methods are read from the Allow header of an OPTIONS response.
                httpWebRequest = PrepareRequest(OptionsMethod.MethodName, url);
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    // GetValues returns null when the response has no Allow header, so callers
                    // must handle null as well as an array.
                    returnValue = httpWebResponse.Headers.GetValues("Allow");
                }
			}
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Response.Headers["Webdav-Error"] != null)
                {
                    HandleWebdavError(ex.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
			{
				throw;
			}
			
			return returnValue;
		} 

        /// <summary>
        /// Gets WebDAV compliance classes
        /// </summary>
        public string[] GetSupportedDavLevel()
        {
            return GetSupportedDavLevel(this.url);
        }

        /// <summary>
        /// Gets WebDAV compliance classes
        /// </summary>
        /// <param name="address"> The folder or file URI </param>
        public string[] GetSupportedDavLevel(string address)
		{
			return GetSupportedDavLevelRequest(address);
		}

		private string[] GetSupportedDavLevelRequest(string url)
		{
            if (url == null)
			{
				throw new ArgumentNullException("url", "Value cannot be null");
			}

            string[] returnValue = null;

			try
			{
                // DAV compliance classes are read from the DAV header of an OPTIONS response.
                httpWebRequest = PrepareRequest(OptionsMethod.MethodName, url);

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    // Returns null when the server sends no DAV header; otherwise it returns one
                    // entry per comma-separated value, for example "1, 2" gives two elements.
                    returnValue = httpWebResponse.Headers.GetValues("DAV");
                }
			}
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Response.Headers["Webdav-Error"] != null)
                {
                    HandleWebdavError(ex.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
			{
				throw;
			}
			
			return returnValue;
		} 

        /// <summary>
        /// You can use this method to retrieve the methods available for a specific WebDAV resource
        /// </summary>
        public WebHeaderCollection Options()
        {
            return Options(this.url);
        }

        /// <summary>
        /// You can use this method to retrieve the methods available for a specific WebDAV resource
        /// </summary>
        /// <param name="address"> The folder or file URI </param>
        public WebHeaderCollection Options(string address)
        {
            return OptionsRequest(address);
        }

        private WebHeaderCollection OptionsRequest(string url)
        {
            if (url == null)
            {
                throw new ArgumentNullException("url", "Value cannot be null");
            }

            // This empty collection is returned as it is only when HandleWebdavError returns
            // without throwing; on success it is replaced by the response headers.
            WebHeaderCollection returnValue = new WebHeaderCollection();

            try
            {
                httpWebRequest = PrepareRequest(OptionsMethod.MethodName, url);
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    // The response's own header collection is returned, and it remains readable
                    // after the stream is disposed.
                    returnValue = httpWebResponse.Headers;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Response.Headers["Webdav-Error"] != null)
                {
                    HandleWebdavError(ex.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// You can use this method to retrieve HTTP meta information in the form of header fields
        /// </summary>
        public WebHeaderCollection Head()
        {
            return Head(this.url);
        }

        /// <summary>
        /// You can use this method to retrieve HTTP meta information in the form of header fields
        /// </summary>
        /// <param name="address"> The folder or file URI </param>
        public WebHeaderCollection Head(string address)
        {
            return HeadRequest(address);
        }

        private WebHeaderCollection HeadRequest(string url)
        {
            if (url == null)
            {
                throw new ArgumentNullException("url", "Value cannot be null");
            }

            // This empty collection is returned only when HandleWebdavError returns without
            // throwing.
            WebHeaderCollection returnValue = new WebHeaderCollection();

            try
            {
                httpWebRequest = PrepareRequest(HeadMethod.MethodName, url);
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    returnValue = httpWebResponse.Headers;
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Response.Headers["Webdav-Error"] != null)
                {
                    HandleWebdavError(ex.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return returnValue;
        }

        /// <summary>
        /// deletes the folder or file identified by url 
        /// </summary>
        public bool Delete()
        {
            return Delete(this.url);
        }

        /// <summary>
        /// Deletes the folder or file identified by url 
        /// </summary>
        /// <param name="address"> The folder or file URI </param>
        public bool Delete(string address)
        {
            return DeleteRequest(address);
        }

        private bool DeleteRequest(string url)
        {
            if(url == null)
			{
				throw new ArgumentNullException("url", "Value cannot be null");
			}

			bool returnValue = false;
			
			try
			{
                httpWebRequest = PrepareRequest(DeleteMethod.MethodName, url);

				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    // 204, 200 and 202 all count as success; 202 means the server has accepted the
                    // delete but may not have finished it yet.
                    if (this.httpWebResponse.StatusCode.Equals(HttpStatusCode.NoContent) ||
                        this.httpWebResponse.StatusCode.Equals(HttpStatusCode.OK) ||
                        this.httpWebResponse.StatusCode.Equals(HttpStatusCode.Accepted))
                    {
                        returnValue = true;
                    }
                }
			}
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Response.Headers["Webdav-Error"] != null)
                {
                    HandleWebdavError(ex.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (Exception)
			{
				throw;
			}
			
			return returnValue;
		}

        /// <summary>
        /// Returns a property (empty, allprop allprop with include, propname, prop, propfind prop or propfind property include) of the resource
        /// </summary>
        /// <param name="propertyName">The name of property to return value of</param>
        public Property GetProperty(string propertyName)
        {
            return GetProperty(this.url, propertyName);
        }

        /// <summary>
        /// Returns a property (empty, allprop allprop with include, propname, prop, propfind prop or propfind property include) of the resource
        /// </summary>
        /// <param name="address"> The folder or file URI </param>
        /// <param name="propertyName">The name of property to return value of</param>
        public Property GetProperty(string address, string propertyName)
        {
            // A plain string name is always placed in the "DAV:" namespace; use the PropertyName
            // overloads for properties in other namespaces.
            PropertyName name = new PropertyName(propertyName, "DAV:");
            return GetProperty(address, name);
        }

        /// <summary>
        /// Returns a property (empty, allprop allprop with include, propname, prop, propfind prop or propfind property include) of the resource
        /// </summary>
        /// <param name="propertyName">The name of property to return value of</param>
        public Property GetProperty(PropertyName propertyName)
		{
            return GetProperty(this.url, propertyName);
		}

        /// <summary>
        /// Returns a property (empty, allprop allprop with include, propname, prop, propfind prop or propfind property include) of the resource
        /// </summary>
        /// <param name="address"> The folder or file URI </param>
        /// <param name="propertyName">The name of property to return value of</param>
        public Property GetProperty(string address, PropertyName propertyName)
        {
            return GetPropertyRequest(address, propertyName);
        }
	}
}
