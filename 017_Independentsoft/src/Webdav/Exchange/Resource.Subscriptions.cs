/*
 * Sends Exchange WebDAV unsubscribe, poll and batch-delete requests and turns the replies into
 * Subscription arrays or a MultiStatus, and adds GetProperty overloads that pass through to
 * FindProperty. The Unsubscribe and Poll overloads all reach one private worker each. That worker
 * checks its arguments, joins the IDs into a header, sends the request made by CreateWebRequest
 * and picks a parser from the status code. A multistatus body goes to ParseSubscriptionResponse
 * and any other reply to ParseSingleSubscriptionResponse. Every request stores its reply headers
 * in the shared responseHeaders field, replacing the previous ones, and the parameterless-address
 * overloads use resourceAddress.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Webdav.Exchange.Methods;
 
namespace Independentsoft.Webdav.Exchange
{
    public partial class Resource
    {
        /// <summary>
        /// Walks a multistatus XML body with a forward-only reader. A propstat start one level
        /// under the root opens a new Subscription and an empty ID list. The href, status and
        /// subscriptionid children one level deeper fill them in. The matching propstat end emits
        /// one Subscription per non-empty ID, each sharing that block's address and status, so a
        /// block listing IDs 3 and 7 yields two results.
        /// </summary>
        private Subscription[] ParseSubscriptionResponse(Stream stream)
        {
            ArrayList subscriptionArray = new ArrayList();

            try
            {
                XmlTextReader xtr = new XmlTextReader(stream);
                xtr.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, the reader does not fetch external DTDs or entities referenced
                // by the reply.
                xtr.XmlResolver = null;

                Subscription node = null;
                string[] subscriptionID = null;

                while(xtr.Read())
                {
                    // Depth 1 means the propstat is a direct child of the root element. A nested
                    // element with the same name does not reset the current node.
                    if (xtr.IsStartElement("propstat", "DAV:") && xtr.Depth == 1)
                    {
                        node = new Subscription();
                        subscriptionID = new string[0];
                    }

                    // ReadString returns only the text content, so markup inside href or status is
                    // not kept.
                    if (xtr.IsStartElement("href", "DAV:") && xtr.Depth == 2)
                    {
                        node.Address = xtr.ReadString();
                    }
                    else if (xtr.IsStartElement("status", "DAV:") && xtr.Depth == 2)
                    {
                        node.Status = xtr.ReadString();
                    }
                    else if (xtr.IsStartElement("subscriptionid", "urn:schemas:exchange:") && xtr.Depth == 2)
                    {
                        // The ID list comes back as markup; for example "<li>3</li><li>7</li>"
                        // split on the characters < / l i > leaves many empty pieces plus "3" and
                        // "7". Digits never match a separator, so each ID survives intact.
                        string subscriptionIDString = xtr.ReadInnerXml();
                        char[] split = new char[5];
                        split[0] = '<';
                        split[1] = '/';
                        split[2] = 'l';
                        split[3] = 'i';
                        split[4] = '>';
                        subscriptionID = subscriptionIDString.Split(split);
                    }

                    // Results are emitted only when the propstat closes, after address, status and
                    // IDs have all been read, whatever order they appeared in.
                    if (xtr.LocalName == "propstat" && xtr.NamespaceURI == "DAV:" && xtr.NodeType == XmlNodeType.EndElement && xtr.Depth == 1)
                    {        
                        for(int i = 0; i < subscriptionID.Length; i++)
                        {
                            // Empty pieces left by the split are skipped. A non-numeric piece
                            // makes Convert.ToInt32 throw, and that error leaves the method.
                            if (subscriptionID[i].Length > 0)
                            {
                                int ID = Convert.ToInt32(subscriptionID[i]);
                
                                Subscription tempSubscription = new Subscription();
                                tempSubscription.Status = node.Status;
                                tempSubscription.Address = node.Address;
                                tempSubscription.ID = ID;

                                subscriptionArray.Add(tempSubscription);
                            }
                        }
                    }                    
                }

                // Copies the untyped list into a typed array. A reply with no IDs gives an empty
                // array, not null.
                Subscription[] subscriptions = new Subscription[subscriptionArray.Count];

                for(int i = 0; i < subscriptionArray.Count; i++)
                {
                    subscriptions[i] = (Subscription)subscriptionArray[i];
                }

                return subscriptions;
            }
            catch(Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }                        
        }        
        
        /// <summary>
        /// Builds one Subscription from the reply headers alone; the body is not read. Each header
        /// is optional: a missing one leaves the property at its default, and only the first value
        /// of a repeated header is used. The result always has length one. A numeric header that is
        /// not a valid integer makes Convert.ToInt32 throw.
        /// </summary>
        private Subscription[] ParseSingleSubscriptionResponse(HttpWebResponse response)
        {
            Subscription[] subscriptions = new Subscription[1];

            subscriptions[0] = new Subscription();

            WebHeaderCollection headers = response.Headers;

            string[] headerArray;

            // GetValues returns null when the header is absent, which is why every lookup is
            // guarded.
            headerArray = headers.GetValues("Location");

            if (headerArray != null)
            {
                subscriptions[0].Address = headerArray[0];
            }

            headerArray = headers.GetValues(Constants.subscriptionID);

            if (headerArray != null)
            {
                subscriptions[0].ID = Convert.ToInt32(headerArray[0]);
            }

            headerArray = headers.GetValues(Constants.group);

            if (headerArray != null)
            {
                subscriptions[0].Group = headerArray[0];
            }
            
            headerArray = headers.GetValues(Constants.SubscriptionExpires);

            if (headerArray != null)
            {
                subscriptions[0].LifeTime = Convert.ToInt32(headerArray[0]);
            }

            headerArray = headers.GetValues(Constants.NotificationType);

            if (headerArray != null)
            {
                subscriptions[0].NotificationType = EnumParser.ToNotificationType(headerArray[0]);
            }

            headerArray = headers.GetValues(Constants.Depth);

            if (headerArray != null)
            {
                subscriptions[0].Depth = EnumParser.ToDepth(headerArray[0]);
            }

            headerArray = headers.GetValues(Constants.NotificationDelay);

            if (headerArray != null)
            {
                subscriptions[0].NotificationDelay = Convert.ToInt32(headerArray[0]);
            }

            headerArray = headers.GetValues(Constants.NotificationURL);

            if (headerArray != null)
            {
                subscriptions[0].Callback = headerArray[0];
            }

            return subscriptions;
        }
        
        /// <summary>
        /// Reuses the address, ID and group kept on a Subscription returned by an earlier call.
        /// </summary>
        public Subscription Unsubscribe(Subscription subscription)
        {
            return Unsubscribe(subscription.Address, subscription.ID, subscription.Group);
        }

        public Subscription Unsubscribe(string address, int subscriptionID)
        {
            return Unsubscribe(address, subscriptionID, null);
        }

        /// <summary>
        /// Wraps the single ID in a one-element array. It returns the first result, or null when
        /// the multistatus parser found no IDs.
        /// </summary>
        public Subscription Unsubscribe(string address, int subscriptionID, string group)
        {
            int[] ids = new int[1];
            ids[0] = subscriptionID;
            
            Subscription[] subscriptions = Unsubscribe(address, ids, group);

            if(subscriptions != null)
            {
                if (subscriptions.Length > 0)
                {
                    return subscriptions[0];
                }
            }

            return null;
        }

        public Subscription[] Unsubscribe(string address, int[] subscriptionID)
        {
            return Unsubscribe(address, subscriptionID, null);
        }

        public Subscription[] Unsubscribe(string address, int[] subscriptionID, string group)
        {
            return UnsubscribeResource(address, subscriptionID, group);
        }

        /// <summary>
        /// Rejects a null address and a null or empty ID array before any network traffic. Both ID
        /// cases throw ArgumentNullException.
        /// </summary>
        private Subscription[] UnsubscribeResource(string address, int[] subscriptionID, string group)
        {
            if (address == null)
            {
                throw new ArgumentNullException(Constants.address, Constants.AddressIsNotSpecified);          
            }

            if (subscriptionID == null)
            {
                throw new ArgumentNullException(Constants.SubscriptionID, Constants.TheArrayCannotBeEmpty);
            }
            else if (subscriptionID.Length == 0)
            {
                throw new ArgumentNullException(Constants.SubscriptionID, Constants.TheArrayCannotBeEmpty);
            }

            Subscription[] s = null;

            try
            {
                // Joins the IDs with commas and no spaces, so {3, 7} becomes "3,7" and {5} becomes
                // "5".
                string idString = "";

                for (int i = 0; i < subscriptionID.Length; i++)
                {
                    if (i > 0)
                    {
                        idString += ",";
                    }
                    
                    idString += subscriptionID[i].ToString();
                }

                HttpWebRequest request = CreateWebRequest(UnsubscribeMethod.MethodName, address);

                request.Headers.Add(Constants.subscriptionIDCamel, idString);

                // The group header is sent only when a group is given; the two-argument overloads
                // pass null.
                if (group != null)
                {
                    request.Headers.Add(Constants.group, group);
                }

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                using (Stream output = response.GetResponseStream())
                {
                    // The headers of the latest reply are stored in responseHeaders before parsing, so they
                    // are kept even if parsing then throws.
                    responseHeaders = response.Headers;
                    
                    // Compares the status code's enum name with the constant. A multistatus reply
                    // carries per-subscription results in its body, while any other reply is
                    // described by headers.
                    if (response.StatusCode.ToString() == Constants.MultiStatus)
                    {
                        s = ParseSubscriptionResponse(output);
                    }
                    else
                    {
                        s = ParseSingleSubscriptionResponse(response);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return s; 
        }
   
        public Subscription Poll(Subscription subscription)
        {
            return Poll(subscription.Address, subscription.ID, subscription.Group);
        }

        public Subscription Poll(string address, int subscriptionID)
        {
            return Poll(address, subscriptionID, null);
        }

        public Subscription Poll(string address, int subscriptionID, string group)
        {
            int[] ids = new int[1];
            ids[0] = subscriptionID;
            
            Subscription[] subscriptions = Poll(address, ids, group);

            if(subscriptions != null)
            {
                if (subscriptions.Length > 0)
                {
                    return subscriptions[0];
                }
            }

            return null;
        }

        public Subscription[] Poll(string address, int[] subscriptionID)
        {
            return Poll(address, subscriptionID, null);
        }
  
        public Subscription[] Poll(string address, int[] subscriptionID, string group)
        {
            return PollSubscriptions(address, subscriptionID, group);
        }

        /// <summary>
        /// Follows the same steps as UnsubscribeResource but sends the poll method. The reply is
        /// parsed the same two ways.
        /// </summary>
        private Subscription[] PollSubscriptions(string address, int[] subscriptionID, string group)
        {
            if (address == null)
            {
                throw new ArgumentNullException(Constants.address, Constants.AddressIsNotSpecified);          
            }

            if (subscriptionID == null)
            {
                throw new ArgumentNullException(Constants.SubscriptionID, Constants.TheArrayCannotBeEmpty);
            }
            else if (subscriptionID.Length == 0)
            {
                throw new ArgumentNullException(Constants.SubscriptionID, Constants.TheArrayCannotBeEmpty);
            }

            Subscription[] s = null;

            try
            {
                // Starts as null and becomes "" on the first ID. Because the array was checked to
                // be non-empty, the header below is always added here.
                string idString = null;
                                
                for (int i = 0; i < subscriptionID.Length; i++)
                {
                    if (i > 0)
                    {
                        idString += ",";
                    }
                    else
                    {
                        idString = "";
                    }

                    idString += subscriptionID[i].ToString();
                }

                HttpWebRequest request = CreateWebRequest(PollMethod.MethodName, address);
                
                if (idString != null)
                {
                    request.Headers.Add(Constants.subscriptionIDCamel, idString);
                }

                if (group != null)
                {
                    request.Headers.Add(Constants.group, group);
                }

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                using (Stream output = response.GetResponseStream())
                {
                    // Reply headers are stored before parsing, as in UnsubscribeResource.
                    responseHeaders = response.Headers;
                    
                    if (response.StatusCode.ToString() == Constants.MultiStatus)
                    {
                        s = ParseSubscriptionResponse(output);
                    }
                    else
                    {
                        s = ParseSingleSubscriptionResponse(response);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return s; 
        }
        
        /// <summary>
        /// Deletes the named items under this resource's own address.
        /// </summary>
        public MultiStatus BatchDelete(string[] fileNames)
        {
            return BatchDelete(resourceAddress, fileNames);
        }

        public MultiStatus BatchDelete(string address, string[] fileNames)
        {
            return BatchDeleteResource(address, fileNames);
        }

        /// <summary>
        /// Only null arguments are rejected. An empty fileNames array is passed on to
        /// GenerateRequestBody.
        /// </summary>
        private MultiStatus BatchDeleteResource(string address, string[] fileNames)
        {
            if (address == null)
            {
                throw new ArgumentNullException(Constants.address, Constants.AddressIsNotSpecified);          
            }

            if (fileNames == null)
            {
                throw new ArgumentNullException(Constants.fileNames, Constants.CollectionCannotBeEmpty);
            }

            // The names are taken relative to a collection, so a trailing slash is added; "folder"
            // becomes "folder/".
            if(!address.EndsWith("/"))
            {
                address += "/";
            }

            MultiStatus response = null;

            try
            {
                // GenerateRequestBody builds the XML body listing the names. The body is written
                // to the request stream before GetResponse is called, as HttpWebRequest requires.
                BDeleteMethod method = new BDeleteMethod();
                HttpWebRequest request = CreateWebRequest(BDeleteMethod.MethodName, address);
                request.ContentType = WebdavMethod.ContentType;
                string requestBody = method.GenerateRequestBody(fileNames);

                // The length is set only when setContentLength is set, and it is counted with the encoding encoding.
                // The StreamWriter below uses its own default encoding, so the two must agree on
                // the byte count of requestBody.
                if (setContentLength)
                {
                    request.ContentLength = encoding.GetByteCount(requestBody);
                }

                using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                {
                    writer.Write(requestBody);
                }

                // The raw stream is passed through GetResponseStream before GetMultiStatus reads
                // it. All three objects are disposed once the MultiStatus is built.
                using (HttpWebResponse output = (HttpWebResponse)request.GetResponse())
                using (Stream responeStream = output.GetResponseStream())
                using (Stream stream = GetResponseStream(responeStream))
                {
                    responseHeaders = output.Headers;
                    response = GetMultiStatus(stream);
                }

                // Runs after the streams are closed and takes the result by ref, so it can replace
                // the object this method returns.
                HandleMultiStatus(ref response);
            }
            catch (Exception)
            {
                throw;
            }

            return response;
        }
        
        public Property GetProperty(string propertyName)
        {
            return GetProperty(resourceAddress, propertyName);
        }

        /// <summary>
        /// A bare property name is placed in the namespace given by Constants.DavNamespace. Names
        /// in other namespaces need the PropertyName overload.
        /// </summary>
        public Property GetProperty(string address, string propertyName)
        {            
            PropertyName name = new PropertyName(propertyName, Constants.DavNamespace); 

            return GetProperty(address, name);
        }

        public Property GetProperty(PropertyName propertyName)
        {
            return GetProperty(resourceAddress, propertyName);
        }

        /// <summary>
        /// All GetProperty overloads end here and leave the request and parsing to FindProperty.
        /// </summary>
        public Property GetProperty(string address, PropertyName propertyName)
        {
            return FindProperty(address, propertyName);
        }
    }
}
