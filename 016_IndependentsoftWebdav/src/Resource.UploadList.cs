using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using Independentsoft.Webdav.Methods;



namespace Independentsoft.Webdav
{
	public partial class Resource
	{
		/// <summary>
		/// Creates an <seealso cref="System.IO.Stream"/> instance to which the content of the resource can be written.
		/// </summary>
		/// <param name="address">Address of the resource to be written</param>
		/// <returns>Returns an <seealso cref="System.IO.Stream"/> instance to which the content can be written</returns>
		public Stream GetOutputStream(String address)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null");
			}

            this.httpWebRequest = PrepareRequest(WebdavMethod.PutMethodName, address);
			// The "Translate: f" header asks the server to store the raw content rather than
			// process it.
			this.httpWebRequest.Headers.Add("Translate", "f");

			// The caller writes to the returned stream and must close it. The response is not read
			// here.
			return this.httpWebRequest.GetRequestStream();
		}

		/// <summary>
		/// Uploads a file.
		/// The method reads a local file specified by the 'fileName' parameter.
		/// </summary>
		/// <param name="address">Address of the resource</param>
		/// <param name="fileName">Name of the file to be uploaded</param>
		public void Upload(String address, String fileName)
		{
			 Upload(address, fileName, 8192, null);
		}
		
		/// <summary>
		/// Uploads a file.
		/// The method reads a local file specified by the 'fileName' parameter.
		/// </summary>
		/// <param name="address">Address of the resource</param>
		/// <param name="fileName">Name of the file to be uploaded</param>
		/// <param name="contentRange">Specifies the bytes to be uploaded</param>
		public void Upload(String address, String fileName, ContentRange contentRange)
		{
			Upload(address, fileName, 8192, contentRange);
		}

		/// <summary>
		/// Uploads a file.
		/// The method reads a local file specified by the 'fileName' parameter.
		/// The 'bufferSize' parameter specifies the number of bytes that are read from the file and written to request stream each time.
		/// </summary>
		/// <param name="address">Address of the resource</param>
		/// <param name="fileName">Name of the file to be uploaded</param>
		/// <param name="bufferSize">The number of bytes to be read from the file and written to request stream</param>
		public void Upload(String address, String fileName, int bufferSize)
		{
			 Upload(address, fileName, bufferSize, null);
		}

		/// <summary>
		/// Uploads a file.
		/// The method reads a local file specified by the 'fileName' parameter.
		/// The 'bufferSize' parameter specifies the number of bytes that are read from the file and written to request stream each time.
		/// </summary>
		/// <param name="address">Address of the resource</param>
		/// <param name="fileName">Name of the file to be uploaded</param>
		/// <param name="bufferSize">The number of bytes to be read from the file and written to request stream</param>
		/// <param name="contentRange">Specifies the bytes to be uploaded</param>
		public void Upload(String address, String fileName, int bufferSize, ContentRange contentRange)
		{
			// FileShare.Read lets other readers open the file while it is uploaded. The file is
			// closed when the upload returns or throws.
			using(FileStream stream=new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				Upload(address, stream, bufferSize, contentRange);
			}
		}

		
		/// <summary>
		/// Uploads the content of a stream.
		/// </summary>
		/// <param name="address">Address of the resource</param>
		/// <param name="stream"><seealso cref="System.IO.Stream"/> instance that represents the file being uploaded</param>
		public void Upload(String address, Stream stream)
		{
			Upload(address, stream, 8192	, null);
		}
		
		/// <summary>
		/// Uploads the content of a stream.
		/// </summary>
		/// <param name="address">Address of the resource</param>
		/// <param name="stream"><seealso cref="System.IO.Stream"/> instance that represents the file being uploaded</param>
		/// <param name="contentRange">Specifies the bytes to be uploaded</param>
		public void Upload(String address, Stream stream, ContentRange contentRange)
		{
			Upload(address, stream, 8192	, contentRange);
		}

		/// <summary>
		/// Uploads the content of a stream.
		/// The 'bufferSize' parameter specifies the number of bytes that are read from 'stream' parameter and written to request stream each time. 
		/// </summary>
		/// <param name="address">Address of the resource</param>
		/// <param name="stream"><seealso cref="System.IO.Stream"/> instance that represents the file being uploaded</param>
		/// <param name="bufferSize">The number of bytes to be read from 'stream' parameter and written to request stream</param>
		public void Upload(String address, Stream stream, int bufferSize)
		{
			Upload(address, stream, bufferSize, null);
		}

		/// <summary>
		/// Uploads the content of a stream.
		/// The 'bufferSize' parameter specifies the number of bytes that are read from 'stream' parameter and written to request stream each time. 
		/// </summary>
		/// <param name="address">Address of the resource</param>
		/// <param name="stream"><seealso cref="System.IO.Stream"/> instance that represents the file being uploaded</param>
		/// <param name="bufferSize">The number of bytes to be read from 'stream' parameter and written to request stream</param>
		/// <param name="contentRange">Specifies the bytes to be uploaded</param>
		public void Upload(String address, Stream stream, int bufferSize, ContentRange contentRange)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null");
			}

            this.httpWebRequest = PrepareRequest(WebdavMethod.PutMethodName, address);
			this.httpWebRequest.Headers.Add("Translate", "f");

			if(contentRange == null)
			{
				// Content length is declared only when setContentLength is set. This requires a stream whose
				// Length is known.
				if(setContentLength)
				{
					httpWebRequest.ContentLength = stream.Length;
				}

				using(Stream requestStream = httpWebRequest.GetRequestStream())
				{
					byte[] buffer = new byte[bufferSize];
					int count = 0;

					// Copying stops when Read returns 0. bufferSize must be positive, or the
					// buffer allocation fails or no bytes are ever read.
					while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						requestStream.Write(buffer, 0, count);
						requestStream.Flush();
					}

					// The response is requested inside the using block, so the request stream is
					// still open at that point.
					this.httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

					// The response stream is opened and closed without being read, which releases
					// it after the upload.
					using(Stream responseStream = this.httpWebResponse.GetResponseStream())
					{
					} 
				}
			}
			else
			{
				// A partial upload. The header states which bytes of the target the body covers.
				this.httpWebRequest.Headers.Add("Content-Range", contentRange.ToString());

				if(setContentLength)
				{
					// The declared body length must match the number of bytes written below, or
					// the request fails.
					this.httpWebRequest.ContentLength = contentRange.End-contentRange.Start;
				}

				using (Stream requestStream = httpWebRequest.GetRequestStream())
				{
					// The stream is positioned only when the range does not begin at zero. The
					// stream must support seeking for a non-zero start.
					if(contentRange.Start > 0)
					{
						stream.Seek(contentRange.Start, SeekOrigin.Begin);
					}

					// The whole range is held in one buffer, so memory use equals the range length
					// and bufferSize is not used on this path. Read is called until the range is
					// filled or the stream ends.
					byte[] buffer = new byte[contentRange.End-contentRange.Start];
					int offset = 0;
					int read;
					while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
					{
						offset += read;
					}
					requestStream.Write(buffer, 0, offset);
					requestStream.Flush();

					this.httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

					using(Stream responseStream = this.httpWebResponse.GetResponseStream())
					{
					} 
				}
			}
		}
						
		/// <summary>
		///  Gets a list of the files and folders in the current directory.
		/// </summary>
		/// <returns>An <seealso cref="System.String"/> array of the full paths of the files and folders in current directory</returns>
		public string[] List()
		{
			return this.List(this.url);
		}
		
		/// <summary>
		///	Gets a list of the files and folders in the specified directory.
		/// </summary>
		/// <param name="address">Address of directory in which to search</param>
		/// <returns>An <seealso cref="System.String"/> array of the full paths of the files and folders in specified directory</returns>
		public string[] List(string address)
		{
			return List(address, false);
		}

		/// <summary>
		/// Gets a list of the files and folders in the current directory.
		/// </summary>
		/// <param name="recursive">A Boolean value. Retrieves a recursive list.</param>
		/// <returns>An <seealso cref="System.String"/> array of the full paths of the files and folders in current directory</returns>
		public string[] List(bool recursive)
		{
			return this.List(this.url, recursive);
		}
		
		/// <summary>
		/// Gets a list of the files and folders in the specified directory.
		/// </summary>
		/// <param name="address">Address of directory in which to search</param>
		/// <param name="recursive">A Boolean value. Retrieves a recursive list.</param>
		/// <returns>An <seealso cref="System.String"/> array of the full paths of the files and folders in specified directory</returns>
		public string[] List(string address, bool recursive)
		{	
			return ListProp(address, recursive);
		}

		private string[] ListProp(string address, bool recursive)
		{	
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null");
			}
			
			bool containsBackslah = address.EndsWith("/");

			if (!containsBackslah)
			{
				address = address +"/";
			}

			address = UrlUtil.EscapePath(address);

			PropertyName[] propertyName = new PropertyName[1];
			propertyName[0] = new PropertyName("resourcetype", "DAV:");
			
			string[] filteredList = new string[0];
			
			try
			{
                this.httpWebRequest = PrepareRequest(PropFindMethod.MethodName, address);
				this.httpWebRequest.ContentType = WebdavMethod.ContentType;

				PropFindMethod propFindMethod = new PropFindMethod();
				string requestBody = propFindMethod.GenerateRequestBody(propertyName);
				
				// The length is given in bytes using the encoding held in utf8Encoding, not in characters,
				// because the two can differ for non-ASCII text.
				if(setContentLength)
				{
					this.httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
				}
						
				if(recursive)
				{
					// Depth infinity asks the server for the whole subtree in one response, and
					// depth one asks only for the folder and its direct children.
					this.httpWebRequest.Headers.Add(Constants.Depth, Depth.Infinity);
				}
				else
				{
					this.httpWebRequest.Headers.Add(Constants.Depth, Depth.One);
				}

				using (StreamWriter writer = new StreamWriter(this.httpWebRequest.GetRequestStream()))
				{
					writer.Write(requestBody);
				}

				ArrayList list = new ArrayList();
			
				this.httpWebResponse = (HttpWebResponse)this.httpWebRequest.GetResponse();
			
				using(Stream responseStream = this.httpWebResponse.GetResponseStream())
				{
					XmlTextReader reader = new XmlTextReader(responseStream);
					// Whitespace nodes are skipped so only element and text nodes reach the checks
					// below.
					reader.WhitespaceHandling = WhitespaceHandling.None;
					// A null resolver stops the reader from fetching external DTDs or entities
					// named in the server response.
					reader.XmlResolver = null;
					
					while (reader.Read()) 
					{	
						// Any DAV: href in the response is collected, whatever its depth.
						if(reader.LocalName == "href" && reader.NamespaceURI == "DAV:")
						{
							string value = UrlUtil.EscapePath(reader.ReadString());
							list.Add(value);
						}
					}
				}
				
				int location = address.IndexOf("/", 8);
				string rootAddress;
				
				if(location > -1)
				{
					rootAddress = address.Substring(0, location);
				}
				else
				{
					rootAddress = address;
				}
				
				for(int i = 0; i < list.Count; i++)
				{
					string address1 = (string)list[i];
					address1 = UrlUtil.EscapePath(address1);
					string lowerAddress2 = address1.ToLower();
				
					if(!lowerAddress2.StartsWith("http://") && !lowerAddress2.StartsWith("https://"))
					{
						if(address1.StartsWith("/"))
						{
							list[i] =  rootAddress + address1;
						}
						else
						{
							list[i] =  address + address1;
						}
					}
				}
				
				//remove src dir address
				for(int i = list.Count-1; i > -1; i--)
				{
					string address1 = (string)list[i];
					address1 = UrlUtil.EscapePath(address1);
					string lowerAddress2 = address1.ToLower();
				
					if(lowerAddress2.Equals(address.ToLower()))
					{
						list.RemoveAt(i);
					}
				}

				filteredList = new string[list.Count];
				for(int i = 0; i < filteredList.Length; i++)
				{
					filteredList[i] = (string)list[i];
				}
				
			}
			catch(Exception)
			{
				throw;
			}
			
			return filteredList;
		}

		
		/// <summary>
		/// Gets a list of the files and folders in the specified directory.
		/// </summary>
		/// <param name="address">Address of directory in which to search</param>
		/// <param name="propertyName">Names of the properties to retrieve</param>
		/// <returns>An array of <seealso cref="ResourceInfo"/> instances that represent the resources in the specified directory.</returns>
		public ResourceInfo[] List(string address, PropertyName[] propertyName)
		{
			return List(address, propertyName, false);
		}

		/// <summary>
		/// Gets a list of the files and folders in the specified directory.
		/// </summary>
		/// <param name="address">Address of directory in which to search</param>
		/// <param name="propertyName">Names of the properties to retrieve</param>
		/// <param name="recursive">A Boolean value. Retrieves a recursive list.</param>
		/// <returns>An array of <seealso cref="ResourceInfo"/> instances that represent the resources in the specified directory.</returns>
		public ResourceInfo[] List(string address, PropertyName[] propertyName, bool recursive)
		{
			return this.ListResourceInfo(address, propertyName, recursive);
		}
		
		private ResourceInfo[] ListResourceInfo(string address, PropertyName[] propertyName, bool recursive)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null");
			}
			
			if(propertyName == null)
			{
				throw new ArgumentNullException("propertyName", "Value cannot be null");
			}
			
			bool containsBackslah = address.EndsWith("/");

			if (!containsBackslah)
			{
				address = address +"/";
			}

			address = UrlUtil.EscapePath(address);

			ResourceInfo[] filteredList = null;
			ArrayList list = new ArrayList();

			try
			{
                this.httpWebRequest = PrepareRequest(PropFindMethod.MethodName, address);
				this.httpWebRequest.ContentType = WebdavMethod.ContentType;
				PropFindMethod propFindMethod = new PropFindMethod();

				string requestBody = propFindMethod.GenerateRequestBody(propertyName);
				
				if(setContentLength)
				{
					this.httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
				}
				
				if(recursive)
				{
					this.httpWebRequest.Headers.Add(Constants.Depth, Depth.Infinity);
				}
				else
				{
					this.httpWebRequest.Headers.Add(Constants.Depth, Depth.One);
				}

				using (StreamWriter writer = new StreamWriter(this.httpWebRequest.GetRequestStream()))
				{
					writer.Write(requestBody);
				}

				this.httpWebResponse = (HttpWebResponse)this.httpWebRequest.GetResponse();
			
				using(Stream responseStream = this.httpWebResponse.GetResponseStream())
				{
					XmlTextReader reader = new XmlTextReader(responseStream);
					reader.WhitespaceHandling = WhitespaceHandling.None;
					reader.XmlResolver = null;
					
					int location = address.IndexOf("/", 8);
					string rootAddress;

					if(location > -1)
					{
						rootAddress = address.Substring(0, location);
					}
					else
					{
						rootAddress = address;
					}
					
					ResourceInfo item = new ResourceInfo();
					// This defaults to true so that properties are kept when no status has been
					// read yet.
					bool isCollection = true;
					PropertyCollection properties = new PropertyCollection();
					
					while (reader.Read()) 
					{	
						// Inside a multistatus document an href at depth 2 is the href of a
						// response element. Deeper hrefs, such as ones inside property values, are
						// skipped by this branch.
						if (reader.IsStartElement("href", "DAV:") && (reader.Depth == 2))
						{
							string value = reader.ReadString();
							value = UrlUtil.EscapePath(value);
	
							string lowerValue = value.ToLower();
									
							if(!lowerValue.StartsWith("http://") && !lowerValue.StartsWith("https://"))
							{
								if(value.StartsWith("/"))
								{
									value = rootAddress + value;
								}
								else
								{
									value = address + value;
								}								
							}
									
							item.Address = value;
						}
						else if(reader.IsStartElement() && reader.Depth == 4)
						{
							do
							{
								string propertyLocalName = reader.LocalName;
								string propertyNamespace = reader.NamespaceURI;
								string propertyValue = reader.ReadInnerXml();
								
								// A value wrapped in a CDATA section has its 9-character
								// "<![CDATA[" prefix and 3-character "]]>" suffix removed. For
								// "<![CDATA[abc]]>" the result is "abc".
								if(propertyValue.StartsWith("<![CDATA["))
								{
									propertyValue = propertyValue.Substring(9);
									propertyValue = propertyValue.Substring(0, propertyValue.Length-3);
								}
						
								Property property = new Property(propertyLocalName, propertyNamespace, propertyValue);
								properties.Add(property);

							}while(reader.IsStartElement() && reader.Depth == 4);

						}
						else if(reader.LocalName == "status" && reader.NamespaceURI == "DAV:" && reader.NodeType == XmlNodeType.Element && reader.Depth == 3)
						{
							String status = reader.ReadString();
							
							if(status.IndexOf(" 200 ") > 0)
							{
								isCollection = true;
							}
							else
							{
								isCollection = false;
							}
						}
						else if(reader.LocalName == "propstat" && reader.NamespaceURI == "DAV:" && reader.NodeType == XmlNodeType.Element && reader.Depth == 2)
						{
							properties = new PropertyCollection();
						}
						else if(reader.LocalName == "propstat" && reader.NamespaceURI == "DAV:" && reader.NodeType == XmlNodeType.EndElement && reader.Depth == 2)
						{	
							if(isCollection)
							{
								item.Properties.Add(properties);
							}
						}
						else if(reader.LocalName == "response" && reader.NamespaceURI == "DAV:" && reader.NodeType == XmlNodeType.EndElement && reader.Depth == 1)
						{
							if(item.Address != null)
							{
								string itemAddress = item.Address.ToLower();
								string itemAddress2 = address.ToLower();
								
								if(!itemAddress.Equals(itemAddress2))
								{
									list.Add(item);
								}
							}		
						
							item = new ResourceInfo();
						}
					}
				}
			}
			catch(WebException e)
			{
				// Errors whose response carries the status header are passed to ProcessException.
				// If that handler returns without throwing, an empty array is returned. Any other
				// WebException is rethrown.
				if(e.Response != null && e.Response.Headers[Constants.Status] != null)
				{
					HandleWebdavError(e.Response);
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
			
			filteredList = new ResourceInfo[list.Count];
			for(int i = 0; i < filteredList.Length; i++)
			{
				filteredList[i] = (ResourceInfo)list[i];
			}
			
			return filteredList;
		}

		#region Obsolete methods

		/// <summary>
		/// Gets a list of the files and folders in the current directory.
		/// </summary>
		/// <param name="propertyName">Names of the properties to retrieve</param>
		/// <returns>A two-dimensional <seealso cref="System.String"/> array of the addresses of the resources and the values of the requested properties.</returns>
		[Obsolete("Will be removed in next version. Use method List.")]
		public string[,] ListWithProperties(PropertyName[] propertyName)
		{
			return ListWithProperties(this.url, propertyName, false);
		}

		/// <summary>
		/// Gets a list of the files and folders in a specified directory.
		/// </summary>
		/// <param name="address">The address of the directory for which to list the contained resources</param>
		/// <param name="propertyName">Names of the properties to retrieve</param>
		/// <returns>A two-dimensional <seealso cref="System.String"/> array of the addresses of the resources and the values of the requested properties.</returns>
		[Obsolete("Will be removed in next version. Use method List.")]
		public string[,] ListWithProperties(string address, PropertyName[] propertyName)
		{
			return ListWithProperties(address, propertyName, false);
		}

		/// <summary>
		/// Gets a list of the files and folders in the current directory.
		/// </summary>
		/// <param name="propertyName">Names of the properties to retrieve</param>
		/// <param name="recursive">A Boolean value. Retrieves a recursive list.</param>
		/// <returns>A two-dimensional <seealso cref="System.String"/> array of the addresses of the resources and the values of the requested properties.</returns>
		[Obsolete("Will be removed in next version. Use method List.")]
		public string[,] ListWithProperties(PropertyName[] propertyName, bool recursive)
		{
			return ListWithProperties(this.url, propertyName, recursive);
		}

		/// <summary>
		/// Gets a list of the files and folders in a specified directory.
		/// </summary>
		/// <param name="address">The address of the directory for which to list the contained resources</param>
		/// <param name="propertyName">Names of the properties to retrieve</param>
		/// <param name="recursive">A Boolean value. Retrieves a recursive list.</param>
		/// <returns>A two-dimensional <seealso cref="System.String"/> array of the addresses of the resources and the values of the requested properties.</returns>
		[Obsolete("Will be removed in next version. Use method List.")]
		public string[,] ListWithProperties(string address, PropertyName[] propertyName, bool recursive)
		{
			return ListWithPropertiesObselete(address, propertyName, recursive);
		}
		
		private string[,] ListWithPropertiesObselete(string address, PropertyName[] propertyName, bool recursive)
		{
			if(address == null)
			{
				throw new ArgumentNullException("address", "Value cannot be null");
			}
			
			if(propertyName == null)
			{
				throw new ArgumentNullException("propertyName", "Value cannot be null");
			}
			
			bool containsBackslah = address.EndsWith("/");

			if (!containsBackslah)
			{
				address = address +"/";
			}

			address = UrlUtil.EscapePath(address);

			// Each row holds the address followed by one column per requested property.
			int count = propertyName.Length+1;
			ArrayList list = null;
			
			string[,] filteredList = new string[0,0];
			
			try
			{
                this.httpWebRequest = PrepareRequest(PropFindMethod.MethodName, address);
				this.httpWebRequest.ContentType = WebdavMethod.ContentType;
				PropFindMethod propFindMethod = new PropFindMethod();

				string requestBody = propFindMethod.GenerateRequestBody(propertyName);
				
				if(setContentLength)
				{
					this.httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
				}
				
				if(recursive)
				{
					this.httpWebRequest.Headers.Add(Constants.Depth, Depth.Infinity);
				}
				else
				{
					this.httpWebRequest.Headers.Add(Constants.Depth, Depth.One);
				}

				using (StreamWriter writer = new StreamWriter(this.httpWebRequest.GetRequestStream()))
				{
					writer.Write(requestBody);
				}

				this.httpWebResponse = (HttpWebResponse)this.httpWebRequest.GetResponse();
			
				using(Stream responseStream = this.httpWebResponse.GetResponseStream())
				{
					list = ParseProps(responseStream, propertyName);
				} 
				
				filteredList = FilterProperties(list, address, count);
				
			}
			catch(WebException e)
			{
				// Errors whose response carries the status header are passed to ProcessException.
				// If that handler returns without throwing, the empty array initialised above is
				// returned. Any other WebException is rethrown.
				if(e.Response != null && e.Response.Headers[Constants.Status] != null)
				{
					HandleWebdavError(e.Response);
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
			
			return filteredList;
		}

		#endregion

	}
}
