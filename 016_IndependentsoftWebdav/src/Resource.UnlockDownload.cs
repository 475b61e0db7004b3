/*
 * Gives a WebDAV resource lock refresh and release plus file transfer, each call building a
 * request through PrepareRequest and storing it and its response in the shared httpWebRequest and
 * httpWebResponse fields, so each call overwrites the ones before it. A refresh sends LOCK with
 * Timeout and If headers and parses the returned XML into an ActiveLock with GetActiveLock. Unlock
 * overloads funnel into one UNLOCK per token. Downloads and uploads send GET or PUT with a
 * Translate: F header, either through FileDownload and FileUpload or by copying the response
 * stream in a buffered loop. A WebException whose response carries an MS-Author-Via header goes to
 * HandleWebdavError; any other is rethrown.
 */
using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Collections;

using Independentsoft.Webdav.Methods;

namespace Independentsoft.Webdav
{
	public partial class Resource
	{
		/// <summary>
		/// Walks the response with a forward-only reader, relying on element depth: DAV:activelock
		/// at depth 2 (under the root and lockdiscovery) starts a new ActiveLock, so only the last
		/// one found is returned, and its properties sit at depth 3. With no activelock at depth 2
		/// the result is null.
		/// </summary>
		private ActiveLock GetActiveLock(Stream stream)
		{
			int i = 0;
			ActiveLock activeLock = null;

			try
			{
				XmlTextReader xmlTextReader = new XmlTextReader(stream);
				xmlTextReader.XmlResolver = null;
				xmlTextReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;

				while(xmlTextReader.Read())
				{
					if(xmlTextReader.IsStartElement("activelock", "DAV:") && xmlTextReader.Depth == 2)
					{
						activeLock = new ActiveLock();
					}
					else if(xmlTextReader.IsStartElement("locktype", "DAV:") && xmlTextReader.Depth == 3)
					{
						// Steps to the first child of locktype, which counts only when its local
						// name equals LockType.Write and it is in the DAV: namespace.
						if(xmlTextReader.Read())
						{
							if(xmlTextReader.LocalName == LockType.Write)
							{
								if(xmlTextReader.NamespaceURI == "DAV:")
								{
									activeLock.Type = LockType.Write;
									xmlTextReader.Skip();
								}
							}
						}
					}
					else if(xmlTextReader.IsStartElement("lockscope", "DAV:") && xmlTextReader.Depth == 3)
					{
						if(xmlTextReader.Read())
						{
							if(xmlTextReader.IsStartElement("exclusive", "DAV:") && xmlTextReader.Depth == 4)
							{
								activeLock.Scope = LockScope.Exclusive;
								xmlTextReader.Skip();
							}
							else if(xmlTextReader.IsStartElement("shared", "DAV:") && xmlTextReader.Depth == 4)
							{
								activeLock.Scope = LockScope.Shared;
								xmlTextReader.Skip();
							}
						}
					}
					else if(xmlTextReader.IsStartElement("depth", "DAV:") && xmlTextReader.Depth == 3)
					{
						// ReadString returns the element's text up to its first child markup, so
						// Depth, Timeout and Owner keep only directly contained text.
						activeLock.Depth = xmlTextReader.ReadString();
					}
					else if(xmlTextReader.IsStartElement("timeout", "DAV:") && xmlTextReader.Depth == 3)
					{
						activeLock.Timeout = xmlTextReader.ReadString();
					}
					else if(xmlTextReader.IsStartElement("owner", "DAV:") && xmlTextReader.Depth == 3)
					{
						activeLock.Owner = xmlTextReader.ReadString();
					}
					else if(xmlTextReader.IsStartElement("locktoken", "DAV:") && xmlTextReader.Depth == 3)
					{
						// This inner loop has no break and keeps reading to the end of the stream:
						// every DAV:href after locktoken is collected, and no later element
						// reaches the outer branches.
						ArrayList list = new ArrayList();

						while(xmlTextReader.Read())
						{
                            if (xmlTextReader.LocalName == "href" && xmlTextReader.NamespaceURI == "DAV:")
							{
								list.Add(xmlTextReader.ReadString());
							}
						}

						// Copies the untyped list into the string array stored on the lock; with
						// no href found it is empty, not null.
						string[] lockToken = new string[list.Count];

						for(i = 0; i < list.Count; i++)
						{
							lockToken[i] = (string)list[i];
						}

						activeLock.Token = lockToken;
					}
				}
			}
			catch(WebException webException)
			{
				// Handed to HandleWebdavError only when the error response carries MS-Author-Via;
				// otherwise the original exception is rethrown unchanged.
				if(webException.Response != null)
				{
					if(webException.Response.Headers["MS-Author-Via"] != null)
					{
						HandleWebdavError(webException.Response);
					}
					else
					{
						throw;
					}
				}
				else
				{
					throw;
				}
			}
			catch(Exception)
			{
				throw;
			}
			
			return activeLock;
		}

