using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Xml.Serialization;

using Independentsoft.Exchange;
using Independentsoft.Exchange.Autodiscover;

namespace Independentsoft.Exchange
{
	public partial class Service
	{		
        private GetAppManifestsResponse GetAppManifests2()
        {            
            string uri = "http://schemas.microsoft.com/exchange/services/2012/GetAppManifests";

            try
            {
                // The response and its stream are disposed even when parsing throws, which
                // releases the connection.
                using (HttpWebResponse httpWebResponse = Invoke(uri))
                {
                    using (Stream s = httpWebResponse.GetResponseStream())
                    {
                        // A response whose class is Error is turned into an exception, as in the
                        // other calls.
                        GetAppManifestsResponse getAppManifestsResponse = new GetAppManifestsResponse(s);

                        if (getAppManifestsResponse.ResponseClass == ResponseClass.Error)
                        {
                            string errorCode = ResponseCodeMessages.GetErrorMessage(getAppManifestsResponse.ResponseCode);
                            string message = getAppManifestsResponse.Message;
                            string xmlMesssge = getAppManifestsResponse.XmlMessage;
                            string xmlRequest = uri;
                            ServerVersionInfo serverVersionInfo = getAppManifestsResponse.ServerVersionInfo;

                            throw new ServiceRequestException(errorCode, message, xmlMesssge, xmlRequest, serverVersionInfo);
                        }

                        return getAppManifestsResponse;
                    }
                }
            }
            catch (WebException exc)
            {
                // Transport failures are turned into the library's own exception, with the request
                // URI attached for context.
                throw GetWebException(exc, uri);
            }
            catch
            {
                // Any other exception, including the ServiceRequestException raised for server
                // errors, is rethrown unchanged, so the original stack trace is kept.
                throw;
            }
        }

        public GetAppMarketplaceUrlResponse GetAppMarketplaceUrl()
        {
            return GetAppMarketplaceUrl2();
        }

