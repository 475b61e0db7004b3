using Independentsoft.Webdav.Methods;
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;

namespace Independentsoft.Webdav
{
    /// <summary>
    /// Represents a Webdav resource like file or folder.
    /// </summary>
    public partial class Resource
    {
        /// <summary>
        /// Walks a multistatus body by element depth rather than by a DOM. Each nested loop runs
        /// while the reader stays at one child depth, so every branch must leave the reader on the
        /// next sibling or on the closing parent. An empty body yields a MultiStatus with an empty
        /// Response array.
        /// </summary>
        private MultiStatus ParseMultiStatus(Stream responseStream)
        {
            ArrayList responses = new ArrayList();
            MultiStatus multistatus = new MultiStatus();

            try
            {
                XmlTextReader reader = new XmlTextReader(responseStream);
                reader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external entities and DTD references in the server reply are
                // never fetched.
                reader.XmlResolver = null;

                while (reader.Read())
                {
                    // Only start elements open a response. The matching end tag has the same name
                    // and must not start a second Response.
                    if (reader.LocalName == Response.LocalName && reader.NamespaceURI == Response.NamespaceURI && reader.IsStartElement())
                    {
                        Response response = new Response();
                        // Children of this response sit exactly one level deeper. The loop below
                        // stops once the reader climbs back to the response's end tag.
                        int rootDeph = reader.Depth + 1;
                        
                        ArrayList propStatList = new ArrayList();

                        // A self-closing or empty response skips this block, so its PropStat stays
                        // unset rather than becoming an empty array.
                        if (reader.Read())
                        {
                            while (reader.Depth == rootDeph)
                            {
                                if (reader.LocalName == PropStat.LocalName && reader.NamespaceURI == PropStat.NamespaceURI && reader.IsStartElement())
                                {
                                    PropStat propStat = new PropStat();
                                    // Same depth rule one level down: the propstat's children are
                                    // read until the reader leaves that level.
                                    int stateDepth = reader.Depth + 1;
                                    if (reader.Read())
                                    {
                                        while (reader.Depth == stateDepth)
                                        {
                                            if (reader.LocalName == Prop.LocalName && reader.NamespaceURI == Prop.NamespaceURI && reader.IsStartElement())
                                            {
                                                Prop prop = new Prop();
                                                ArrayList propertyList = new ArrayList();
                                                // Each element directly under prop becomes one
                                                // Property, whatever its namespace. Unknown names
                                                // are kept, not filtered.
                                                int propertyDepth = reader.Depth + 1;

                                                if (reader.Read())
                                                {
                                                    while (reader.Depth == propertyDepth)
                                                    {
                                                        Property property = new Property();
                                                        property.Namespace = reader.NamespaceURI;
                                                        property.Name = reader.LocalName;
                                                        // ReadInnerXml returns the child markup as raw text
                                                        // and moves the reader past the end tag. This is the
                                                        // only thing that advances this loop, so removing it
                                                        // would loop forever.
                                                        property.Value = reader.ReadInnerXml();
                                                        propertyList.Add(property);
                                                    }
                                                }

                                                // Copied into a typed array because the public model
                                                // exposes arrays, not ArrayList. An empty prop gives
                                                // a zero-length array.
                                                Property[] properties = new Property[propertyList.Count];

                                                for (int i = 0; i < propertyList.Count; i++)
                                                {
                                                    properties[i] = (Property)propertyList[i];
                                                }

                                                prop.Property = properties;
                                                propStat.Prop = prop;
                                                // The reader already sits on the next sibling, so
                                                // the Skip at the bottom must not run.
                                                continue;
                                            }
                                            else if (reader.LocalName == Status.LocalName && reader.NamespaceURI == Status.NamespaceURI)
                                            {
                                                // ReadString takes the text content; Skip then moves
                                                // past the end tag to the next sibling.
                                                propStat.Status = reader.ReadString();
                                                reader.Skip();
                                                continue;
                                            }
                                            else if (reader.LocalName == ResponseDescription.LocalName && reader.NamespaceURI == ResponseDescription.NamespaceURI)
                                            {
                                                propStat.ResponseDescription = reader.ReadString();
                                                reader.Skip();
                                                continue;
                                            }

                                            // Unrecognised children of propstat are stepped over
                                            // whole, including their subtrees.
                                            reader.Skip();
                                        }

                                        propStatList.Add(propStat);
                                    }

                                    // Also reached when the propstat has no content, in which case
                                    // no PropStat is added.
                                    continue;
                                }
                                else if (reader.LocalName == Href.LocalName && reader.NamespaceURI == Href.NamespaceURI)
                                {
                                    response.HRef = reader.ReadString();
                                    reader.Skip();
                                    continue;
                                }
                                else if (reader.LocalName == Status.LocalName && reader.NamespaceURI == Status.NamespaceURI)
                                {
                                    response.Status = reader.ReadString();
                                    reader.Skip();
                                    continue;
                                }
                                else if (reader.LocalName == Description.LocalName && reader.NamespaceURI == Description.NamespaceURI)
                                {
                                    response.Description = reader.ReadString();
                                    reader.Skip();
                                    continue;
                                }

                                // Unrecognised children of response, including an empty prop-less
                                // element, are skipped with their subtrees.
                                reader.Skip();
                            }

                            PropStat[] propStats = new PropStat[propStatList.Count];

                            for (int i = 0; i < propStatList.Count; i++)
                            {
                                propStats[i] = (PropStat)propStatList[i];
                            }

                            response.PropStat = propStats;
                        }

                        responses.Add(response);
                        continue;
                    }
                    else if (reader.LocalName == ResponseDescription.LocalName && reader.NamespaceURI == ResponseDescription.NamespaceURI)
                    {
                        // Only the top-level description is read here. Descriptions inside
                        // propstat are handled above.
                        multistatus.Description = reader.ReadString();
                        continue;
                    }
                }

                Response[] items = new Response[responses.Count];

                for (int i = 0; i < responses.Count; i++)
                {
                    items[i] = (Response)responses[i];
                }

                multistatus.Response = items;

                return multistatus;
            }
            catch(WebException ex)
            {
                if(ex.Response != null && ex.Response.Headers[HttpResponseHeader.WwwAuthenticate] != null)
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

            return multistatus;
        }

        /// <summary>
        /// Modifies resource properties.
        /// </summary>
        /// <param name="propertyName">Name of property.</param>
        /// <param name="propertyValue">Value of property.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus SetProperty(string propertyName, string propertyValue)
        {
            // Targets the address this Resource was built for, with the default property
            // namespace.
            return SetProperty(url, propertyName, propertyValue);
        }


        /// <summary>
        /// Modifies resource properties.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="propertyName">Name of property.</param>
        /// <param name="propertyValue">Property value.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus SetProperty(string address, string propertyName, string propertyValue)
        {
            // Properties given only by name are placed in Property.DefaultNamespace.
            Property property = new Property(propertyName, Property.DefaultNamespace, propertyValue);
            return SetProperty(address, property);
        }

        /// <summary>
        /// Modifies resource properties.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="propertyName">Name of property.</param>
        /// <param name="propertyNamespace">Property namespace.</param>
        /// <param name="propertyValue">Property value.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus SetProperty(string address, string propertyName, string propertyNamespace, string propertyValue)
        {
            Property property = new Property(propertyName, propertyNamespace, propertyValue);
            return SetProperty(address, property);
        }

        /// <summary>
        /// Removes resource property.
        /// </summary>
        /// <param name="propertyName">Name of property.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(string propertyName)
        {
            return RemoveProperty(url, propertyName);
        }

        /// <summary>
        /// Removes resource property.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="propertyName">Name of property.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(string address, string propertyName)
        {
            // Name-only removal uses Property.DefaultNamespace, the same namespace SetProperty
            // uses for name-only properties.
            PropertyName name = new PropertyName(propertyName, Property.DefaultNamespace);
            return RemoveProperty(address, name);
        }

        /// <summary>
        /// Removes resource property.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="propertyName">Name of property.</param>
        /// <param name="propertyNamespace">Property namespace.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(string address, string propertyName, string propertyNamespace)
        {
            Property property = new Property(propertyName, propertyNamespace);
            return RemoveProperty(address, property);
        }

        /// <summary>
        /// Removes resource property.
        /// </summary>
        /// <param name="propertyName">Resource property name.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(PropertyName propertyName)
        {
            return RemoveProperty(url, propertyName);
        }

        /// <summary>
        /// Removes resource properties.
        /// </summary>
        /// <param name="propertyName">Resource property names.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(PropertyName[] propertyName)
        {
            return RemoveProperty(url, propertyName);
        }

        /// <summary>
        /// Removes resource properties.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="propertyName">Array of property names.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(string address, PropertyName[] propertyName)
        {
            // Converts each name into a Property so every removal path ends in
            // InternalRemoveProperty. A null element in the array reaches the Property constructor
            // unchecked.
            Property[] properties = new Property[propertyName.Length];

            for (int i = 0; i < propertyName.Length; i++)
            {
                properties[i] = new Property(propertyName[i]);
            }

            return RemoveProperty(address, properties);
        }

        /// <summary>
        /// Removes resource property.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="propertyName">Name of property.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(string address, PropertyName propertyName)
        {
            Property property = new Property(propertyName);
            return RemoveProperty(address, property);
        }

        /// <summary>
        /// Removes resource property.
        /// </summary>        
        /// <param name="address">Resource URL.</param>
        /// <param name="property">Property object.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(string address, Property[] property)
        {
            return InternalRemoveProperty(address, property);
        }

        /// <summary>
        /// Removes resource property.
        /// </summary>
        /// <param name="property">Property object.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(Property[] property)
        {
            return InternalRemoveProperty(url, property);
        }

        /// <summary>
        /// Removes resource property.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="property">Property object.</param>
        /// <returns>MultiStatus object.</returns>
        public MultiStatus RemoveProperty(string address, Property property)
        {
            Property[] properties = new Property[1];
            properties[0] = property;
            return InternalRemoveProperty(address, properties);
        }

        /// <summary>
        /// Sends one PROPPATCH that removes all given properties together. An empty array still
        /// sends a request with no removals.
        /// </summary>
        private MultiStatus InternalRemoveProperty(string address, Property[] property)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address", "address cannot be null.");
            }

