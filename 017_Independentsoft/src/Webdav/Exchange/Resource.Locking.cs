/*
 * Sends WebDAV LOCK and UNLOCK requests for a resource and turns the server's lock XML into
 * ActiveLock objects. The public TransactionLock, RefreshLock and Unlock overloads fill in
 * defaults such as resourceAddress or a "Second-" timeout, then pass the work to a few private
 * workers. Each worker builds a request with CreateWebRequest, adds WebDAV headers, and sends it.
 * For LOCK requests the response stream goes to ParseActiveLock. Every worker overwrites the
 * shared responseHeaders field with the latest response's headers. The setContentLength and
 * encoding fields decide whether a Content-Length is sent.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;

using Independentsoft.Webdav.Exchange.Methods;

namespace Independentsoft.Webdav.Exchange
{
	public partial class Resource
	{
		/// <summary>
		/// Adds the Timeout and Depth headers before GetRequestStream is called, because
		/// HttpWebRequest does not allow header changes once the request stream has been obtained.
		/// </summary>
		private ActiveLock Lock(string address, LockScope scope, Depth depth, string timeout, string id, LockType type)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null.");
			}

			if(timeout == null)
			{
				throw new ArgumentNullException("timeout", "Value cannot be null.");
			}

			ActiveLock lock_ = null;

			try
			{
				LockMethod lockMethod = new LockMethod(scope, depth, timeout, id, type);

				string requestBody = lockMethod.GenerateRequestBody();
				HttpWebRequest httpWebRequest = CreateWebRequest(LockMethod.MethodName, address);
				httpWebRequest.ContentType = WebdavMethod.ContentType;
				

				// ContentLength is set only when setContentLength is true. Otherwise the length is left to
				// HttpWebRequest while the body is written.
				if(setContentLength)
				{
					// The length is the byte count of the body under the encoding field, not its
					// character count, so multibyte characters raise it above requestBody.Length.
					httpWebRequest.ContentLength = encoding.GetByteCount(requestBody);
				}
						
				httpWebRequest.Headers.Add("Timeout", timeout);
				httpWebRequest.Headers.Add("Depth", EnumParser.ToDepth(depth));

				using(StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					writer.Write(requestBody);
				}

				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				Stream responseStream;

				using(responseStream = httpWebResponse.GetResponseStream())
				{
					// responseHeaders keeps only the most recent response's headers, because each
					// request replaces it.
					responseHeaders = httpWebResponse.Headers;

					// The result is null when the response has no activelock element at the depth
					// ParseActiveLock expects.
					lock_ = ParseActiveLock(responseStream);
				}
			}
			catch(Exception)
			{
				// The exception is rethrown unchanged. An error status, which GetResponse reports
				// as a WebException, reaches the caller as is.
				throw;
			}

			return lock_;
		}

		public ActiveLock TransactionLock(string address)
		{
        	// A null timeout means SendTransactionLock sends no Timeout header at all, so the
        	// server picks the lock's lifetime.
        	return TransactionLock(address, null, null);
		}

        public ActiveLock TransactionLock(string address, int timeout)
	    {
	        return TransactionLock(address, timeout, null);
		}
		
	     public ActiveLock TransactionLock(string address, string timeout)
	     {
	        return TransactionLock(address, timeout, null);
	    }

	    public ActiveLock TransactionLock(string address, int timeout, string owner)
	    {
	        // An integer timeout becomes a header value such as 600 -> "Second-600".
	        string timeoutStr = "Second-" + timeout;
	        return TransactionLock(address, timeoutStr, owner);
	    }
	
	    public ActiveLock TransactionLock(string address, string timeout, string owner)
	    {
            return SendTransactionLock(address, timeout, owner);
        }   
	
	    /// <summary>
	    /// Requests a transaction lock with Depth fixed at zero. The body comes from
	    /// GenerateTransactionRequestBody, and the owner is copied into it. The timeout is
	    /// optional, unlike Lock and Relock, which reject null.
	    /// </summary>
	    private ActiveLock SendTransactionLock(string address, string timeout, string owner)
	    {
		    if(address == null)
 		    {
			    throw new ArgumentNullException("address", "Value cannot be null.");
		    }
		    
            LockMethod lockMethod = new LockMethod();
            HttpWebRequest httpWebRequest = CreateWebRequest(LockMethod.MethodName, address);
	
		    // A null owner is replaced with an empty string, so the body generator always receives
		    // a string.
		    if (owner == null)
		    {			
                owner = "";
		    }
     	
		 	if(timeout != null)
		    {
			    httpWebRequest.Headers.Add("Timeout", timeout);
		    }

		    httpWebRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.Zero));
            lockMethod.Owner = owner;
            string requestBody = lockMethod.GenerateTransactionRequestBody();
    		httpWebRequest.ContentType = WebdavMethod.ContentType;

		    if(setContentLength)
		    {
		    	httpWebRequest.ContentLength = encoding.GetByteCount(requestBody);
		    }

            ActiveLock lock_ = null;

		    try
		    {
		        using(StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
			    {
				    writer.Write(requestBody);
			    }

				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				Stream responseStream;

				// Headers are captured before the body is parsed, so they are already stored if
				// parsing throws.
				responseHeaders = httpWebResponse.Headers;

				using(responseStream = httpWebResponse.GetResponseStream())
				{
					lock_ = ParseActiveLock(responseStream);
				}
		    }		
		    catch(Exception)
		    {
			    throw;
		    }

		    return lock_;
	    }

		/// <summary>
		/// Walks the response XML and relies on element depth: activelock at depth 2, its fields at
		/// depth 3, and a lockscope choice at depth 4. Each activelock start creates a new
		/// ActiveLock, so with several locks only the last one is returned. The result is null if
		/// no activelock appears.
		/// </summary>
		internal ActiveLock ParseActiveLock(Stream stream)
		{
            ActiveLock lock_=null;

            try
            {
                XmlTextReader reader = new XmlTextReader(stream);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // External resources referenced from the XML are not resolved.
                reader.XmlResolver = null;

                while(reader.Read())
                {
				    if(reader.IsStartElement("activelock", Constants.DavNamespace) && reader.Depth == 2)
				    {
					    lock_ = new ActiveLock();
				    }
				    else if(reader.IsStartElement("locktype", Constants.DavNamespace) && reader.Depth == 3)
				    {
					    // Read moves to the first child of locktype. Whitespace is ignored, so
					    // that child is the type element itself. Only "transaction" or "write" in
					    // the DAV namespace sets Type; anything else leaves it unchanged.
					    if(reader.Read())
					    {
						    if(reader.LocalName == "transaction")
						    {
							    if(reader.NamespaceURI == Constants.DavNamespace)
							    {
								    lock_.Type = LockType.Transaction;
								    reader.Skip();
							    }
						    }
						    else if(reader.LocalName == "write")
						    {
							    if(reader.NamespaceURI == Constants.DavNamespace)
							    {
								    lock_.Type = LockType.Write;
								    reader.Skip();
							    }
						    }
					    }
				    }
				    else if(reader.IsStartElement("lockscope",  Constants.DavNamespace) && reader.Depth == 3)
				    {
					    // Sets Scope only for local, exclusive or shared at depth 4 in the DAV
					    // namespace. Other scopes leave the default in place.
					    if(reader.Read())
					    {
						    if(reader.IsStartElement("local", Constants.DavNamespace) && reader.Depth == 4)
						    {
							    lock_.Scope = LockScope.Local;
							    reader.Skip();
						    }
						    else if(reader.IsStartElement("exclusive", Constants.DavNamespace) && reader.Depth == 4)
						    {
							    lock_.Scope = LockScope.Exclusive;
							    reader.Skip();
						    }
						    else if(reader.IsStartElement("shared", Constants.DavNamespace) && reader.Depth == 4)
						    {
							    lock_.Scope = LockScope.Shared;
							    reader.Skip();
						    }
					    }
				    }
				    else if(reader.IsStartElement("depth", Constants.DavNamespace) && reader.Depth == 3)
				    {
					    // ReadString takes the element's text content, for example "0" or
					    // "infinity", and converts it to a Depth.
					    lock_.Depth = EnumParser.ToDepth(reader.ReadString());
				    }
				    else if(reader.IsStartElement("timeout", Constants.DavNamespace) && reader.Depth == 3)
				    {
					    // The timeout text is kept as given, for example "Second-3600", so it can
					    // be sent back unchanged by RefreshLock(ActiveLock).
					    lock_.Timeout = reader.ReadString();
				    }
				    else if(reader.IsStartElement("owner", Constants.DavNamespace) && reader.Depth == 3)
				    {
					    lock_.Owner = reader.ReadString();
					}
					else if(reader.IsStartElement("locktoken", Constants.DavNamespace) && reader.Depth == 3)
					{
					    // Only the first child of locktoken is checked, so Token ends up with one
					    // href value, or with an empty array when that child is not a DAV href.
					    ArrayList tokenList = new ArrayList();
					    
						if(reader.Read())
						{
							if(reader.LocalName == "href")
							{
								if(reader.NamespaceURI == Constants.DavNamespace)
								{
									tokenList.Add(reader.ReadString());
								}
							}
						}
						
						string[] token = new string[tokenList.Count];

						for (int i = 0; i < tokenList.Count; i++ )
                        {
						    token[i] = (string)tokenList[i];
						}

						lock_.Token = token;
				    }
				}
            }
            catch(Exception)
            {
                throw;
            }

            return lock_;
		}

		public ActiveLock RefreshLock(int timeout, string lockToken)
		{
			// Refreshes the lock on this object's own resourceAddress.
			return RefreshLock(resourceAddress, timeout, lockToken);
		}

	    public ActiveLock RefreshLock(string address, int timeout, string lockToken)	
	    {
		    string timeoutStrt = "Second-" + timeout.ToString();
		    return RefreshLock(address, timeoutStrt, lockToken);
	    }

        public ActiveLock RefreshLock(string address, string timeout, string lockToken)	
	    {
            return Relock(address, timeout, lockToken);
	    }

	    public ActiveLock RefreshLock(ActiveLock activeLock)
	    {
		    // Reuses the lock's own Timeout string. If that is null, Relock throws
		    // ArgumentNullException.
		    return RefreshLock(resourceAddress, activeLock.Timeout, activeLock);
	    }

	    public ActiveLock RefreshLock(int timeout, ActiveLock activeLock)
	    {
		    return RefreshLock(resourceAddress, "Second-" + timeout, activeLock);
	    }

	    public ActiveLock RefreshLock(string address, int timeout, ActiveLock activeLock)
	    {
		    return RefreshLock(address, "Second-" + timeout, activeLock);
	    }

	    public ActiveLock RefreshLock(string address, string timeout, ActiveLock activeLock)
	    {
		    // A null Token and an empty Token both raise ArgumentNullException. When there are
		    // several tokens, only the first one is refreshed.
		    if(activeLock.Token == null)
		    {
			    throw new ArgumentNullException("activeLock.Token");
		    }

		    if(activeLock.Token.Length >= 1)
		    {
			    return Relock(address, timeout, activeLock.Token[0]);
			}
			else
			{
				throw new ArgumentNullException("activeLock.Token");
			}
	    }

	    /// <summary>
	    /// Refreshes a lock by sending a LOCK request with no body. The token goes in the If
	    /// header, wrapped in angle brackets, for example token T -&gt; "&lt;T&gt;". The new
	    /// timeout goes in the Timeout header. The server's reply is parsed like a fresh lock.
	    /// </summary>
	    private ActiveLock Relock(string address, string timeout, string lockToken)
	    {
		    if(address == null)
		    {
			    throw new ArgumentNullException("address", "Value cannot be null.");
		    }

		    if(timeout == null)
		    {
			    throw new ArgumentNullException("timeout", "Value cannot be null.");
		    }

		    if(lockToken == null)
		    {
			    throw new ArgumentNullException("lockToken");
		    }

		    ActiveLock lock_ = null;

		    try
		    {
				HttpWebRequest httpWebRequest = CreateWebRequest(LockMethod.MethodName, address);

				httpWebRequest.Headers.Add("If", "<"+ lockToken +">");
				httpWebRequest.Headers.Add("Timeout", timeout);

				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				Stream stream = httpWebResponse.GetResponseStream();

				using(stream)
				{
					LockMethod lockMethod = new LockMethod();
					responseHeaders = httpWebResponse.Headers;
					lock_ = ParseActiveLock(stream);
				}
		    }
		    catch(Exception)
		    {
			    throw;
		    }

		    return lock_;
	    }

	    public bool Unlock()
	    {
		    return Unlock(resourceAddress);
	    }

	    public bool Unlock(string address)
	    {
            // Fetches the locks currently on the resource, then releases every token they hold.
            ActiveLock[] activeLock = RetrieveActiveLock(address);

		    return Unlock(address, activeLock);
	    }
		
        public bool Unlock(ActiveLock activeLock)
        {
            return Unlock(resourceAddress, activeLock);
        }
	
	    public bool Unlock(string address, ActiveLock activeLock)
	    {
		    ActiveLock[] activeLocks = new ActiveLock[] { activeLock };

		    return Unlock(address, activeLocks);
	    }

	    /// <summary>
	    /// Sends one UNLOCK per token across all locks. The return value is the result of the last
	    /// token only. It is false when no lock carries any token, for example an empty array or
	    /// only null Token arrays.
	    /// </summary>
	    public bool Unlock(string address, ActiveLock[] activeLock)
	    {
		    if(address == null)
		    {
			    throw new ArgumentNullException("address", "Value cannot be null.");
		    }

		    if(activeLock == null)
		    {
			    throw new ArgumentNullException("activeLockList", "Value cannot be null.");
		    }

		    bool response = false;

		    for(int j = 0; j < activeLock.Length; j++)
		    {
			    string[] tokenArray = activeLock[j].Token;

			    if(tokenArray != null)
			    {
				    for(int i = 0; i < tokenArray.Length; i++)
				    {
					    response = Unlock(address, tokenArray[i]);
				    }
			    }
		    }

		    return response;
	    }
	
	    public bool Unlock(ActiveLock[] activeLock)
	    {
		    return Unlock(resourceAddress, activeLock);
	    }

	    public bool Unlock(string address, string lockToken)
	    {
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null.");
			}

			if(lockToken == null)
			{
				throw new ArgumentNullException("lockToken", "Value cannot be null.");
			}

			// isUnlocked starts true and is only ever set to true. The method returns true
			// whenever GetResponse completes, and failures appear as exceptions instead.
			bool isUnlocked = true;

		    try
		    {
				HttpWebRequest httpWebRequest = CreateWebRequest(UnlockMethod.MethodName, address);	
				// The Lock-Token header needs the token in angle brackets, the same form used in
				// Relock's If header.
				httpWebRequest.Headers.Add("Lock-Token", "<" + lockToken + ">");		

					HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
					Stream stream = httpWebResponse.GetResponseStream();

					using(stream)
					{
						responseHeaders = httpWebResponse.Headers;
					    
						if(httpWebResponse.StatusCode.Equals(HttpStatusCode.NoContent))
						{
							isUnlocked = true;
						}
					}
			    }
			    catch(Exception)
			    {
				    throw;
			    }

		    return isUnlocked;
	    }
		
		public bool Unlock(string address, string lockToken, TransactionStatus transactionStatus)
		{
			// Passes the work, together with the transaction status, to UnlockPrivate.
			return UnlockPrivate(address, lockToken, transactionStatus);
		}
	}
}
