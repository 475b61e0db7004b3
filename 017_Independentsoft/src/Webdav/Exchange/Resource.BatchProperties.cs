using System;
using System.Collections;
using System.Net;
using System.IO;
using System.Xml;
using Independentsoft.Webdav.Exchange.Methods;
using de;

namespace Independentsoft.Webdav.Exchange
{
	public partial class Resource
	{
        /// <summary>
        /// Sends a PROPFIND for the named properties at depth zero and returns them as a flat array
        /// read from the first propstat element only; properties from any later propstat block are
        /// not returned.
        /// </summary>
        private Property[] GetPropertiesResponse(string address, PropertyName[] propertyName) 
        {
		    if (address == null) 
            {
				throw new ArgumentNullException("address");
			}
		    if (propertyName == null) 
            {
				throw new ArgumentNullException("propertyName");
			}
		    
			ArrayList properties = new ArrayList();
		
		    try
            {
				HttpWebRequest webRequest = CreateWebRequest(PropFindMethod.MethodName, address);

				PropFindMethod propFindMethod = new PropFindMethod();

				string requestBody = propFindMethod.GenerateRequestBody(propertyName);		
		
				webRequest.ContentType = WebdavMethod.ContentType;

				webRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.Zero));

				// The length is set from the encoder's byte count only when setContentLength is set; otherwise
				// the request is sent without a precomputed length.
				if (setContentLength)
				{
					webRequest.ContentLength = encoding.GetByteCount(requestBody);
				}
		
		    	using(StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
		    		streamWriter.Write(requestBody);
                }
		    
				HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
				using (Stream responseStream = webResponse.GetResponseStream())
			    {
					// The response headers are kept on the instance, so each call overwrites those
					// of the previous request.
					responseHeaders = webResponse.Headers;
					
					using (Stream stream = GetResponseStream(responseStream))
	                {
			        	using (XmlTextReader reader = new XmlTextReader(stream))
	                    {
			        		reader.WhitespaceHandling = WhitespaceHandling.None;
			        		// With no resolver, external entities and DTDs named in the reply are
			        		// not fetched while parsing.
			        		reader.XmlResolver = null;
                        
			        		while (reader.Read())
                            {    								
			        			// Matching both the local name and the WebDAV namespace keeps an
			        			// element with the same local name in another namespace from being
			        			// treated as the propstat block.
			        			if (reader.LocalName == PropertyName.PropStatName)
			        			{
			        				if (reader.NamespaceURI == Constants.DavNamespace)
			        				{	
			        					// The children of propstat sit one level below it, so the
			        					// loop reads only elements at exactly this depth and stops
			        					// when the reader leaves that level.
			        					int depth = reader.Depth + 1;
								        	
			        					if (reader.Read()) 
			        					{
				        					// ReadInnerXml consumes the current element and moves
				        					// the reader to the next sibling, so no extra Read is
				        					// needed inside this loop; an element with no inner
				        					// content still yields a property, with an empty
				        					// string as its value.
				        					while (reader.Depth == depth) 
			                                { 
					        	                Property property = new Property();
					        	        		property.Namespace = reader.NamespaceURI;
					        	        		property.Name = reader.LocalName;
					        	        		property.Value = reader.ReadInnerXml();
					        	        		
					        	                if (property.Value != null)
					        	                {
					        	                	// The raw inner XML can still hold escaped text, so
					        	                	// it is decoded before the caller sees it.
					        	                	property.Value = WebdavUtil.UnescapeXml(property.Value);
					        	                }
					        	
	        	                				properties.Add(property);
							                }
							        	}
							            // Parsing stops after the first propstat; the rest of the
							            // response is left unread and is released when the using
							            // blocks close.
							            break;
			        				}
						        }
						    }
						}
					}
				}
		    }
		    catch (Exception)
            {
		        // Exceptions pass to the caller unchanged; the catch adds no handling and only
		        // rethrows with the original stack.
		        throw;
		    }

			Property[] properties2 = new Property[properties.Count];
			
			for (int i = 0; i < properties.Count; i++)
			{
				properties2[i] = (Property)properties[i];
				
				// Names that begin with Property.Val are rewritten to use Property.ValueName, so
				// callers see the same name they would use when setting the property.
				if (properties2[i].Name.StartsWith(Property.Val))
				{
					properties2[i].Name = properties2[i].Name.Replace(Property.Val, Property.ValueName);
				}
			} 