		public ActiveLock RefreshLock(int timeout, string lockToken)
		{
			return RefreshLock(url, timeout, lockToken);
		}

		/// <summary>
		/// Builds the WebDAV Timeout value from seconds, e.g. 600 becomes "Second-600".
		/// </summary>
		public ActiveLock RefreshLock(string address, int timeout, string lockToken)
		{
			string parsedTimeout = "Second-" + timeout.ToString();

			return RefreshLock(address, parsedTimeout, lockToken);
		}

		public ActiveLock RefreshLock(string address, string timeout, string lockToken)
		{
			return InternalRefreshLock(address, timeout, lockToken);
		}

		/// <summary>
		/// Reuses the timeout string the server reported for this lock, sent back without
		/// reformatting.
		/// </summary>
		public ActiveLock RefreshLock(ActiveLock activeLock)
		{
			// The lock is refreshed for its own timeout.
			return RefreshLock(url, activeLock.Timeout, activeLock);
		}

		public ActiveLock RefreshLock(int timeout, ActiveLock activeLock)
		{
			return RefreshLock(url, "Second-" + timeout, activeLock);
		}

		public ActiveLock RefreshLock(string address, int timeout, ActiveLock activeLock)
		{
			return RefreshLock(address, "Second-" + timeout, activeLock);
		}

		public ActiveLock RefreshLock(string address, string timeout, ActiveLock activeLock)
		{
			// Only the first token is sent, so a null or empty token array is rejected before any
			// request is made.
			if(activeLock.Token == null)
			{
				throw new ArgumentNullException("activeLock.Token");
			}
			else if(activeLock.Token.Length < 1)
			{
				throw new ArgumentNullException("activeLock.Token");
			}

			return InternalRefreshLock(address, timeout, activeLock.Token[0]);
		}

		/// <summary>
		/// A LOCK request with no body is a refresh: the If header names the held token in the form
		/// (&lt;token&gt;), and the Timeout header asks for the new lifetime.
		/// </summary>
		private ActiveLock InternalRefreshLock(string address, string timeout, string lockToken)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null.");
			}
			else if(timeout == null)
			{
				throw new ArgumentNullException("timeout", "Value cannot be null.");
			}
			else if(lockToken == null)
			{
				throw new ArgumentNullException("lockToken", "Value cannot be null.");
			}

			ActiveLock activeLock = null;	

			try
			{
				httpWebRequest = PrepareRequest(LockMethod.MethodName, address);		
				httpWebRequest.Headers.Add("Timeout", timeout);
				httpWebRequest.Headers.Add("If", "(<" + lockToken + ">)");
				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				LockMethod lockMethod = new LockMethod();

				Stream stream = httpWebResponse.GetResponseStream();

				// Disposing the stream after parsing releases the connection; the return inside
				// the block is the normal exit.
				using(Stream responseStream = stream)
				{
					activeLock  = GetActiveLock(stream);
					return activeLock;
				}
			}
			catch(WebException webException)
			{
				if(webException.Response != null)
				{
					if(webException.Response.Headers["MS-Author-Via"] != null)
					{
						HandleWebdavError(webException.Response);
					}
					else
					{
						throw;
					}
				}
				else
				{
					throw;
				}
			}
			catch(Exception)
			{
				throw;
			}
			
