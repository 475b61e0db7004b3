using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Xml;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="standardFolder">Specifies the a well known folder type that identifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<param name="queryString">Specifies the keyword and expression filter.</param>
        ///<returns>Returns task find response.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(new StandardFolderId(standardFolder), shape, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="queryString">Specifies the keyword and expression filter.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, QueryString queryString)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, queryString);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, mailboxSearchLocation, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<param name="queryString">Specifies the keyword and expression filter.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, queryString);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<param name="queryString">Specifies the keyword and expression filter.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, queryString);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IPageItemView view)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IPageItemView view, ViewFilter viewFilter)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<param name="queryString">Specifies the keyword and expression filter.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IPageItemView view)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IPageItemView view, ViewFilter viewFilter)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<param name="queryString">Specifies the keyword and expression filter.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal)
        {
            return FindConversation(parentFolderId, null, traversal, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, IPageItemView view)
        {
            return FindConversation(parentFolderId, null, traversal, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, IPageItemView view, ViewFilter viewFilter)
        {
            return FindConversation(parentFolderId, null, traversal, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, null, traversal, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, null, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<param name="queryString">Specifies the keyword and expression filter.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(parentFolderId, null, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal)
        {
            return FindConversation(parentFolderId, shape, traversal, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, IPageItemView view)
        {
            return FindConversation(parentFolderId, shape, traversal, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, IPageItemView view, ViewFilter viewFilter)
        {
            return FindConversation(parentFolderId, shape, traversal, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, shape, traversal, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, shape, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        ///<summary>
        ///Finds conversation items.
        /// </summary>
        ///<param name="parentFolderId">Specifies the folder to search.</param>
        ///<param name="shape">Specifies the base set of properties returned in the Conversation items of a response.</param>
        ///<param name="traversal">Specifies how to search for Conversation items.</param>
        ///<param name="view">Specifies the maximum number of items the search returns.</param>
        ///<param name="viewFilter">Specifies an optional search filter that filters results from a request.</param>
        ///<param name="propertyOrder">Specifies an optional sort order.</param>
        ///<param name="mailboxSearchLocation">Specifies where to search for conversation items.</param>
        ///<param name="queryString">Specifies the keyword and expression filter.</param>
        ///<returns>Returns find conversation response.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, IPageItemView view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            // The full overload is the only one that does work; every other FindConversation
            // overload forwards here, so defaults chosen by those overloads (Shallow traversal,
            // ViewFilter.None, no sort order, MailboxSearchLocation.None, null query) reach this
            // method unchanged. Only parentFolderId is required; a null folder throws before any
            // request is built.
            if (parentFolderId == null)
            {
                throw new ArgumentNullException("parentFolderId");
            }

            // A null shape is replaced with an AllProperties shape, so callers that pass no shape
            // get every property. Note that the shape is only written into the request on the
            // newer server versions checked below, so on other versions this default has no effect
            // on the message.
            if (shape == null)
            {
                shape = new ConversationShape(ShapeType.AllProperties);
            }

            // A null view becomes an indexed page starting at offset 0 from the beginning with at
            // most 100 conversations. Callers that need more than 100 results must pass their own
            // view and page through the folder by moving the offset.
            if (view == null)
            {
                view = new IndexedPageView(0, IndexBasePoint.Beginning, 100);
            }

            string viewString = "";

            // TraversalType and ViewFilter are written as attributes of the FindConversation
            // element only for Exchange2013, Exchange2013SP1 and Exchange2016. For any other
            // RequestServerVersion the traversal and view filter arguments are silently dropped,
            // so the element is emitted with no attributes.
            if (RequestServerVersion == RequestServerVersion.Exchange2013 || RequestServerVersion == RequestServerVersion.Exchange2013SP1 || RequestServerVersion == RequestServerVersion.Exchange2016)
            {
                viewString = viewString + "TraversalType=\"" + EnumUtil.ToString(traversal) + "\"";

                // ViewFilter.None is treated as "no filter" and produces no attribute at all,
                // rather than sending a None value to the server.
                if (viewFilter != ViewFilter.None)
                {
                    viewString = viewString + " ViewFilter=\"" + EnumUtil.ToString(viewFilter) + "\"";
                }
            }

            // Element order inside FindConversation follows the order in which parts are appended
            // here: paging view, SortOrder, ParentFolderId, then MailboxSearchLocations,
            // QueryString and the shape. Reordering these appends changes the order of child
            // elements in the request.
            string message = "<m:FindConversation " + viewString + ">";

            // The view is never null at this point because of the default above; the type test
            // still matters because only IndexedPageView and SeekToConditionPageItemView are
            // accepted, and any other IPageItemView implementation throws ArgumentException before
            // a request is sent.
            if (view != null)
            {
                if (view is IndexedPageView)
                {
                    message += view.ToXml("m");
                }
                else if (view is SeekToConditionPageItemView)
                {
                    message += view.ToXml("m");
                }
                else
                {
                    throw new ArgumentException("Unknown type of IPageItemView:" + view);
                }
            }

            // An empty sort list is treated the same as null, so no empty SortOrder element is
            // ever written. Each PropertyOrder supplies its own XML through ToString, in list
            // order, so the first entry is the primary sort key.
            if (propertyOrder != null && propertyOrder.Count > 0)
            {
                message += "<m:SortOrder>";

                for (int i = 0; i < propertyOrder.Count; i++)
                {
                    message += propertyOrder[i].ToString();
                }

                message += "</m:SortOrder>";
            }

            // parentFolderId was already checked for null at the top, so this element is always
            // written.
            if (parentFolderId != null)
            {
                message = message + "<m:ParentFolderId>" + parentFolderId.ToXml() + "</m:ParentFolderId>";
            }

            // The query string, search locations and the conversation shape are sent only to
            // Exchange2013, Exchange2013SP1 and Exchange2016; for other versions they are ignored
            // without error.
            if (RequestServerVersion == RequestServerVersion.Exchange2013 || RequestServerVersion == RequestServerVersion.Exchange2013SP1 || RequestServerVersion== RequestServerVersion.Exchange2016)
            {
                // MailboxSearchLocations is emitted only when a query string is also given. A
                // search location passed without a query string, as in the overload that takes
                // only a folder and a location, therefore never reaches the server.
                if (queryString != null)
                {
                    if (mailboxSearchLocation != MailboxSearchLocation.None)
                    {
                        // The search scope element is always written with a fixed Shallow
                        // traversal, independent of the traversal argument used for the
                        // TraversalType attribute.
                        message = message + "<m:MailboxSearchLocations Traversal='Shallow'><t:MailboxSearchLocation>" + EnumUtil.ToString(mailboxSearchLocation) + "</t:MailboxSearchLocation></m:MailboxSearchLocations>";
                    }

                    message += queryString.ToXml();
                }

                if (shape != null)
                {
                    // Extended property paths in the shape are checked before the shape is
                    // serialized, so an invalid ordering fails locally instead of as a server
                    // error.
                    ValidateExtendedPropertyFieldOrder(shape.PropertyPaths);
                    message += shape.ToString();
                }
            }

            message += "</m:FindConversation>";

            FindConversationResponse response;

            // The response is parsed inside the using block so the HTTP response and its stream
            // are both disposed even if parsing throws.
            try
            {
                using (HttpWebResponse webResponse = PostRequest(message))
                using (Stream webStream = webResponse.GetResponseStream())
                {
                    response = new FindConversationResponse(webStream);
                }
            }
            catch (WebException ex)
            {
                // Transport failures are converted by GetWebException, which receives the request
                // XML so the resulting exception can carry the message that was sent. Other
                // exceptions are rethrown unchanged, preserving their stack trace.
                ServiceRequestException serviceRequestException = GetWebException(ex, message);
                throw serviceRequestException;
            }
            catch (Exception)
            {
                throw;
            }

            // A response that arrives over HTTP successfully can still carry an error class; this
            // is turned into a ServiceRequestException holding the response code, server message,
            // raw response XML, the request XML and server version, so callers never get back a
            // response whose class is Error.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string responseCode = EnumUtil.ToString(response.ResponseCode);
                string errorMessage = response.Message;
                string xmlMessage = response.XmlMessage;
                ServerVersionInfo serverVersionInfo = response.ServerVersionInfo;

                ServiceRequestException serviceRequestException = new ServiceRequestException(responseCode, errorMessage, xmlMessage, message, serverVersionInfo);
                throw serviceRequestException;
            }

            return response;
        }

        /// <summary>
        /// Discovers the mailboxes in an organization that match search criteria.
        /// </summary>
        /// <param name="mailboxStatisticsByKeywords">The associated list of folders and keywords.</param>
        /// <returns>Returns id response.</returns>
        public FindMailboxStatisticsByKeywordsResponse FindMailboxStatisticsByKeywords(MailboxStatisticsByKeywords mailboxStatisticsByKeywords)
        {
            // A null argument is allowed and produces an empty FindMailboxStatisticsByKeywords
            // element; whether that is acceptable is left to the server to decide.
            string message = "<m:FindMailboxStatisticsByKeywords>";

            if (mailboxStatisticsByKeywords != null)
            {
                message += mailboxStatisticsByKeywords.ToXml();
            }
            
            message += "</m:FindMailboxStatisticsByKeywords>";

            FindMailboxStatisticsByKeywordsResponse response;

            try
            {
                using (HttpWebResponse webResponse = PostRequest(message))
                using (Stream webStream = webResponse.GetResponseStream())
                {
                    response = new FindMailboxStatisticsByKeywordsResponse(webStream);
                }
            }
            catch (WebException ex)
            {
                // Error handling matches FindConversation: WebExceptions are wrapped with the
                // request XML, and a response with ResponseClass.Error is raised as a
                // ServiceRequestException instead of being returned.
                ServiceRequestException serviceRequestException = GetWebException(ex, message);
                throw serviceRequestException;
            }
            catch (Exception)
            {
                throw;
            }

            if (response.ResponseClass == ResponseClass.Error)
            {
                string responseCode = EnumUtil.ToString(response.ResponseCode);
                string errorMessage = response.Message;
                string xmlMessage = response.XmlMessage;
                ServerVersionInfo serverVersionInfo = response.ServerVersionInfo;

                ServiceRequestException serviceRequestException = new ServiceRequestException(responseCode, errorMessage, xmlMessage, message, serverVersionInfo);
                throw serviceRequestException;
            }

            return response;
        }

        /// <summary>
        /// Creates user configuration in default Inbox folder.
        /// </summary>
        /// <param name="retentionSettings">The retention settings.</param>
        /// <returns></returns>
        public Response CreateRetentionSettings(RetentionSettings retentionSettings)
        {
            // Retention settings are kept as a user configuration named OWA.RetentionPolicyTag on
            // a folder; without a folder argument the Inbox is used. Create, Update, Get and
            // Delete must all target the same folder to act on the same stored object.
            return CreateRetentionSettings(retentionSettings, StandardFolder.Inbox);
        }

        /// <summary>
        /// Creates user configuration.
        /// </summary>
        /// <param name="retentionSettings">The retention settings.</param>
        /// <param name="standardFolder">The parent folder.</param>
        /// <returns></returns>
        public Response CreateRetentionSettings(RetentionSettings retentionSettings, StandardFolder standardFolder)
        {
            return CreateRetentionSettings(retentionSettings, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Creates user configuration.
        /// </summary>
        /// <param name="retentionSettings">The retention settings.</param>
        /// <param name="folderId">The parent folder.</param>
        /// <returns></returns>
        public Response CreateRetentionSettings(RetentionSettings retentionSettings, FolderId folderId)
        {          
            // The settings are stored as XML data encoded as UTF-8 and then Base64, because
            // XmlData of a user configuration is carried as Base64 text. GetRetentionSettings
            // reverses exactly these two steps, so changing the encoding here requires the same
            // change there. A null retentionSettings throws NullReferenceException when ToXml is
            // called.
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.RetentionPolicyTag", folderId);
            byte[] rawData = System.Text.Encoding.UTF8.GetBytes(retentionSettings.ToXml());
            string xmlStringData = Convert.ToBase64String(rawData);
            UserConfiguration userConfiguration = new UserConfiguration(userConfigurationName);
            userConfiguration.XmlData = xmlStringData;
           
            return CreateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Updates user configuration in default Inbox folder.
        /// </summary>
        /// <param name="retentionSettings">The retention settings.</param>
        /// <returns></returns>
        public Response UpdateRetentionSettings(RetentionSettings retentionSettings)
        {
            return UpdateRetentionSettings(retentionSettings, StandardFolder.Inbox);
        }

        /// <summary>
        /// Updates user configuration.
        /// </summary>
        /// <param name="retentionSettings">The retention settings.</param>
        /// <param name="standardFolder">The parent folder.</param>
        /// <returns></returns>
        public Response UpdateRetentionSettings(RetentionSettings retentionSettings, StandardFolder standardFolder)
        {
            return UpdateRetentionSettings(retentionSettings, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Updates user configuration.
        /// </summary>
        /// <param name="retentionSettings">The retention settings.</param>
        /// <param name="folderId">The parent folder.</param>
        /// <returns></returns>
        public Response UpdateRetentionSettings(RetentionSettings retentionSettings, FolderId folderId)
        {           
            // This builds the same configuration name and encoding as CreateRetentionSettings; the
            // update replaces the stored XML data of an existing configuration with this folder
            // and name.
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.RetentionPolicyTag", folderId);           
            byte[] rawData = System.Text.Encoding.UTF8.GetBytes(retentionSettings.ToXml());
            string xmlStringData = Convert.ToBase64String(rawData);
            UserConfiguration userConfiguration = new UserConfiguration(userConfigurationName);
            userConfiguration.XmlData = xmlStringData;
            
            return UpdateUserConfiguration(userConfiguration);
        }

        ///<summary>
        ///Gets user configuration in default Inbox folder.
        ///</summary>
        ///<returns></returns>
        public RetentionSettings GetRetentionSettings()
        {
            return GetRetentionSettings(StandardFolder.Inbox);
        }

        ///<summary>
        ///Gets user configuration.
        ///</summary>
        ///<param name="standardFolder">The standard folder.</param>
        ///<returns></returns>
        public RetentionSettings GetRetentionSettings(StandardFolder standardFolder)
        {
            return GetRetentionSettings(new StandardFolderId(standardFolder));
        }

        ///<summary>
        ///Gets user configuration.
        ///</summary>
        ///<param name="folderId">The folder id.</param>
        ///<returns></returns>
        public RetentionSettings GetRetentionSettings(FolderId folderId)
        {
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.RetentionPolicyTag", folderId);
            // Only the XmlData property is requested, since that is the only part of the
            // configuration read here.
            GetUserConfigurationResponse response = GetUserConfiguration(userConfigurationName, UserConfigurationProperty.XmlData);        

            // The method returns null when the configuration has no XML data, when the data
            // decodes to zero bytes, or when no RetentionPolicyTag element is found. Callers must
            // handle a null result.
            RetentionSettings retentionSettings = null;

            if (response.UserConfiguration != null && response.UserConfiguration.XmlData != null)
            {
                // FromBase64String throws FormatException if the stored text is not valid Base64;
                // that exception is not caught here.
                byte[] rawData = Convert.FromBase64String(response.UserConfiguration.XmlData);

                if (rawData != null && rawData.Length > 0)
                {
                    MemoryStream memoryStream = new MemoryStream(rawData);

                    XmlTextReader reader = new XmlTextReader(memoryStream);
                    // Setting XmlResolver to null stops the reader from resolving external
                    // entities or DTDs referenced by the stored XML.
                    reader.XmlResolver = null;

                    // The whole document is scanned; if more than one RetentionPolicyTag element
                    // is present, the last one parsed is the one returned.
                    while (reader.Read())
                    {                        
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "RetentionPolicyTag")
                            {
                                retentionSettings = new RetentionSettings(reader);
                            }
                        }
                    }
                }
            }

            return retentionSettings;
        }

        /// <summary>
        /// Deletes user configuration in default Inbox folder.
        /// </summary>
        /// <returns></returns>
        public Response DeleteRetentionSettings()
        {
            return DeleteRetentionSettings(StandardFolder.Inbox);
        }

        /// <summary>
        /// Deletes user configuration.
        /// </summary>
        /// <param name="standardFolder">The standard folder.</param>
        /// <returns></returns>
        public Response DeleteRetentionSettings(StandardFolder standardFolder)
        {
            return DeleteRetentionSettings(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Deletes user configuration.
        /// </summary>
        /// <param name="folderId">The folder id.</param>
        /// <returns></returns>
        public Response DeleteRetentionSettings(FolderId folderId)
        {
            // Deleting removes the OWA.RetentionPolicyTag configuration from the given folder; the
            // Inbox overload only removes the one stored on the Inbox.
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.RetentionPolicyTag", folderId);
            return DeleteUserConfiguration(userConfigurationName);
        }

        /// <summary>
        /// Gets mailbox owa options.
        /// </summary>
        /// <returns>task owa options</returns>
        public OwaOptions GetOwaOptions()
        {
            // Web-mail user options are read from the OWA.UserOptions configuration, which
            // defaults to the mailbox Root folder rather than the Inbox used for retention
            // settings.
            return GetOwaOptions(StandardFolder.Root);
        }

        /// <summary>
        /// Gets mailbox owa options.
        /// </summary>
        /// <param name="standardFolder">The standard folder.</param>
        /// <returns>task owa options</returns>
        public OwaOptions GetOwaOptions(StandardFolder standardFolder)
        {
            return GetOwaOptions(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Gets mailbox owa options.
        /// </summary>
        /// <param name="folderId">The folder id.</param>
        /// <returns>task owa options</returns>
        public OwaOptions GetOwaOptions(FolderId folderId)
        {
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.UserOptions", folderId);
            GetUserConfigurationResponse response = GetUserConfiguration(userConfigurationName, UserConfigurationProperty.XmlData);

            OwaOptions options = null;

            // As with retention settings, the method returns null when there is no XML data, when
            // it decodes to zero bytes, or when no UserOptions element is present.
            if (response.UserConfiguration != null && response.UserConfiguration.XmlData != null)
            {
                byte[] rawData = Convert.FromBase64String(response.UserConfiguration.XmlData);

                if (rawData != null && rawData.Length > 0)
                {
                    XmlTextReader reader = new XmlTextReader(new MemoryStream(rawData));
                    // External entity and DTD resolution is turned off for the stored XML, as in
                    // GetRetentionSettings.
                    reader.XmlResolver = null;
                    // A do-while is used here, so the start-element check runs once before the
                    // first Read. Because the reader is still at its initial position at that
                    // moment, that first check itself advances to content, and the loop then keeps
                    // reading until the end of the document. If several UserOptions elements
                    // occur, the last one parsed wins.
                    do
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "UserOptions")
                            {
                                options = new OwaOptions(reader);
                            }
                        }
                    }
                    while (reader.Read()); 
                }
            }

            return options;
        }
    }
}