			return properties2;
		}
		
		/// <summary>
		/// Gets all properties of resource.
		/// </summary>
		/// <param name="address">Address of resource (e.g. http://localhost/resource1.txt or http://localhost/ resource1 or http://localhost/calendar)</param>
		/// <param name="depth">Search depth</param>
		/// <exception cref="WebDavException">Thrown when server returns error</exception>
		/// <returns>Returns all properties defined for resource</returns>
		public MultiStatus GetProperties(string address, Depth depth)
		{	
			return GetPropertiesResponse(address, depth);
		}

		/// <summary>
		/// Unlike the named-property overload, this honours the caller's depth and returns the full
		/// multi-status, not a flat list.
		/// </summary>
		private MultiStatus GetPropertiesResponse(string address, Depth depth)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            MultiStatus multiStatus = null;

            try
            {
                HttpWebRequest webRequest = CreateWebRequest(PropFindMethod.MethodName, address);

                PropFindMethod propFindMethod = new PropFindMethod();

                string requestBody = propFindMethod.GenerateRequestBodyAll();

                webRequest.ContentType = WebdavMethod.ContentType;

                webRequest.Headers.Add("Depth", EnumParser.ToDepth(depth));

                if (setContentLength)
                {
                    webRequest.ContentLength = encoding.GetByteCount(requestBody);
                }

                using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
                    streamWriter.Write(requestBody);
                }

                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    responseHeaders = webResponse.Headers;

                    using (Stream stream = GetResponseStream(responseStream))
                    {
                        multiStatus = GetMultiStatus(stream);
                    }
                }

                // Data types are applied after the stream is closed, so this works on the parsed
                // model only.
                HandleMultiStatus(ref multiStatus);
            }
            catch (Exception)
            {
                throw;
            }

            return multiStatus;
        }

		/// <summary>
		/// Gets properties of resources.
		/// </summary>
		/// <param name="address">Address of resource (e.g. http://localhost/resource1.txt or http://localhost/ resource1 or http://localhost/calendar)</param>
		/// <param name="fileNames">File names of resources</param>
		/// <param name="propertyName">Properties to retrieve</param>
		/// <exception cref="WebDavException">Thrown when server returns error</exception>
		/// <returns>Returns all properties defined for resource</returns>
		public MultiStatus BatchGetProperty(string address, string[] fileNames, PropertyName[] propertyName)
		{
			return BatchGetProperty(address, fileNames, propertyName, false);
		}
		
		/// <summary>
		/// Gets properties of resources.
		/// </summary>
		/// <param name="address">Address of resource (e.g. http://localhost/resource1.txt or http://localhost/ resource1 or http://localhost/calendar)</param>
		/// <param name="fileNames">File names of resources</param>
		/// <param name="propertyName">Properties to retrieve</param>
		/// <param name="brief">Determines if server should return Preference-Applied headers indicating how it has interpreted the request (default = false)</param>
		/// <exception cref="WebDavException">Thrown when server returns error</exception>
		/// <returns>Returns all properties defined for resource</returns>
		public MultiStatus BatchGetProperty(string address, string[] fileNames, PropertyName[] propertyName, bool brief)
		{
			// A null propertyName or fileNames is passed straight to the body generator; this
			// method adds no check of its own.
			BPropFindMethod propFindMethod = new BPropFindMethod();

			string requestBody = propFindMethod.GenerateRequestBody(propertyName, fileNames);
			
			return BatchGetPropertyResponse(address, requestBody, brief);
		}

        /// <summary>
        /// Gets property names of resources.
        /// </summary>
        /// <param name="address">Address of resource (e.g. http://localhost/resource1.txt or http://localhost/ resource1 or http://localhost/calendar)</param>
        /// <param name="fileNames">File names of resources</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <returns>Returns all properties defined for resource</returns>
        public MultiStatus BatchGetPropertyNames(string address, string[] fileNames)
        {
            return BatchGetPropertyNames(address, fileNames, false);
        }

        /// <summary>
        /// Gets property names of resources.
        /// </summary>
        /// <param name="address">Address of resource (e.g. http://localhost/resource1.txt or http://localhost/ resource1 or http://localhost/calendar)</param>
        /// <param name="fileNames">File names of resources</param>
        /// <param name="brief">Determines if server should return Preference-Applied headers indicating how it has interpreted the request (default = false)</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <returns>Returns all properties defined for resource</returns>
        public MultiStatus BatchGetPropertyNames(string address, string[] fileNames, bool brief)
        {
            BPropFindMethod propFindMethod = new BPropFindMethod();

            string requestBody = propFindMethod.GenerateRequestBodyAllNames(fileNames);

            return BatchGetPropertyResponse(address, requestBody, brief);
        }

        /// <summary>
        /// Gets all properties of resources.
        /// </summary>
        /// <param name="address">Address of resource (e.g. http://localhost/resource1.txt or http://localhost/ resource1 or http://localhost/calendar)</param>
        /// <param name="fileNames">File names of resources</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <returns>Returns all properties defined for resource</returns>
        public MultiStatus BatchGetProperty(string address, string[] fileNames)
        {
            return BatchGetProperty(address, fileNames, false);
        }

        /// <summary>
        /// Gets all properties of resources.
        /// </summary>
        /// <param name="address">Address of resource (e.g. http://localhost/resource1.txt or http://localhost/ resource1 or http://localhost/calendar)</param>
        /// <param name="fileNames">File names of resources</param>
        /// <param name="brief">Determines if server should return Preference-Applied headers indicating how it has interpreted the request (default = false)</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <returns>Returns all properties defined for resource</returns>
        public MultiStatus BatchGetProperty(string address, string[] fileNames, bool brief)
        {
            BPropFindMethod propFindMethod = new BPropFindMethod();

            string requestBody = propFindMethod.GenerateRequestBodyAll(fileNames);

            return BatchGetPropertyResponse(address, requestBody, brief);
        }
		
		/// <summary>
		/// Shared by all batch reads; the body is built by the caller, and this method only adds
		/// headers and parses the reply.
		/// </summary>
		private MultiStatus BatchGetPropertyResponse(string address, string requestBody, bool brief) 
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            if (!address.EndsWith(Constants.ForwardSlashString))
            {
                address += Constants.ForwardSlashString;
            }
          
			MultiStatus multiStatus = null;
            
            try
            {
				HttpWebRequest webRequest = CreateWebRequest(BPropFindMethod.MethodName, address);
		
				webRequest.ContentType = WebdavMethod.ContentType;

				// Depth is fixed at zero here; the resources are selected by the file names in the
				// body, not by depth.
				webRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.Zero));

				if (setContentLength)
				{
					webRequest.ContentLength = encoding.GetByteCount(requestBody);
				}
				
				// brief selects a minimal reply; otherwise the full representation is requested.
				if (brief)
				{
					webRequest.Headers.Add("Prefer", Preference.ReturnMinimal);
				}
				else
				{
					webRequest.Headers.Add("Prefer", Preference.ReturnRepresentation);
				}

				using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
					streamWriter.Write(requestBody);
                }

				HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
				using (Stream responseStream = webResponse.GetResponseStream())
				{
					responseHeaders = webResponse.Headers;
					
					using (Stream stream = GetResponseStream(responseStream))
					{
						multiStatus = GetMultiStatus(stream);
					}
				}

				HandleMultiStatus(ref multiStatus);
            }
            catch(Exception)
            {
                throw;
            }

            return multiStatus;
		}

        /// <summary>
        /// Changes properties of resources.
        /// </summary>
        /// <param name="address">Address of resource(e.g. http://localhost/resource1.txt or http://localhost/calendar or http://localhost/ calendar)</param>
        /// <param name="fileNames">File names of resources</param>
        /// <param name="property">Properties to update</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <returns>Returns all properties defined for resource</returns>
        public MultiStatus BatchSetProperty(string address, string[] fileNames, Property[] property)
        {
            // An empty remove list lets set-only requests share BatchSetProperty without a null
            // check there.
            PropertyName[] names = new PropertyName[0];

            return BatchSetProperty(address, fileNames, property, names, false);
        }

        /// <summary>
        /// Changes properties of resources.
        /// </summary>
        /// <param name="address">Address of resource(e.g. http://localhost/resource1.txt or http://localhost/calendar or http://localhost/ calendar)</param>
        /// <param name="fileNames">File names of resources</param>
        /// <param name="property">Properties to update</param>
        /// <param name="brief">Determines if server should return Preference-Applied headers indicating how it has interpreted the request (default = false)</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <returns>Returns all properties defined for resource</returns>
        public MultiStatus BatchSetProperty(string address, string[] fileNames, Property[] property, bool brief)
        {
            PropertyName[] names = new PropertyName[0];

            return BatchSetProperty(address, fileNames, property, names, brief);
        }

        /// <summary>
        /// Changes properties of resources.
        /// </summary>
        /// <param name="address">Address of resource(e.g. http://localhost/resource1.txt or http://localhost/calendar or http://localhost/ calendar)</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <param name="fileNames">File names of resources</param>
        /// <param name="propertyName">Properties to remove</param>
        /// <returns>Returns all properties defined for resource</returns>
        public MultiStatus BatchRemoveProperty(string address, string[] fileNames, PropertyName[] propertyName)
        {
            // An empty set list turns the shared patch method into a remove-only request.
            Property[] properties = new Property[0];

            return BatchSetProperty(address, fileNames, properties, propertyName, false);
        }

        /// <summary>
        /// Changes properties of resources.
        /// </summary>
        /// <param name="address">Address of resource(e.g. http://localhost/resource1.txt or http://localhost/calendar or http://localhost/ calendar)</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <param name="fileNames">File names of resources</param>
        /// <param name="propertyName">Properties to remove</param>
        /// <param name="brief">Determines if server should return Preference-Applied headers indicating how it has interpreted the request (default = false)</param>
        /// <returns>Returns all properties defined for resource</returns>
        public MultiStatus BatchRemoveProperty(string address, string[] fileNames, PropertyName[] propertyName, bool brief)
        {
            Property[] properties = new Property[0];

            return BatchSetProperty(address, fileNames, properties, propertyName, brief);
        }

        /// <summary>
        /// Changes properties of resource.
        /// </summary>
        /// <param name="address">Address of resource(e.g. http://localhost/resource1.txt or http://localhost/calendar or http://localhost/ calendar)</param>
        /// <param name="fileNames">File names of resources</param>
        /// <param name="addProperty">Properties to add or update</param>
        /// <param name="removeProperty">Properties to remove</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <returns>Returns all properties defined for resource</returns>                
        public MultiStatus BatchChangeProperty(string address, string[] fileNames, Property[] addProperty, PropertyName[] removeProperty)
        {
            return BatchSetProperty(address, fileNames, addProperty, removeProperty, false);
        }

        /// <summary>
        /// Changes properties of resource.
        /// </summary>
        /// <param name="address">Address of resource(e.g. http://localhost/resource1.txt or http://localhost/calendar or http://localhost/ calendar)</param>
        /// <param name="fileNames">File names of resources</param>
        /// <param name="addProperty">Properties to add or update</param>
        /// <param name="removeProperty">Properties to remove</param>
        /// <param name="brief">Determines if server should return Preference-Applied headers indicating how it has interpreted the request (default = false)</param>
        /// <exception cref="WebDavException">Thrown when server returns error</exception>
        /// <returns>Returns all properties defined for resource</returns>                
        public MultiStatus BatchChangeProperty(string address, string[] fileNames, Property[] addProperty, PropertyName[] removeProperty, bool brief)
        {
            return BatchSetProperty(address, fileNames, addProperty, removeProperty, brief);
        }

		/// <summary>
		/// Both arrays must be non-null, since their Length is read before any check; the set
		/// entries are added before the remove entries, which fixes their order in the generated
		/// body.
		/// </summary>
		private MultiStatus BatchSetProperty(string address, string[] fileNames, Property[] property, PropertyName[] propertyName, bool brief) 
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            if (!address.EndsWith(Constants.ForwardSlashString))
            {
                address += Constants.ForwardSlashString;
            }
            
            MultiStatus multiStatus = null;

            try
            {
				HttpWebRequest webRequest = CreateWebRequest(BPropPatchMethod.MethodName, address);

				BPropPatchMethod patchMethod = new BPropPatchMethod();
				
				for (int i = 0; i < property.Length; i++)
				{
					patchMethod.AddPropertyToSet(property[i]);
				}
				
				for (int i = 0; i < propertyName.Length; i++)
				{
					patchMethod.AddPropertyToRemove(propertyName[i]);
				}
				
				string requestBody = patchMethod.GenerateRequestBody(fileNames);
				
				webRequest.ContentType = WebdavMethod.ContentType;

				// Unlike the read methods, no Depth header is sent for the batch patch.
				if (setContentLength)
				{
					webRequest.ContentLength = encoding.GetByteCount(requestBody);
				}

				if (brief)
				{
					webRequest.Headers.Add("Prefer", Preference.ReturnMinimal);
				}
				else
				{
					webRequest.Headers.Add("Prefer", Preference.ReturnRepresentation);
				}

				using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                {
					streamWriter.Write(requestBody);
                }
                
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
				using (Stream responseStream = webResponse.GetResponseStream())
				{
					responseHeaders = webResponse.Headers;
					
					using (Stream stream = GetResponseStream(responseStream))
					{
						multiStatus = GetMultiStatus(stream);
					}
				}

                HandleMultiStatus(ref multiStatus);
            }
            catch(Exception)
            {
                throw;
            }

            return multiStatus;
		}

		/// <summary>
		/// Gets all property names of resource.
		/// </summary>
		/// <exception cref="WebDavException">Thrown when server returns error</exception>
		/// <returns>Returns all properties names defined for resource</returns>
        public PropertyName[] GetPropertyNames()
        {
			// Uses the address held in resourceAddress on this instance.
			return GetPropertyNames(resourceAddress);
		}
		
		/// <summary>
		/// Gets all property names of resource.
		/// </summary>
		/// <param name="address">Address of resource (e.g. http://localhost/resource1.txt or http://localhost/ resource1 or http://localhost/calendar)</param>
		/// <exception cref="WebDavException">Thrown when server returns error</exception>
		/// <returns>Returns all properties names defined for resource</returns>
        public PropertyName[] GetPropertyNames(string address)
        {
			return GetPropertyNamesResponse(address);
		}

		/// <summary>
		/// Same single-propstat parsing as GetPropertiesResponse, but only names and namespaces are
		/// collected.
		/// </summary>
		private PropertyName[] GetPropertyNamesResponse(string address) 
        {
		    if (address == null) 
            {
				throw new ArgumentNullException("address");
			}
		    
			ArrayList propertyNames = new ArrayList();
		    
		    try
            {
				HttpWebRequest webRequest = CreateWebRequest(PropFindMethod.MethodName, address);

				PropFindMethod propFindMethod = new PropFindMethod();

				string requestBody = propFindMethod.GenerateRequestBodyAllNames();
		
				webRequest.ContentType = WebdavMethod.ContentType;

				webRequest.Headers.Add("Depth", EnumParser.ToDepth(Depth.Zero));

				if (setContentLength)
				{
					webRequest.ContentLength = encoding.GetByteCount(requestBody);
				}

				using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
				{
		            streamWriter.Write(requestBody);
                }
		
				HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
				using (Stream responseStream = webResponse.GetResponseStream())
		        {
					responseHeaders = webResponse.Headers;
					
					using (Stream stream = GetResponseStream(responseStream))
                    {
				        using (XmlTextReader reader = new XmlTextReader(stream))
                        {
					        reader.WhitespaceHandling = WhitespaceHandling.None;
					        reader.XmlResolver = null;
                        
					        while (reader.Read())
                            {    								
					        	if (reader.LocalName == PropertyName.PropStatName)
					        	{
					        		if (reader.NamespaceURI == Constants.DavNamespace)
					        		{	
					        			int depth = reader.Depth + 1;
								        	
					        			if (reader.Read()) 
					        			{
											// Each child element is read as a start tag with no
											// content taken, so Read moves to the next node; an
											// element with children or a text value would put the
											// reader deeper and end the loop early.
											while (reader.Depth == depth) 
                                            { 
						                    	PropertyName propertyName = new PropertyName(reader.LocalName, reader.NamespaceURI);
	        	                				
	        	                				propertyNames.Add(propertyName);
						                        
						                        // This Read advances past the current element;
						                        // without it the loop would never leave the same
						                        // node.
						                        reader.Read();
							                }
							        	}
							            break;
					        		}
						        }
						    }
						}
					}
				}
		    }
		    catch (Exception)
            {
		        throw;
		    }

			PropertyName[] propertyNames2 = new PropertyName[propertyNames.Count];
			
			for (int i = 0; i < propertyNames.Count; i++)
			{
				propertyNames2[i] = (PropertyName)propertyNames[i];
				
				// Same Val to ValueName rewrite as for property values, so names match across both
				// calls.
				if (propertyNames2[i].Name.StartsWith(Property.Val))
				{
					propertyNames2[i].Name = propertyNames2[i].Name.Replace(Property.Val, Property.ValueName);
				}
			}

			return propertyNames2;
		}

		/// <summary>
		/// Gets property names of resource.
		/// </summary>
		/// <param name="address">Address of resource (e.g. http://localhost/resource1.txt or http://localhost/ resource1 or http://localhost/calendar)</param>
		/// <param name="depth">Search depth</param>
		/// <exception cref="WebDavException">Thrown when server returns error</exception>
		/// <returns>Returns all properties names defined for resource</returns>
		public MultiStatus GetPropertyNames(string address, Depth depth)
		{	
			// Calls an overload that takes a depth and returns the parsed multi-status instead of
			// a name array.
			return GetPropertyNamesResponse(address, depth);
		}
	}
}
