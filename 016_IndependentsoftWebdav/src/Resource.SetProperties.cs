/*
 * Sends WebDAV PROPFIND and PROPPATCH requests for a resource and turns the replies into property
 * names or MultiStatus results. The target is either an explicit address or the instance's url
 * field. Public overloads only reshape arguments, such as wrapping one property or turning
 * PropertyName removals into Property objects, and then call private Do methods. Each Do method
 * validates its arguments, calls PrepareRequest, builds the XML body from a method object, sets
 * the content type and optional length, writes the body and reads the reply. Every call overwrites
 * the shared httpWebRequest and httpWebResponse fields, so afterwards they hold the last request
 * and response. A WebException whose response carries an MS-Author-Via header goes to
 * HandleWebdavError, and every other failure propagates.
 */
using System;
using Independentsoft.Webdav.Methods;
using System.IO;
using System.Net;
using System.Xml;

namespace Independentsoft.Webdav
{
    public partial class Resource
    {
        /// <summary>
        /// Requests the property names at Depth 0 and reads them straight from the XML reply
        /// instead of using ParseMultiStatus. Each direct child of the reply's prop element becomes
        /// one local name and namespace pair, in document order.
        /// </summary>
        private PropertyName[] DoGetPropertyNames(string address)
        {
            PropFindMethod method = null;
            string requestBody = null;

            if (address == null)
            {
                throw new System.ArgumentNullException("address", "address is null.");
            }

            // The count is unknown until the reply has been read, so names are gathered in an
            // untyped list and copied into a typed array at the end.
            System.Collections.ArrayList items = new System.Collections.ArrayList();

            try
            {
                httpWebRequest = PrepareRequest(PropFindMethod.MethodName, address);

                method = new PropFindMethod();
                requestBody = method.GenerateRequestBodyAllNames();

                httpWebRequest.ContentType = WebdavMethod.ContentType;

                if (setContentLength)
                {
                    // The length is utf8Encoding's byte count of the body. It has to match the bytes the
                    // StreamWriter actually writes, or the request is cut short or left waiting.
                    httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
                }

                // With Depth 0 the request covers only the resource at address, so one prop block
                // in the reply is enough.
                httpWebRequest.Headers.Add("Depth", Depth.Zero);

                using (StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    writer.Write(requestBody);
                }

                // GetResponse throws WebException for error status codes, and that is how server
                // failures reach the catch below.
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream responseStream = httpWebResponse.GetResponseStream())
                {
                    XmlTextReader reader = new XmlTextReader(responseStream);
                    // A null XmlResolver keeps the reader from fetching external DTDs or entities
                    // named in the reply. WhitespaceHandling.None drops whitespace nodes, so
                    // indentation between children is not read as an extra node at the child depth
                    // with an empty name.
                    reader.XmlResolver = null;
                    reader.WhitespaceHandling = WhitespaceHandling.None;

                    while (reader.Read())
                    {
                        // Matching on the local name plus the DAV: namespace URI accepts any
                        // prefix the server uses, for example D:prop or a:prop.
                        if (reader.LocalName == "prop" && reader.NamespaceURI == "DAV:")
                        {
                            // This is the depth of the prop's direct children; the loop
                            // collects consecutive nodes at exactly this depth and stops at the
                            // first node deeper or shallower.
                            int depth = reader.Depth + 1;

                            // If the prop element is empty, as in <D:prop/>, the next node sits at
                            // the prop's own depth. The inner loop then never runs and the result
                            // is an empty array.
                            if (reader.Read())
                            {
                                while (reader.Depth == depth)
                                {
                                    PropertyName property = new PropertyName(reader.LocalName, reader.NamespaceURI);
                                    items.Add(property);

                                    // A child written as <D:getetag/> advances straight to its
                                    // sibling. A child with content, such as <x:a>1</x:a>, moves
                                    // into its text node, and collection ends after that child.
                                    reader.Read();
                                }

                                // Only the first DAV:prop in the reply is read; any later
                                // prop blocks are ignored.
                                break;
                            }
                        }
                    }
                }
            }
            catch (WebException e)
            {
                // Only errors whose response carries MS-Author-Via go to HandleWebdavError. A
                // WebException with no response, such as a connection failure, or without that
                // header is rethrown as is. If HandleWebdavError returns rather than throwing,
                // execution continues after the catch and the names gathered so far are returned.
                if (e.Response != null && e.Response.Headers["MS-Author-Via"] != null)
                {
                    HandleWebdavError(e.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception)
            {
                // A bare throw keeps the original stack trace, so other exceptions reach the
                // caller unchanged.
                throw;
            }

            PropertyName[] list = new PropertyName[items.Count];

            for (int i = 0; i < items.Count; i++)
            {
                list[i] = (PropertyName)items[i];
            }

            return list;
        }

        /// <summary>
        /// Here the caller chooses the Depth, and the reply comes back as ParseMultiStatus builds
        /// it rather than as a flat list of names.
        /// </summary>
        public MultiStatus GetPropertyNames(string address, string depth)
        {
            return DoGetPropertyNames(address, depth);
        }

        private MultiStatus DoGetPropertyNames(string address, string depth)
        {
            PropFindMethod method = null;
            string requestBody = null;

            if (address == null)
            {
                throw new System.ArgumentNullException("address", "address is null.");
            }

            // Zero and One must match exactly, while Infinity is compared after the argument is
            // lowercased, and any other value raises ArgumentException. A null depth fails both
            // equality checks and then throws NullReferenceException from ToLower, not
            // ArgumentException.
            if (!(depth == Depth.Zero || depth == Depth.One || depth.ToLower() == Depth.Infinity))
            {
                throw new System.ArgumentException("Wrong depth value.");
            }

            MultiStatus response = null;

            try
            {
                httpWebRequest = PrepareRequest(PropFindMethod.MethodName, address);

                method = new PropFindMethod();
                requestBody = method.GenerateRequestBodyAllNames();

                httpWebRequest.ContentType = WebdavMethod.ContentType;

                if (setContentLength)
                {
                    httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
                }

                // The header carries the depth string exactly as passed, so a mixed-case infinity
                // value accepted above also goes out in that case.
                httpWebRequest.Headers.Add("Depth", depth);

                using (StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    writer.Write(requestBody);
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream inStream = httpWebResponse.GetResponseStream())
                {
                    response = ParseMultiStatus(inStream);
                }
            }
            catch (WebException e)
            {
                // If HandleWebdavError returns here, the method returns null, because response was
                // never assigned.
                if (e.Response != null && e.Response.Headers["MS-Author-Via"] != null)
                {
                    HandleWebdavError(e.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception)
            {
                throw;
            }

            return response;
        }

        public MultiStatus ChangeProperty(Property[] addProperty, PropertyName[] removeProperty)
        {
            // url is passed as the address. If it is null, DoChangeProperty throws
            // ArgumentNullException.
            return ChangeProperty(url, addProperty, removeProperty);
        }

        public MultiStatus ChangeProperty(string address, Property[] addProperty, PropertyName[] removeProperty)
        {
            // Each PropertyName is wrapped in a Property, so both removal forms reach the same
            // Property[] overload. A null removeProperty throws NullReferenceException at Length,
            // before DoChangeProperty checks its arguments.
            Property[] remove = new Property[removeProperty.Length];

            for (int i = 0; i < removeProperty.Length; i++)
            {
                remove[i] = new Property(removeProperty[i]);
            }

            return ChangeProperty(address, addProperty, remove);
        }

        public MultiStatus ChangeProperty(Property[] addProperty, Property[] removeProperty)
        {
            return ChangeProperty(url, addProperty, removeProperty);
        }

        public MultiStatus ChangeProperty(string address, Property[] addProperty, Property[] removeProperty)
        {
            return DoChangeProperty(address, addProperty, removeProperty);
        }

        /// <summary>
        /// Builds one PROPPATCH body that puts every addProperty entry in the set list and every
        /// removeProperty entry in the remove list, in array order. Its steps match the
        /// three-argument DoSetProperty below, so ChangeProperty and SetProperty with removals send
        /// the same request. Empty arrays pass validation and still send a request.
        /// </summary>
        private MultiStatus DoChangeProperty(string address, Property[] addProperty, Property[] removeProperty)
        {
            PropPatchMethod method = null;

            if (address == null)
            {
                throw new System.ArgumentNullException("address", "address is null.");
            }

            if (addProperty == null)
            {
                throw new System.ArgumentNullException("addProperty", "addProperty is null.");
            }

            if (removeProperty == null)
            {
                throw new System.ArgumentNullException("removeProperty", "removeProperty is null.");
            }

            MultiStatus response = null;

            try
            {
                // Unlike the PROPFIND methods, no Depth header is added for PROPPATCH.
                httpWebRequest = PrepareRequest(PropPatchMethod.MethodName, address);

                method = new PropPatchMethod();

                for (int i = 0; i < addProperty.Length; i++)
                {
                    method.AddPropertyToSet(addProperty[i]);
                }

                for (int i = 0; i < removeProperty.Length; i++)
                {
                    method.AddPropertyToRemove(removeProperty[i]);
                }

                // The body is generated only after both loops have run, so it contains the set
                // entries and the remove entries.
                string requestBody = method.GenerateRequestBody();

                httpWebRequest.ContentType = WebdavMethod.ContentType;

                if (setContentLength)
                {
                    httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
                }

                using (StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    writer.Write(requestBody);
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream inStream = httpWebResponse.GetResponseStream())
                {
                    response = ParseMultiStatus(inStream);
                }
            }
            catch (WebException e)
            {
                if (e.Response != null && e.Response.Headers["MS-Author-Via"] != null)
                {
                    HandleWebdavError(e.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception)
            {
                throw;
            }

            return response;
        }

        /// <summary>
        /// Overloads without an address target the instance's url field.
        /// </summary>
        public MultiStatus SetProperty(Property[] property)
        {
            return SetProperty(url, property);
        }

        public MultiStatus SetProperty(Property property)
        {
            return SetProperty(url, property);
        }

        public MultiStatus SetProperty(string address, Property[] property)
        {
            return DoSetProperty(address, property);
        }

        public MultiStatus SetProperty(string address, Property property)
        {
            // The single property is wrapped in a one-element array. A null property is therefore
            // not caught by DoSetProperty's null check, because the array itself is not null.
            Property[] properties = new Property[1];
            properties[0] = property;

            return DoSetProperty(address, properties);
        }

        /// <summary>
        /// A set-only PROPPATCH: each entry of property goes into the set list and nothing is
        /// removed. An empty array passes validation and still sends a request.
        /// </summary>
        private MultiStatus DoSetProperty(string address, Property[] property)
        {
            PropPatchMethod method = null;

            if (address == null)
            {
                throw new System.ArgumentNullException("address", "address is null.");
            }

            if (property == null)
            {
                throw new System.ArgumentNullException("property", "property is null.");
            }

            MultiStatus response = null;

            try
            {
                httpWebRequest = PrepareRequest(PropPatchMethod.MethodName, address);

                method = new PropPatchMethod();

                for (int i = 0; i < property.Length; i++)
                {
                    method.AddPropertyToSet(property[i]);
                }

                string requestBody = method.GenerateRequestBody();

                httpWebRequest.ContentType = WebdavMethod.ContentType;

                if (setContentLength)
                {
                    httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
                }

                using (StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    writer.Write(requestBody);
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream inStream = httpWebResponse.GetResponseStream())
                {
                    response = ParseMultiStatus(inStream);
                }
            }
            catch (WebException e)
            {
                if (e.Response != null && e.Response.Headers["MS-Author-Via"] != null)
                {
                    // As in the other methods, a WebException carrying MS-Author-Via goes to
                    // HandleWebdavError. The method returns null if that call does not throw.
                    HandleWebdavError(e.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception)
            {
                throw;
            }

            return response;
        }

        public MultiStatus SetProperty(Property[] addProperty, PropertyName[] removeProperty)
        {
            return SetProperty(url, addProperty, removeProperty);
        }

        public MultiStatus SetProperty(string address, Property[] addProperty, PropertyName[] removeProperty)
        {
            // Converts PropertyName removals into Property objects in the same way as the
            // ChangeProperty overload. A null removeProperty fails here with
            // NullReferenceException.
            Property[] remove = new Property[removeProperty.Length];

            for (int i = 0; i < removeProperty.Length; i++)
            {
                remove[i] = new Property(removeProperty[i]);
            }

            return SetProperty(address, addProperty, remove);
        }

        public MultiStatus SetProperty(Property[] addProperty, Property[] removeProperty)
        {
            return SetProperty(url, addProperty, removeProperty);
        }

        public MultiStatus SetProperty(string address, Property[] addProperty, Property[] removeProperty)
        {
            return DoSetProperty(address, addProperty, removeProperty);
        }

        /// <summary>
        /// Set entries are added first and removals second, then the whole body is written as one
        /// PROPPATCH request and the reply is parsed with ParseMultiStatus.
        /// </summary>
        private MultiStatus DoSetProperty(string address, Property[] addProperty, Property[] removeProperty)
        {
            PropPatchMethod method = null;

            if (address == null)
            {
                throw new System.ArgumentNullException("address", "address is null.");
            }

            if (addProperty == null)
            {
                throw new System.ArgumentNullException("addProperty", "addProperty is null.");
            }

            if (removeProperty == null)
            {
                throw new System.ArgumentNullException("removeProperty", "removeProperty is null.");
            }

            MultiStatus response = null;

            try
            {
                httpWebRequest = PrepareRequest(PropPatchMethod.MethodName, address);

                method = new PropPatchMethod();

                for (int i = 0; i < addProperty.Length; i++)
                {
                    method.AddPropertyToSet(addProperty[i]);
                }

                for (int i = 0; i < removeProperty.Length; i++)
                {
                    method.AddPropertyToRemove(removeProperty[i]);
                }

                string requestBody = method.GenerateRequestBody();

                httpWebRequest.ContentType = WebdavMethod.ContentType;

                if (setContentLength)
                {
                    httpWebRequest.ContentLength = utf8Encoding.GetByteCount(requestBody);
                }

                using (StreamWriter writer = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    writer.Write(requestBody);
                }

                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (Stream inStream = httpWebResponse.GetResponseStream())
                {
                    response = ParseMultiStatus(inStream);
                }
            }
            catch (WebException e)
            {
                if (e.Response != null && e.Response.Headers["MS-Author-Via"] != null)
                {
                    HandleWebdavError(e.Response);
                }
                else
                {
                    throw;
                }
            }
            catch (System.Exception)
            {
                throw;
            }

            // This is null when HandleWebdavError returned without throwing, and otherwise the
            // parsed multistatus reply.
            return response;
        }
    }
}
