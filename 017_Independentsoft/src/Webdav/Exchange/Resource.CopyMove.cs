/*
 * Sends WebDAV-style copy, move, batch copy, batch move and property-patch requests through
 * HttpWebRequest, and builds lock requests from an ActiveLock. Public overloads fill in defaults
 * and pass the work to one private worker per operation. Each worker checks for null addresses,
 * creates the request with CreateWebRequest, adds headers, writes a body where there is one, then
 * reads the reply. Single copy and move return true only for a 200, 201 or 204 status. The batch
 * and property-patch workers parse the reply into a MultiStatus and pass it through
 * HandleMultiStatus, and every worker stores the reply headers in the shared responseHeaders
 * field, which holds the headers of the latest call.
 */
namespace Independentsoft.Webdav.Exchange
{
    public partial class Resource
    {
        /// <summary>
        /// Copies without overwriting. Through the overload chain this becomes Copy(source,
        /// destination, false, true, false), so the copy is recursive and renaming is not allowed.
        /// </summary>
        public bool Copy(string source, string destination)
        {
            return Copy(source, destination, false);
        }
        /// <summary>
        /// Shared worker for every Copy overload. It sends one request with no body, turns the
        /// three flags into headers, and reports success from the status code alone; no
        /// multi-status body is read.
        /// </summary>
        private bool internalCopy(string source, string destination, bool overwrite, bool recursive, bool allowRename)
        {
            // A null source or destination throws ArgumentNullException before any request is
            // built; the parameter name and message given to that exception come from ch.hgy.
            if (source == null)
            {
                throw new System.ArgumentNullException(ch.hgy(103062), ch.hgy(156621));
            }
            if (destination == null)
            {
                throw new System.ArgumentNullException(ch.hgy(156582), ch.hgy(156586));
            }
            new Independentsoft.Webdav.Exchange.Methods.CopyMethod();
            // Stays false unless one of the accepted statuses arrives, so a reply with any other
            // status that does not throw yields false.
            bool result = false;
            try
            {
                // The request targets source, and the copy method name selects the verb;
                // destination travels only in the header added next.
                System.Net.HttpWebRequest request = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.CopyMethod.MethodName, source);
                request.Headers.Add(ch.hgy(100505), destination);
                // Both branches add the same header name, so the header is always present; only
                // its value depends on overwrite.
                if (overwrite)
                {
                    request.Headers.Add(ch.hgy(156552), ch.hgy(16561));
                }
                else
                {
                    request.Headers.Add(ch.hgy(156552), ch.hgy(16601));
                }
                // As with overwrite, this header is sent either way, with one of two values chosen
                // by allowRename.
                if (allowRename)
                {
                    request.Headers.Add(ch.hgy(156530), ch.hgy(125927));
                }
                else
                {
                    request.Headers.Add(ch.hgy(156530), ch.hgy(119223));
                }
                // The recursive flag maps to just two depths: Infinity when true, Zero when false.
                // Copy offers no way to request any other Depth value, unlike Move.
                if (recursive)
                {
                    request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(Depth.Infinity));
                }
                else
                {
                    request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(Depth.Zero));
                }
                // With default HttpWebRequest settings, GetResponse throws WebException for error
                // statuses such as 4xx and 5xx, so those replies never reach the status test below
                // and leave the method as exceptions.
                var response = (System.Net.HttpWebResponse)request.GetResponse();
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    // The reply headers are kept in responseHeaders before the status is tested, so they are
                    // stored even when the call returns false.
                    responseHeaders = response.Headers;
                    // The accepted statuses are 204 No Content, 200 OK and 201 Created. For
                    // example, a 207 Multi-Status reply makes the method return false, and its
                    // body is not parsed.
                    if (response.StatusCode.Equals(System.Net.HttpStatusCode.NoContent) || response.StatusCode.Equals(System.Net.HttpStatusCode.OK) || response.StatusCode.Equals(System.Net.HttpStatusCode.Created))
                    {
                        result = true;
                    }
                }
            }
            catch (System.Exception)
            {
                // A bare throw rethrows the caught exception with its original stack trace, so
                // callers see the exception exactly as it was raised.
                throw;
            }
            return result;
        }
        /// <summary>
        /// Defaults recursive to true, and through the next overload, allowRename to false.
        /// </summary>
        public bool Copy(string source, string destination, bool overwrite)
        {
            return Copy(source, destination, overwrite, true);
        }
        /// <summary>
        /// Defaults allowRename to false.
        /// </summary>
        public bool Copy(string source, string destination, bool overwrite, bool recursive)
        {
            return Copy(source, destination, overwrite, recursive, false);
        }
        /// <summary>
        /// Full Copy overload; it adds nothing beyond forwarding all five arguments to
        /// internalCopy.
        /// </summary>
        public bool Copy(string source, string destination, bool overwrite, bool recursive, bool allowRename)
        {
            return internalCopy(source, destination, overwrite, recursive, allowRename);
        }
        /// <summary>
        /// Batch copy with every option explicit. BCopyMethod turns the file names, keepalive list
        /// and omit flag into the request body text, and InternalBatchCopy sends it. Source and
        /// destination are not checked here, so a null address is only caught in the worker.
        /// </summary>
        public MultiStatus BatchCopy(string source, string destination, string[] fileNames, bool allowRename, bool overwrite, Depth depth, string[] keepalive, bool omit)
        {
            var method = new Independentsoft.Webdav.Exchange.Methods.BCopyMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, omit);
            return InternalBatchCopy(source, destination, allowRename, overwrite, depth, body);
        }
        /// <summary>
        /// Same as the string-array overload but takes the names from a Hashtable; the Hashtable
        /// overload of GenerateRequestBody decides how its entries become the body.
        /// </summary>
        public MultiStatus BatchCopy(string source, string destination, System.Collections.Hashtable fileNames, bool allowRename, bool overwrite, Depth depth, string[] keepalive, bool omit)
        {
            Independentsoft.Webdav.Exchange.Methods.BCopyMethod method = new Independentsoft.Webdav.Exchange.Methods.BCopyMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, omit);
            return InternalBatchCopy(source, destination, allowRename, overwrite, depth, body);
        }
        /// <summary>
        /// Variant where keepalive is a single flag rather than a list of entries.
        /// </summary>
        public MultiStatus BatchCopy(string source, string destination, System.Collections.Hashtable fileNames, bool allowRename, bool overwrite, Depth depth, bool keepalive, bool omit)
        {
            Independentsoft.Webdav.Exchange.Methods.BCopyMethod method = new Independentsoft.Webdav.Exchange.Methods.BCopyMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, omit);
            return InternalBatchCopy(source, destination, allowRename, overwrite, depth, body);
        }
        /// <summary>
        /// Short form: keepalive and omit are false, and the copy runs with allowRename true,
        /// overwrite true and Depth.Infinity. These defaults differ from single Copy, which neither
        /// overwrites nor allows renaming.
        /// </summary>
        public MultiStatus BatchCopy(string source, string destination, string[] fileNames)
        {
            Independentsoft.Webdav.Exchange.Methods.BCopyMethod method = new Independentsoft.Webdav.Exchange.Methods.BCopyMethod();
            string body = method.GenerateRequestBody(fileNames, false, false);
            return InternalBatchCopy(source, destination, true, true, Depth.Infinity, body);
        }
        /// <summary>
        /// Hashtable counterpart of the short form, with the same defaults.
        /// </summary>
        public MultiStatus BatchCopy(string source, string destination, System.Collections.Hashtable fileNames)
        {
            Independentsoft.Webdav.Exchange.Methods.BCopyMethod method = new Independentsoft.Webdav.Exchange.Methods.BCopyMethod();
            string body = method.GenerateRequestBody(fileNames, false, false);
            return InternalBatchCopy(source, destination, true, true, Depth.Infinity, body);
        }
        /// <summary>
        /// Keeps the short-form defaults for renaming, overwriting and depth but passes the
        /// keepalive list through; omit is false.
        /// </summary>
        public MultiStatus BatchCopy(string source, string destination, string[] fileNames, string[] keepalive)
        {
            Independentsoft.Webdav.Exchange.Methods.BCopyMethod method = new Independentsoft.Webdav.Exchange.Methods.BCopyMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, false);
            return InternalBatchCopy(source, destination, true, true, Depth.Infinity, body);
        }
        public MultiStatus BatchCopy(string source, string destination, System.Collections.Hashtable fileNames, string[] keepalive)
        {
            Independentsoft.Webdav.Exchange.Methods.BCopyMethod method = new Independentsoft.Webdav.Exchange.Methods.BCopyMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, false);
            return InternalBatchCopy(source, destination, true, true, Depth.Infinity, body);
        }
        /// <summary>
        /// String-array names with a single keepalive flag; all other options come from the caller.
        /// </summary>
        public MultiStatus BatchCopy(string source, string destination, string[] fileNames, bool allowRename, bool overwrite, Depth depth, bool keepalive, bool omit)
        {
            Independentsoft.Webdav.Exchange.Methods.BCopyMethod method = new Independentsoft.Webdav.Exchange.Methods.BCopyMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, omit);
            return InternalBatchCopy(source, destination, allowRename, overwrite, depth, body);
        }
        /// <summary>
        /// Worker for every BatchCopy overload. After the null checks it normalizes both addresses
        /// and sends the prebuilt body with depth, overwrite and rename headers. It returns the
        /// parsed multi-status rather than a boolean, leaving per-item results to HandleMultiStatus
        /// and the caller.
        /// </summary>
        private MultiStatus InternalBatchCopy(string source, string destination, bool allowRename, bool overwrite, Depth depth, string body)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(ch.hgy(103062), ch.hgy(156621));
            }
            if (destination == null)
            {
                throw new System.ArgumentNullException(ch.hgy(156582), ch.hgy(156586));
            }
            // Both addresses are made to end with the same suffix string, appended at most once.
            // An address that already ends with it is left unchanged, so passing it with or
            // without the suffix produces the same request.
            if (!source.EndsWith(ch.hgy(18587)))
            {
                source = source + ch.hgy(18587);
            }
            if (!destination.EndsWith(ch.hgy(18587)))
            {
                destination = destination + ch.hgy(18587);
            }
            new Independentsoft.Webdav.Exchange.Methods.BCopyMethod();
            // Stays null until the reply body has been parsed; an exception before that point
            // leaves the method without a result.
            MultiStatus multiStatus = null;
            try
            {
                System.Net.HttpWebRequest request = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.BCopyMethod.MethodName, source);
                request.Headers.Add(ch.hgy(100505), destination);
                // Unlike single Copy, the depth header takes any Depth value the caller passes,
                // converted by EnumParser.ToDepth.
                request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(depth));
                if (overwrite)
                {
                    request.Headers.Add(ch.hgy(156552), ch.hgy(16561));
                }
                else
                {
                    request.Headers.Add(ch.hgy(156552), ch.hgy(16601));
                }
                if (allowRename)
                {
                    request.Headers.Add(ch.hgy(156530), ch.hgy(16561));
                }
                else
                {
                    request.Headers.Add(ch.hgy(156530), ch.hgy(16601));
                }
                // The content type comes from the shared WebdavMethod constant, the same value
                // used for the batch move and property-patch bodies.
                request.ContentType = Independentsoft.Webdav.Exchange.Methods.WebdavMethod.ContentType;
                // The body length is set up front only when setContentLength is set; otherwise the request goes
                // out without an explicit length. The count comes from encoding, so it matches the
                // bytes the writer emits only if that writer encodes the same way.
                if (setContentLength)
                {
                    request.ContentLength = encoding.GetByteCount(body);
                }
                // Disposing the writer flushes the body and closes the request stream. This must
                // finish before GetResponse below, which completes the request.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(body);
                }
                var response = (System.Net.HttpWebResponse)request.GetResponse();
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    responseHeaders = response.Headers;
                    // The reply stream goes through GetResponseStream before GetMultiStatus parses it, so GetMultiStatus always reads
                    // the stream that GetResponseStream returns rather than the raw one.
                    using (System.IO.Stream responseStream = GetResponseStream(stream))
                    {
                        multiStatus = GetMultiStatus(responseStream);
                    }
                }
                // The parsed multi-status is checked by HandleMultiStatus after the response stream is closed.
                // It is passed by reference, so HandleMultiStatus may replace or clear what the caller gets
                // back.
                HandleMultiStatus(ref multiStatus);
            }
            catch (System.Exception)
            {
                throw;
            }
            return multiStatus;
        }
        /// <summary>
        /// Batch move with every option explicit. The body comes from BMoveMethod instead of
        /// BCopyMethod; otherwise it follows the matching BatchCopy overload.
        /// </summary>
        public MultiStatus BatchMove(string source, string destination, string[] fileNames, bool allowRename, bool overwrite, Depth depth, string[] keepalive, bool omit)
        {
            Independentsoft.Webdav.Exchange.Methods.BMoveMethod method = new Independentsoft.Webdav.Exchange.Methods.BMoveMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, omit);
            return InternalBatchMove(source, destination, allowRename, overwrite, depth, body);
        }
        public MultiStatus BatchMove(string source, string destination, System.Collections.Hashtable fileNames, bool allowRename, bool overwrite, Depth depth, string[] keepalive, bool omit)
        {
            Independentsoft.Webdav.Exchange.Methods.BMoveMethod method = new Independentsoft.Webdav.Exchange.Methods.BMoveMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, omit);
            return InternalBatchMove(source, destination, allowRename, overwrite, depth, body);
        }
        public MultiStatus BatchMove(string source, string destination, System.Collections.Hashtable fileNames, bool allowRename, bool overwrite, Depth depth, bool keepalive, bool omit)
        {
            Independentsoft.Webdav.Exchange.Methods.BMoveMethod method = new Independentsoft.Webdav.Exchange.Methods.BMoveMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, omit);
            return InternalBatchMove(source, destination, allowRename, overwrite, depth, body);
        }
        /// <summary>
        /// Short form with the same defaults as the BatchCopy short form: allowRename and overwrite
        /// true, Depth.Infinity, keepalive and omit false.
        /// </summary>
        public MultiStatus BatchMove(string source, string destination, string[] fileNames)
        {
            Independentsoft.Webdav.Exchange.Methods.BMoveMethod method = new Independentsoft.Webdav.Exchange.Methods.BMoveMethod();
            string body = method.GenerateRequestBody(fileNames, false, false);
            return InternalBatchMove(source, destination, true, true, Depth.Infinity, body);
        }
        public MultiStatus BatchMove(string source, string destination, System.Collections.Hashtable fileNames)
        {
            Independentsoft.Webdav.Exchange.Methods.BMoveMethod method = new Independentsoft.Webdav.Exchange.Methods.BMoveMethod();
            string body = method.GenerateRequestBody(fileNames, false, false);
            return InternalBatchMove(source, destination, true, true, Depth.Infinity, body);
        }
        /// <summary>
        /// Keeps the short-form defaults but passes the keepalive list through, with omit false.
        /// </summary>
        public MultiStatus BatchMove(string source, string destination, string[] fileNames, string[] keepalive)
        {
            Independentsoft.Webdav.Exchange.Methods.BMoveMethod method = new Independentsoft.Webdav.Exchange.Methods.BMoveMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, false);
            return InternalBatchMove(source, destination, true, true, Depth.Infinity, body);
        }
        public MultiStatus BatchMove(string source, string destination, System.Collections.Hashtable fileNames, string[] keepalive)
        {
            Independentsoft.Webdav.Exchange.Methods.BMoveMethod method = new Independentsoft.Webdav.Exchange.Methods.BMoveMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, false);
            return InternalBatchMove(source, destination, true, true, Depth.Infinity, body);
        }
        public MultiStatus BatchMove(string source, string destination, string[] fileNames, bool allowRename, bool overwrite, Depth depth, bool keepalive, bool omit)
        {
            Independentsoft.Webdav.Exchange.Methods.BMoveMethod method = new Independentsoft.Webdav.Exchange.Methods.BMoveMethod();
            string body = method.GenerateRequestBody(fileNames, keepalive, omit);
            return InternalBatchMove(source, destination, allowRename, overwrite, depth, body);
        }
        /// <summary>
        /// Worker for every BatchMove overload. Its steps match InternalBatchCopy, with the move
        /// method name as the verb.
        /// </summary>
        private MultiStatus InternalBatchMove(string source, string destination, bool allowRename, bool overwrite, Depth depth, string body)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(ch.hgy(103062), ch.hgy(156621));
            }
            if (destination == null)
            {
                throw new System.ArgumentNullException(ch.hgy(156582), ch.hgy(156586));
            }
            // Same suffix normalization as the batch copy, so a folder address may be given with
            // or without the suffix.
            if (!source.EndsWith(ch.hgy(18587)))
            {
                source = source + ch.hgy(18587);
            }
            if (!destination.EndsWith(ch.hgy(18587)))
            {
                destination = destination + ch.hgy(18587);
            }
            new Independentsoft.Webdav.Exchange.Methods.BMoveMethod();
            MultiStatus multiStatus = null;
            try
            {
                System.Net.HttpWebRequest request = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.BMoveMethod.MethodName, source);
                request.Headers.Add(ch.hgy(100505), destination);
                request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(depth));
                if (overwrite)
                {
                    request.Headers.Add(ch.hgy(156552), ch.hgy(16561));
                }
                else
                {
                    request.Headers.Add(ch.hgy(156552), ch.hgy(16601));
                }
                if (allowRename)
                {
                    request.Headers.Add(ch.hgy(156530), ch.hgy(125927));
                }
                else
                {
                    request.Headers.Add(ch.hgy(156530), ch.hgy(119223));
                }
                request.ContentType = Independentsoft.Webdav.Exchange.Methods.WebdavMethod.ContentType;
                if (setContentLength)
                {
                    request.ContentLength = encoding.GetByteCount(body);
                }
                // The body has to be fully written and its stream closed before GetResponse is
                // called.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(body);
                }
                var response = (System.Net.HttpWebResponse)request.GetResponse();
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    responseHeaders = response.Headers;
                    using (System.IO.Stream responseStream = GetResponseStream(stream))
                    {
                        multiStatus = GetMultiStatus(responseStream);
                    }
                }
                // HandleMultiStatus runs only after both response streams are disposed, and only
                // if parsing did not throw.
                HandleMultiStatus(ref multiStatus);
            }
            catch (System.Exception)
            {
                throw;
            }
            return multiStatus;
        }
        /// <summary>
        /// Moves without overwriting. Through the chain this becomes Move(source, destination,
        /// false, false, Depth.Infinity).
        /// </summary>
        public bool Move(string source, string destination)
        {
            return Move(source, destination, false);
        }
        public bool Move(string source, string destination, bool overwrite)
        {
            return Move(source, destination, overwrite, false);
        }
        /// <summary>
        /// Defaults depth to Depth.Infinity.
        /// </summary>
        public bool Move(string source, string destination, bool overwrite, bool allowRename)
        {
            return Move(source, destination, overwrite, allowRename, Depth.Infinity);
        }
        /// <summary>
        /// Full Move overload; it forwards its arguments unchanged to InternalMove.
        /// </summary>
        public bool Move(string source, string destination, bool overwrite, bool allowRename, Depth depth)
        {
            return InternalMove(source, destination, overwrite, allowRename, depth);
        }
        /// <summary>
        /// Worker for every Move overload. It mirrors internalCopy by sending no body and judging
        /// success by status code, but it takes a Depth value directly instead of a recursive flag.
        /// </summary>
        private bool InternalMove(string source, string destination, bool overwrite, bool allowRename, Depth depth)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException(ch.hgy(103062), ch.hgy(156621));
            }
            if (destination == null)
            {
                throw new System.ArgumentNullException(ch.hgy(156582), ch.hgy(156586));
            }
            new Independentsoft.Webdav.Exchange.Methods.MoveMethod();
            bool result = false;
            try
            {
                System.Net.HttpWebRequest request = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.MoveMethod.MethodName, source);
                request.Headers.Add(ch.hgy(100505), destination);
                // Depth is converted with EnumParser.ToDepth, so a move may send any Depth value,
                // not just Zero or Infinity.
                request.Headers.Add(ch.hgy(155900), EnumParser.ToDepth(depth));
                if (overwrite)
                {
                    request.Headers.Add(ch.hgy(156552), ch.hgy(16561));
                }
                else
                {
                    request.Headers.Add(ch.hgy(156552), ch.hgy(16601));
                }
                if (allowRename)
                {
                    request.Headers.Add(ch.hgy(156530), ch.hgy(125927));
                }
                else
                {
                    request.Headers.Add(ch.hgy(156530), ch.hgy(119223));
                }
                // Under default settings, error statuses raise WebException from GetResponse, so
                // only non-error replies reach the status test.
                var response = (System.Net.HttpWebResponse)request.GetResponse();
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    responseHeaders = response.Headers;
                    // Same three accepted statuses as copy: 204, 200 and 201. Anything else that
                    // arrives without throwing returns false.
                    if (response.StatusCode.Equals(System.Net.HttpStatusCode.NoContent) || response.StatusCode.Equals(System.Net.HttpStatusCode.OK) || response.StatusCode.Equals(System.Net.HttpStatusCode.Created))
                    {
                        result = true;
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return result;
        }
        /// <summary>
        /// Builds a request that removes every listed property; an empty array still sends a
        /// request with no removals. The request is created before the try block, so a failure in
        /// CreateWebRequest is thrown directly.
        /// </summary>
        private MultiStatus InternalPropPatch(string source, Property[] properties)
        {
            // Both arguments are checked before CreateWebRequest runs, so a null never reaches the
            // request-building code.
            if (source == null)
            {
                throw new System.ArgumentNullException(ch.hgy(159062), ch.hgy(159070));
            }
            if (properties == null)
            {
                throw new System.ArgumentNullException(ch.hgy(156016), ch.hgy(156649));
            }
            System.Net.HttpWebRequest request = CreateWebRequest(Independentsoft.Webdav.Exchange.Methods.PropPatchMethod.MethodName, source);
            MultiStatus multiStatus = null;
            try
            {
                var propPatchMethod = new Independentsoft.Webdav.Exchange.Methods.PropPatchMethod();
                // Properties are added in array order, so the body lists them in that order; each
                // element is passed to AddPropertyToRemove as it is.
                for (int i = 0; i < properties.Length; i++)
                {
                    propPatchMethod.AddPropertyToRemove(properties[i]);
                }
                // The body is generated once, after every property has been queued, and this same
                // string is both measured and written below.
                string body = propPatchMethod.GenerateRequestBody();
                request.ContentType = Independentsoft.Webdav.Exchange.Methods.WebdavMethod.ContentType;
                if (setContentLength)
                {
                    request.ContentLength = encoding.GetByteCount(body);
                }
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(body);
                }
                var response = (System.Net.HttpWebResponse)request.GetResponse();
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    responseHeaders = response.Headers;
                    using (System.IO.Stream responseStream = GetResponseStream(stream))
                    {
                        multiStatus = GetMultiStatus(responseStream);
                    }
                }
                // The parsed result goes to HandleMultiStatus, the same post-processing used by
                // the batch workers.
                HandleMultiStatus(ref multiStatus);
            }
            catch (System.Exception)
            {
                throw;
            }
            return multiStatus;
        }
        /// <summary>
        /// The lock overloads that take no address lock resourceAddress. Unless a depth is given, the lock uses
        /// Depth.Zero.
        /// </summary>
        public ActiveLock Lock()
        {
            var activeLock = new ActiveLock(Depth.Zero);
            return Lock(resourceAddress, activeLock);
        }
        public ActiveLock Lock(string address)
        {
            var activeLock = new ActiveLock(Depth.Zero);
            return Lock(address, activeLock);
        }
        public ActiveLock Lock(string address, Depth depth)
        {
            var activeLock = new ActiveLock(depth);
            return Lock(address, activeLock);
        }
        /// <summary>
        /// The depth here comes from the ActiveLock(int) constructor rather than being set
        /// explicitly.
        /// </summary>
        public ActiveLock Lock(int timeout)
        {
            var activeLock = new ActiveLock(timeout);
            return Lock(resourceAddress, activeLock);
        }
        public ActiveLock Lock(Depth depth, int timeout)
        {
            var activeLock = new ActiveLock(depth, timeout);
            return Lock(resourceAddress, activeLock);
        }
        /// <summary>
        /// The timeout is given as text here; the int overloads pass a number to a different
        /// ActiveLock constructor.
        /// </summary>
        public ActiveLock Lock(string address, Depth depth, string timeout)
        {
            var activeLock = new ActiveLock(depth, timeout);
            return Lock(address, activeLock);
        }
        public ActiveLock Lock(string address, Depth depth, int timeout)
        {
            var activeLock = new ActiveLock(depth, timeout);
            return Lock(address, activeLock);
        }
        /// <summary>
        /// Locks resourceAddress with the caller's ActiveLock settings.
        /// </summary>
        public ActiveLock Lock(ActiveLock activeLock)
        {
            return Lock(resourceAddress, activeLock);
        }
        /// <summary>
        /// Unpacks scope, depth, timeout, owner and type from activeLock into the six-argument Lock
        /// overload. A null activeLock throws NullReferenceException on the first property read.
        /// </summary>
        public ActiveLock Lock(string address, ActiveLock activeLock)
        {
            return Lock(address, activeLock.Scope, activeLock.Depth, activeLock.Timeout, activeLock.Owner, activeLock.Type);
        }
    }
}