            if (property == null)
            {
                throw new ArgumentNullException("property", "property cannot be null.");
            }

            // The request is stored on the instance, so concurrent calls on one Resource overwrite
            // each other's request and response.
            httpWebRequest = PrepareRequest(PropPatchMethod.MethodName, address);

            PropPatchMethod propPatch = new PropPatchMethod();

            for (int i = 0; i < property.Length; i++)
            {
                propPatch.AddPropertyToRemove(property[i]);
            }

            string body = propPatch.GenerateRequestBody();
            httpWebRequest.ContentType = WebdavMethod.ContentType;


            // ContentLength is the encoded byte count, not the character count, so a body with
            // multi-byte characters is still sent at full length.
            if (setContentLength)
            {
                httpWebRequest.ContentLength = (long)utf8Encoding.GetByteCount(body);
            }

            MultiStatus multiStatus = null;

            try
            {
                // Disposing the writer flushes the body and closes the request stream. GetResponse
                // must come after this.
                using (StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    writer.Write(body);
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    multiStatus = ParseMultiStatus(stream);
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Response.Headers[HttpResponseHeader.WwwAuthenticate] != null)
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

            return multiStatus;
        }

        /// <summary>
        /// Performs a copy of resource.
        /// </summary>
        /// <param name="source">Source resource URL.</param>
        /// <param name="destination">Destination resource URL.</param>
        /// <returns>True if resource was copied otherwise false.</returns>
        public bool Copy(string source, string destination)
        {
            // Defaults: no overwrite, and a recursive copy of collections.
            return Copy(source, destination, false);
        }

