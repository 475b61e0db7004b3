using System;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the exchange server web service request.
	/// </summary>
	public partial class Service
	{
	    /// <summary>
	    /// Sends one request with a single value and a disable reason, and returns only the first
	    /// parsed response. An error-class response is raised as ServiceRequestException, which
	    /// carries the request text sent.
	    /// </summary>
	    private Response DoRequest(string request, DisableReason disableReason)
	    {
	        string msg = StringTable.Get(66058);

	        // The caller's string goes through RequestSerializer.ProcessString before it is placed
	        // in the request; the enum is mapped through EnumParser instead.
	        msg += StringTable.Get(69082) + RequestSerializer.ProcessString(request) + StringTable.Get(69087);
	        msg += StringTable.Get(66193) + EnumParser.ParseDisableReason(disableReason) + StringTable.Get(66273);

	        msg += StringTable.Get(66290);

	        try
	        {
	            // Both usings dispose the HTTP response and its stream on every path, including
	            // when an exception is thrown inside the block.
	            using (HttpWebResponse webResponse = GetResponse(msg))
	            using (Stream responseStream = webResponse.GetResponseStream())
	            {
	                // Only element [0] is read and checked, so any further responses in the reply
	                // are ignored.
	                Response response = ParseResponses(responseStream, StringTable.Get(66240))[0];
	                if (response.ResponseClass == ResponseClass.Error)
	                {
	                    string responseCode = EnumParser.ParseResponseCode(response.ResponseCode);
	                    throw new ServiceRequestException(responseCode, response.Message, response.XmlMessage, msg, response.ServerVersionInfo);
	                }
	                return response;
	            }
	        }
	        catch (WebException webException)
	        {
	            // Transport failures are turned into the exception built by GetSoapException,
	            // which is given the request text, so callers see one kind of failure whatever the
	            // HTTP outcome.
	            Exception exception = GetSoapException(webException, msg);
	            throw exception;
	        }
	        catch (Exception)
	        {
	            throw;
	        }
	    }

	    /// <summary>
	    /// Get an app specific for users in an organization.
	    /// </summary>
	    public GetAppManifestsResponse GetAppManifests()
	    {
	        return GetAppManifestsBase();
	    }

        /// <summary>
        /// This path builds no ResponseClass check, so an error reported in the reply body does not
        /// throw here. It is left to the GetAppManifestsResponse that is returned.
        /// </summary>
        private GetAppManifestsResponse GetAppManifestsBase()
	    {
	        string msg = StringTable.Get(66259);

	        try
	        {
	            using (HttpWebResponse webResponse = GetResponse(msg))
	            using (Stream responseStream = webResponse.GetResponseStream())
	            {
	                return new GetAppManifestsResponse(responseStream);
	            }
	        }
	        catch (WebException webException)
	        {
	            Exception exception = GetSoapException(webException, msg);
	            throw exception;
	        }
	        catch (Exception)
	        {
	            throw;
	        }
	    }

	    /// <summary>
	    /// Gets a URL for the Office App Marketplace to provide users with additional apps.
	    /// </summary>
	    public GetAppMarketplaceUrlResponse GetAppMarketplaceUrl()
	    {
	        return GetAppMarketplaceUrlBase();
	    }

	    private GetAppMarketplaceUrlResponse GetAppMarketplaceUrlBase()
	    {
	        string msg = StringTable.Get(66433);

	        try
	        {
	            using (HttpWebResponse webResponse = GetResponse(msg))
	            using (Stream responseStream = webResponse.GetResponseStream())
	            {
	                // An error-class reply is turned into an exception here, so a returned
	                // response is never of class Error.
	                GetAppMarketplaceUrlResponse response = new GetAppMarketplaceUrlResponse(responseStream);

	                if (response.ResponseClass == ResponseClass.Error)
	                {
	                    string responseCode = EnumParser.ParseResponseCode(response.ResponseCode);
	                    throw new ServiceRequestException(responseCode, response.Message, response.XmlMessage, msg, response.ServerVersionInfo);
	                }

	                return response;
	            }
	        }
	        catch (WebException webException)
	        {
	            Exception exception = GetSoapException(webException, msg);
	            throw exception;
	        }
	        catch (Exception)
	        {
	            throw;
	        }
	    }

        /// <summary>
        /// Get a token that an app can use to make API calls.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">The type.</param>
        public PerformReminderActionResponse GetClientAccessToken(string id, ClientAccessTokenType type)
        {
            ClientAccessTokenRequest request = new ClientAccessTokenRequest(id, type);
            return GetClientAccessToken(request);
        }

        /// <summary>
        /// Get a token that an app can use to make API calls.
        /// </summary>
        /// <param name="clientAccessTokenRequest">The client access token request.</param>
        public PerformReminderActionResponse GetClientAccessToken(ClientAccessTokenRequest clientAccessTokenRequest)
        {
            System.Collections.Generic.IList<ClientAccessTokenRequest> clientAccessTokenRequests = new System.Collections.Generic.List<ClientAccessTokenRequest>();
            clientAccessTokenRequests.Add(clientAccessTokenRequest);
            return GetClientAccessToken(clientAccessTokenRequests);
        }

        /// <summary>
        /// Get tokens that an app can use to make API calls.
        /// </summary>
        /// <param name="clientAccessTokenRequests">The client access token requests.</param>
        public PerformReminderActionResponse GetClientAccessToken(System.Collections.Generic.IList<ClientAccessTokenRequest> clientAccessTokenRequests)
        {
            return GetClientAccessTokenBase(clientAccessTokenRequests);
        }

	    /// <summary>
	    /// Each request is serialized in list order between the opening and closing parts. An empty
	    /// list still sends the wrapper with no entries, and a null list throws
	    /// NullReferenceException before anything is sent.
	    /// </summary>
	    private PerformReminderActionResponse GetClientAccessTokenBase(System.Collections.Generic.IList<ClientAccessTokenRequest> clientAccessTokenRequests)
        {
            string request = StringTable.Get(65609);

            request += StringTable.Get(65834);

            foreach (ClientAccessTokenRequest item in clientAccessTokenRequests)
            {
                request += item.ProcessString();
            }

            request += StringTable.Get(65850);
            request += StringTable.Get(65803);

            try
            {
                using (HttpWebResponse webResponse = GetResponse(request))
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    // However many token requests were sent, a single response object is built
                    // from the reply, and only its class is checked for an error.
                    PerformReminderActionResponse response = new PerformReminderActionResponse(responseStream);
                    if (response.ResponseClass == ResponseClass.Error)
                    {
                        string responseCode = EnumParser.ParseResponseCode(response.ResponseCode);
                        throw new ServiceRequestException(responseCode, response.Message, response.XmlMessage, request, response.ServerVersionInfo);
                    }
                    return response;
                }
            }
            catch (WebException webException)
            {
                Exception ex = GetSoapException(webException, request);
                throw ex;
            }
            catch (Exception)
            {
                throw;
            }
        }

	    /// <summary>
	    /// Gets a list of mailboxes that are associated with the specified hold. Calling this method allows an administrator to determine the hold status of a particular mailbox.
	    /// </summary>
        public HoldOnMailboxesInfo GetHoldOnMailboxes(string holdId)
	    {
	        return GetHoldOnMailboxesBase(holdId);
	    }

	    private HoldOnMailboxesInfo GetHoldOnMailboxesBase(string holdId)
	    {
	        string request = StringTable.Get(65811);

	        // A null holdId leaves its element out of the request completely rather than sending
	        // an empty value.
	        if (holdId != null)
	        {
	            request += StringTable.Get(66034) + RequestSerializer.ProcessString(holdId) + StringTable.Get(65995);
	        }

	        request += StringTable.Get(65989);

	        try
	        {
	            using (HttpWebResponse webResponse = GetResponse(request))
	            using (Stream responseStream = webResponse.GetResponseStream())
	            {
	                HoldOnMailboxesInfo response = new HoldOnMailboxesInfo(responseStream, StringTable.Get(67115));
	                if (response.ResponseClass == ResponseClass.Error)
	                {
	                    string responseCode = EnumParser.ParseResponseCode(response.ResponseCode);
	                    throw new ServiceRequestException(responseCode, response.Message, response.XmlMessage, request, response.ServerVersionInfo);
	                }
	                return response;
	            }
	        }
	        catch (WebException webException)
	        {
	            Exception ex = GetSoapException(webException, request);
	            throw ex;
	        }
	        catch (Exception)
	        {
	            throw;
	        }
	    }

	    /// <summary>
	    /// Puts a hold on, or removes a hold from, specific mailboxes. 
	    /// </summary>
        public HoldOnMailboxesInfo SetHoldOnMailboxes(HoldActionType actionType, string holdId, string query)
	    {
	        return SetHoldOnMailboxes(actionType, holdId, query, new System.Collections.Generic.List<string>(), null, false, false, null);
	    }

	    /// <summary>
	    /// Puts a hold on, or removes a hold from, specific mailboxes. 
	    /// </summary>
	    public HoldOnMailboxesInfo SetHoldOnMailboxes(HoldActionType actionType, string holdId, string query, System.Collections.Generic.IList<string> mailboxes, string language, bool includeNonIndexableItems, bool deduplication, string inPlaceHoldIdentity)
	    {
	        return SetHoldOnMailboxesBase(actionType, holdId, query, mailboxes, language, includeNonIndexableItems, deduplication, inPlaceHoldIdentity);
	    }

	    /// <summary>
	    /// Each optional part is added only when it is given, and always in this fixed order: hold
	    /// id, query, mailboxes, language, the two flags, then the in-place hold identity. Changing
	    /// the order changes the request layout.
	    /// </summary>
	    private HoldOnMailboxesInfo SetHoldOnMailboxesBase(HoldActionType actionType, string holdId, string query, System.Collections.Generic.IList<string> mailboxes, string language, bool includeNonIndexableItems, bool deduplication, string inPlaceHoldIdentity)
	    {
	        string request = StringTable.Get(67126);

	        request += StringTable.Get(67221) + EnumParser.ParseHoldActionType(actionType) + StringTable.Get(67298);

	        if (holdId != null)
	        {
	            request += StringTable.Get(66034) + RequestSerializer.ProcessString(holdId) + StringTable.Get(65995);
	        }

	        if (query != null)
	        {
	            request += StringTable.Get(67312) + RequestSerializer.ProcessString(query) + StringTable.Get(67272);
	        }

	        // The mailbox wrapper is written only when there is at least one mailbox, so null and
	        // an empty list give the same request. The three-argument overload passes an empty
	        // list.
	        if (mailboxes != null && mailboxes.Count > 0)
	        {
	            request += StringTable.Get(32868);

	            // Each mailbox is escaped and wrapped on its own, in list order. Duplicates are
	            // sent as given.
	            for (int i = 0; i < mailboxes.Count; i++)
	            {
	                request += StringTable.Get(17812) + RequestSerializer.ProcessString(mailboxes[i]) + StringTable.Get(17903);
	            }

	            request += StringTable.Get(32880);
	        }

	        if (language != null)
	        {
	            request += StringTable.Get(32852) + RequestSerializer.ProcessString(language) + StringTable.Get(32943);
	        }

	        // The two flags are emitted only when true; false is expressed by leaving them out,
	        // not by sending a false value.
	        if (includeNonIndexableItems)
	        {
	            request += StringTable.Get(67265);
	        }

	        if (deduplication)
	        {
	            request += StringTable.Get(68271);
	        }

	        if (inPlaceHoldIdentity != null)
	        {
	            request += StringTable.Get(67339) + RequestSerializer.ProcessString(inPlaceHoldIdentity) + StringTable.Get(67345);
	        }

	        request += StringTable.Get(67448);

	        try
	        {
	            using (HttpWebResponse webResponse = GetResponse(request))
	            using (Stream responseStream = webResponse.GetResponseStream())
	            {
	                // The same HoldOnMailboxesInfo type is used as for GetHoldOnMailboxes, but it
	                // is parsed under a different response name.
	                HoldOnMailboxesInfo response = new HoldOnMailboxesInfo(responseStream, StringTable.Get(67406));
	                if (response.ResponseClass == ResponseClass.Error)
	                {
	                    string responseCode = EnumParser.ParseResponseCode(response.ResponseCode);
	                    throw new ServiceRequestException(responseCode, response.Message, response.XmlMessage, request, response.ServerVersionInfo);
	                }
	                return response;
	            }
	        }
	        catch (WebException webException)
	        {
	            Exception ex = GetSoapException(webException, request);
	            throw ex;
	        }
	        catch (Exception)
	        {
	            throw;
	        }
	    }

	    /// <summary>
	    /// Empties the specified folder, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailbox.
	    /// </summary>
        public FolderInfoResponse EmptyFolder(StandardFolder standardFolder)
	    {
            // Overloads that omit the options default to DeleteType.HardDelete and
            // deleteSubFolders = false.
            return EmptyFolder(standardFolder, DeleteType.HardDelete);
	    }

	    /// <summary>
	    /// Empties the specified folder, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailbox.
	    /// </summary>
	    public FolderInfoResponse EmptyFolder(StandardFolder standardFolder, DeleteType deleteType)
	    {
            return EmptyFolder(standardFolder, deleteType, false);
	    }

	    /// <summary>
	    /// Empties the specified folder, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailbox.
	    /// </summary>
	    public FolderInfoResponse EmptyFolder(StandardFolder standardFolder, bool deleteSubFolders)
	    {
            return EmptyFolder(standardFolder, DeleteType.HardDelete, deleteSubFolders);
	    }

	    /// <summary>
	    /// Empties the specified folder, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailbox.
	    /// </summary>
	    public FolderInfoResponse EmptyFolder(StandardFolder standardFolder, DeleteType deleteType, bool deleteSubFolders)
	    {
            StandardFolderId folderId = new StandardFolderId(standardFolder);
            return EmptyFolder(folderId, deleteType, deleteSubFolders);
	    }

	    /// <summary>
	    /// Empties the specified folder, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailbox.
	    /// </summary>
	    public FolderInfoResponse EmptyFolder(FolderId folderId)
	    {
            return EmptyFolder(folderId, DeleteType.HardDelete);
	    }

        /// <summary>
        /// Empties the specified folder, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailbox.
        /// </summary>
        public FolderInfoResponse EmptyFolder(FolderId folderId, DeleteType deleteType)
        {
            return EmptyFolder(folderId, deleteType, false);
        }

	    /// <summary>
	    /// Empties the specified folder, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailbox.
	    /// </summary>
        public FolderInfoResponse EmptyFolder(FolderId folderId, bool deleteSubFolders)
	    {
            return EmptyFolder(folderId, DeleteType.HardDelete, deleteSubFolders);
	    }

	    /// <summary>
	    /// Empties the specified folder, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailbox.
	    /// </summary>
	    public FolderInfoResponse EmptyFolder(FolderId folderId, DeleteType deleteType, bool deleteSubFolders)
	    {
	        // Wraps the single folder in a one-item list. With exactly one response, the batch
	        // method throws on error, so responses[0] here is never an error.
	        System.Collections.Generic.IList<FolderInfoResponse> responses;

	        System.Collections.Generic.IList<FolderId> folders = new System.Collections.Generic.List<FolderId>();
	        folders.Add(folderId);

            responses = EmptyFolder(folders, deleteType, deleteSubFolders);

	        return responses[0];
	    }

	    /// <summary>
	    /// Empties the specified folders, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailboxes.
	    /// </summary>
	    public System.Collections.Generic.IList<FolderInfoResponse> EmptyFolder(System.Collections.Generic.IList<FolderId> folders)
	    {
            return EmptyFolder(folders, DeleteType.HardDelete);
	    }

	    /// <summary>
	    /// Empties the specified folders, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailboxes.
	    /// </summary>
	    public System.Collections.Generic.IList<FolderInfoResponse> EmptyFolder(System.Collections.Generic.IList<FolderId> folders, DeleteType deleteType)
	    {
	        return EmptyFolder(folders, deleteType, false);
	    }

	    /// <summary>
	    /// Empties the specified folders, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailboxes.
	    /// </summary>
	    public System.Collections.Generic.IList<FolderInfoResponse> EmptyFolder(System.Collections.Generic.IList<FolderId> folders, bool deleteSubFolders)
	    {
	        return EmptyFolder(folders, DeleteType.HardDelete, deleteSubFolders);
	    }

	    /// <summary>
	    /// Empties the specified folders, and also performs a hard delete of all the items in the Recoverable Items/Deletions folder for the mailboxes.
	    /// </summary>
	    public System.Collections.Generic.IList<FolderInfoResponse> EmptyFolder(System.Collections.Generic.IList<FolderId> folders, DeleteType deleteType, bool deleteSubFolders)
	    {
	        return EmptyFolderBase(folders, deleteType, deleteSubFolders);
	    }
        
	    /// <summary>
	    /// The delete type and the sub-folder flag are written into the opening part of the
	    /// request, before the folder id list. The flag always picks one of two fixed strings, so
	    /// it is sent explicitly either way.
	    /// </summary>
	    private System.Collections.Generic.IList<FolderInfoResponse> EmptyFolderBase(System.Collections.Generic.IList<FolderId> folders, DeleteType deleteType, bool deleteSubFolders)
	    {
            string deleteTypeString = StringTable.Get(90959) + EnumParser.ParseDeleteType(deleteType) + StringTable.Get(23123);
            string deleteSubFoldersString = StringTable.Get(deleteSubFolders ? 67507 : 67497);
            string folderString = ProcessFolderIdList(folders);
            string request = StringTable.Get(67484) + deleteTypeString + deleteSubFoldersString + StringTable.Get(23213);
            request += folderString;
            request += StringTable.Get(66659);

	        try
	        {
	            using (HttpWebResponse webResponse = GetResponse(request))
	            using (Stream responseStream = webResponse.GetResponseStream())
	            {
	                System.Collections.Generic.IList<FolderInfoResponse> responses = ParseFolderInfoResponses(responseStream, StringTable.Get(66674));

	                // The method throws only when the reply holds exactly one response and it is
	                // an error. With two or more folders, individual failures come back inside the
	                // list, so callers must check ResponseClass on each item. For example, with
	                // three folders where the second fails, three responses are returned and none
	                // is thrown.
	                if (responses.Count == 1 && responses[0].ResponseClass == ResponseClass.Error)
	                {
	                    string responseCode = EnumParser.ParseResponseCode(responses[0].ResponseCode);
	                    throw new ServiceRequestException(responseCode, responses[0].Message, responses[0].XmlMessage, request, responses[0].ServerVersionInfo);
	                }

	                return responses;
	            }
	        }
	        catch (WebException webException)
	        {
	            Exception ex = GetSoapException(webException, request);
	            throw ex;
	        }
	        catch (Exception)
	        {
	            throw;
	        }
        }

	    /// <summary>
	    /// Exports items by using the bulk transfer operation.
	    /// </summary>
        public ExportItemsResponse ExportItems(ItemId itemId)
	    {
            // Wraps the single id in a one-item list and returns the first response from the batch
            // call.
            System.Collections.Generic.IList<ExportItemsResponse> responses = new System.Collections.Generic.List<ExportItemsResponse>();

            System.Collections.Generic.IList<ItemId> itemIds = new System.Collections.Generic.List<ItemId>();
            itemIds.Add(itemId);

            responses = ExportItems(itemIds);

            return responses[0];
	    }

	    /// <summary>
	    /// Exports items by using the bulk transfer operation.
	    /// </summary>
	    public System.Collections.Generic.IList<ExportItemsResponse> ExportItems(System.Collections.Generic.IList<ItemId> itemIds)
	    {
            return ExportItemsBase(itemIds);
	    }
	}
}