        private GetAppMarketplaceUrlResponse GetAppMarketplaceUrl2()
        {
            string uri = "http://schemas.microsoft.com/exchange/services/2012/GetAppMarketplaceUrl";

            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(uri))
                {
                    using (Stream s = httpWebResponse.GetResponseStream())
                    {
                        GetAppMarketplaceUrlResponse GetAppMarketplaceUrlResponse = new GetAppMarketplaceUrlResponse(s);

                        // A response whose class is Error is turned into an exception that carries
                        // the server code, message, raw XML and server version.
                        if (GetAppMarketplaceUrlResponse.ResponseClass == ResponseClass.Error)
                        {
                            string errorCode = ResponseCodeMessages.GetErrorMessage(GetAppMarketplaceUrlResponse.ResponseCode);
                            string message = GetAppMarketplaceUrlResponse.Message;
                            string xmlMesssge = GetAppMarketplaceUrlResponse.XmlMessage;
                            // The request URI serves as the request text in the exception, since
                            // these calls build no XML body.
                            string xmlRequest = uri;
                            ServerVersionInfo serverVersionInfo = GetAppMarketplaceUrlResponse.ServerVersionInfo;

                            throw new ServiceRequestException(errorCode, message, xmlMesssge, xmlRequest, serverVersionInfo);
                        }

                        return GetAppMarketplaceUrlResponse;
                    }
                }
            }
            catch (WebException exc)
            {
                throw GetWebException(exc, uri);
            }
            catch
            {
                throw;
            }
        }

        public PerformReminderActionResponse GetClientAccessToken(string id, ClientAccessTokenType type)
        {
            ClientAccessTokenRequest clientAccessTokenRequest = new ClientAccessTokenRequest(id, type);
            return GetClientAccessToken(clientAccessTokenRequest);
        }

        public PerformReminderActionResponse GetClientAccessToken(ClientAccessTokenRequest clientAccessTokenRequest)
        {
            IList<ClientAccessTokenRequest> clientAccessTokenRequests = new List<ClientAccessTokenRequest>();
            clientAccessTokenRequests.Add(clientAccessTokenRequest);
            return GetClientAccessToken(clientAccessTokenRequests);
        }

        public PerformReminderActionResponse GetClientAccessToken(IList<ClientAccessTokenRequest> clientAccessTokenRequests)
        {
            return GetClientAccessToken2(clientAccessTokenRequests);
        }

        private PerformReminderActionResponse GetClientAccessToken2(IList<ClientAccessTokenRequest> clientAccessTokenRequests)
        {
            // The URI ends in "?" so each token request can append its own property text directly;
            // that text is assumed to carry its own key and separators.
            string uri = "http://schemas.microsoft.com/exchange/services/2012/GetClientAccessToken?";

            foreach (ClientAccessTokenRequest clientAccessTokenRequest in clientAccessTokenRequests)
            {
                uri += clientAccessTokenRequest.ToXml();
            }

            // The fixed token type is appended after the requests regardless of the type each
            // request carries, and with an empty list the query becomes just
            // "?&ClientAccessTokenType=CallerIdToken".
            uri += "&";
            uri += "ClientAccessTokenType=CallerIdToken";

            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(uri))
                {
                    using (Stream s = httpWebResponse.GetResponseStream())
                    {
                        // The response is read as a PerformReminderActionResponse even though this
                        // is a token request; a caller receives that type.
                        PerformReminderActionResponse PerformReminderActionResponse = new PerformReminderActionResponse(s);

                        if (PerformReminderActionResponse.ResponseClass == ResponseClass.Error)
                        {
                            string errorCode = ResponseCodeMessages.GetErrorMessage(PerformReminderActionResponse.ResponseCode);
                            string message = PerformReminderActionResponse.Message;
                            string xmlMesssge = PerformReminderActionResponse.XmlMessage;
                            string xmlRequest = uri;
                            ServerVersionInfo serverVersionInfo = PerformReminderActionResponse.ServerVersionInfo;

                            throw new ServiceRequestException(errorCode, message, xmlMesssge, xmlRequest, serverVersionInfo);
                        }

                        return PerformReminderActionResponse;
                    }
                }
            }
            catch (WebException exc)
            {
                throw GetWebException(exc, uri);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a list of the mailboxes that are under In-Place Hold.
        /// </summary>
        /// <param name="holdId">The Identifier that represents the hold that is to be queried.</param>
        /// <returns>A list of mailboxes that are under the In-Place Hold with the specified identifier.</returns>
        public HoldOnMailboxesInfo GetHoldOnMailboxes(string holdId)
        {
            return GetHoldOnMailboxes2(holdId);
        }

        private HoldOnMailboxesInfo GetHoldOnMailboxes2(string holdId)
        {
            string uri = "http://schemas.microsoft.com/exchange/services/2012/GetHoldOnMailboxes";

            // With a null holdId no query string is added at all and the server decides which
            // holds to list.
            if (holdId != null)
            {
                // Escaping keeps characters such as '&', '=' or spaces in the id from splitting or
                // corrupting the query string.
                uri += "?HoldId=" + Uri.EscapeDataString(holdId);
            }

            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(uri))
                {
                    using (Stream s = httpWebResponse.GetResponseStream())
                    {
                        // The element name tells the shared HoldOnMailboxesInfo parser which
                        // result node to read; the Set call passes "SetHoldOnMailboxesResult"
                        // instead.
                        HoldOnMailboxesInfo holdOnMailboxesInfo = new HoldOnMailboxesInfo(s, "GetHoldOnMailboxesResult");

                        if (holdOnMailboxesInfo.ResponseClass == ResponseClass.Error)
                        {
                            string errorCode = ResponseCodeMessages.GetErrorMessage(holdOnMailboxesInfo.ResponseCode);
                            string message = holdOnMailboxesInfo.Message;
                            string xmlMesssge = holdOnMailboxesInfo.XmlMessage;
                            string xmlRequest = uri;
                            ServerVersionInfo serverVersionInfo = holdOnMailboxesInfo.ServerVersionInfo;

                            throw new ServiceRequestException(errorCode, message, xmlMesssge, xmlRequest, serverVersionInfo);
                        }

                        return holdOnMailboxesInfo;
                    }
                }
            }
            catch (WebException exc)
            {
                throw GetWebException(exc, uri);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Changes the properties of a Query-Based In-Place Hold. 
        /// </summary>
        /// <param name="actionType">The action type.</param>
        /// <param name="holdId">The identifier that represents the Query-Based In-Place Hold to change. If the HoldId parameter is not set and IsArchive is not present or set to false, a new In-Place Hold will be created.</param>
        /// <param name="query">The Keyword Query Language (KQL) query string that specifies content to place on hold. For example, any e-mail messages in the mailbox that have the words "shirt," "jacket," or "pants" are added to the In-Place Hold.</param>
        /// <returns>The actionType, holdId, and query added or changed.</returns>
        public HoldOnMailboxesInfo SetHoldOnMailboxes(HoldActionType actionType, string holdId, string query)
        {
            // The short form sends no mailboxes, no language and no identity, and leaves both
            // flags off.
            return SetHoldOnMailboxes(actionType, holdId, query, new List<string>(), null, false, false, null);
        }

        /// <summary>
        /// Changes the properties of a Query-Based In-Place Hold. 
        /// </summary>
        /// <param name="actionType">The action type.</param>
        /// <param name="holdId">The identifier that represents the Query-Based In-Place Hold to change. If the HoldId parameter is not set and IsArchive is not present or set to false, a new In-Place Hold will be created.</param>
        /// <param name="query">The Keyword Query Language (KQL) query string that specifies content to place on hold. For example, any e-mail messages in the mailbox that have the words "shirt," "jacket," or "pants" are added to the In-Place Hold.</param>
        /// <param name="language">ISO-639 compliant language identifier string used for word breaking and stemming of the search query for change actions. If not present, the mailbox locale is used by default.</param>
        /// <param name="mailboxes">The mailboxes to add to the In-Place Hold. Note that if the RemoveFromExistingHolds parameter is set to false, the specified Query-Based In-Place Hold may also contain other mailboxes that were added using a different query.</param>
        /// <param name="includeNonIndexableItems">True to use the items that could not be indexed during a search.</param>
        /// <param name="deduplication">True to enable deduplication of e-mail messages returned during a search.</param>
        /// <param name="inPlaceHoldIdentity">The identifier that represents the Query-Based In-Place Hold to change.</param>
        /// <returns>The actionType, holdId, and query added or changed.</returns>
        public HoldOnMailboxesInfo SetHoldOnMailboxes(HoldActionType actionType, string holdId, string query, IList<string> mailboxes, string language, bool includeNonIndexableItems, bool deduplication, string inPlaceHoldIdentity)
        {
            return SetHoldOnMailboxes2(actionType, holdId, query, mailboxes, language, includeNonIndexableItems, deduplication, inPlaceHoldIdentity);
        }

        private HoldOnMailboxesInfo SetHoldOnMailboxes2(HoldActionType actionType, string holdId, string query, IList<string> mailboxes, string language, bool includeNonIndexableItems, bool deduplication, string inPlaceHoldIdentity)
        {
            // Builds the whole hold change as a query string: ActionType first, then each optional
            // field only when set, so null parameters are left out rather than sent empty.
            string uri = "http://schemas.microsoft.com/exchange/services/2012/SetInPlaceHoldOrInPlaceLegalHold?ActionType=" + EnumUtil.ParseHoldActionType(actionType);
            
            if (holdId != null)
			{
	            uri += "&HoldId=" + Uri.EscapeDataString(holdId);
			}

			if (query != null)
			{
	            uri += "&Query=" + Uri.EscapeDataString(query);
			}
			
			if (mailboxes != null && mailboxes.Count > 0)
			{
			    for (int i = 0; i < mailboxes.Count; i++)
				{
				    // Repeats the Mailboxes key once per entry, so two mailboxes give
				    // "&Mailboxes=a&Mailboxes=b"; an empty or null list adds nothing.
				    uri += "&Mailboxes=" + Uri.EscapeDataString(mailboxes[i]);
				}
			}

			if (language != null)
			{
	            uri += "&Language=" + Uri.EscapeDataString(language);
			}

			// Boolean flags are appended only when true; false is signalled by leaving the key
			// out.
			if (includeNonIndexableItems)
			{
				uri += "&IncludeNonIndexableItems=True";
			}

			if (deduplication)
			{
				uri += "&Deduplication=True";
			}

			if (inPlaceHoldIdentity != null)
			{
	            uri += "&InPlaceHoldIdentity=" + Uri.EscapeDataString(inPlaceHoldIdentity);
			}
			
			// IsArchive is always sent as False, whatever the other arguments are, so this method
			// never targets an archive.
			uri += "&IsArchive=False";

            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(uri))
                {
                    using (Stream s = httpWebResponse.GetResponseStream())
                    {
                        HoldOnMailboxesInfo holdOnMailboxesInfo = new HoldOnMailboxesInfo(s, "SetHoldOnMailboxesResult");

                        if (holdOnMailboxesInfo.ResponseClass == ResponseClass.Error)
                        {
                            string errorCode = ResponseCodeMessages.GetErrorMessage(holdOnMailboxesInfo.ResponseCode);
                            string message = holdOnMailboxesInfo.Message;
                            string xmlMesssge = holdOnMailboxesInfo.XmlMessage;
                            string xmlRequest = uri;
                            ServerVersionInfo serverVersionInfo = holdOnMailboxesInfo.ServerVersionInfo;

                            throw new ServiceRequestException(errorCode, message, xmlMesssge, xmlRequest, serverVersionInfo);
                        }

                        return holdOnMailboxesInfo;
                    }
                }
            }
            catch (WebException exc)
            {
                throw GetWebException(exc, uri);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Empties the folder and permanently deletes all the items that it contains.
        /// </summary>
        /// <param name="standardFolder">The standard folder to be emptied.</param>
        /// <returns>Returns folder information, such as total count, unread count, and folder ID.</returns>
        public FolderInfoResponse EmptyFolder(StandardFolder standardFolder)
        {
            // Every overload without a deleteType uses HardDelete, so items are permanently
            // removed unless a caller asks otherwise.
            return EmptyFolder(standardFolder, DeleteType.HardDelete);
        }

        public FolderInfoResponse EmptyFolder(StandardFolder standardFolder, DeleteType deleteType)
        {
            return EmptyFolder(standardFolder, deleteType, false);
        }

        public FolderInfoResponse EmptyFolder(StandardFolder standardFolder, bool deleteSubFolders)
        {
            return EmptyFolder(standardFolder, DeleteType.HardDelete, deleteSubFolders);
        }

        public FolderInfoResponse EmptyFolder(StandardFolder standardFolder, DeleteType deleteType, bool deleteSubFolders)
        {
            return EmptyFolder(new StandardFolderId(standardFolder), deleteType, deleteSubFolders);
        }

        /// <summary>
        /// Empties the folder and permanently deletes all the items that it contains.
        /// </summary>
        /// <param name="folderId">Folder ID of the folder to be emptied.</param>
        /// <returns>Returns folder information, such as total count, unread count, and folder ID.</returns>
        public FolderInfoResponse EmptyFolder(FolderId folderId)
        {
            return EmptyFolder(folderId, DeleteType.HardDelete);
        }

        public FolderInfoResponse EmptyFolder(FolderId folderId, DeleteType deleteType)
        {
            return EmptyFolder(folderId, deleteType, false);
        }

        public FolderInfoResponse EmptyFolder(FolderId folderId, bool deleteSubFolders)
        {
            return EmptyFolder(folderId, DeleteType.HardDelete, deleteSubFolders);
        }

        public FolderInfoResponse EmptyFolder(FolderId folderId, DeleteType deleteType, bool deleteSubFolders)
        {
            IList<FolderId> folders = new List<FolderId>();
            folders.Add(folderId);

            IList<FolderInfoResponse> folderInfoResponse = EmptyFolder(folders, deleteType, deleteSubFolders);

            // Takes the first entry because exactly one folder was sent; if the server returned no
            // entries this index throws.
            return folderInfoResponse[0];
        }

        /// <summary>
        /// Empties the folder and permanently deletes all the items that it contains.
        /// </summary>
        /// <param name="folders">List of folders to be emptied.</param>
        /// <returns>Returns folder information, such as total count, unread count, and folder IDs.</returns>
        public IList<FolderInfoResponse> EmptyFolder(IList<FolderId> folders)
        {
            return EmptyFolder(folders, DeleteType.HardDelete);
        }

        public IList<FolderInfoResponse> EmptyFolder(IList<FolderId> folders, DeleteType deleteType)
        {
            return EmptyFolder(folders, deleteType, false);
        }

        public IList<FolderInfoResponse> EmptyFolder(IList<FolderId> folders, bool deleteSubFolders)
        {
            return EmptyFolder(folders, DeleteType.HardDelete, deleteSubFolders);
        }

        public IList<FolderInfoResponse> EmptyFolder(IList<FolderId> folders, DeleteType deleteType, bool deleteSubFolders)
        {
            return EmptyFolder2(folders, deleteType, deleteSubFolders);
        }

        private IList<FolderInfoResponse> EmptyFolder2(IList<FolderId> folders, DeleteType deleteType, bool deleteSubFolders)
        {
            // DeleteSubFolders is always sent, as the literal True or False, so the server never
            // falls back to its own default.
            string uri = "http://schemas.microsoft.com/exchange/services/2012/EmptyFolder?DeleteType=" + deleteType.ToString() + "&DeleteSubFolders=";

            if (deleteSubFolders)
            {
                uri += "True";
            }
            else
            {
                uri += "False";
            }

            // The folder ids follow the fixed parameters and are joined by ParseFolderPathXml; an empty
            // list still sends a request with no ids.
            uri += "&" + ParseFolderPathXml(folders);

            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(uri))
                {
                    using (Stream s = httpWebResponse.GetResponseStream())
                    {
                        IList<FolderInfoResponse> folderInfoResponses = FolderInfoResponse(s, "FolderInfoResponseMessages");

                        // Only a single error response becomes an exception. When several folders
                        // are emptied, errors stay inside the returned list, so callers must check
                        // each entry's ResponseClass.
                        if (folderInfoResponses.Count == 1 && folderInfoResponses[0].ResponseClass == ResponseClass.Error)
                        {
                            string errorCode = ResponseCodeMessages.GetErrorMessage(folderInfoResponses[0].ResponseCode);
                            string message = folderInfoResponses[0].Message; ;
                            string xmlMesssge = folderInfoResponses[0].XmlMessage;
                            string xmlRequest = uri;
                            ServerVersionInfo serverVersionInfo = folderInfoResponses[0].ServerVersionInfo;

                            throw new ServiceRequestException(errorCode, message, xmlMesssge, xmlRequest, serverVersionInfo);
                        }

                        return folderInfoResponses;
                    }
                }
            }
            catch (WebException exc)
            {
                throw GetWebException(exc, uri);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Exports the specified item.
        /// </summary>
        /// <param name="itemId">ID of item to export.</param>
        /// <returns>Exported item data.</returns>
        public ExportItemsResponse ExportItems(ItemId itemId)
        {
            IList<ExportItemsResponse> exportItemsResponses;

            IList<ItemId> itemIds = new List<ItemId>();
            itemIds.Add(itemId);

            exportItemsResponses = ExportItems(itemIds);

            // One id was sent, so the single result is at index 0.
            return exportItemsResponses[0];
        }

        /// <summary>
        /// Exports the specified items.
        /// </summary>
        /// <param name="itemIds">List of item ID to export.</param>
        /// <returns>Exported item data.</returns>
        public IList<ExportItemsResponse> ExportItems(IList<ItemId> itemIds)
        {
            return ExportItems2(itemIds);
        }

        private IList<ExportItemsResponse> ExportItems2(IList<ItemId> itemIds)
        {
            // Each item id appends its own property text after the "?"; with a null or empty list
            // the request is sent with no ids.
            string uri = "http://schemas.microsoft.com/exchange/services/2012/ExportItems?";

            if (itemIds != null && itemIds.Count > 0)
            {
                for (int i = 0; i < itemIds.Count; i++)
                {
                    uri += itemIds[i].GetItemString();
                }
            }

            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(uri))
                {
                    using (Stream s = httpWebResponse.GetResponseStream())
                    {
                        IList<ExportItemsResponse> exportItemsResponses = ExportItemsResponse(s);

                        // As with EmptyFolder, only a lone error response is thrown; per-item
                        // errors in a larger batch are returned to the caller.
                        if ( exportItemsResponses.Count == 1 && exportItemsResponses[0].ResponseClass == ResponseClass.Error)
                        {
                            string errorCode = ResponseCodeMessages.GetErrorMessage(exportItemsResponses[0].ResponseCode);
                            string message = exportItemsResponses[0].Message;;
                            string xmlMesssge = exportItemsResponses[0].XmlMessage;
                            string xmlRequest = uri;
                            ServerVersionInfo serverVersionInfo = exportItemsResponses[0].ServerVersionInfo;

                            throw new ServiceRequestException(errorCode, message, xmlMesssge, xmlRequest, serverVersionInfo);
                        }

                        return exportItemsResponses;
                    }
                }
            }
            catch (WebException exc)
            {
                throw GetWebException(exc, uri);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Moves items to the Junk Email folder or to the Inbox folder.
        /// </summary>
        /// <param name="itemId">ID of the item to move.</param>
        /// <returns>Status of the move.</returns>
        public MarkAsJunkResponse MarkAsJunk(ItemId itemId)
        {
            return MarkAsJunk(itemId, true);
        }

        /// <summary>
        /// Moves items to the Junk Email folder or to the Inbox folder.
        /// </summary>
        /// <param name="itemId">ID of the item to move.</param>
        /// <param name="isJunk">If true the item is moved to the Junk Email folder; otherwise it is moved to the Inbox folder.</param>
        /// <returns>Status of the move.</returns>
        public MarkAsJunkResponse MarkAsJunk(ItemId itemId, bool isJunk)
        {
            // moveItem is always true, so marking as junk also moves the item
            // and marking as not junk moves it back to the Inbox.
            return MarkAsJunk(itemId, isJunk, true);
        }

        /// <summary>
        /// Moves items to the Junk Email folder or to the Inbox folder.
        /// </summary>
        /// <param name="itemId">ID of the item to move.</param>
        /// <param name="isJunk">If true the item is moved to the Junk Email folder; otherwise it is moved to the Inbox folder.</param>
        /// <param name="moveItem">If true the item is moved to the specified folder.</param>
        /// <returns>Status of the move.</returns>
        public MarkAsJunkResponse MarkAsJunk(ItemId itemId, bool isJunk, bool moveItem)
        {
            IList<MarkAsJunkResponse> MarkAsJunkResponses;

            IList<ItemId> itemIds = new List<ItemId>();
            itemIds.Add(itemId);

            MarkAsJunkResponses = MarkAsJunk(itemIds, isJunk, moveItem);

            // One id was sent, so the first response is the result for it.
            return MarkAsJunkResponses[0];
        }
	}
}
