using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using Independentsoft.Webdav;
using Independentsoft.Webdav.Exchange.Methods;
using Independentsoft.Webdav.Exchange.Properties;

namespace Independentsoft.Webdav.Exchange
{
	public partial class Resource
	{
		#region WebDAV 
        /// <summary>
        /// Sends a Depth 0 PROPFIND for lockdiscovery and returns one ActiveLock for each DAV:
        /// activelock start element in the reply. A reply with no activelock element gives an
        /// empty array, never null.
        /// </summary>
        private ActiveLock[] RetrieveActiveLock(string address)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "address is null");
			}

			ArrayList activeLockList = new ArrayList();

			PropertyName[] propertyNameCollection = new PropertyName[1];
			propertyNameCollection[0] = new PropertyName(DavProperty.LockDiscovery.Name, DavProperty.LockDiscovery.Namespace);

			HttpWebRequest httpWebRequest;

			try
			{
				httpWebRequest = CreateWebRequest(PropFindMethod.MethodName, address);

				PropFindMethod propFindMethod = new PropFindMethod();

				string requestBody = propFindMethod.GenerateRequestBody(propertyNameCollection);

				httpWebRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.Zero));

				httpWebRequest.ContentType = WebdavMethod.ContentType;

				// When setContentLength is set, ContentLength is the byte count of the body under the encoding
				// encoding. It has to be set before GetRequestStream is called.
				if(setContentLength)
				{
					httpWebRequest.ContentLength = encoding.GetByteCount(requestBody);
				}

				StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());

				try
				{
					streamWriter.Write(requestBody);
				}
				finally
				{
					if(streamWriter != null)
					{
						((IDisposable)streamWriter).Dispose();
					}
				}

				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				Stream stream = httpWebResponse.GetResponseStream();

				try
				{
					// The last response headers are kept in responseHeaders, so they stay readable after the
					// call. Each of these methods overwrites them.
					responseHeaders = httpWebResponse.Headers;

					XmlTextReader reader = new XmlTextReader(stream);
					reader.WhitespaceHandling = WhitespaceHandling.None;
					// A null resolver keeps the parser from fetching any external entity or DTD
					// named in the server reply.
					reader.XmlResolver = null;

					while(reader.Read())
					{
						if(reader.LocalName == "activelock" && reader.NamespaceURI == "DAV:")
						{
							if(reader.IsStartElement())
							{
								// Children of activelock are read only while the reader stays one level
								// below it. The first node at another depth ends the loop, so
								// unknown children must be skipped whole to keep the depth test
								// true.
								int depth = reader.Depth;

								ActiveLock lockTemp = new ActiveLock();

								if(reader.Read())
								{
									while(reader.Depth == depth + 1)
									{
										if(reader.LocalName == "locktype" && reader.NamespaceURI == "DAV:")
										{
											if(reader.IsStartElement())
											{
												if(reader.Read())
												{
													if(reader.LocalName == "write" && reader.NamespaceURI == "DAV:")
													{	
														lockTemp.Type = LockType.Write;
														// Skip moves past the write element and its subtree,
														// so the loop sees the next sibling of locktype's
														// content. A locktype holding anything other than
														// write leaves Type unset.
														reader.Skip();
													}
												}

												// Every matched branch continues without an outer
												// Skip, because the reader has already moved
												// forward. Skipping again would jump over a sibling.
												continue;
											}
										}

										if(reader.LocalName == "lockscope" && reader.NamespaceURI == "DAV:")
										{
											if(reader.IsStartElement())
											{
												if(reader.Read())
												{
													if(reader.LocalName == "exclusive" && reader.NamespaceURI == "DAV:")
													{	
														lockTemp.Scope = LockScope.Exclusive;
														reader.Skip();
														continue;
													}

													if(reader.LocalName == "shared" && reader.NamespaceURI == "DAV:")
													{	
														lockTemp.Scope = LockScope.Shared;
														reader.Skip();
													}
												}

												continue;
											}
										}

										if(reader.LocalName == "depth" && reader.NamespaceURI == "DAV:")
										{
											if(reader.IsStartElement())
											{
												// ReadString leaves the reader on the end tag of
												// depth, and the Skip after it moves past that end
												// tag.
												lockTemp.Depth = EnumParser.ToDepth(reader.ReadString());
												reader.Skip();
												continue;
											}
										}

										if(reader.LocalName == "timeout" && reader.NamespaceURI == "DAV:")
										{
											if(reader.IsStartElement())
											{
												lockTemp.Timeout = reader.ReadString();
												reader.Skip();
												continue;
											}
										}

										if(reader.LocalName == "owner" && reader.NamespaceURI == "DAV:")
										{
											if(reader.IsStartElement())
											{
												// ReadInnerXml already moves past the owner element,
												// so no Skip follows. The owner is kept as raw
												// markup, with indentation stripped.
												lockTemp.Owner = reader.ReadInnerXml();

												if(lockTemp.Owner != null)
												{
													lockTemp.Owner = Utility.RemoveInnerXmlIndent(lockTemp.Owner);
												}
												continue;
											}
										}

										if(reader.LocalName == "locktoken" && reader.NamespaceURI == "DAV:")
										{
											if(reader.IsStartElement())
											{
												ArrayList tokenList = new ArrayList();

												// Only href children directly inside locktoken are
												// gathered. A lock can carry several tokens, and all
												// of them are kept in document order.
												int tempDepth = reader.Depth;

												if(reader.Read())
												{
													while(reader.Depth == tempDepth + 1)
													{
														if(reader.LocalName == "href" && reader.NamespaceURI == "DAV:")
														{
															if(reader.IsStartElement())
															{
																tokenList.Add(reader.ReadString());
																continue;
															}
														}

														reader.Skip();
													}
												}

												// An empty locktoken yields a zero-length Token
												// array rather than null.
												string[] tokenArray = new string[tokenList.Count];

												for(int i = 0; i < tokenList.Count; i++)
												{
													tokenArray[i] = (string)tokenList[i];
												}

												lockTemp.Token = tokenArray;

												continue;
											}
										}

										reader.Skip();
									}
								}

								activeLockList.Add(lockTemp);
							}
						}
					}	
				}
				finally
				{
					if(stream != null)
					{
						((IDisposable)stream).Dispose();
					}
				}
			}
			catch(WebException)
			{
				// Transport and HTTP error statuses reach the caller unchanged as WebException.
				throw;
			}

			ActiveLock[] activeLockArray = new ActiveLock[activeLockList.Count];

			for(int i = 0; i < activeLockList.Count; i++)
			{
				activeLockArray[i] = (ActiveLock)activeLockList[i];
			}

			return activeLockArray;
		}

        public bool IsLocked()
        {
            return IsLocked(resourceAddress);
        }

        public bool IsLocked(string address)
		{
            return RetrieveLocked(address);
        }

        /// <summary>
        /// Returns true as soon as any DAV: activelock element appears in the lockdiscovery
        /// reply.
        /// </summary>
        private bool RetrieveLocked(string address)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address", "address is null");
            }

            PropertyName[] propertyNameCollection = new PropertyName[1];
            propertyNameCollection[0] = new PropertyName(DavProperty.LockDiscovery.Name, DavProperty.LockDiscovery.Namespace);

            bool result = false;

            HttpWebRequest httpWebRequest;

            try
            {
                httpWebRequest = CreateWebRequest(PropFindMethod.MethodName, address);

                PropFindMethod propFindMethod = new PropFindMethod();

                string requestBody = propFindMethod.GenerateRequestBody(propertyNameCollection);

                httpWebRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.Zero));

                httpWebRequest.ContentType = WebdavMethod.ContentType;

                if (setContentLength)
                {
                    httpWebRequest.ContentLength = encoding.GetByteCount(requestBody);
                }

                StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());

                try
                {
                    streamWriter.Write(requestBody);
                }
                finally
                {
                    if (streamWriter != null)
                    {
                        ((IDisposable)streamWriter).Dispose();
                    }
                }

                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                Stream stream = httpWebResponse.GetResponseStream();

                try
                {
                    responseHeaders = httpWebResponse.Headers;

                    XmlTextReader reader = new XmlTextReader(stream);
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    reader.XmlResolver = null;

                    while (reader.Read())
                    {
                        if (reader.LocalName == "activelock" && reader.NamespaceURI == "DAV:")
                        {
                            result = true;

                            // Result is always true here, so the loop stops at the first
                            // activelock element.
                            if (result)
                            {
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (stream != null)
                    {
                        ((IDisposable)stream).Dispose();
                    }
                }
            }
            catch (WebException)
            {
                throw;
            }

            return result;

        }


		public LockEntry[] GetSupportedLock()
		{
            return GetSupportedLock(resourceAddress);
        }
        
        public LockEntry[] GetSupportedLock(string address)
		{
			return RetrieveSupportedLock(address);
		}

		/// <summary>
		/// Returns the lock entries from the first DAV: supportedlock element only, ending at the
		/// break after it. With no supportedlock, the empty array set up front is returned.
		/// </summary>
		private LockEntry[] RetrieveSupportedLock(string address)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "address is null");
			}

			LockEntry[] lockEntryCollection = new LockEntry[0];

			PropertyName[] propertyNameCollection = new PropertyName[1];
			propertyNameCollection[0] = new PropertyName(DavProperty.SupportedLock.Name, DavProperty.SupportedLock.Namespace);

			HttpWebRequest httpWebRequest;

			try
			{
				httpWebRequest = CreateWebRequest(PropFindMethod.MethodName, address);

				PropFindMethod propFindMethod = new PropFindMethod();

				string requestBody = propFindMethod.GenerateRequestBody(propertyNameCollection);

				httpWebRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.Zero));

				httpWebRequest.ContentType = WebdavMethod.ContentType;

				if(setContentLength)
				{
					httpWebRequest.ContentLength = encoding.GetByteCount(requestBody);
				}

				StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());

				try
				{
					streamWriter.Write(requestBody);
				}
				finally
				{
					if(streamWriter != null)
					{
						((IDisposable)streamWriter).Dispose();
					}
				}

				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				Stream stream = httpWebResponse.GetResponseStream();

				try
				{
					responseHeaders = httpWebResponse.Headers;

					XmlTextReader reader = new XmlTextReader(stream);
					reader.WhitespaceHandling = WhitespaceHandling.None;
					reader.XmlResolver = null;

					while(reader.Read())
					{
						if(reader.LocalName == "supportedlock" && reader.NamespaceURI == "DAV:")
						{
							ArrayList lockEntryList = new ArrayList();

							// This inner loop reads through to the end of the document, so any
							// lockentry found after supportedlock is counted, even outside it.
							while(reader.Read())
							{
								if(reader.LocalName == "lockentry" && reader.NamespaceURI == "DAV:")
								{
									LockEntry lockEntry = new LockEntry();

									// The fields of a lockentry are one level below it. The first
									// node at any other depth closes that entry.
									int depth = reader.Depth + 1;

									while(reader.Read())
									{
										if(depth != reader.Depth)
										{
											break;
										}

										if(reader.LocalName == "lockscope" && reader.NamespaceURI == "DAV:")
										{
											if(reader.Read())
											{
												string temp = reader.LocalName;

												// Scope names are matched by local name alone,
												// whatever their namespace. An unknown scope is
												// skipped and leaves Scope at its default.
												if(temp == "exclusive")
												{
													lockEntry.Scope = LockScope.Exclusive;
													reader.Skip();
												}
												else if(temp == "shared")
												{
													lockEntry.Scope = LockScope.Shared;
													reader.Skip();
												}
												else if(temp == "local")
												{
													lockEntry.Scope = LockScope.Local;
													reader.Skip();
												}
												else
												{
													reader.Skip();
												}
											}

											continue;
										}

										if(reader.LocalName == "locktype" && reader.NamespaceURI == "DAV:")
										{
											if(reader.Read())
											{
												// Type keeps the local name of whatever element is
												// inside locktype, for example "write", instead of
												// mapping it to an enum.
												lockEntry.Type = reader.LocalName;
												reader.Skip();
											}

											continue;
										}
									}

									lockEntryList.Add(lockEntry);
								}
							}

							lockEntryCollection = new LockEntry[lockEntryList.Count];

							for(int i = 0; i < lockEntryList.Count; i++)
							{
								lockEntryCollection[i] = (LockEntry)lockEntryList[i];
							}

							break;
						}
					}	
				}
				finally
				{
					if(stream != null)
					{
						((IDisposable)stream).Dispose();
					}
				}
			}
			catch(WebException)
			{
				throw;
			}

			return lockEntryCollection;
		}
		#endregion

		#region Public methods
		public Mailbox GetMailbox(string userMailboxAddress)
		{
			return RetrieveMailbox(userMailboxAddress);
		}

        /// <summary>
        /// Asks for every property listed in the mailbox's ItemCollection in one request. Values
        /// the server does not return keep their defaults.
        /// </summary>
        private Mailbox RetrieveMailbox(string userMailboxAddress)
        {
            if (userMailboxAddress == null)
            {
                throw new ArgumentNullException("userMailboxAddress", "userMailboxAddress is null");
            }

            Mailbox mailbox = new Mailbox();

            try
            {
                PropertyName[] propertyNameCollection = new PropertyName[mailbox.AllProperties.Length];

                for (int i = 0; i < mailbox.AllProperties.Length; i++)
                {
                    propertyNameCollection[i] = new PropertyName(mailbox.AllProperties[i].Name, mailbox.AllProperties[i].Namespace);
                }

                Property[] properties = GetProperties(userMailboxAddress, propertyNameCollection);

                for (int i = 0; i < mailbox.AllProperties.Length; i++)
                {
                    for (int j = 0; j < properties.Length; j++)
                    {
                        // A value is copied only when both the name and the namespace match,
                        // because the same local name can appear under different namespaces.
                        if (mailbox.AllProperties[i].Name == properties[j].Name)
                        {
                            if (mailbox.AllProperties[i].Namespace == properties[j].Namespace)
                            {
                                mailbox.AllProperties[i].Value = Utility.RemoveInnerXmlIndent(properties[j].Value);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            // Address is set only after the properties load, so a failed request leaves no partly
            // filled mailbox for the caller.
            mailbox.Address = userMailboxAddress;

            return mailbox;
		}

#if WEBDAV_MSG // needs Resource.14/15 (item to .msg), out of the build until their Strings class exists
		public Msg.Message GetMessageFile(string itemUrl)
		{
			// Fetches the item with no extra properties. An empty array is passed rather than
			// null.
			return GetMessageFile(itemUrl, new PropertyName[0]);
		}
#endif
		#endregion
	}
}
