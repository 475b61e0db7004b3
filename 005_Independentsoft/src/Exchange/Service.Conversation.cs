/*
 * Sends ApplyConversationAction requests and offers many shortcuts for FindConversation. To apply
 * actions, the code builds one XML request string with each action's own XML inside a
 * ConversationActions element, posts it with GetResponse, and parses the reply with GetResponses
 * under the ApplyConversationActionResponse name. The single-action form wraps its argument in a
 * list and takes the same path. The FindConversation overloads do no work of their own: each fills
 * the parameters it lacks with fixed defaults and calls the eight-argument FindConversation. To
 * change a default, you must edit every overload that supplies it.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using Independentsoft.Exchange.Autodiscover;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Builds a one-element list so that one action follows the same request and error path as
        /// a batch.
        /// </summary>
        public Response ApplyConversationAction(ConversationAction conversationAction)
        {
            IList<ConversationAction> conversationActions = new List<ConversationAction>();
            conversationActions.Add(conversationAction);

            IList<Response> response = ApplyConversationAction(conversationActions);
            // Returns the first parsed response. If the list has exactly one entry and that entry
            // is an error, the internal method has already thrown, so a single error never reaches
            // this line. An empty list would make this index fail.
            return response[0];
        }

        /// <summary>
        /// Passes the list through unchanged. A null list throws NullReferenceException at the
        /// Count check in the internal method, because no null test is made there.
        /// </summary>
        public IList<Response> ApplyConversationAction(IList<ConversationAction> conversationActions)
        {
            return ApplyConversationActionInternal(conversationActions);
        }

        private IList<Response> ApplyConversationActionInternal(IList<ConversationAction> conversationActions)
        {
            // Declares the m and t prefixes once on the root element, so that elements appended
            // later in the string can use them without declaring them again.
            string xml = "<m:ApplyConversationAction xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

            xml += "<m:ConversationActions>";

            // Appends each action's XML in list order. An empty list still sends an empty
            // ConversationActions element, and a null entry throws when ToXml is called on it.
            for (int i = 0; i < conversationActions.Count; i++)
            {
                xml += conversationActions[i].ToXml();
            }

            xml += "</m:ConversationActions>";

            xml += "</m:ApplyConversationAction>";

            try
            {
                // The using blocks dispose the stream and the HTTP response even when the error
                // check below throws.
                using (HttpWebResponse response = GetResponse(xml))
                using (Stream stream = response.GetResponseStream())
                {
                    // The element name tells the shared parser which response element to collect
                    // from the reply.
                    IList<Response> responses = GetResponses(stream, "ApplyConversationActionResponse");

                    // Only a one-entry error list becomes an exception. If two actions are sent
                    // and one fails, the caller gets both entries back and must check
                    // ResponseClass on each one.
                    if (responses.Count == 1 && responses[0].ResponseClass == ResponseClass.Error)
                    {
                        // The exception carries the parsed response code, the message, the raw XML
                        // message, the request XML that was sent and the server version, so a
                        // handler can see both sides of the exchange.
                        ServiceRequestException exception = new ServiceRequestException(EnumUtil.ParseResponseCodeType(responses[0].ResponseCode), responses[0].Message, responses[0].XmlMessage, xml, responses[0].ServerVersionInfo);
                        throw exception;
                    }

                    return responses;
                }
            }
            catch (WebException wex)
            {
                // Transport and HTTP failures come back as WebException. GetWebException turns
                // them into a ServiceRequestException and is given the request XML for context.
                ServiceRequestException exception = GetWebException(wex, xml);
                throw exception;
            }
            catch
            {
                // Any exception that is not a WebException is rethrown with its original stack
                // trace.
                throw;
            }
        }

        /// <summary>
        /// Searches with only a query string. The other arguments take the defaults that every
        /// overload here uses for what it omits: no shape, Shallow traversal, no view,
        /// ViewFilter.None, no property order and MailboxSearchLocation.None.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, QueryString queryString)
        {
            // The eight-argument order is folder, shape, traversal, view, view filter, property
            // order, search location, query string. Because null fits any of the null slots, a
            // null moved to the wrong position would still compile, so keep this order when
            // editing.
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, queryString);
        }

        /// <summary>
        /// Sets only the mailbox search location; shape, view, property order and query string stay
        /// null, and traversal stays Shallow.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Sorts by the given property order without a shape or a view. The next overloads add a
        /// search location and then a query string on top of this.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Adds a shape to the ordered search. The view stays null, so no paging or limit is passed
        /// in this group.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Passes a shape and a view. Property order stays null until an overload that takes it is
        /// used.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view, ViewFilter viewFilter)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Supplies everything except traversal, which is fixed at Shallow for every overload
        /// without a traversal parameter.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Passes a view without a shape; the shape stays null in this group and in the traversal
        /// group that follows.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view, ViewFilter viewFilter)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Lets the caller choose traversal, unlike the groups above, which always pass Shallow;
        /// the shape stays null.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal)
        {
            return FindConversation(standardFolder, null, traversal, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view)
        {
            return FindConversation(standardFolder, null, traversal, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter)
        {
            return FindConversation(standardFolder, null, traversal, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, null, traversal, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, null, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Differs from the eight-argument form only in passing a null shape.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(standardFolder, null, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }        

        /// <summary>
        /// Folder-only search: every other argument takes its default. This matches the
        /// query-string overload above with a null query string.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Combines shape with an explicit traversal; each later overload in this chain adds one
        /// more argument in the eight-argument order.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal)
        {
            return FindConversation(standardFolder, shape, traversal, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, View view)
        {
            return FindConversation(standardFolder, shape, traversal, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter)
        {
            return FindConversation(standardFolder, shape, traversal, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, shape, traversal, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Differs from the eight-argument form only in passing a null query string.
        /// </summary>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, shape, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }
    }
}