			// Reached only when HandleWebdavError returns without throwing, giving null.
			return activeLock;
		}		

		public bool Unlock()
		{
			return Unlock(url);
		}

		/// <summary>
		/// Asks the server for every active lock on the address first, then tries to release all
		/// their tokens.
		/// </summary>
		public bool Unlock(string address)
		{
			ActiveLock[] activeLock = GetActiveLocks(address);

			return Unlock(address, activeLock);
		}

		public bool Unlock(string address, string lockToken)
		{
			return InternalUnlock(address, lockToken);
		}

		public bool Unlock(ActiveLock activeLock)
		{
			return Unlock(url, activeLock);
		}

		/// <summary>
		/// Wraps the single lock in a one-element array so it goes through the same token loop.
		/// </summary>
		public bool Unlock(string address, ActiveLock activeLock)
		{
			ActiveLock[] activeLockArray = new ActiveLock[1];
			activeLockArray[0] = activeLock;
			return Unlock(address, activeLockArray);
		}

		public bool Unlock(string address, ActiveLock[] activeLock)
		{
			return InternalUnlock(address, activeLock);
		}

		public bool Unlock(ActiveLock[] activeLock)
		{
			return InternalUnlock(url, activeLock);
		}

		/// <summary>
		/// Unlocks token by token across all locks and stops at the first failure, so tokens
		/// released before it stay released; an empty array returns true with no requests.
		/// </summary>
		private bool InternalUnlock(string address, ActiveLock[] activeLock)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null.");
			}
			else if(activeLock == null)
			{
				throw new ArgumentNullException("activeLock", "Value cannot be null.");
			}

			for(int i = 0; i < activeLock.Length; i++)
			{
				string[] token = activeLock[i].Token;

				for(int j = 0; j < token.Length; j++)
				{
					if(!InternalUnlock(address, token[j]))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Sends UNLOCK with the token in angle brackets in the Lock-Token header.
		/// </summary>
		private bool InternalUnlock(string address, string lockToken)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null.");
			}
			else if(lockToken == null)
			{
				throw new ArgumentNullException("lockToken", "Value cannot be null.");
			}

			bool status = false;

			try
			{
				httpWebRequest = PrepareRequest(UnlockMethod.MethodName, address);			
				httpWebRequest.Headers.Add("Lock-Token", "<" + lockToken + ">");
				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				Stream stream = httpWebResponse.GetResponseStream();

				using(Stream responseStream = stream)
				{
					// Only 204 No Content counts as success; any other status that does not throw,
					// such as 200, yields false.
					if(httpWebResponse.StatusCode.Equals(HttpStatusCode.NoContent))
					{
						status = true;
					}
				}
			}
			catch(WebException webException)
			{
				if(webException.Response != null)
				{
					if(webException.Response.Headers["MS-Author-Via"] != null)
					{
						HandleWebdavError(webException.Response);
					}
					else
					{
						throw;
					}
				}
				else
				{
					throw;
				}
			}
			catch(Exception)
			{
				throw;
			}

			return status;
		}
		
		/// <summary>
		/// Defaults to an 8192-byte buffer, as the other transfer overloads here do.
		/// </summary>
		public FileDownload DownloadFile(string address, string fileName)
		{
			return DownloadFile(address, fileName, 8192);
		}

		public FileDownload DownloadFile(string address, string fileName, int bufferSize)
		{
			FileDownload fileDownload = null;

			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null.");
			}
			else if(fileName == null)
			{
				throw new ArgumentNullException("fileName", "Value cannot be null.");
			}
			else if(bufferSize < 0)
			{
				throw new ArgumentOutOfRangeException("bufferSize");
			}
		
			// Translate: F asks the server for the stored file content rather than a processed
			// rendering; downloadProgress is handed on to FileDownload.GetFile.
			httpWebRequest = PrepareRequest("GET", address);
			fileDownload = new FileDownload(bufferSize);

			httpWebRequest.Headers.Add("Translate", "F");	
			fileDownload.GetFile(httpWebRequest, fileName, downloadProgress);
			return fileDownload;
		}

		public FileDownload DownloadFile(string address, Stream output)
		{
			return DownloadFile(address, output, 8192);
		}

		public FileDownload DownloadFile(string address, Stream output, int bufferSize)
		{
			FileDownload fileDownload = null;

			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null.");
			}
			else if(bufferSize < 0)
			{
				throw new ArgumentOutOfRangeException("bufferSize");
			}

			// Same GET request as the file-name overload, but the bytes go to the caller's stream.
			httpWebRequest = PrepareRequest("GET", address);
			fileDownload = new FileDownload(bufferSize);

			httpWebRequest.Headers.Add("Translate", "F");
			fileDownload.GetFile(httpWebRequest, output, downloadProgress);
			return fileDownload;
		}		

		public FileUpload UploadFile(string address, string fileName)
		{
			return UploadFile(address, fileName, 8192);
		}

		public FileUpload UploadFile(string address, string fileName, int bufferSize)
		{
			return UploadFile(address, fileName, bufferSize, null);
		}

		public FileUpload UploadFile(string address, string fileName, ContentRange contentRange)
		{
			return UploadFile(address, fileName, 8192, contentRange);
		}

		public FileUpload UploadFile(string address, string fileName, int bufferSize, ContentRange contentRange)
		{
			FileUpload fileUpload = null;

			try
			{
				if(address == null)
				{
					throw new ArgumentNullException("address", "Value cannot be null.");
				}
				else if(fileName == null)
				{
					throw new ArgumentNullException("fileName", "Value cannot be null.");
				}
				else if(bufferSize < 0)
				{
					throw new ArgumentOutOfRangeException("bufferSize");
				}

				int nOffset = address.LastIndexOf(@"/");

				address.Substring(0, nOffset);

				// The PUT targets the full address, file name included.
				httpWebRequest = PrepareRequest("PUT", address);
				httpWebRequest.Headers.Add("Translate", "F");
	
				fileUpload = new FileUpload(bufferSize);

				// The setContentLength field is passed inverted; the overloads without a range
				// pass null for contentRange.
				fileUpload.Upload(httpWebRequest, fileName, uploadProgress, !setContentLength, contentRange);
				return fileUpload;
			}
			catch(Exception)
			{
				throw;
			}
		}

		public Stream GetInputStream()
		{
			return GetInputStream(url);
		}

		/// <summary>
		/// Returns the live response stream; the caller must dispose it to release the connection,
		/// and the response also stays in the httpWebResponse field.
		/// </summary>
		public Stream GetInputStream(string address)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null.");
			}

			httpWebRequest = PrepareRequest("GET", address);
			httpWebRequest.Headers.Add("Translate", "F");
			httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

			if(httpWebResponse == null)
			{
				throw new NullReferenceException("Web Response is null.");
			}

			return httpWebResponse.GetResponseStream();
		}

		public void Download(string address, string fileName)
		{
			Download(address, fileName, 8192);
		}

		/// <summary>
		/// FileMode.Create replaces any existing file, and the using block closes it even when the
		/// download throws, leaving whatever bytes were written.
		/// </summary>
		public void Download(string address, string fileName, int bufferSize)
		{
			FileStream fileStream = new FileStream(fileName, FileMode.Create);

			using(FileStream file = fileStream)
			{
				Download(address, file, bufferSize);
			}
		}

		public void Download(string address, Stream stream)
		{
			Download(address, stream, 8192);
		}

		/// <summary>
		/// Copies in chunks of bufferSize bytes, flushing after each chunk; the caller's stream is
		/// not closed here. A bufferSize of 0 makes the first Read return 0, so nothing is copied,
		/// and a negative one fails when the array is allocated.
		/// </summary>
		public void Download(string address, Stream stream, int bufferSize)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null.");
			}

			httpWebRequest	= PrepareRequest("GET", address);
			httpWebRequest.Headers.Add("Translate", "F");
			httpWebResponse	= (HttpWebResponse)httpWebRequest.GetResponse();
			Stream readStream = httpWebResponse.GetResponseStream();

			using(Stream webStream = readStream)
			{
				byte[] buffer = new byte[bufferSize];
				int readBytes = 0;
				while((readBytes = readStream.Read(buffer,0,buffer.Length)) > 0)
				{
					stream.Write(buffer,0,readBytes);
					stream.Flush();
				}                
			}
		}

		/// <summary>
		/// Opens an output stream for the resource's own url.
		/// </summary>
		public Stream GetOutputStream()
		{
			return GetOutputStream(url);
		}
	}
}