        /// <summary>
        /// Performs a copy of resource.
        /// </summary>
        /// <param name="source">Source resource URL.</param>
        /// <param name="destination">Destination resource URL.</param>
        /// <param name="overwrite">True to overwrite destination resource, false otherwise.</param>
        /// <returns>True if resource was copied otherwise false.</returns>
        public bool Copy(string source, string destination, bool overwrite)
        {
            return Copy(source, destination, overwrite, true);
        }

        /// <summary>
        /// Performs a copy of resource.
        /// </summary>
        /// <param name="source">Source resource URL.</param>
        /// <param name="destination">Destination resource URL.</param>
        /// <param name="overwrite">True to overwrite destination resource, false otherwise.</param>
        /// <param name="recursive">Specify if the resource should be copied recursively.</param>
        /// <returns>True if resource was copied otherwise false.</returns>
        public bool Copy(string source, string destination, bool overwrite, bool recursive)
        {
            return InternalCopy(source, destination, overwrite, recursive);
        }

        /// <summary>
        /// Returns true only for 200, 201 or 204. GetResponse throws for error statuses, so those
        /// reach the catch, where an authentication challenge goes through HandleWebdavError.
        /// </summary>
        private bool InternalCopy(string source, string destination, bool overwrite, bool recursive)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source", "Source URL cannot be null.");
            }

            if (destination == null)
            {
                throw new ArgumentNullException("destination", "Destination URL cannot be null.");
            }

            CopyMethod copyMethod = new CopyMethod(source, destination, overwrite);

            bool success = false;

