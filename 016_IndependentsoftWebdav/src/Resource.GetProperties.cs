/*
 * Sends WebDAV PROPFIND requests and reads the multistatus XML reply in several shapes: a single
 * named property, a chosen set of properties or all properties at a given depth as a MultiStatus,
 * or all properties of one resource as Property objects or raw XML strings. The public overloads
 * without an address pass the resource's url field, and each one forwards to a private worker.
 * Every worker here gets a request from PrepareRequest, builds the body with PropFindMethod, sets
 * the content type and Depth header, writes the body and then reads the response. They all store
 * the request and response in the shared httpWebRequest and httpWebResponse fields and read the
 * setContentLength flag. A WebException whose response carries the ExceptionMessage.HeaderName
 * header goes to HandleWebdavError; any other exception is rethrown unchanged.
 */
using Independentsoft.Webdav.Methods;
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;

namespace Independentsoft.Webdav
{
	public partial class Resource
	{
		/// <summary>
		/// Fetches one property of the resource at uri with a Depth 0 PROPFIND and returns its
		/// name, namespace and inner XML value. It returns null when the reply has no DAV: prop
		/// element, or when HandleWebdavError handles a WebException without throwing.
		/// </summary>
		private Property GetPropertyRequest(string uri, PropertyName propertyName)
		{
			if (uri == null)
			{
				throw new ArgumentNullException("uri", Messages.UriCan_tBeEmpty);
			}

			if (propertyName == null)
			{
				throw new ArgumentNullException("PropertyName", Messages.PropertyCan_tBeEmpty);
			}

			PropFindMethod propFindMethod = null;
			string requestBody = null;
			// PropFindMethod.GenerateRequestBody takes an array, so the single name is wrapped in
			// a one-element array to reuse the same body builder as the multi-property request.
			PropertyName[] propertyNames = new PropertyName[1];
			propertyNames[0] = propertyName;

			Property property = null;
			
			try
			{
				// The request and the response are kept in the fields httpWebRequest and httpWebResponse, so each call
				// overwrites what the previous call left there.
				httpWebRequest = PrepareRequest(PropFindMethod.MethodName, uri);			

				propFindMethod = new PropFindMethod();
				requestBody = propFindMethod.GenerateRequestBody(propertyNames);

				httpWebRequest.ContentType = WebdavMethod.ContentType;

				// ContentLength is set only when setContentLength is true. It comes from utf8Encoding.GetByteCount, so it
				// holds only if the StreamWriter below produces the same bytes as utf8Encoding for this
				// body.
				if (setContentLength)
				{
					httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
				}

				// Depth 0 limits the PROPFIND to the resource itself, so the reply is expected to
				// describe a single resource.
				httpWebRequest.Headers.Add(PropFindMethod.DepthStr, Depth.Zero);

				// Disposing the writer closes the request stream, and the body must be complete
				// before GetResponse is called.
				using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					streamWriter.Write(requestBody);
				}

				// HttpWebRequest.GetResponse throws a WebException for error status codes, so
				// those replies are handled in the catch block below rather than parsed.
				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				using (Stream stream = httpWebResponse.GetResponseStream())
				{
					XmlTextReader reader = new XmlTextReader(stream);
					// With no resolver, external DTDs or entities named in the reply are not
					// fetched while parsing.
					reader.XmlResolver = null;
					// Skipping whitespace nodes lets the single Read after the prop start tag land
					// directly on its first child element instead of on indentation text.
					reader.WhitespaceHandling = WhitespaceHandling.None;

					while (reader.Read())
					{
						if (reader.LocalName == "prop")
						{
							// Only a prop element in the DAV: namespace is matched; otherwise the
							// method returns null.
							if (reader.NamespaceURI == "DAV:")
							{
								// Moves from the prop start tag to its first child, which is taken
								// to be the requested property element.
								reader.Read();

								property = new Property();

								property.Name = reader.LocalName;
								property.Namespace = reader.NamespaceURI;

								// ReadInnerXml returns the child's content without its own tags;
								// for example a child holding only the text 12 gives the Value
								// "12".
								property.Value = reader.ReadInnerXml();

								// Stops at the first matching prop, so any later prop elements in
								// the reply are not read.
								break;
							}
						}
					}
				}
			}
			catch (WebException webException)
			{
				if (webException.Response != null)
				{
					// Only error replies that carry this header are passed to HandleWebdavError;
					// if that call returns, execution falls through to return the still-null
					// property.
					if (webException.Response.Headers[ExceptionMessage.HeaderName] != null)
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
			catch (Exception)								
			{
				// Rethrows with the original stack trace, so callers see the exception as raised
				// by the request or the parser.
				throw;
			}
			return property;
		}

		/// <summary>
		/// Retrieves the properties.
		/// </summary>
        /// <param name="propertyName">The property to be returned.</param>
        /// <param name="depth">The depth parameter.</param>
		/// <returns>The list of responses.</returns>
		public MultiStatus GetProperties(PropertyName[] propertyName, string depth)
		{
			// Uses the resource's own url field as the target address.
			return GetProperties(url, propertyName, depth);
		}

		/// <summary>
		/// Retrieves the properties.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <param name="propertyName">The property to be returned.</param>
        /// <param name="depth">The depth parameter.</param>
		/// <returns>The list of responses.</returns>
		public MultiStatus GetProperties(string address, PropertyName[] propertyName, string depth)
		{
			return GetPropertiesExec(address, propertyName, depth);
		}

		/// <summary>
		/// Requests the listed properties at the given depth and returns the whole reply parsed by
		/// ParseMultiStatus. Null uri or null name array is rejected before any request is made.
		/// </summary>
		private MultiStatus GetPropertiesExec(string uri, PropertyName[] propertyNames, string depth)
		{
			if (uri == null)
			{
				throw new ArgumentNullException("uri", Messages.UriCan_tBeEmpty);
			}

			if (propertyNames == null)
			{
				throw new ArgumentNullException("PropertyName", Messages.PropertyCan_tBeEmpty);
			}

            // Zero and One must match exactly, while Infinity is compared against the lowercased
            // argument, so different casings of the infinity value pass; depth itself must not be
            // null because ToLower is called on it.
            if (! (depth == Depth.Zero || depth == Depth.One || depth.ToLower() == Depth.Infinity))
            {
                throw new ArgumentException(Messages.DepthValueIsNotValid);
            }

			PropFindMethod propFindMethod = null;
			string requestBody = null;
			MultiStatus multiStatus = null;

			try
			{
				httpWebRequest = PrepareRequest(PropFindMethod.MethodName, uri);				

				propFindMethod = new PropFindMethod();
				requestBody = propFindMethod.GenerateRequestBody(propertyNames);

				httpWebRequest.ContentType = WebdavMethod.ContentType;

				if (setContentLength)
				{
					httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
				}

				// Unlike the single-property request, the caller's validated depth is sent, so
				// with One or Infinity the MultiStatus may hold responses for child resources as
				// well.
				httpWebRequest.Headers.Add(PropFindMethod.DepthStr, depth);

				using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					streamWriter.Write(requestBody);
				}

				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				using (Stream stream = httpWebResponse.GetResponseStream())
				{
					// Parsing happens inside the using block because the response stream is closed
					// when the block ends.
					multiStatus = ParseMultiStatus(stream);
				}
			}
			catch (WebException webException)
			{
				if (webException.Response != null)
				{
					if (webException.Response.Headers[ExceptionMessage.HeaderName] != null)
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
			catch (Exception)								
			{
				throw;
			}
			// Null when HandleWebdavError handled an error without throwing.
			return multiStatus;
		}

		/// <summary>
		/// Retrieves all properties with their values with depth = 0.
		/// </summary>
		/// <returns>Properties with their values as XML string.</returns>
		public string[] GetPropertiesAsXml()
		{
			// Uses the resource's own url field as the target address.
			return GetPropertiesAsXml(url);
		}

        /// <summary>
        /// Retrieves all properties with their values with depth = 0.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>Properties with their values as XML string.</returns>
        public string[] GetPropertiesAsXml(string address)
        {
            return GetPropertiesAsXmlExec(address);
        }

        /// <summary>
        /// Sends an all-properties PROPFIND at Depth 0 and returns the outer XML of every child of
        /// every DAV: prop element, in document order, flattened across all response and propstat
        /// elements. Returns an empty array when none are found or when HandleWebdavError handles a
        /// WebException without throwing.
        /// </summary>
        private string[] GetPropertiesAsXmlExec(string uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri", Messages.UriCan_tBeEmpty);
            }

            // Starts as an empty array so a handled error still returns a non-null result.
            string[] properties = new string[0];
            PropFindMethod propFindMethod = null;
            string requestBody = null;
            MultiStatus multiStatus = null;

            try
            {
                httpWebRequest = PrepareRequest(PropFindMethod.MethodName, uri);

                propFindMethod = new PropFindMethod();
                // GenerateRequestBodyAll builds a body asking for all properties, with no list of
                // names.
                requestBody = propFindMethod.GenerateRequestBodyAll();

                httpWebRequest.ContentType = WebdavMethod.ContentType;

                if (setContentLength)
                {
                    httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
                }

                httpWebRequest.Headers.Add(PropFindMethod.DepthStr, Depth.Zero);

                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(requestBody);
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                Stream stream = httpWebResponse.GetResponseStream();

                using (stream)
                {
                    XmlTextReader reader = new XmlTextReader(stream);
                    reader.XmlResolver = null;
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    multiStatus = new MultiStatus();
                    ArrayList values = new ArrayList();

                    while (reader.Read())
                    {
                        if (reader.LocalName == "response")
                        {
                            if (reader.NamespaceURI == "DAV:")
                            {
                                if (reader.IsStartElement())
                                {
                                    // Child elements of this response sit one level deeper; the
                                    // loop below runs while the reader stays at that depth and
                                    // ends once it moves past the response end tag.
                                    int depth1 = reader.Depth + 1;

                                    Response response = new Response();

                                    // If the stream ends right after the start tag, continue
                                    // returns to the outer loop, whose next Read returns false and
                                    // ends parsing.
                                    if (!reader.Read())
                                    {
                                        continue;
                                    }

                                    // Every branch in this loop either consumes the current
                                    // element with ReadString and Skip, or ends with Skip, so the
                                    // reader always advances and the depth test eventually fails.
                                    while (reader.Depth == depth1)
                                    {
                                        if (reader.LocalName == "propstat")
                                        {
                                            if (reader.NamespaceURI == "DAV:")
                                            {
                                                if (reader.IsStartElement())
                                                {
                                                    PropStat propStat = new PropStat();

                                                    // Children of this propstat sit one level deeper
                                                    // than the propstat element.
                                                    int depth2 = reader.Depth + 1;

                                                    if (!reader.Read())
                                                    {
                                                        continue;
                                                    }

                                                    while (reader.Depth == depth2)
                                                    {
                                                        if (reader.LocalName == "prop")
                                                        {
                                                            if (reader.NamespaceURI == "DAV:")
                                                            {
                                                                if (reader.IsStartElement())
                                                                {
                                                                    // Property elements sit one level below prop; for
                                                                    // example with response at depth 1 and propstat at
                                                                    // depth 2, prop is at depth 3 and its properties at
                                                                    // depth 4.
                                                                    int depth4 = reader.Depth + 1;

                                                                    if (!reader.Read())
                                                                    {
                                                                        continue;
                                                                    }

                                                                    // ReadOuterXml returns an element with its tags and
                                                                    // moves to the next sibling, so this collects every
                                                                    // property until the reader reaches the prop end tag
                                                                    // at the shallower depth.
                                                                    while (reader.Depth == depth4)
                                                                    {
                                                                        values.Add(reader.ReadOuterXml());
                                                                    }
                                                                    // The reader now rests on the prop end tag; in the
                                                                    // propstat loop IsStartElement is false for it, so
                                                                    // it is not matched as a new prop and the final Skip
                                                                    // moves past it.
                                                                    continue;
                                                                }
                                                            }
                                                        }

                                                        if (reader.LocalName == "status")
                                                        {
                                                            if (reader.NamespaceURI == "DAV:")
                                                            {
                                                                // ReadString leaves the reader on the status end
                                                                // tag, and Skip moves past it so the loop continues
                                                                // with the next sibling.
                                                                propStat.Status = reader.ReadString();
                                                                reader.Skip();
                                                                continue;
                                                            }
                                                        }

                                                        if (reader.LocalName == "responsedescription")
                                                        {
                                                            if (reader.NamespaceURI == "DAV:")
                                                            {
                                                                propStat.ResponseDescription = reader.ReadString();
                                                                reader.Skip();
                                                                continue;
                                                            }
                                                        }
                                                        
                                                        // Any other child of propstat, including an end tag
                                                        // left by a branch above, is passed over so the loop
                                                        // keeps moving forward.
                                                        reader.Skip();
                                                    }
                                                    continue;
                                                }
                                            }
                                        }

                                        // The href, status and description branches read the
                                        // response-level text elements with the same ReadString
                                        // and Skip pattern used inside propstat.
                                        if (reader.LocalName == "href")
                                        {
                                            if (reader.NamespaceURI == "DAV:")
                                            {
                                                response.HRef = reader.ReadString();
                                                reader.Skip();
                                                continue;
                                            }
                                        }

                                        if (reader.LocalName == "status")
                                        {
                                            if (reader.NamespaceURI == "DAV:")
                                            {
                                                response.Status = reader.ReadString();
                                                reader.Skip();
                                                continue;
                                            }
                                        }

                                        if (reader.LocalName == "description")
                                        {
                                            if (reader.NamespaceURI == "DAV:")
                                            {
                                                response.Description = reader.ReadString();
                                                reader.Skip();
                                                continue;
                                            }
                                        }
                                        // Unrecognised children of response are skipped whole,
                                        // including nested content.
                                        reader.Skip();
                                    }
                                    continue;
                                }
                            }
                        }

                        // Matches a responsedescription met by the outer loop, outside the nested
                        // loops that consume response children.
                        if (reader.LocalName == "responsedescription")
                        {
                            if (reader.NamespaceURI == "DAV:")
                            {
                                multiStatus.Description = reader.ReadString();
                            }
                        }
                    }
                    // Copies the untyped ArrayList into a string array; with no collected values
                    // the result has length zero.
                    properties = new string[values.Count];

                    for (int i = 0; i < values.Count; i++)
                    {
                        properties[i] = (string)values[i];
                    }        
                }


            }
            catch (WebException webException)
            {
                if (webException.Response != null)
                {
                    if (webException.Response.Headers[ExceptionMessage.HeaderName] != null)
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
            catch (Exception)
            {
                // Rethrows with the original stack trace.
                throw;
            }
            return properties;
        }

		/// <summary>
		/// Retrieves all properties with their values with depth = 0. 
		/// </summary>
		/// <returns>Properties with their values.</returns>
		public Property[] GetProperties()
		{
			// Uses the resource's own url field as the target address.
			return GetProperties(url);
		}

        /// <summary>
        /// Retrieves all properties with their values with depth = 0. 
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>Properties with their values.</returns>
        public Property[] GetProperties(string address)
        {
            return GetPropertiesExec(address);
        }

        /// <summary>
        /// Sends an all-properties PROPFIND at Depth 0 and turns each child of the first DAV: prop
        /// element into a Property with its name, namespace and inner XML. Properties under a later
        /// prop element, such as one inside a second propstat, are not included.
        /// </summary>
        private Property[] GetPropertiesExec(string uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri", Messages.UriCan_tBeEmpty);
            }

            ArrayList arrayList = new ArrayList();
            PropFindMethod propFindMethod = null;
            string requestBody = null;

            try
            {
                httpWebRequest = PrepareRequest(PropFindMethod.MethodName, uri);

                httpWebRequest.ContentType = WebdavMethod.ContentType;

                propFindMethod = new PropFindMethod();
                requestBody = propFindMethod.GenerateRequestBodyAll();

                if (setContentLength)
                {
                    httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
                }

                httpWebRequest.Headers.Add(PropFindMethod.DepthStr, Depth.Zero);

                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(requestBody);
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    XmlTextReader reader = new XmlTextReader(stream);
                    reader.XmlResolver = null;
                    reader.WhitespaceHandling = WhitespaceHandling.None;

                    while (reader.Read())
                    {
                        if (reader.LocalName == "prop")
                        {
                            if (reader.NamespaceURI == "DAV:")
                            {
                                // Property elements are one level below prop; the loop stops when
                                // the reader moves to the prop end tag at the shallower depth.
                                int pHrefDepth = reader.Depth + 1;

                                // If the stream ends right after the prop start tag, continue lets
                                // the outer Read return false and end the loop with no properties.
                                if (!reader.Read())
                                {
                                    continue;
                                }

                                while (reader.Depth == pHrefDepth)
                                {
                                    Property property = new Property();

                                    property.Name = reader.LocalName;
                                    property.Namespace = reader.NamespaceURI;

                                    // ReadInnerXml also advances the reader past the property
                                    // element, which is what moves the while loop on to the next
                                    // sibling.
                                    property.Value = reader.ReadInnerXml();

                                    arrayList.Add(property);
                                }
                                // Ends parsing after the first prop element even if the reply
                                // holds more.
                                break;
                            }
                        }
                    }
                }

            }
            catch (WebException webException)
            {
                if (webException.Response != null)
                {
                    if (webException.Response.Headers[ExceptionMessage.HeaderName] != null)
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
            catch (Exception)
            {
                throw;
            }

            // The copy runs after the try block, so a handled error still yields an array, empty
            // when nothing was read.
            Property[] properties = new Property[arrayList.Count];

            for (int i = 0; i < arrayList.Count; i++)
            {
                properties[i] = (Property)arrayList[i];
            }

            return properties;
        }

		/// <summary>
		/// Retrieves the properties with their values.
		/// </summary>
		/// <param name="address">The address.</param>
        /// <param name="depth">The depth parameter.</param>
		/// <returns>The list of responses.</returns>
		public MultiStatus GetProperties(string address, string depth)
		{
			// Unlike the Depth 0 overloads, this one sends the caller's depth and returns the
			// parsed MultiStatus, so replies for child resources can be included.
			return GetPropertiesExec(address, depth);
		}

		private MultiStatus GetPropertiesExec(string uri, string depth)
		{
			if (uri == null)
			{
				throw new ArgumentNullException("uri", Messages.UriCan_tBeEmpty);
			}

            // Same rule as the named-property request: Zero and One exactly, Infinity after
            // lowercasing, and a non-null depth is needed for the ToLower call.
            if (! (depth == Depth.Zero || depth == Depth.One || depth.ToLower() == Depth.Infinity))
            {
                throw new ArgumentException(Messages.DepthValueIsNotValid);
            }

			PropFindMethod propFindMethod = null;
			string requestBody = null;
			MultiStatus multiStatus = null;

			try
			{
				httpWebRequest = PrepareRequest(PropFindMethod.MethodName, uri);				

				httpWebRequest.ContentType = WebdavMethod.ContentType;

				propFindMethod = new PropFindMethod();
				// Asks for all properties instead of a list of names; the rest of the request
				// matches the named-property version.
				requestBody = propFindMethod.GenerateRequestBodyAll();				

				if (setContentLength)
				{
					httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
				}

				httpWebRequest.Headers.Add(PropFindMethod.DepthStr, depth);

				using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					streamWriter.Write(requestBody);
				}

				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			
				using (Stream stream = httpWebResponse.GetResponseStream())
				{
					// Parsed before the using block closes the response stream.
					multiStatus = ParseMultiStatus(stream);
				}
			}
			catch (WebException webException)
			{
				if (webException.Response != null)
				{
					if (webException.Response.Headers[ExceptionMessage.HeaderName] != null)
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
			catch (Exception)								
			{
				throw;
			}
			// Null when HandleWebdavError handled an error without throwing.
			return multiStatus;			
		}

        /// <summary>
        /// Retrieves the names of the properties with depth = 0. 
        /// </summary>
        /// <returns>The list of property names.</returns>
        public PropertyName[] GetPropertyNames()
        {
            // Uses the resource's own url field as the target address.
            return GetPropertyNames(url);
        }

        /// <summary>
        /// Retrieves the names of the properties with depth = 0. 
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The list of property names.</returns>
        public PropertyName[] GetPropertyNames(string address)
        {
            return DoGetPropertyNames(address);
        }
	}
}
