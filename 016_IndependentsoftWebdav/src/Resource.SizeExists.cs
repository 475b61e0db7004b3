/*
 * Reads WebDAV properties by sending PROPFIND requests and reading the XML replies, for the
 * resource size, whether the resource exists and whether it is a collection; lock lookups are
 * passed on to GetActiveLocks. ParseProps turns a multistatus reply into one string row per
 * response element, and FilterProperties turns those rows into names relative to a requested path,
 * dropping the row for the requested resource itself. Each request handler overwrites the shared
 * httpWebRequest and httpWebResponse fields, so two calls on one instance must not overlap. A
 * WebException whose response has a Content-Type header goes to HandleWebdavError; other errors
 * are rethrown.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace Independentsoft.Webdav
{
	public partial class Resource
	{
		/// <summary>
		/// Returns an ArrayList of string arrays, one per DAV:response element: slot 0 holds the
		/// decoded href and slot k+1 holds the inner XML of names[k]. The depth checks follow the
		/// multistatus layout: multistatus is at depth 0, response at 1, href and propstat at 2,
		/// prop at 3 and each property element at 4.
		/// </summary>
		private ArrayList ParseProps(Stream stream, PropertyName[] names)
		{
			ArrayList props = new ArrayList();

			try
			{
				XmlTextReader reader = new XmlTextReader(stream);
				reader.XmlResolver = null;

				// Slot 0 is kept for the href, so two requested names give a row of three strings,
				// all starting as "" so properties missing from a response read as empty.
				string[] valueArray = new string[names.Length+1];
				reader.WhitespaceHandling = WhitespaceHandling.None;
				int d = 0;

				for(; d < names.Length + 1; d++)
				{
					valueArray[d] = "";
				}

				while(reader.Read())
				{
					if (reader.IsStartElement("href", "DAV:") && reader.Depth == 2)
					{
						valueArray[0] = UrlUtil.UrlDecode(reader.ReadString());
						reader.Skip();
						continue;
					}
					else if (reader.IsStartElement() && reader.Depth == 4)
					{
						// ReadInnerXml and Skip both move the reader past the current element to
						// its next sibling, so this loop walks every property in one prop element
						// and stops when the reader leaves depth 4.
						while (reader.IsStartElement() && reader.Depth == 4)
						{
							string localName = reader.LocalName;
							string nameSpace = reader.NamespaceURI;

							int counter = 0;
							int i = 1;
							bool isPropertyFound = false;

							for(; counter < names.Length; counter++)
							{
								if(names[counter].Name == localName)
								{
									if(names[counter].Namespace == nameSpace)
									{
										// Matching needs both local name and namespace; the index
										// is shifted by one past the href slot, so names[1] lands
										// in slot 2.
										i = counter + 1;
										isPropertyFound = true;
										break;
									}
								}
							}

							// Properties that were not requested are skipped, so their content
							// never reaches the row.
							if(!isPropertyFound)
							{
								reader.Skip();
								continue;
							}

							string propertyValue = reader.ReadInnerXml();

							// A value wrapped whole in CDATA is unwrapped by cutting the
							// 9-character opener and the 3-character closer.
							if(propertyValue.StartsWith("<![CDATA["))
							{
								propertyValue = propertyValue.Substring(9);
								propertyValue = propertyValue.Substring(0, propertyValue.Length - 3);
							}

							// If a property appears in more than one propstat, the later value
							// replaces the earlier one.
							valueArray[i] = propertyValue;
						}

						continue;
					}
					else if (reader.LocalName == "response" && reader.NamespaceURI == "DAV:" && reader.NodeType == System.Xml.XmlNodeType.EndElement && reader.Depth == 1)
					{
						// The closing response tag at depth 1 commits the row, and a fresh row of
						// empty strings is made so values never carry over between responses.
						props.Add(valueArray);

						valueArray = new string[names.Length + 1];
						d = 0;

						for(; d < names.Length + 1; d++)
						{
							valueArray[d] = "";
						}

						continue;
					}
				}
			}
			catch(WebException e)
			{ 
				if(e.Response != null)
				{
                    if (e.Response.Headers[HttpResponseHeader.ContentType] != null)
					{
						HandleWebdavError(e.Response);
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
			catch(Exception e)
			{
				throw;
			}

			return props;
		}

		/// <summary>
		/// Copies the first count columns of each row, where count must not exceed the row length
		/// from ParseProps. It then finds the row for path itself, leaves it out, and cuts every
		/// other href down to a bare name.
		/// </summary>
		private string[,] FilterProperties(ArrayList result, string path, int count)
		{
			path = path.ToLower();

			if(result.Count == 0)
			{
				// With no rows there is nothing to filter, and a 0 by 0 array is returned.
				return new string[0,0];
			}

			string[,] array = new string[result.Count, count];

			for(int i = 0; i < result.Count; i++)
			{
				string[] temp = (string[])result[i];

				for(int e = 0; e < count; e++)
				{
					array[i, e] = temp[e];
				}
			}

			int resourceIndex = 0;
			bool isResourceFound = false;
			bool isParent = false;
			string basePath = path;
			int length = path.Length;
			string resourcePath = array[0,0];

			if(!resourcePath.EndsWith("/"))
			{
				resourcePath = resourcePath + "/";
			}


			// isParent is set when the first href, with a trailing slash added, begins with the
			// lower-cased path, which holds when the reply echoes the requested path form.
			if(resourcePath.ToLower().StartsWith(path))
			{
				isParent = true;
			}

			if(isParent)
			{
				// The last row whose href is a prefix of path is taken as the resource. For path
				// "/docs/" and hrefs "/docs/" and "/docs/a.txt", only row 0 is a prefix, so
				// resourceIndex is 0.
				for(int i = 0; i < result.Count; i++)
				{
					if(path.StartsWith(array[i,0].ToLower()))
					{
						resourceIndex = i;
						isResourceFound = true;
					}
				}
			}
			else
			{
				// Otherwise length starts as the first href length; the first shorter href sets
				// resourceIndex and sets length to 0, so no later row can replace it.
				length = array[0,0].Length;

				string match = "";

				for(int i = 0; i < result.Count; i++)
				{
					match = array[i,0];

					if(match.Length < length)
					{
						length = 0;
						resourceIndex = i;
					}

					if(!match.EndsWith("/"))
					{
						match = match + "/";
					}

					if(basePath.EndsWith(match.ToLower()))
					{
						isResourceFound = true;
					}
				}
			}

			string[,] arr;

			if(isResourceFound)
			{
				// The output has one row fewer when the resource's own row is dropped.
				arr = new string[result.Count-1, count];
			}
			else
			{
				arr = new string[result.Count, count];
			}

			int index = 0;

			for(int i = 0; i < result.Count; i++)
			{
				if(isResourceFound)
				{
					if(i == resourceIndex)
					{
						continue;
					}

					string link = array[i,0];
					string href = "";

					// An href under basePath loses its first length characters. With path "/docs/"
					// and link "/docs/a.txt", the result is "a.txt".
					if(link.StartsWith(basePath))
					{
						href = link.Substring(length);
					}
					else
					{
						if(link.EndsWith("/"))
						{
							link = link.Substring(0,link.Length-1);
						}

						// Otherwise only the last path segment is kept. With link "/docs/a", the
						// result is "/a", which the slash trimming below turns into "a".
						href = link.Substring(link.LastIndexOf("/"));
					}

					if(href.EndsWith("/"))
					{
						href = href.Substring(0,href.Length-1);
					}

					if(href.StartsWith("/"))
					{
						href = href.Substring(1);
					}

					arr[index,0] = href;

					for(int e = 1; e < count; e++)
					{
						arr[index,e] = array[i,e];
					}

					index++;
				}
				else
				{
					// With no resource row found, every row is kept and its href is cut down in
					// the same way.
					string temp = array[i,0];
					string link = "";

					if(temp.StartsWith(basePath))
					{
                        link = temp.Substring(length);
					}
					else
					{
						if(temp.EndsWith("/"))
						{
							temp = temp.Substring(0,temp.Length-1);
						}

						link = temp.Substring(temp.LastIndexOf("/"));
					}

					if(link.EndsWith("/"))
					{
						link = link.Substring(0,link.Length-1);
					}

					if(link.StartsWith("/"))
					{
						link = link.Substring(1);
					}

					arr[index,0] = link;

					for(int e = 1; e < count; e++)
					{
						arr[index,e] = array[i,e];
					}

					index++;
				}
			}

			return arr;
		}
		/// <summary>Retrieves resource size.</summary>
		/// <returns>Resource size.</returns>
		public long GetSize()
		{
            // Parameterless overloads use the instance url field as the address.
            return GetSize(url);
		}

		/// <summary>Retrieves resource size.</summary>
		/// <param name="address">The item URI path.</param> 
		/// <returns>Resource size.</returns>
		public long GetSize(string address)
		{
			Property property = null;
			PropertyName propertyName = new PropertyName("getcontentlength");

			long size = 0;
			
			property = GetProperty(address, propertyName);
			size = Convert.ToInt64(property.Value);

			return size;
		}

		/// <summary>Retrieves value indicating whether the resource exists.</summary>
		/// <returns>True if the resource exists; otherwise false.</returns>
		public bool Exists()
		{
            return Exists(url);
		}

		/// <summary>Retrieves value indicating whether the resource exists.</summary>
		/// <param name="address">The item URI path.</param> 
		/// <returns>True if the resource exists; otherwise false.</returns>
		public bool Exists(string address)
		{
			return ExistsHandler(address);
		}

        /// <summary>
        /// Sends a Depth 0 PROPFIND for DAV:displayname. Any successful response means true; the
        /// body is never read.
        /// </summary>
        private bool ExistsHandler(string address)
		{
			if(address == null)
			{
				throw new ArgumentNullException("url","Url value cannot be null.");
			}
            
            PropertyName[] names = new PropertyName[1];

			bool exists = true;

			try
			{
				httpWebRequest = PrepareRequest(Independentsoft.Webdav.Methods.PropFindMethod.MethodName, address);

				names[0] = new PropertyName("displayname", "DAV:");

                Independentsoft.Webdav.Methods.PropFindMethod method = new Independentsoft.Webdav.Methods.PropFindMethod();
				string body = method.GenerateRequestBody(names);

				// The length is the UTF-8 byte count of the body, so it matches what the
				// StreamWriter writes.
				httpWebRequest.ContentLength = utf8Encoding.GetByteCount(body);
				httpWebRequest.ContentType = Independentsoft.Webdav.Methods.WebdavMethod.ContentType;
                httpWebRequest.Headers.Add("Depth", "0");

				StreamWriter requestWriter = new StreamWriter(httpWebRequest.GetRequestStream());

				try
				{
					requestWriter.Write(body);
				}
				finally
				{
					// Disposing the writer closes the request stream, which has to happen before
					// GetResponse.
					if(requestWriter != null)
					{
						requestWriter.Dispose();
					}
				}

				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				Stream stream = httpWebResponse.GetResponseStream();

				// The response stream is disposed unread, because success alone is enough to say
				// the resource exists.
				try
				{
				}
				finally
				{
					if(stream != null)
					{
						stream.Dispose();
					}
				}
			}
			catch(WebException e)
			{ 
				if(e.Response != null)
				{
                    // Error responses that have a Content-Type and are not 404 go to
                    // HandleWebdavError.
                    if (e.Response.Headers[HttpResponseHeader.ContentType] != null && !((HttpWebResponse)e.Response).StatusCode.Equals(HttpStatusCode.NotFound))
					{
						HandleWebdavError(e.Response);
					}
					else
					{
						// Only a 404 turns into false; every other error is rethrown or reported
						// through HandleWebdavError.
						if(e.Response != null)
						{
							if(((HttpWebResponse)e.Response).StatusCode.Equals(HttpStatusCode.NotFound))
							{
								exists = false;

								if(!exists)
								{
									return exists;
								}
							}
						}

						throw;
					}
				}
				else
				{
					throw;
				}
			}
			catch(Exception e)
			{
				throw;
			}

			return exists; 
		}

		/// <summary>Retrieves value indicating whether the resource is a collection.</summary>
		/// <returns>True if the resource is a collection; otherwise false.</returns>
		public bool IsCollection()
		{
            return IsCollection(url);
		}

		/// <summary>Retrieves value indicating whether the resource is a collection.</summary>
		/// <param name="address">The item URI path.</param> 
		/// <returns>True if the resource is a collection; otherwise false.</returns>
		public bool IsCollection(string address)
		{
			return IsCollectionHandler(address);
		}

        /// <summary>
        /// Sends a Depth 0 PROPFIND for resourcetype and returns true when a DAV:collection element
        /// appears anywhere in the reply.
        /// </summary>
        private bool IsCollectionHandler(string address)
		{
			if(address == null)
			{
                throw new ArgumentNullException("url", "Url value cannot be null.");
			}
            
            bool result = false;
            PropertyName[] names = new PropertyName[1];
            PropertyName name = new PropertyName(Independentsoft.Webdav.Properties.ResourceType.Name, Independentsoft.Webdav.Properties.WebdavProperty.Namespace);
            names[0] = name;

			try
			{
                httpWebRequest = PrepareRequest(Independentsoft.Webdav.Methods.PropFindMethod.MethodName, address);
				
                Independentsoft.Webdav.Methods.PropFindMethod method = new Independentsoft.Webdav.Methods.PropFindMethod();
				string body = method.GenerateRequestBody(names);

				httpWebRequest.ContentType = Independentsoft.Webdav.Methods.WebdavMethod.ContentType;
				// ContentLength is set only when setContentLength is true; otherwise the request body is sent
				// without a declared length.
				if(setContentLength)
				{
					httpWebRequest.ContentLength = utf8Encoding.GetByteCount(body);
				}
				// Depth zero limits the reply to the resource itself, so a collection element from
				// a child cannot be matched.
				httpWebRequest.Headers.Add("Depth", Depth.Zero);

				StreamWriter requestWriter = new StreamWriter(httpWebRequest.GetRequestStream());

				try
				{
					requestWriter.Write(body);
				}
				finally
				{
					if(requestWriter != null)
					{
						requestWriter.Dispose();
					}
				}

				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

				Stream stream = httpWebResponse.GetResponseStream();

				try
				{
				    XmlTextReader reader = new XmlTextReader(stream);
				    reader.XmlResolver = null;
				    reader.WhitespaceHandling = WhitespaceHandling.None;

				    while(reader.Read())
				    {
					    // Matching is on local name and namespace at any depth, and the scan stops
					    // at the first match.
					    if (reader.LocalName == "collection" && reader.NamespaceURI == "DAV:")
					    {
						    result = true;
						    break;
					    }
				    }
				}
				finally
				{
					if(stream != null)
					{
						stream.Dispose();
					}
				}
			}
			catch(WebException e)
			{ 
				// Unlike ExistsHandler, a 404 gets no special case here; with a Content-Type it
				// goes to HandleWebdavError, and otherwise it is rethrown.
				if(e.Response != null)
				{
                    if (e.Response.Headers[HttpResponseHeader.ContentType] != null)
					{
						HandleWebdavError(e.Response);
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
			catch(Exception e)
			{
				throw;
			}

			return result; 
		}
        
		/// <summary>Retrieves locks on a resource identified from request url property of this instance.</summary>
		/// <returns>An array of locks.</returns>
		public ActiveLock[] GetLock()
		{
            return GetLock(url);
		}

		/// <summary>Retrieves locks on a resource identified with the address parameter.</summary>
		/// <param name="address">The address.</param> 
		/// <returns>An array of locks.</returns>
		public ActiveLock[] GetLock(string address)
		{
            // Only passes the address on to GetActiveLocks.
            return GetActiveLocks(address);
		}
	}
}
