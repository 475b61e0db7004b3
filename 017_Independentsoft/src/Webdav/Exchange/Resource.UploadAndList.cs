using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using Independentsoft.Webdav.Exchange.Methods;
using de;

namespace Independentsoft.Webdav.Exchange
{
	/**
     * Provides resource operations.
     * */
    public partial class Resource 
    {
		/**
		 * <p>
		 * Downloads a resource and saves it to a stream. 
		 * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param stream The stream where resource will be saved.
		 * @param bufferSize Size of the buffer.
		 */
		public void Download(String address, Stream stream, int bufferSize)
        {
			if(address == null)
			{
				throw new ArgumentNullException("address", "Parameter is null");
			}
			
			HttpWebRequest httpWebRequest;
            
			httpWebRequest = CreateWebRequest("GET", address);

			// "Translate: f" asks the server for the raw item content instead of a rendered page.
			httpWebRequest.Headers.Add("Translate", "f");

			HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			Stream responseStream = httpWebResponse.GetResponseStream();

            using (responseStream)
            {
				// The response headers are kept in responseHeaders so they can be looked at after the call.
				responseHeaders = httpWebResponse.Headers;

				// bufferSize must be positive; with zero, Read returns 0 and nothing would be
				// copied.
				byte[] bytes = new byte[bufferSize];

				int count = 0;
				while ((count = responseStream.Read(bytes, 0, bytes.Length)) > 0)
				{
					stream.Write(bytes, 0, count);
					// Flushing after every chunk pushes the data to the target stream as it
					// arrives, at the cost of extra writes.
					stream.Flush();
				}
            }
		}

		/**
		 * <p>
		 * Gets the stream used to upload a resource to the current address. 
         * @return Stream to which data can be written.
		 */
		public Stream GetOutputStream()
		{
			return GetOutputStream(resourceAddress);
		}

		/**
		 * <p>
		 * Gets the stream used to upload a resource. 
         * @param address The URI-reference used to identify resource on the Exchange server.
         * @return Stream to which data can be written.
		 */
		public Stream GetOutputStream(string address)
		{
			return GetOutputStream(address, true);
		}

		/**
		 * <p>
		 * Gets the stream used to upload a resource. 
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param overwrite Specify if the existing resource should be overwritten. 
         * @return Stream to which data can be written.
		 */
		public Stream GetOutputStream(string address, bool overwrite){
			return GetOutputStream(address, overwrite, null, null);
		}

		/**
		 * <p>
		 * Gets the stream used to upload a resource. 
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param resourceTag ResourceTag of existing resource.
         * @return Stream to which data can be written.
		 */
		public Stream GetOutputStream(string address, string resourceTag){
			return GetOutputStream(address, resourceTag, null);
		}

		/**
		 * <p>
		 * Gets the stream used to upload a resource. 
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param resourceTag ResourceTag of existing resource.
		 * @param replicationUID The ID of the User that is doing the Update operation.
         * @return Stream to which data can be written.
		 */
		public Stream GetOutputStream(string address, string resourceTag, string replicationUID){
			return GetOutputStream(address, true, resourceTag, replicationUID);
		}

		private Stream GetOutputStream(string address, bool overwrite, string resourceTag, string replicationUID)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Parameter is null");
			}
			
			HttpWebRequest request;

			request = CreateWebRequest("PUT", address);

			request.Headers.Add("Translate", "f");

			if(!overwrite)
			{
				// If-None-Match "*" makes the PUT fail when a resource already exists at the
				// address, so nothing is overwritten.
				request.Headers.Add("If-None-Match","*");
			}

			string resourceTagHeader = null;

			if(resourceTag != null)
			{
				// The tag is wrapped in quotes; when a replication ID is given it is appended as a
				// second quoted part in the same If-Match value.
				resourceTagHeader = "\"" + resourceTag + "\"";

				if(replicationUID != null)
				{
					resourceTagHeader = resourceTagHeader + "\"" + replicationUID + "\"";
				}
			}

			if(resourceTagHeader != null)
			{
				request.Headers.Add("If-Match", resourceTagHeader);
			}
			
