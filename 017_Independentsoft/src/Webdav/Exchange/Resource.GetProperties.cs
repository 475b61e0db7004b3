/*
 * Reads WebDAV properties of a resource by sending a request whose method name comes from
 * PropFindMethod.MethodName and parsing the XML reply. Each private Find method follows the same
 * sequence: create the request with CreateWebRequest, set the content type, build the body with
 * PropFindMethod, add a depth header, optionally set ContentLength, write the body, then read the
 * reply through GetResponseStream. FindProperty, FindAllProperties and FindPropertiesAsXml parse
 * the reply themselves with an XmlTextReader. FindMultiStatus leaves parsing to GetMultiStatus and
 * HandleMultiStatus. Every request overwrites the shared responseHeaders field, so it always holds
 * the headers of the latest call, and the overloads without an address use resourceAddress.
 */
using de;
namespace Independentsoft.Webdav.Exchange
{
    public partial class Resource
    {
        /// <summary>
        /// Requests one named property and builds a Property from the first child of the first
        /// element matching ch.hgy(156100) in namespace ch.hgy(120657). The loop breaks at that
        /// first match, so any later matching elements in the reply are never read.
        /// </summary>
        private Property FindProperty(string address, PropertyName propertyName)
        {
            #region Argument Control
            if (address == null)
            {
                throw new System.ArgumentNullException(ch.hgy(159062), ch.hgy(159070));
            }
            if (propertyName == null)
            {
                throw new System.ArgumentNullException(ch.hgy(152430), ch.hgy(105825));
            }
            // GenerateRequestBody takes an array, so the single name is wrapped in a one-element
            // array.
            PropertyName[] propertyNames = new PropertyName[1];
            propertyNames[0] = propertyName;
            #endregion
            // Stays null until a matching element is found in the reply.
            Property property = null;
            try
            {
                System.Net.HttpWebRequest request = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.PropFindMethod.MethodName, address);
                request.ContentType = Independentsoft.Webdav.Exchange.Methods.WebdavMethod.ContentType;
                string body = new Independentsoft.Webdav.Exchange.Methods.PropFindMethod().GenerateRequestBody(propertyNames);
                // Depth is fixed at Depth.Zero here, unlike FindMultiStatus, which passes the
                // caller's depth into the same header.
                request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(Depth.Zero));
                // The byte count must be taken with the same encoding the body is later measured
                // by; if encoding and the writer's encoding disagree, the declared length and the bytes
                // sent will not match.
                if (this.setContentLength == true)
                {
                    request.ContentLength = encoding.GetByteCount(body);
                }
                // Disposing the writer closes the request stream, so the whole body is sent before
                // GetResponse is called.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(body);
                }
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                using (System.IO.Stream responseStream = response.GetResponseStream())
                {
                    // Headers are stored before any parsing, so they stay available even if
                    // reading the body later throws.
                    this.responseHeaders = response.Headers;
                    // The raw response stream is passed through GetResponseStream before parsing; the XML reader
                    // only ever sees the stream GetResponseStream returns.
                    using (System.IO.Stream stream = GetResponseStream(responseStream))
                    {
                        System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
                        // With no resolver, the reader does not fetch external resources such as
                        // DTDs that the reply refers to.
                        reader.XmlResolver = null;
                        // Dropping whitespace nodes means the single Read below lands on the first
                        // child element rather than on indentation between tags.
                        reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                        while (reader.Read())
                        {
                            if (reader.LocalName == ch.hgy(156100))
                            {
                                if (reader.NamespaceURI == ch.hgy(120657))
                                {
                                    // Moves from the matched element to its first child; that
                                    // child's local name and namespace become the property's name
                                    // and namespace.
                                    reader.Read();
                                    property = new Property();
                                    property.Name = reader.LocalName;
                                    property.Namespace = reader.NamespaceURI;
                                    // ReadInnerXml returns the child's content as a string and
                                    // advances past it; the result is then passed through
                                    // WebdavUtil.UnescapeXml.
                                    property.Value = reader.ReadInnerXml();
                                    if (property.Value != null)
                                    {
                                        property.Value = WebdavUtil.UnescapeXml(property.Value);
                                    }
                                    break;
                                }
                            }
                        }
                        // A name that begins with the ch.hgy(158898) text has every occurrence of
                        // that text replaced by ch.hgy(158911); FindAllProperties applies the same
                        // rewrite to each of its results.
                        if (property.Name.StartsWith(ch.hgy(158898)))
                        {
                            property.Name = property.Name.Replace(ch.hgy(158898), ch.hgy(158911));
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return property;
        }
        /// <summary>
        /// Uses the resourceAddress field as the target address.
        /// </summary>
        public Independentsoft.Webdav.Exchange.MultiStatus GetProperties(Independentsoft.Webdav.Exchange.PropertyName[] propertyName, Independentsoft.Webdav.Exchange.Depth depth)
        {
            return GetProperties(resourceAddress, propertyName, depth);
        }
        public Independentsoft.Webdav.Exchange.MultiStatus GetProperties(string address, Independentsoft.Webdav.Exchange.PropertyName[] propertyName, Independentsoft.Webdav.Exchange.Depth depth)
        {
            return FindMultiStatus(address, propertyName, depth);
        }
        /// <summary>
        /// Requests the given property names at the caller's depth, so the reply can cover more
        /// than the addressed resource. Parsing is left entirely to GetMultiStatus rather than done
        /// inline as in the other Find methods.
        /// </summary>
        private Independentsoft.Webdav.Exchange.MultiStatus FindMultiStatus(string address, Independentsoft.Webdav.Exchange.PropertyName[] propertyNames, Independentsoft.Webdav.Exchange.Depth depth)
        {
            #region Argument Control
            if (address == null)
            {
                throw new System.ArgumentNullException(ch.hgy(159062), ch.hgy(159070));
            }
            if (propertyNames == null)
            {
                throw new System.ArgumentNullException(ch.hgy(152430), ch.hgy(105825));
            }
            #endregion
            Independentsoft.Webdav.Exchange.MultiStatus multiStatus = null;
            try
            {
                System.Net.HttpWebRequest request = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.PropFindMethod.MethodName, address);
                request.ContentType = Independentsoft.Webdav.Exchange.Methods.WebdavMethod.ContentType;
                string body = new Independentsoft.Webdav.Exchange.Methods.PropFindMethod().GenerateRequestBody(propertyNames);
                // The caller's depth is converted by EnumParser.ToDepth into the header value.
                request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(depth));
                if (this.setContentLength == true)
                {
                    request.ContentLength = encoding.GetByteCount(body);
                }
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(body);
                }
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                using (System.IO.Stream responseStream = response.GetResponseStream())
                {
                    this.responseHeaders = response.Headers;
                    using (System.IO.Stream stream = GetResponseStream(responseStream))
                    {
                        // GetMultiStatus builds the multi-status object while the decoded stream is still
                        // open; it must not be moved outside the using blocks.
                        multiStatus = GetMultiStatus(stream);
                    }
                }
                // HandleMultiStatus post-processes the result after all streams are closed and may replace the
                // object, which is why it is passed by reference.
                HandleMultiStatus(ref multiStatus);
            }
            catch (System.Exception)
            {
                throw;
            }
            return multiStatus;
        }
        public string[] GetPropertiesAsXml()
        {
            // Uses the resourceAddress field as the target address.
            return GetPropertiesAsXml(resourceAddress);
        }
        public string[] GetPropertiesAsXml(string address)
        {
            return FindPropertiesAsXml(address);
        }
        /// <summary>
        /// Requests all properties at depth zero and walks three nested levels of elements,
        /// tracking the expected child depth at each level. Each child of every element matching
        /// ch.hgy(156100) is returned as raw outer XML, without unescaping. Children from every
        /// matching level-three element are gathered into one flat array, in document order.
        /// </summary>
        private string[] FindPropertiesAsXml(string address)
        {
            #region Argument Control
            if (address == null)
            {
                throw new System.ArgumentNullException(ch.hgy(159062));
            }
            // Replaced by the parsed array once reading finishes; when nothing matches it keeps
            // length zero.
            string[] result = new string[0];
            #endregion
            Independentsoft.Webdav.Exchange.Methods.PropFindMethod method = default(Independentsoft.Webdav.Exchange.Methods.PropFindMethod);
            string body = default(string);
            try
            {
                System.Net.HttpWebRequest request = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.PropFindMethod.MethodName, address);
                request.ContentType = Independentsoft.Webdav.Exchange.Methods.WebdavMethod.ContentType;
                method = new Independentsoft.Webdav.Exchange.Methods.PropFindMethod();
                // GenerateRequestBodyAll takes no names; the body asks for every property rather
                // than a chosen list.
                body = method.GenerateRequestBodyAll();
                request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(Depth.Zero));
                if (this.setContentLength == true)
                {
                    request.ContentLength = encoding.GetByteCount(body);
                }
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(body);
                }
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                using (System.IO.Stream responseStream = response.GetResponseStream())
                {
                    this.responseHeaders = response.Headers;
                    using (System.IO.Stream stream = GetResponseStream(responseStream))
                    {
                        System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
                        reader.XmlResolver = null;
                        reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                        Independentsoft.Webdav.Exchange.MultiStatus multiStatus = new Independentsoft.Webdav.Exchange.MultiStatus();
                        System.Collections.ArrayList properties = new System.Collections.ArrayList();
                        while (reader.Read())
                        {
                            if (reader.LocalName == ch.hgy(155765))
                            {
                                if (reader.NamespaceURI == ch.hgy(120657))
                                {
                                    if (reader.IsStartElement())
                                    {
                                        // responseDepth is the depth of this element's direct
                                        // children. For example, an element at depth 1 has
                                        // children at depth 2, and its end tag is back at depth 1,
                                        // so the inner loop ends when the reader reaches that end
                                        // tag.
                                        int responseDepth = reader.Depth + 1;
                                        Independentsoft.Webdav.Exchange.Response responseItem = new Independentsoft.Webdav.Exchange.Response();
                                        // If nothing follows, continue returns to the outer loop,
                                        // whose Read then returns false and ends parsing.
                                        if (!reader.Read())
                                        {
                                            continue;
                                        }
                                        // Every branch either reads and skips the current child
                                        // and continues, or falls through to the Skip at the
                                        // bottom, so each pass advances by one whole child and the
                                        // loop cannot stall.
                                        while (reader.Depth == responseDepth)
                                        {
                                            if (reader.LocalName == ch.hgy(156097))
                                            {
                                                if (reader.NamespaceURI == ch.hgy(120657))
                                                {
                                                    if (reader.IsStartElement())
                                                    {
                                                        Independentsoft.Webdav.Exchange.PropStat propStat = new Independentsoft.Webdav.Exchange.PropStat();
                                                        // Taken as in the outer level: propStatDepth is the
                                                        // depth of this element's direct children.
                                                        int propStatDepth = reader.Depth + 1;
                                                        if (!reader.Read())
                                                        {
                                                            continue;
                                                        }
                                                        while (reader.Depth == propStatDepth)
                                                        {
                                                            if (reader.LocalName == ch.hgy(156100))
                                                            {
                                                                if (reader.NamespaceURI == ch.hgy(120657))
                                                                {
                                                                    if (reader.IsStartElement())
                                                                    {
                                                                        // propDepth is the depth of the property elements
                                                                        // themselves, one level below the matched element.
                                                                        int propDepth = reader.Depth + 1;
                                                                        if (!reader.Read())
                                                                        {
                                                                            continue;
                                                                        }
                                                                        while (reader.Depth == propDepth)
                                                                        {
                                                                            // ReadOuterXml returns the whole child, tags
                                                                            // included, and moves to the next sibling, so the
                                                                            // loop ends at the parent's end tag.
                                                                            properties.Add(reader.ReadOuterXml());
                                                                        }
                                                                        // Goes back to the middle loop with the reader
                                                                        // already past the collected children, so no Skip is
                                                                        // needed here.
                                                                        continue;
                                                                    }
                                                                }
                                                            }
                                                            else if (reader.LocalName == ch.hgy(155774))
                                                            {
                                                                if (reader.NamespaceURI == ch.hgy(120657))
                                                                {
                                                                    // ReadString takes the element's text content; Skip
                                                                    // then moves past whatever remains of the element to
                                                                    // its next sibling.
                                                                    propStat.Status = reader.ReadString();
                                                                    reader.Skip();
                                                                    continue;
                                                                }
                                                            }
                                                            else if (reader.LocalName == ch.hgy(156106))
                                                            {
                                                                if (reader.NamespaceURI == ch.hgy(120657))
                                                                {
                                                                    propStat.ResponseDescription = reader.ReadString();
                                                                    reader.Skip();
                                                                    continue;
                                                                }
                                                            }
                                                            // Any child not handled above, including a matched
                                                            // name that is not a start element, is skipped
                                                            // whole, children included.
                                                            reader.Skip();
                                                        }
                                                        continue;
                                                    }
                                                }
                                            }
                                            else if (reader.LocalName == ch.hgy(125946))
                                            {
                                                if (reader.NamespaceURI == ch.hgy(120657))
                                                {
                                                    // Same pattern as the status branch: read the text,
                                                    // skip to the next sibling, continue.
                                                    responseItem.HRef = reader.ReadString();
                                                    reader.Skip();
                                                    continue;
                                                }
                                            }
                                            else if (reader.LocalName == ch.hgy(155774))
                                            {
                                                if (reader.NamespaceURI == ch.hgy(120657))
                                                {
                                                    responseItem.Status = reader.ReadString();
                                                    reader.Skip();
                                                    continue;
                                                }
                                            }
                                            else if (reader.LocalName == ch.hgy(156070))
                                            {
                                                if (reader.NamespaceURI == ch.hgy(120657))
                                                {
                                                    responseItem.Description = reader.ReadString();
                                                    reader.Skip();
                                                    continue;
                                                }
                                            }
                                            reader.Skip();
                                        }
                                        // Returns to the outer while, whose Read moves on from the
                                        // node where the inner loop stopped.
                                        continue;
                                    }
                                }
                            }
                            else if (reader.LocalName == ch.hgy(156106))
                            {
                                if (reader.NamespaceURI == ch.hgy(120657))
                                {
                                    multiStatus.Description = reader.ReadString();
                                }
                            }
                        }
                        // The ArrayList is copied into a string array in collection order, with
                        // each string rewritten on the way.
                        result = new string[properties.Count];
                        for (int index = 0; index < properties.Count; index++)
                        {
                            result[index] = (string)properties[index];
                            // Every occurrence of the ch.hgy(158900) text anywhere in the XML
                            // string is replaced by ch.hgy(158920), not only a leading one.
                            result[index] = result[index].Replace(ch.hgy(158900), ch.hgy(158920));
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return result;
        }
        public Independentsoft.Webdav.Exchange.Property[] GetProperties()
        {
            // Uses the resourceAddress field as the target address.
            return GetProperties(resourceAddress);
        }
        public Independentsoft.Webdav.Exchange.Property[] GetProperties(string address)
        {
            return FindAllProperties(address);
        }
        /// <summary>
        /// Requests all properties at depth zero and turns each child of the first element matching
        /// ch.hgy(156100) into a Property with name, namespace and unescaped inner XML. Unlike
        /// FindPropertiesAsXml, it stops after that first matching element.
        /// </summary>
        private Independentsoft.Webdav.Exchange.Property[] FindAllProperties(string address)
        {
            #region Argument Control
            if (address == null)
            {
                throw new System.ArgumentNullException(ch.hgy(159062));
            }
            System.Collections.ArrayList properties = new System.Collections.ArrayList();
            #endregion
            Independentsoft.Webdav.Exchange.Methods.PropFindMethod method = default(Independentsoft.Webdav.Exchange.Methods.PropFindMethod);
            string body = default(string);
            try
            {
                System.Net.HttpWebRequest request = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.PropFindMethod.MethodName, address);
                request.ContentType = Independentsoft.Webdav.Exchange.Methods.WebdavMethod.ContentType;
                method = new Independentsoft.Webdav.Exchange.Methods.PropFindMethod();
                body = method.GenerateRequestBodyAll();
                request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(Depth.Zero));
                if (this.setContentLength == true)
                {
                    request.ContentLength = encoding.GetByteCount(body);
                }
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(body);
                }
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                using (System.IO.Stream responseStream = response.GetResponseStream())
                {
                    this.responseHeaders = response.Headers;
                    using (System.IO.Stream stream = GetResponseStream(responseStream))
                    {
                        System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
                        reader.XmlResolver = null;
                        reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                        while (reader.Read())
                        {
                            if (reader.LocalName == ch.hgy(156100))
                            {
                                if (reader.NamespaceURI == ch.hgy(120657))
                                {
                                    // propDepth is the depth of the matched element's children;
                                    // the Read moves the reader onto the first of them.
                                    int propDepth = reader.Depth + 1;
                                    if (reader.Read())
                                    {
                                        // ReadInnerXml advances past each child to its next
                                        // sibling, so the loop ends when the reader reaches the
                                        // matched element's end tag, which sits one level
                                        // shallower.
                                        while (reader.Depth == propDepth)
                                        {
                                            Independentsoft.Webdav.Exchange.Property property = new Independentsoft.Webdav.Exchange.Property();
                                            property.Name = reader.LocalName;
                                            property.Namespace = reader.NamespaceURI;
                                            property.Value = reader.ReadInnerXml();
                                            if (property.Value != null)
                                            {
                                                property.Value = WebdavUtil.UnescapeXml(property.Value);
                                            }
                                            properties.Add(property);
                                        }
                                        // Stops reading the reply once the first matching
                                        // element's children are collected.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            // Copies the collected properties into an array, applying the same leading-text name
            // rewrite as FindProperty.
            Independentsoft.Webdav.Exchange.Property[] result = new Independentsoft.Webdav.Exchange.Property[properties.Count];
            int index;
            for (index = 0; index < properties.Count; index++)
            {
                result[index] = (Independentsoft.Webdav.Exchange.Property)properties[index];
                if (result[index].Name.StartsWith(ch.hgy(158898)))
                {
                    result[index].Name = result[index].Name.Replace(ch.hgy(158898), ch.hgy(158911));
                }
            }
            return result;
        }
        /// <summary>
        /// Delegates to GetPropertiesResponse, which takes the same address and names as FindMultiStatus but returns
        /// a flat array of properties.
        /// </summary>
        public Independentsoft.Webdav.Exchange.Property[] GetProperties(string address, Independentsoft.Webdav.Exchange.PropertyName[] propertyName)
        {
            return GetPropertiesResponse(address, propertyName);
        }
    }
}