            try
            {
                // The method is sent to the source URL. The target travels only in the Destination
                // header.
                httpWebRequest = PrepareRequest(CopyMethod.MethodName, source);

                httpWebRequest.Headers.Add("Destination", destination);

                // Raises the timeout to one hour (3,600,000 ms), since a deep copy may run long. A
                // larger configured timeout is kept, never lowered.
                if (httpWebRequest.Timeout < 3600000)
                {
                    httpWebRequest.Timeout = 3600000;
                }

                // Overwrite is always sent explicitly as "T" or "F", so the server default never
                // applies.
                if (overwrite)
                {
                    httpWebRequest.Headers.Add("Overwrite", "T");
                }
                else
                {
                    httpWebRequest.Headers.Add("Overwrite", "F");
                }

                // Recursive maps to Depth infinity. Otherwise only the resource itself is copied,
                // with Depth zero.
                if (recursive)
                {
                    httpWebRequest.Headers.Add("Depth", Depth.Infinity);
                }
                else
                {
                    httpWebRequest.Headers.Add("Depth", Depth.Zero);
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                // The body is opened only so it is disposed, which releases the connection. Its
                // content is ignored.
                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    if (httpWebResponse.StatusCode.Equals(HttpStatusCode.NoContent) || httpWebResponse.StatusCode.Equals(HttpStatusCode.OK) || httpWebResponse.StatusCode.Equals(HttpStatusCode.Created))
                    {
                        success = true;
                    }
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Response.Headers[HttpResponseHeader.WwwAuthenticate] != null)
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

            return success;
        }

        /// <summary>
        /// Performs a move of resource.
        /// </summary>
        /// <param name="source">Source resource URL.</param>
        /// <param name="destination">Destination resource URL.</param>
        /// <returns>True if resource was moved otherwise false.</returns>
        public bool Move(string source, string destination)
        {
            // Defaults to no overwrite. Move sends no Depth header at all.
            return Move(source, destination, false);
        }

        /// <summary>
        /// Performs a move of resource.
        /// </summary>
        /// <param name="source">Source resource URL.</param>
        /// <param name="destination">Destination resource URL.</param>
        /// <param name="overwrite">True to overwrite destination resource, false otherwise.</param>
        /// <returns>True if resource was moved otherwise false.</returns>
        public bool Move(string source, string destination, bool overwrite)
        {
            return InternalMove(source, destination, overwrite);
        }