			// Nothing is sent until the caller writes to and closes the returned stream, and no
			// response is read here, so responseHeaders is left unchanged.
			return request.GetRequestStream();
		}

		/**
		 * <p>
		 * Uploads a resource to the Exchange server. 
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param fileName  Name of file resource to upload.
		 */
		public void Upload(string address, string fileName)
		{
			Upload(address, fileName, 8192);
		}

		/**
		 * <p>
		 * Uploads a resource to the Exchange server with a bufferSize.
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param fileName  Name of file resource to upload.
		 * @param bufferSize Size of the buffer.
		 */
		public void Upload(string address, string fileName, int bufferSize)
		{
			// The file is opened read-only and shared for reading, and closed once the upload
			// ends, including when it fails.
			using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				Upload(address, fileStream, bufferSize);
			}
		}

		/**
		 * <p>
		 * Uploads a resource to the Exchange server.
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param stream  Input stream.
		 */
		public void Upload(string address, Stream stream)
		{
			Upload(address, stream, 8192);
		}

		/**
		 * <p>
		 * Uploads a resource to the Exchange server with a bufferSize.
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param stream Input stream.
		 * @param bufferSize Size of the buffer.
		 */
		public void Upload(string address, Stream stream, int bufferSize)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Parameter is null");
			}

			HttpWebRequest httpWebRequest;

			httpWebRequest = CreateWebRequest("PUT", address);
            
			httpWebRequest.Headers.Add("Translate", "f");
			
			if (setContentLength)
			{
				// When setContentLength is set, the input stream must support Length, and exactly that many
				// bytes must then be written to the request.
				httpWebRequest.ContentLength = stream.Length;
			}
			
			using(Stream requestStream = httpWebRequest.GetRequestStream())
			{
				byte[] bytes = new byte[bufferSize];
				int count = 0;
				while((count = stream.Read(bytes, 0, bytes.Length)) > 0)
				{
					requestStream.Write(bytes, 0, count);
					requestStream.Flush();
				}
			}

			// The response must be read to finish the PUT; a server error shows up here as a
			// WebException.
			HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			Stream responseStream = httpWebResponse.GetResponseStream();

			using(responseStream)
			{
				responseHeaders = httpWebResponse.Headers;
			}
		}

		/**
		 * Gets the resource list.
		 * */
		public string[] List(string address)
		{
			return List(address, false);
		}

		/**
		 * Gets the resource list.
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param recursive Specifies if all child levels should be retrieved.
		 * */
		public string[] List(string address, bool recursive)
		{
			return ListLocations(address, recursive);
		}

		private string[] ListLocations(string address, bool recursive)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Parameter is null");
			}

			// A trailing slash is added so the address is treated as a collection and so the later
			// prefix and equality checks compare like with like.
			if(!address.EndsWith("/"))
			{
				address = address + "/";
			}       
			
			PropertyName[] propertyNames = new PropertyName[1];
            
			PropertyName propertyName = new PropertyName("href", Constants.DavNamespace);
			propertyNames[0] = propertyName;

			string[] result = new string[0];
        
			try
			{
			
				HttpWebRequest httpWebRequest;

				httpWebRequest = CreateWebRequest(PropFindMethod.MethodName, address);

				string requestBody = null;

				PropFindMethod propFindMethod = new PropFindMethod();
				requestBody = propFindMethod.GenerateRequestBody(propertyNames);
				
				httpWebRequest.ContentType = WebdavMethod.ContentType;
				
				// When setContentLength is set, the content length is the byte count of the body under the encoding
				// encoding, which must agree with how the StreamWriter writes it.
				if (setContentLength)
				{
					httpWebRequest.ContentLength = (long)encoding.GetByteCount(requestBody);
				}
				
				if(recursive)
				{
					httpWebRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.Infinity));
				}
				else
				{
					httpWebRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.One));
				}
				
				using(StreamWriter sw = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					sw.Write(requestBody);
				}

                
				ArrayList locations = new ArrayList();
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				Stream responseStream = httpWebResponse.GetResponseStream();

                using(responseStream)
                {
					responseHeaders = httpWebResponse.Headers;
					XmlTextReader reader = new XmlTextReader(responseStream);
					// With no XmlResolver set, the reader never fetches external resources named
					// in the response.
					reader.XmlResolver = null;
					reader.WhitespaceHandling = WhitespaceHandling.None;
				
					while (reader.Read())
					{
						if(reader.LocalName == "href" && reader.NamespaceURI == Constants.DavNamespace)
						{
							// Every DAV href at any depth is collected here, and each is passed
							// through WebdavUtil.UrlDecode before use.
							string location = WebdavUtil.UrlDecode(reader.ReadString());
							locations.Add(location);
						}
					}
                }


				address = WebdavUtil.UrlDecode(address);
				string tempAddress = address.Substring(0, address.Length - 1);

				for(int i = 0; i < locations.Count; i++)
				{
					string current = (string)locations[i];
					
					string tempCurrent = current.ToLower();
					string tempFindAddress = tempAddress.ToLower();

					// Hrefs already under the listed address are kept as they are; others are
					// joined to it, and the comparison ignores case.
					if(!tempCurrent.StartsWith(tempFindAddress))
					{
						if(current.StartsWith("/"))
						{
							// A server-relative href such as "/a/b" is joined to the address
							// without its trailing slash to avoid a doubled slash.
							locations[i] = tempAddress + current;
						}
						else
						{
							locations[i] = address + current;
						}
					}
				}

				// The loop runs backwards so that RemoveAt does not shift entries that are still
				// to be checked.
				for(int i = locations.Count - 1; i > -1; i--)
				{
					string currentTemp = ((string)locations[i]).ToLower();
					string address_lowerCase = address.ToLower();

					// The folder itself shows up in its own PROPFIND result and is dropped so that
					// only the items under it remain.
					if(currentTemp.Equals(address_lowerCase))
					{
						locations.RemoveAt(i);
					}
				}

				result = new string[locations.Count];

				for(int i = 0; i < result.Length; i++)
				{
					result[i] = (string)locations[i];
				}
			}
			catch(Exception)
			{
				throw;
			}
			
			return result;
		}

		/**
		 * Gets the resource list with given properties.
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param propertyName Name of the properties to be retrieved.
		 * */
		public ResourceInfo[] List(string address, PropertyName[] propertyName)
		{
			return List(address, propertyName, false);
		}

		/**
		 * Gets the resource list with given properties.
         * @param address The URI-reference used to identify resource on the Exchange server.
		 * @param propertyName Name of the properties to be retrieved.
		 * @param recursive Specifies if all child levels should be retrieved.
		 * */
		public ResourceInfo[] List(string address, PropertyName[] propertyName, bool recursive)
		{
			return ListResources(address, propertyName, recursive);
		}

		private ResourceInfo[] ListResources(string address, PropertyName[] propertyName, bool recursive)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Parameter is null");
			}

			if(propertyName == null)
			{
				throw new ArgumentNullException("propertyName", "Parameter is null");
			}

			// The trailing slash is required for the same reasons as in ListLocations; tempAddress
			// below removes it again for prefix matching.
			if(!address.EndsWith("/"))
			{
				address = address + "/";
			}       
			
			ResourceInfo[] resourceInfoArray = null;
        
			ArrayList resources = new ArrayList();

			try
			{
				
				HttpWebRequest httpWebRequest;
				
				httpWebRequest = CreateWebRequest(PropFindMethod.MethodName, address);

				string requestBody = null;

				PropFindMethod propFindMethod = new PropFindMethod();
				requestBody = propFindMethod.GenerateRequestBody(propertyName);
						
				httpWebRequest.ContentType = WebdavMethod.ContentType;
				
				if (setContentLength)
				{
					httpWebRequest.ContentLength = (long)encoding.GetByteCount(requestBody);
				}
				
				if(recursive)
				{
					httpWebRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.Infinity));
				}
				else
				{
					httpWebRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.One));
				}
				
				using(StreamWriter sw = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					sw.Write(requestBody);
				}

				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				Stream responseStream = httpWebResponse.GetResponseStream();

                using(responseStream)
                {
					responseHeaders = httpWebResponse.Headers;

					address = WebdavUtil.UrlDecode(address);
					string tempAddress = address.Substring(0, address.Length - 1);
					int count = address.IndexOf("/", 8);
					string temp = address;

					if(count > -1)
					{
						temp = address.Substring(0, count);
					}

					ResourceInfo resourceInfo = new ResourceInfo();
					XmlTextReader reader = new XmlTextReader(responseStream);
					reader.XmlResolver = null;

					reader.WhitespaceHandling = WhitespaceHandling.None;
				
					while (reader.Read())
					{
						// Only href elements at depth 2, those directly under a response element,
						// give the item address; hrefs nested deeper in the property values are
						// left to the depth 4 branch.
						if(reader.IsStartElement("href", Constants.DavNamespace) && reader.Depth == 2)
						{
							string location = reader.ReadString();
							location = WebdavUtil.UrlDecode(location);

							string tempLocation = location.ToLower();
							string address_lowerCase = tempAddress.ToLower();

							if(!tempLocation.StartsWith(address_lowerCase))
							{
								if(location.StartsWith("/"))
								{
									location = temp + location;
								}
								else
								{
									location = address + location;
								}
							}

							resourceInfo.Address = location;
							reader.Skip();
						}
						else if(reader.IsStartElement() && reader.Depth == 4)
						{
							// Each element at depth 4 is one requested property; ReadInnerXml
							// moves the reader past it, so the loop keeps reading sibling
							// properties until the reader leaves that depth.
							while(reader.IsStartElement() && reader.Depth == 4)
							{
								string localName = reader.LocalName;
								string nameSpace = reader.NamespaceURI;
								string value = reader.ReadInnerXml();

								if(value.StartsWith(Constants.MSG_CDATA_START))
								{
									// The first 9 characters are dropped as the CDATA opening
									// marker and the last 3 as its closing "]]>", so
									// "<![CDATA[abc]]>" yields "abc"; this assumes the value
									// starting with the marker also ends with that closing marker.
									value = value.Substring(9);
									value = value.Substring(0, value.Length - 3);
								}
							
								Property property = new Property(localName, nameSpace, value);
								resourceInfo.Properties.Add(property);
							}
						}
						else if(reader.LocalName == "response" && reader.NamespaceURI == Constants.DavNamespace)
						{
							// A response end tag at depth 1 closes one item; the collected
							// ResourceInfo is kept unless its address equals the listed folder
							// itself, and a fresh one is started for the next item.
							if(reader.NodeType == XmlNodeType.EndElement && reader.Depth == 1)
							{
								if(resourceInfo != null)
								{
									// This assumes every response had an href at depth 2; if none
									// was read, Address is never set by this method.
									string resourceInfoAddress_lowerCase = resourceInfo.Address.ToLower();
									string address_lowerCase = address.ToLower();

									if(!resourceInfoAddress_lowerCase.Equals(address_lowerCase))
									{
										resources.Add(resourceInfo);
									}
								}

								resourceInfo = new ResourceInfo();
							}
						}
					}
                }
			}
			catch(Exception)
			{
				throw;
			}

			resourceInfoArray = new ResourceInfo[resources.Count];

			for(int i =0; i < resourceInfoArray.Length ; i++)
			{
				resourceInfoArray[i] = (ResourceInfo)resources[i];
			}

			return resourceInfoArray;
		}

		/**
		 * @deprecated Will be removed in next version. Use method List.
		 * */
		[Obsolete("Will be removed in next version. Use method List.")]
		public string[,] ListWithProperties(PropertyName[] propertyName)
		{
			return ListWithProperties(resourceAddress, propertyName, false);
		}

		/**
		 * @deprecated Will be removed in next version. Use method List.
		 * */
		[Obsolete("Will be removed in next version. Use method List.")]
		public string[,] ListWithProperties(string address, PropertyName[] propertyName)
		{
			return ListWithProperties(address, propertyName, false);
		}

		/**
		 * @deprecated Will be removed in next version. Use method List.
		 * */
		[Obsolete("Will be removed in next version. Use method List.")]
		public string[,] ListWithProperties(PropertyName[] propertyName, bool recursive)
		{
			return ListWithProperties(resourceAddress, propertyName, recursive);
		}

		/**
		 * @deprecated Will be removed in next version. Use method List.
		 * */
		[Obsolete("Will be removed in next version. Use method List.")]
		public string[,] ListWithProperties(string address, PropertyName[] propertyName, bool recursive)
		{
			return GetPropertyTable(address, propertyName, recursive);
		}
	}
}
