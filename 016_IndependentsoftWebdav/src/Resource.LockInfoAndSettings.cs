/*
 * Reads a WebDAV resource's lock state with Depth-0 PROPFIND requests for the lockdiscovery and
 * supportedlock properties, and walks each XML reply with a forward-only reader. Each query method
 * builds a one-property request body and writes it out. It stores the request and response in the
 * shared httpWebRequest and httpWebResponse fields, so the HttpWebRequest and HttpWebResponse
 * properties show the last exchange. If a WebException's response carries a Set-Cookie header,
 * ReadCookies replaces the cookie container and the method returns what it has gathered so far
 * rather than throwing. The remaining members are plain property accessors over the class's
 * connection settings.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using Independentsoft.Webdav.Methods;
using Independentsoft.Webdav.Properties;

namespace Independentsoft.Webdav
{
	public partial class Resource
	{
		/// <summary>
		/// Sends a PROPFIND for lockdiscovery and builds one ActiveLock per DAV activelock element in
		/// the reply, so a reply with no activelock gives an empty array.
		/// </summary>
		private ActiveLock[] GetActiveLocks(string address)
		{
			// The address is checked before any request object is prepared, so a null address
			// sends nothing and leaves the stored request and response untouched.
			if(address == null)
			{
				throw new ArgumentNullException("address");
			}

			// Collects one ActiveLock per activelock element in document order, for example two
			// activelock elements give a two-element array.
			ArrayList list = new ArrayList();

			PropertyName[] properties = new PropertyName[1];

			// The lockdiscovery property is requested in the DAV namespace.
			PropertyName propertyName = new PropertyName(LockDiscovery.Name, WebdavProperty.Namespace);
			properties[0] = propertyName;

			try
			{
				// The prepared request is kept in the shared field rather than a local, so the
				// HttpWebRequest property returns it after the call.
				httpWebRequest = PrepareRequest(PropFindMethod.MethodName, address);
				PropFindMethod method = new PropFindMethod();

				// The body is measured with the shared UTF-8 encoding when ContentLength is set,
				// so that length matches the bytes the StreamWriter writes only if the writer also
				// encodes as UTF-8 without a preamble.
				string body = method.GenerateRequestBody(properties);

				// ContentLength is set only while SetContentLength is true.
				if(setContentLength)
				{
					httpWebRequest.ContentLength = utf8Encoding.GetByteCount(body);
				}
				httpWebRequest.ContentType = WebdavMethod.ContentType;
				// Depth 0 limits the PROPFIND to the addressed resource itself, so lock entries of
				// any members below it are not reported.
				httpWebRequest.Headers.Add("Depth", Depth.Zero);

				using(StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					writer.Write(body);
				}

				// The response is stored in the shared field as well, replacing the response from
				// any earlier call.
				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				Stream stream = httpWebResponse.GetResponseStream();

				using(Stream r = stream)
				{
					// Whitespace nodes are dropped so that each Read lands on an element or text
					// node and the depth checks below compare element levels only.
					XmlTextReader xmlTextReader = new XmlTextReader(stream);
					xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;

					// The whole reply is scanned, so activelock elements under several propstat or
					// response elements are all collected.
					while(xmlTextReader.Read())
					{
						if(xmlTextReader.LocalName == WebdavTag.ActiveLock && xmlTextReader.NamespaceURI == WebdavTag.Namespace && xmlTextReader.IsStartElement())
						{
							// Child elements of this activelock sit exactly one level deeper; the
							// loop below ends as soon as the reader leaves that level.
							int lockDepth = xmlTextReader.Depth;
							ActiveLock activeLock = new ActiveLock();

							// An empty activelock element still adds an ActiveLock with default
							// fields, because the add below runs whether or not any child matched.
							if(xmlTextReader.Read())
							{
								while(xmlTextReader.Depth == lockDepth + 1)
								{
									if(xmlTextReader.LocalName == WebdavTag.LockType && xmlTextReader.NamespaceURI == WebdavTag.Namespace && xmlTextReader.IsStartElement())
									{
										// Only a write child sets Type; any other lock type leaves
										// Type at its default, and the continue hands the current
										// node back to the depth test.
										if(xmlTextReader.Read() && xmlTextReader.LocalName == LockType.Write && xmlTextReader.NamespaceURI == WebdavTag.Namespace)
										{
											activeLock.Type = LockType.Write;
											xmlTextReader.Skip();
										}
										continue;
									}

									if(xmlTextReader.LocalName == WebdavTag.LockScope && xmlTextReader.NamespaceURI == WebdavTag.Namespace && xmlTextReader.IsStartElement())
									{
										if(!xmlTextReader.Read())
										{
											continue;
										}

										// Scope children are matched by local name and DAV
										// namespace; an unknown scope leaves Scope unchanged.
										if(xmlTextReader.LocalName == "exclusive" && xmlTextReader.NamespaceURI == WebdavTag.Namespace)
										{
											activeLock.Scope = LockScope.Exclusive;
											xmlTextReader.Skip();
										}
										else if(xmlTextReader.LocalName == "shared" && xmlTextReader.NamespaceURI == WebdavTag.Namespace)
										{
											activeLock.Scope = LockScope.Shared;
											xmlTextReader.Skip();
										}
										continue;
									}

									if(xmlTextReader.LocalName == WebdavTag.Depth && xmlTextReader.NamespaceURI == WebdavTag.Namespace && xmlTextReader.IsStartElement())
									{
										// ReadString returns the element's text content, for
										// example "infinity" or "0", which is stored as the raw
										// string.
										activeLock.Depth = xmlTextReader.ReadString();
										xmlTextReader.Skip();
										continue;
									}

									if(xmlTextReader.LocalName == WebdavTag.Timeout && xmlTextReader.NamespaceURI == WebdavTag.Namespace && xmlTextReader.IsStartElement())
									{
										// Timeout is kept as the server's text, such as
										// "Second-3600", without parsing it into a number.
										activeLock.Timeout = xmlTextReader.ReadString();
										xmlTextReader.Skip();
										continue;
									}

									if(xmlTextReader.LocalName == WebdavTag.Owner && xmlTextReader.NamespaceURI == WebdavTag.Namespace && xmlTextReader.IsStartElement())
									{
										// ReadInnerXml keeps the owner's child markup as a string
										// and moves the reader past the owner element, so no
										// further Skip is needed before continuing.
										activeLock.Owner = xmlTextReader.ReadInnerXml();
										continue;
									}

									if(xmlTextReader.LocalName == WebdavTag.LockToken && xmlTextReader.NamespaceURI == WebdavTag.Namespace && xmlTextReader.IsStartElement())
									{
										ArrayList tokenList = new ArrayList();
										// Each href directly inside locktoken becomes one token,
										// so a locktoken with two href children gives a
										// two-element Token array.
										int tokenDepth = xmlTextReader.Depth;

										if(xmlTextReader.Read())
										{
											while(xmlTextReader.Depth == tokenDepth + 1)
											{
												if(xmlTextReader.LocalName == WebdavTag.Href && xmlTextReader.NamespaceURI == WebdavTag.Namespace && xmlTextReader.IsStartElement())
												{
													tokenList.Add(xmlTextReader.ReadString());
													continue;
												}

												// Any non-href child of locktoken is stepped over
												// whole, so nested markup cannot end the token loop
												// early.
												xmlTextReader.Skip();
											}
										}

										string[] tokens = new string[tokenList.Count];

										for(int i=0; i<tokenList.Count; i++)
										{
											tokens[i] = (string)tokenList[i];
										}

										activeLock.Token = tokens;
										continue;
									}

									// Nodes that match none of the known children are skipped, so
									// unknown elements inside activelock are ignored instead of
									// stopping the parse.
									xmlTextReader.Skip();
								}
							}

							list.Add(activeLock);
						}
					}
				}
			}
			catch(WebException ex)
			{
				// Only a failure whose response carries Set-Cookie is absorbed; any other web
				// error, or one with no response, is rethrown unchanged.
				if(ex.Response == null || ex.Response.Headers["Set-Cookie"] == null)
				{
					throw;
				}

				// After the cookies are stored, execution continues to the copy below, so the
				// caller receives the locks collected before the failure, often none.
				ReadCookies(ex.Response);
			}
			catch(Exception)
			{
				throw;
			}

			// The untyped list is copied into a typed array of the same length.
			ActiveLock[] activeLocks = new ActiveLock[list.Count];

			for(int i=0; i<list.Count; i++)
			{
				activeLocks[i] = (ActiveLock)list[i];
			}

			return activeLocks;
		}

		/// <summary>
		/// Checks the resource at the stored Address.
		/// </summary>
		public bool IsLocked()
		{
			return IsLocked(url);
		}

		/// <summary>
		/// Returns true as soon as any DAV activelock element appears in the reply; the lock contents
		/// are not inspected.
		/// </summary>
		public bool IsLocked(string address)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address");
			}

			PropertyName[] properties = new PropertyName[1];

			PropertyName propertyName = new PropertyName(LockDiscovery.Name, WebdavProperty.Namespace);
			properties[0] = propertyName;

			// Stays false when the reply holds no activelock or when a Set-Cookie failure is
			// absorbed below.
			bool found = false;

			try
			{
				httpWebRequest = PrepareRequest(PropFindMethod.MethodName, address);
				PropFindMethod method = new PropFindMethod();

				string body = method.GenerateRequestBody(properties);

				if(setContentLength)
				{
					httpWebRequest.ContentLength = utf8Encoding.GetByteCount(body);
				}
				httpWebRequest.ContentType = WebdavMethod.ContentType;
				httpWebRequest.Headers.Add("Depth", Depth.Zero);

				using(StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					writer.Write(body);
				}
				
				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
					
				Stream stream = httpWebResponse.GetResponseStream();
					
				using(Stream r = stream)
				{
					XmlTextReader xmlTextReader = new XmlTextReader(stream);
					xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;

					while(xmlTextReader.Read())
					{
						// Unlike GetActiveLocks, this test does not require a start element, but
						// the opening tag is always reached first.
						if(xmlTextReader.LocalName == WebdavTag.ActiveLock)
						{
							if(xmlTextReader.NamespaceURI == WebdavTag.Namespace)
							{
								found = true;

								// The scan stops at the first match, so the rest of the reply
								// stream is not read.
								if(found)
								{
									break;
								}
							}
						}
					}					
				}
			}
			catch(WebException ex)
			{
				if(ex.Response == null || ex.Response.Headers["Set-Cookie"] == null)
				{
					throw;
				}

				ReadCookies(ex.Response);
			}
			catch(Exception)
			{
				throw;
			}

			return found;
		}
		
		/// <summary>
		/// Reads the supported lock kinds of the resource at the stored Address.
		/// </summary>
		public LockEntry[] GetSupportedLock()
		{
			return GetSupportedLock(url);
		}

		public LockEntry[] GetSupportedLock(string address)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address");
			}

			// Starts as an empty array, so a reply without a supportedlock element, or an absorbed
			// Set-Cookie failure, returns zero entries.
			LockEntry[] lockEntries = new LockEntry[0];

			PropertyName[] properties = new PropertyName[1];

			PropertyName propertyName = new PropertyName(SupportedLock.Name, WebdavProperty.Namespace);
			properties[0] = propertyName;

			try
			{
				httpWebRequest = PrepareRequest(PropFindMethod.MethodName, address);
				PropFindMethod method = new PropFindMethod();
								
				string body = method.GenerateRequestBody(properties);

				if(setContentLength)
				{
					httpWebRequest.ContentLength = utf8Encoding.GetByteCount(body);
				}
				httpWebRequest.ContentType = WebdavMethod.ContentType;
				httpWebRequest.Headers.Add("Depth", Depth.Zero);

				using(StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					writer.Write(body);
				}
				
				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
					
				Stream stream = httpWebResponse.GetResponseStream();
					
				using(Stream r = stream)
				{
					XmlTextReader xmlTextReader = new XmlTextReader(stream);
					xmlTextReader.WhitespaceHandling = WhitespaceHandling.None;

					while(xmlTextReader.Read())
					{
						if(xmlTextReader.LocalName == WebdavTag.SupportedLock)
						{
							if(xmlTextReader.NamespaceURI == WebdavTag.Namespace)
							{
								// Entries are gathered only from this first supportedlock element;
								// the break after copying ends the outer scan.
								ArrayList list = new ArrayList();

								// This inner loop reads to the end of the stream, so lockentry
								// elements anywhere after the supportedlock start tag are
								// collected.
								while(xmlTextReader.Read())
								{
									if(xmlTextReader.LocalName == WebdavTag.LockEntry)
									{
										if(xmlTextReader.NamespaceURI == WebdavTag.Namespace)
										{
											LockEntry lockEntry = new LockEntry();

											// Children of a lockentry sit one level below it; the
											// first node at another level ends this entry, for
											// example the lockentry end tag.
											int elementDepth = xmlTextReader.Depth +1;

											while(xmlTextReader.Read())
											{
												if(elementDepth != xmlTextReader.Depth)
												{
													break;
												}

												if(xmlTextReader.LocalName == WebdavTag.LockScope)
												{
													if(xmlTextReader.NamespaceURI == WebdavTag.Namespace)
													{
														if(!xmlTextReader.Read())
														{
															continue;
														}
								
														// The scope is chosen by the child's local name
														// only; a child other than exclusive or shared is
														// skipped and leaves Scope unchanged.
														string type = xmlTextReader.LocalName;

														if(type == "exclusive")
														{
															lockEntry.Scope = LockScope.Exclusive;
															xmlTextReader.Skip();
														}										
														else if(type == "shared")
														{
															lockEntry.Scope = LockScope.Shared;
															xmlTextReader.Skip();
														}											
														else
														{
															xmlTextReader.Skip();
														}
														continue;
													}
												}

												if(xmlTextReader.LocalName == WebdavTag.LockType)
												{
													if(xmlTextReader.NamespaceURI == WebdavTag.Namespace)
													{
														if(xmlTextReader.Read())
														{
															// Type takes the local name of the first child of
															// locktype, for example "write", without checking
															// its namespace.
															lockEntry.Type = xmlTextReader.LocalName;
															xmlTextReader.Skip();
														}
													}
												}
											}
											// Each lockentry start tag adds one entry, even if
											// neither scope nor type was found inside it.
											list.Add(lockEntry);
										}
									}
								}
								lockEntries = new LockEntry[list.Count];

								for(int i=0; i<list.Count; i++)
								{
									lockEntries[i] = (LockEntry)list[i];
								}

								break;
							}
						}
					}					
				}
			}
			catch(WebException ex)
			{
				// As in the other queries, only a web failure with a Set-Cookie header is
				// absorbed, and the empty array is returned.
				if(ex.Response == null || ex.Response.Headers["Set-Cookie"] == null)
				{
					throw;
				}

				ReadCookies(ex.Response);
			}
			catch(Exception)
			{
				throw;
			}

			return lockEntries;
		}
		
		/// <summary>
		/// Stores the Set-Cookie header of a failed response so that later requests can send those
		/// cookies back.
		/// </summary>
		private void ReadCookies(WebResponse response)
		{
			if(response == null)
			{
				return;
			}

			string cookie = response.Headers["Set-Cookie"];

			if(cookie != null)
			{
				if(cookie.Length > 0)
				{
					// A new container replaces the current one, so cookies held before this
					// response are dropped; SetCookies scopes the new cookies to the response URI.
					cookieContainer = new CookieContainer();
					cookieContainer.SetCookies(response.ResponseUri, cookie);
				}
			}						
		}

		/// <summary>
		/// Accepts a server certificate only when there are no SSL policy errors, so any chain,
		/// name or availability error rejects the connection.
		/// </summary>
		private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{			
			return sslPolicyErrors == SslPolicyErrors.None;
		}        

		public WebdavSession Session
		{
			get
			{
				return session;
			}
			set
			{
				session = value;
			}
		}

		/// <summary>
		/// Address is the default target of the parameterless IsLocked and GetSupportedLock;
		/// setting it does no validation.
		/// </summary>
		public string Address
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

		public bool AllowBuffering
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

		/// <summary>
		/// When false, the lock queries above send their bodies without setting ContentLength.
		/// </summary>
		public bool SetContentLength
		{
			get
			{
				return setContentLength;
			}
			set
			{
				setContentLength = value;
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

		/// <summary>
		/// May be replaced by ReadCookies after a failed request, so a container set here can be
		/// swapped out without notice.
		/// </summary>
		public CookieContainer Cookies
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

		/// <summary>
		/// The array is returned and stored as given, with no copy, so changes to it made by the
		/// caller are seen here too.
		/// </summary>
		public string[] RequestHeader
		{
			get
			{
				return defaultHeaders;
			}
			set
			{
				defaultHeaders = value;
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

		/// <summary>
		/// Read-only view of the request built by the most recent call; null until a request has
		/// been prepared.
		/// </summary>
		public HttpWebRequest HttpWebRequest
		{
			get
			{
				return httpWebRequest;
			}
		}

		/// <summary>
		/// Holds the response from the most recent call that got one; a call that fails before
		/// GetResponse returns keeps the earlier response here.
		/// </summary>
		public HttpWebResponse HttpWebResponse
		{
			get
			{
				return httpWebResponse;
			}
		}

		public string UserAgent
		{
			get
			{
				return userAgent;
			}
			set
			{
				userAgent = value;
			}
		}

		public string ContentType
		{
			get
			{
				return contentType;
			}
			set
			{
				contentType = value;
			}
		}
	}  
}