        /// <summary>
        /// Same success rule as copy: 200, 201 or 204 give true.
        /// </summary>
        private bool InternalMove(string source, string destination, bool overwrite)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source", "Source URL cannot be null.");
            }

            if (destination == null)
            {
                throw new ArgumentNullException("destination", "Destination URL cannot be null.");
            }

            MoveMethod moveMethod = new MoveMethod(source, destination, overwrite);

            bool success = false;

            try
            {
                httpWebRequest = PrepareRequest(MoveMethod.MethodName, source);

                httpWebRequest.Headers.Add("Destination", destination);

                // Same one-hour minimum as copy: 3,600,000 ms.
                if (httpWebRequest.Timeout < 3600000)
                {
                    httpWebRequest.Timeout = 3600000;
                }

                if (overwrite)
                {
                    httpWebRequest.Headers.Add("Overwrite", "T");
                }
                else
                {
                    httpWebRequest.Headers.Add("Overwrite", "F");
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    if (httpWebResponse.StatusCode.Equals(HttpStatusCode.NoContent) || httpWebResponse.StatusCode.Equals(HttpStatusCode.OK) || httpWebResponse.StatusCode.Equals(HttpStatusCode.Created))
                    {
                        success = true;
                    }
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Response.Headers[HttpResponseHeader.WwwAuthenticate] != null)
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

            return success;
        }

        /// <summary>
        /// Create a lock on resource URL.
        /// </summary>
        /// <returns>ActiveLock object.</returns>
        public ActiveLock Lock()
        {
            // Without an explicit depth, a lock covers only the resource itself.
            ActiveLock al = new ActiveLock(Depth.Zero);
            return Lock(url, al);
        }

        /// <summary>
        /// Create a lock on resource URL.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <returns>ActiveLock object.</returns>
        public ActiveLock Lock(string address)
        {
            ActiveLock al = new ActiveLock(Depth.Zero);
            return Lock(address, al);
        }

        /// <summary>
        /// Create a lock on resource URL.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="depth">Lock depth. Can be <see cref="Independentsoft.Webdav.Depth.Zero"/> or <see cref="Independentsoft.Webdav.Depth.Infinity"/></param>
        /// <returns>ActiveLock object.</returns>
        public ActiveLock Lock(string address, string depth)
        {
            ActiveLock al = new ActiveLock(depth);
            return Lock(address, al);
        }

        /// <summary>
        /// Create a lock on resource URL.
        /// </summary>
        /// <param name="timeout">Timeout value. This value should be specified in seconds.</param>
        /// <returns>ActiveLock object.</returns>
        public ActiveLock Lock(int timeout)
        {
            ActiveLock al = new ActiveLock(timeout);
            return Lock(url, al);
        }

        /// <summary>
        /// Create a lock on resource URL.
        /// </summary>
        /// <param name="depth">Lock depth. Can be <see cref="Independentsoft.Webdav.Depth.Zero"/> or <see cref="Independentsoft.Webdav.Depth.Infinity"/></param>
        /// <param name="timeout">Timeout value. This value should be specified in seconds.</param>
        /// <returns>ActiveLock object.</returns>
        public ActiveLock Lock(string depth, int timeout)
        {
            ActiveLock al = new ActiveLock(depth, timeout);
            return Lock(url, al);
        }

        /// <summary>
        /// Create a lock on resource URL.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="depth">Lock depth. Can be <see cref="Independentsoft.Webdav.Depth.Zero"/> or <see cref="Independentsoft.Webdav.Depth.Infinity"/></param>
        /// <param name="timeout">Timeout value. T can be a positive integer representing the number of seconds, or it can be "infinite".</param>
        /// <returns>ActiveLock object.</returns>
        public ActiveLock Lock(string address, string depth, string timeout)
        {
            ActiveLock al = new ActiveLock(depth, timeout);
            return Lock(address, al);
        }

        /// <summary>
        /// Create a lock on resource URL.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="depth">Lock depth. Can be <see cref="Independentsoft.Webdav.Depth.Zero"/> or <see cref="Independentsoft.Webdav.Depth.Infinity"/></param>
        /// <param name="timeout">Timeout value. This value should be specified in seconds.</param>
        /// <returns>ActiveLock object.</returns>
        public ActiveLock Lock(string address, string depth, int timeout)
        {
            ActiveLock al = new ActiveLock(depth, timeout);
            return Lock(address, al);
        }

        /// <summary>
        /// Create a lock on resource URL.
        /// </summary>
        /// <param name="activeLock">Active lock object. Contains information for lock. If undefined value is used default value will be used.</param>
        /// <returns>ActiveLock object.</returns>
        public ActiveLock Lock(ActiveLock activeLock)
        {
            return Lock(url, activeLock);
        }

        /// <summary>
        /// Create a lock on resource URL.
        /// </summary>
        /// <param name="address">Resource URL.</param>
        /// <param name="activeLock">Active lock object. Contains information for lock. If undefined value is used default value will be used.</param>
        /// <returns>ActiveLock object.</returns>
        public ActiveLock Lock(string address, ActiveLock activeLock)
        {
            // Throws NullReferenceException if activeLock is null, before any address check.
            return InternalLock(address, activeLock.Scope, activeLock.Depth, activeLock.Timeout, activeLock.Owner, activeLock.Type);
        }

        /// <summary>
        /// Returns the lock the server granted, parsed from the reply.
        /// </summary>
        private ActiveLock InternalLock(string address, LockScope scope, string depth, string timeout, string owner, string type)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address", "address cannot be null.");
            }

            // Depth zero must match exactly. Any other value is lowercased before comparing with
            // infinity, so a different letter case of infinity is accepted.
            if (depth != Depth.Zero)
            {
                if (depth.ToLower() != Depth.Infinity)
                {
                    throw new ArgumentException(Depth.Zero + " or " + Depth.Infinity + " depth expected.");
                }
            }

            // The request is created only after validation, so a rejected depth leaves the stored
            // request untouched.
            httpWebRequest = PrepareRequest(LockMethod.MethodName, address);
            LockMethod method = new LockMethod(scope, depth, timeout, owner, type);

			string body = method.GenerateRequestBody();
			httpWebRequest.ContentType = WebdavMethod.ContentType;

			// Byte count of the body, as for property removal.
			if (setContentLength)
			{
				httpWebRequest.ContentLength = (long)utf8Encoding.GetByteCount(body);
			}

            httpWebRequest.Headers.Add("Timeout", timeout);
            // The depth is sent as given by the caller, not in its lowercased form.
            httpWebRequest.Headers.Add("Depth", depth);

            ActiveLock activeLock = null;

            try
            {
                // The body must be fully written and the stream closed before GetResponse is
                // called.
                using (StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    writer.Write(body);
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream stream = httpWebResponse.GetResponseStream())
                {
                    activeLock = GetActiveLock(stream);
                }
            }
            catch (WebException ex)
            {
                if (ex.Response != null && ex.Response.Headers[HttpResponseHeader.WwwAuthenticate] != null)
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

            return activeLock;
        }
    }
}
