using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Mark items as junk or not junk
        /// </summary>
        /// <param name="itemIds">Identify an item for opertion</param>
        public IList<MarkAsJunkResponse> MarkAsJunk(IList<ItemId> itemIds)
        {
            // With this overload, isJunk is always true, so the items are marked as junk and also
            // moved, because moveItem defaults to isJunk.
            return MarkAsJunk(itemIds, true);
        }

        /// <summary>
        /// Mark items as junk or not junk
        /// </summary>
        /// <param name="itemIds">Identify an item for opertion</param>
        /// <param name="isJunk">Send messages to the Junk Email folder instead of the Inbox</param>
        public IList<MarkAsJunkResponse> MarkAsJunk(IList<ItemId> itemIds, bool isJunk)
        {
            // moveItem is always true, so marking as junk also moves the items
            // and marking as not junk moves them back to the Inbox.
            return MarkAsJunk(itemIds, isJunk, true);
        }

        /// <summary>
        /// Mark items as junk or not junk
        /// </summary>
        /// <param name="itemIds">Identify an item for opertion</param>
        /// <param name="isJunk">Send messages to the Junk Email folder instead of the Inbox</param>
        /// <param name="moveItem">Move the specified items</param>
        public IList<MarkAsJunkResponse> MarkAsJunk(IList<ItemId> itemIds, bool isJunk, bool moveItem)
        {
            // Both flags are always sent explicitly as 1 or 0, so the server never falls back to
            // its own default for either.
            string url = "EWS/Exchange.asmx" + "?" + "Action=MarkAsJunk" + "&" + "IsJunk=";

            if (isJunk)
            {
                url += "1";
            }
            else
            {
                url += "0";
            }

            if (moveItem)
            {
                url += "&" + "MoveItem=1";
            }
            else
            {
                url += "&" + "MoveItem=0";
            }

            // A null or empty list leaves out the ItemIds parameter entirely instead of sending it
            // with no value.
            if (itemIds != null && itemIds.Count > 0)
            {
                url += "&" + "ItemIds=";

                for (int i = 0; i < itemIds.Count; i++)
                {
                    // Each id's XML is appended in list order with no separator. The order of the
                    // returned responses is whatever MarkAsJunkResponse produces from the
                    // server reply.
                    url += itemIds[i].GetItemString();
                }
            }

            IList<MarkAsJunkResponse> response = null;

            try
            {
                // The using blocks dispose the response and its stream even when parsing throws.
                using (HttpWebResponse webResponse = Invoke(url))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        response = MarkAsJunkResponse(stream);
                    }
                }
            }
            catch (WebException e)
            {
                // Transport failures are wrapped with the request url so the caller can see which
                // operation failed.
                throw ParseWebException(e, url);
            }
            catch (Exception)
            {
                // Any other exception, including parse failures, propagates unchanged.
                throw;
            }

            // An exception is thrown only when the reply holds exactly one response and it is an
            // error. With several responses, the list is returned as is, and the caller must check
            // each ResponseClass for per-item errors.
            if (response.Count == 1 && response[0].ResponseClass == ResponseClass.Error)
            {
                string responseCode = ResponseCodeMessages.GetErrorMessage(response[0].ResponseCode);
                string message = response[0].Message;
                string item = response[0].XmlMessage;
                ServerVersionInfo serverVersionInfo = response[0].ServerVersionInfo;

                // The exception carries the parsed response code, message, raw XML, url and server
                // version, so no detail from the error response is lost.
                throw new ServiceRequestException(responseCode, message, item, url, serverVersionInfo);
            }

            return response;
        }

        /// <summary>
        /// Uploads an item.
        /// </summary>
        /// <param name="item">Upload item</param>
        /// <returns>Upload response for the item.</returns>
        public UploadItemsResponse UploadItems(UploadItem item)
        {
            // The single item is wrapped in a one-element list so the list overload's request
            // building and error handling apply unchanged.
            IList<UploadItem> list = new List<UploadItem>();
            list.Add(item);
            IList<UploadItemsResponse> result = UploadItems(list);
            // A one-item request that fails with an error has already thrown in the list overload,
            // so this returns a non-error response or a warning.
            return result[0];
        }

        /// <summary>
        /// Uploads items.
        /// </summary>
        /// <param name="items">Upload items</param>
        /// <returns>Upload responses for the items.</returns>
        public IList<UploadItemsResponse> UploadItems(IList<UploadItem> items)
        {
            string url = "EWS/Exchange.asmx?Action=UploadItems";

            // A null or empty list leaves out the Items parameter, as in MarkAsJunk.
            if (items != null && items.Count > 0)
            {
                url += "&Items=";

                for (int i = 0; i < items.Count; i++)
                {
                    // Item XML is concatenated in list order with no separator.
                    url += items[i].ToXml();
                }
            }

            IList<UploadItemsResponse> response = null;

            try
            {
                using (HttpWebResponse webResponse = Invoke(url))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        response = UploadItemsResponse(stream);
                    }
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, url);
            }
            catch (Exception)
            {
                throw;
            }

            // As with MarkAsJunk, only a lone error response becomes an exception. Multi-item
            // replies are returned for the caller to inspect one by one.
            if (response.Count == 1 && response[0].ResponseClass == ResponseClass.Error)
            {
                string responseCode = ResponseCodeMessages.GetErrorMessage(response[0].ResponseCode);
                string message = response[0].Message;
                string item = response[0].XmlMessage;
                ServerVersionInfo serverVersionInfo = response[0].ServerVersionInfo;

                throw new ServiceRequestException(responseCode, message, item, url, serverVersionInfo);
            }

            return response;
        }

        /// <summary>
        /// This operation applies actions to all items within a conversation. The set of available advanced actions that can be applied to conversations consists of AlwaysDelete, AlwaysMove, Delete, Copy, Move, SetReadState, and SetReadStateForever.
        /// </summary>
        /// <param name="conversationAction">Action for a conversation.</param>
        /// <returns>This operation applies actions to all items within a conversation.</returns>
        public Response ApplyConversationAction(ConversationAction conversationAction)
        {
            // The single action is wrapped in a one-element list and the first response is
            // returned. An error for a lone action is thrown by the list overload instead.
            IList<ConversationAction> list = new List<ConversationAction>();
            list.Add(conversationAction);
            IList<Response> result = ApplyConversationAction(list);
            return result[0];
        }

        /// <summary>
        /// This operation applies actions to all items within a conversation. The set of available advanced actions that can be applied to conversations consists of AlwaysDelete, AlwaysMove, Delete, Copy, Move, SetReadState, and SetReadStateForever.
        /// </summary>
        /// <param name="conversationActions">This operation applies actions to all items within a conversation. The set of available advanced actions that can be applied to conversations consists of AlwaysDelete, AlwaysMove, Delete, Copy, Move, SetReadState, and SetReadStateForever.</param>
        /// <returns>Response object</returns>
        public IList<Response> ApplyConversationAction(IList<ConversationAction> conversationActions)
        {
            string url = "EWS/Exchange.asmx?Action=ApplyConversationAction";

            // Unlike the other operations here, the parameter is always appended.
            // conversationActions must be non-null, and an empty list sends ConversationActions
            // with no value.
            url += "&ConversationActions=";

            for (int i = 0; i < conversationActions.Count; i++)
            {
                // Action XML is concatenated in list order with no separator.
                url += conversationActions[i].ToXml();
            }

            IList<Response> response = null;

            try
            {
                using (HttpWebResponse webResponse = Invoke(url))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The generic parser needs the result element name to find this
                        // operation's responses.
                        response = ParseResponses(stream, "ApplyConversationActionResult");
                    }
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, url);
            }
            catch (Exception)
            {
                throw;
            }

            // Only a single error response is thrown. With several actions, the caller must check
            // each response's ResponseClass.
            if (response.Count == 1 && response[0].ResponseClass == ResponseClass.Error)
            {
                string responseCode = ResponseCodeMessages.GetErrorMessage(response[0].ResponseCode);
                string message = response[0].Message;
                string item = response[0].XmlMessage;
                ServerVersionInfo serverVersionInfo = response[0].ServerVersionInfo;

                throw new ServiceRequestException(responseCode, message, item, url, serverVersionInfo);
            }

            return response;
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>  
        public FindConversationResponse FindConversation(StandardFolder standardFolder, QueryString queryString)
        {
            // Each convenience overload fills the unspecified options with the same defaults: null
            // shape, Shallow traversal, null view, ViewFilter.None, null property order,
            // MailboxSearchLocation.None and null query string.
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, MailboxSearchLocation mailboxSearchLocation)
        {
            // A search location without a query string is passed through as given.
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <returns>Returns information about the items within a conversation</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder,MailboxSearchLocation mailboxSearchLocation)
        { 
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, null);
        }
   
        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {    
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, IList<PropertyOrder> propertyOrder)
        {
            // The shape with sort order overloads keep the view null, so paging stays at its
            // default.
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view)
        {
            // From here, the view overloads set paging while leaving the sort order null unless it
            // is supplied.
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view, ViewFilter viewFilter)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="view">View options.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view, ViewFilter viewFilter)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {   
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

         /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
         /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal)
        {
            // Traversal is the only option these overloads let the caller change from Shallow.
            return FindConversation(standardFolder, null, traversal, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view)
        {       
            return FindConversation(standardFolder, null, traversal, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter)
        {
            return FindConversation(standardFolder, null, traversal, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, null, traversal, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, null, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
         /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {    
            return FindConversation(standardFolder, null, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder)
        {
            // This is the simplest form: every option takes its default.
            return FindConversation(standardFolder, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape)
        {
            return FindConversation(standardFolder, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal)
        {
            return FindConversation(standardFolder, shape, traversal, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, View view)
        {
            return FindConversation(standardFolder, shape, traversal, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter)
        {
            return FindConversation(standardFolder, shape, traversal, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(standardFolder, shape, traversal, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(standardFolder, shape, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="standardFolder">Standard folder.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="traversal">Specifies whether the associated items of the folder should be included in the results.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(StandardFolder standardFolder, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            // Every StandardFolder overload ends here. The folder is wrapped in a StandardFolderId
            // so the search runs through the single FolderId overload, and both folder kinds
            // behave the same.
            return FindConversation(new StandardFolderId(standardFolder), shape, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, QueryString queryString)
        {
            // FolderId overloads use the same defaults as the StandardFolder ones, so switching
            // the folder kind changes nothing else in the request.
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
         /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, null);
        }

         /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
         /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, View view)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, View view, ViewFilter viewFilter)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Gets information about the items within a conversation and optionally returns the items from a folder.
        /// </summary>
        /// <param name="parentFolderId">Folder id.</param>
        /// <param name="shape">The amount of item metadata that is returned in the response.</param>
        /// <param name="view">View options.</param>
        /// <param name="viewFilter">Filler options</param>
        /// <param name="propertyOrder">Specifies the order how conversation nodes are sorted, and whether the sorting should be in increasing or decreasing order.</param>
        /// <param name="mailboxSearchLocation">The mailbox search location.</param>
        /// <param name="queryString">The query string for search.</param>
        /// <returns>Returns information about the items within a conversation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            // Traversal is fixed to Shallow here. Use the full eight-argument FolderId overload to
            // change it.
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }
    }
}
