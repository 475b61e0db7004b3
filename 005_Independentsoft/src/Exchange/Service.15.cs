using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using Independentsoft.Msg;

namespace Independentsoft.Exchange
{
    public partial class Service
    {                
        /// <summary>
        /// Builds and posts one GetItem request for all ids and returns one parsed response per
        /// item. The version trimming below acts on the caller's ItemShape instance, so a shape
        /// passed in comes back with those paths removed.
        /// </summary>
        private IList<ItemInfoResponse> GetItemInfo(IList<ItemId> itemIds, ItemShape itemShape)
        {
            if (itemIds == null)
            {
                throw new System.ArgumentNullException("itemIds is null");
            }

            // An empty list is rejected here rather than sent, so the server never gets a GetItem
            // with no ids.
            if (itemIds.Count == 0)
            {
                throw new System.ArgumentException("itemIds collection is empty");
            }

            // With no shape given, all properties are requested. The version checks below then
            // trim that default the same way as a caller's shape.
            if (itemShape == null)
            {
                itemShape = new ItemShape(ShapeType.AllProperties);
            }

            // The version blocks below overlap rather than exclude each other. For Exchange2007
            // all of the first three blocks and the fourth apply, so every path in those blocks is
            // removed.
            if (cpe == RequestServerVersion.Exchange2007)
            {
                itemShape.PropertyPaths.Remove(ItemPropertyPath.EffectiveRights);    
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.Uid);         
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.Uid);         
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.Uid);         
            }

            // Both Exchange2007 levels lose these paths. From Exchange2010 on they are left in the
            // request.
            if(cpe == RequestServerVersion.Exchange2007 || cpe == RequestServerVersion.Exchange2007SP1)
            {
                itemShape.PropertyPaths.Remove(ItemPropertyPath.IsAssociated);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.WebClientReadFormQueryString);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.WebClientEditFormQueryString);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.UniqueBody);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.ConversationId);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.StartTimeZone);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.EndTimeZone);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.StartTimeZone);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.EndTimeZone);
            }

            // Every 2007 and 2010 level is listed here, so these paths are sent only when cpe is
            // none of those versions.
            if(cpe == RequestServerVersion.Exchange2007 || cpe == RequestServerVersion.Exchange2007SP1 || cpe == RequestServerVersion.Exchange2010 || cpe == RequestServerVersion.Exchange2010SP1 || cpe == RequestServerVersion.Exchange2010SP2)
            {
                itemShape.PropertyPaths.Remove(ItemPropertyPath.StoreEntryId);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.Alias);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.Photo);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.ManagerMailbox);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.PhoneticFirstName);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.DirectoryId);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.MSExchangeCertificate);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.PhoneticFullName);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.Notes);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.PhoneticLastName);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.DirectReports);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.UserSMIMECertificate);
            }



            // This is an allow-list, not a deny-list. Only Exchange2013, Exchange2013SP1 and
            // Exchange2016 keep these paths, and any other value of cpe drops them, including one
            // not named here.
            if(cpe != RequestServerVersion.Exchange2013 && cpe != RequestServerVersion.Exchange2013SP1 && cpe != RequestServerVersion.Exchange2016)
            {
                itemShape.PropertyPaths.Remove(ItemPropertyPath.Flag);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.BlockStatus);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.HasBlockedImages);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.IconIndex);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.InstanceKey);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.RetentionDate);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.TextBody);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.ArchiveTag);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.RetentionTag);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.Preview);

                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.StartWallClock);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.EndWallClock);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.JoinOnlineMeetingUrl);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.ReminderNextTime);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.EnhancedLocation);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.ChangeHighlights);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.OnlineMeetingSettings);

                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.StartWallClock);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.EndWallClock);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.JoinOnlineMeetingUrl);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.ReminderNextTime);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.EnhancedLocation);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.OnlineMeetingSettings);
            }

            // This is the reverse of the blocks above. MeetingTimeZone is kept only for the two
            // 2007 levels and removed for every later version.
            if(cpe != RequestServerVersion.Exchange2007 && cpe != RequestServerVersion.Exchange2007SP1)
            {
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.MeetingTimeZone);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.MeetingTimeZone);
            }

            // These two paths are removed whatever the version, so a caller can never request them
            // through this method.
            itemShape.PropertyPaths.Remove(ItemPropertyPath.NextPredictedAction);
            itemShape.PropertyPaths.Remove(ItemPropertyPath.GroupingAction);

			// The request is plain string concatenation in a fixed element order: shape, then the
			// ItemIds block.
			string xml = Initializer.SoapHeader;
			xml += Initializer.SoapBodyStart;
			xml += "<m:GetItem>";
            xml += itemShape.ToString();
            xml += "<m:ItemIds>";

            // Ids are written in list order, one element each. Duplicates are not filtered and are
            // sent as given.
            foreach (ItemId itemId in itemIds)
            { 
                xml += itemId.ToXml();
            }

            xml += "</m:ItemIds>";
			xml += "</m:GetItem>";
			xml += Initializer.SoapBodyEnd; 		
			
			try
			{
				// Disposing the response also ends the stream, so the list must be fully parsed
				// inside this scope.
				using(HttpWebResponse response = PostRequest(xml))
				using(Stream stream = response.GetResponseStream())
				{
					IList<ItemInfoResponse> list = ParseItemInfoResponses(stream,"GetItemResponse");

                    // A lone Error response is raised as an exception. When there are several
                    // responses, per-item errors stay in the returned list and the caller must
                    // check each ResponseClass.
                    if(list.Count == 1 && list[0].ResponseClass == ResponseClass.Error)
                    {
                        string responseCode = EnumUtil.ParseResponseCode(list[0].ResponseCode);
                        string message = list[0].Message;
                        string xmlMessage = list[0].XmlMessage;
                        ServerVersionInfo serverVersionInfo = list[0].ServerVersionInfo;

                        // The outgoing request xml travels with the exception along with the
                        // server's message and version info.
                        ServiceRequestException exception = new ServiceRequestException(responseCode, message, xmlMessage, xml, serverVersionInfo);
                        throw exception;
                    }

					return list;
				}						
			}
			catch(WebException ex)
			{
				// Transport failures are converted by OnWebException, which also receives the
				// request xml. Other exceptions pass through unchanged.
				Exception exception = OnWebException(ex, xml);
				throw exception;
			}
			catch(Exception)
			{
				throw;
			}
        }
		
		/// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequest">Conversation request.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>
        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest)
        {
            // Each overload fills in one more default and forwards to the next: no shape, no
            // search location, no ignored folders, no sort order, then -1 for the item limit.
            return GetConversationItems(conversationRequest, null);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequest">Conversation request.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>        
        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape)
        {
            return GetConversationItems(conversationRequest, itemShape, MailboxSearchLocation.None);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequest">Conversation request.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <param name="mailboxSearchLocation">Specifies regular mailbox and/or archive mailbox to search.</param> 
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>           
        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation)
        {
            return GetConversationItems(conversationRequest, itemShape, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequest">Conversation request.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <param name="mailboxSearchLocation">Specifies regular mailbox and/or archive mailbox to search.</param>       
        /// <param name="foldersToIgnore">Identifies one or more folders that should be ignored when a set of items is searched for child items.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>           
        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore)
        {
            return GetConversationItems(conversationRequest, itemShape, mailboxSearchLocation, foldersToIgnore, ConversationNodeSortOrder.None);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequest">Conversation request.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <param name="mailboxSearchLocation">Specifies regular mailbox and/or archive mailbox to search.</param>       
        /// <param name="foldersToIgnore">Identifies one or more folders that should be ignored when a set of items is searched for child items.</param>
        /// <param name="sortOrder">Identifies the order in which a set of conversation nodes is sorted in the returned response.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>           
        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore, ConversationNodeSortOrder sortOrder)
        {
            // -1 means "no limit". Only values above zero are written to the request.
            return GetConversationItems(conversationRequest, itemShape, mailboxSearchLocation, foldersToIgnore, sortOrder, -1);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequest">Conversation request.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <param name="mailboxSearchLocation">Specifies regular mailbox and/or archive mailbox to search.</param>       
        /// <param name="foldersToIgnore">Identifies one or more folders that should be ignored when a set of items is searched for child items.</param>
        /// <param name="sortOrder">Identifies the order in which a set of conversation nodes is sorted in the returned response.</param>
        /// <param name="maxItemsToReturn">Specifies the maximum number of items that can be returned in a GetConversationItems request.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>           
        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore, ConversationNodeSortOrder sortOrder, int maxItemsToReturn)
        {
            // A single request is wrapped in a one-element list so it shares the list-based path.
            IList<ConversationRequest> conversationRequests = new List<ConversationRequest>();
            conversationRequests.Add(conversationRequest);

            return GetConversationItems(conversationRequests, itemShape, mailboxSearchLocation ,foldersToIgnore, sortOrder, maxItemsToReturn);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequests">Conversation requests.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>             
        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests)
        {
            return GetConversationItems(conversationRequests, null);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequests">Conversation requests.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>            
        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape)
        {
            return GetConversationItems(conversationRequests, itemShape, MailboxSearchLocation.None);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequests">Conversation requests.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <param name="mailboxSearchLocation">Specifies regular mailbox and/or archive mailbox to search.</param> 
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>       
        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation)
        {
            return GetConversationItems(conversationRequests, itemShape, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequests">Conversation requests.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <param name="mailboxSearchLocation">Specifies regular mailbox and/or archive mailbox to search.</param>       
        /// <param name="foldersToIgnore">Identifies one or more folders that should be ignored when a set of items is searched for child items.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>       
        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore)
        {
            return GetConversationItems(conversationRequests, itemShape, mailboxSearchLocation, foldersToIgnore, ConversationNodeSortOrder.None);
        }

        /// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequests">Conversation requests.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <param name="mailboxSearchLocation">Specifies regular mailbox and/or archive mailbox to search.</param>       
        /// <param name="foldersToIgnore">Identifies one or more folders that should be ignored when a set of items is searched for child items.</param>
        /// <param name="sortOrder">Identifies the order in which a set of conversation nodes is sorted in the returned response.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns> 
        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore, ConversationNodeSortOrder sortOrder)
        {
            return GetConversationItems(conversationRequests, itemShape, mailboxSearchLocation, foldersToIgnore, sortOrder, -1);
        }
		
		/// <summary>
        /// Gets list of conversations.         
        /// </summary>
        /// <param name="conversationRequests">Conversation requests.</param>
        /// <param name="itemShape">Item properties to be returned.</param>
        /// <param name="mailboxSearchLocation">Specifies regular mailbox and/or archive mailbox to search.</param>
        /// <param name="foldersToIgnore">Identifies one or more folders that should be ignored when a set of items is searched for child items.</param>
        /// <param name="sortOrder">Identifies the order in which a set of conversation nodes is sorted in the returned response.</param>
        /// <param name="maxItemsToReturn">Specifies the maximum number of items that can be returned in a GetConversationItems request.</param>
        /// <returns>Conversation response containing item information for requested conversations node and all child items above and/or below the node.</returns>
        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore, ConversationNodeSortOrder sortOrder, int maxItemsToReturn)
        {
            return GetConversationItemsInternal(conversationRequests, itemShape, mailboxSearchLocation, foldersToIgnore, sortOrder, maxItemsToReturn);
        }

        /// <summary>
        /// Builds and posts one GetConversationItems request covering every conversation node in
        /// the list.
        /// </summary>
        private IList<ConversationItemResponse> GetConversationItemsInternal(IList<ConversationRequest> conversationRequests, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore, ConversationNodeSortOrder sortOrder, int maxItemsToReturn)
        {
            // Only null is rejected. An empty list is not checked, so an empty ConversationNodes
            // element is sent.
            if (conversationRequests == null)
            {
                throw new System.ArgumentNullException("conversationRequests is null");
            }            

            // As in GetItemInfo, a missing shape becomes AllProperties. No version trimming is
            // done on this path.
            if (itemShape == null)
            {
                itemShape = new ItemShape(ShapeType.AllProperties);
            }            

            string xml = Initializer.SoapHeader;
			xml += Initializer.SoapBodyStart;
			xml += "<m:GetConversationItems>";

            if (itemShape != null)
            {
                // This runs on the shape's own PropertyPaths, so any change it makes is visible to
                // the caller's ItemShape.
                PreventCategorizedPropertyPath(itemShape.PropertyPaths);
                xml += itemShape.ToString();
            }

            // The optional elements below are left out entirely when they hold their default. For
            // example, a null or empty folder list adds no FoldersToIgnore element.
            if (foldersToIgnore != null && foldersToIgnore.Count > 0) 
            {
                string folderIds = FolderId.GetXml(foldersToIgnore);
                xml += "<m:FoldersToIgnore>" + folderIds + "</m:FoldersToIgnore>";
            }

            // Zero and negative values are both omitted, so 0 does not mean "return nothing". Only
            // a value such as 50 produces a MaxItemsToReturn element.
            if (maxItemsToReturn > 0)
            {
                xml += "<m:MaxItemsToReturn>" + maxItemsToReturn + "</m:MaxItemsToReturn>";
            }

            // None is the "not set" value for sort order. Any other value is converted to its
            // string form by EnumUtil.
            if (sortOrder != ConversationNodeSortOrder.None)
            {
                xml += "<m:ConversationNodeSortOrder>" + EnumUtil.ConvertConversationNodeSortOrderToString(sortOrder) + "</m:ConversationNodeSortOrder>";
            }

            // None likewise leaves the search location to the server's default.
            if (mailboxSearchLocation != MailboxSearchLocation.None)
            {
                xml += "<m:MailboxSearchLocation>" + EnumUtil.ConvertMailboxSearchLocationToString(mailboxSearchLocation) + "</m:MailboxSearchLocation>";
            }

            xml += "<m:ConversationNodes>";

            // Nodes are written in the same order as the list.
            for (int i = 0; i < conversationRequests.Count; i++)
            {
                xml += conversationRequests[i].ToXml();
            }            

            xml += "</m:ConversationNodes>";
            xml += "</m:GetConversationItems>";
			xml += Initializer.SoapBodyEnd;
							   
			try
			{
				using(HttpWebResponse response = PostRequest(xml))
				using(Stream stream = response.GetResponseStream())
				{
					IList<ConversationItemResponse> list = ParseConversationItemResponses(stream, "GetConversationItemsResponse");
                    // This handles the single-error response the same way as GetItemInfo. With
                    // several responses, errors are returned in the list rather than thrown.
                    if(list.Count == 1 && list[0].ResponseClass == ResponseClass.Error)
                    {
                        string responseCode = EnumUtil.ParseResponseCode(list[0].ResponseCode);
                        string message = list[0].Message;
                        string xmlMessage = list[0].XmlMessage;
                        ServerVersionInfo serverVersionInfo = list[0].ServerVersionInfo;

                        ServiceRequestException exception = new ServiceRequestException(responseCode, message, xmlMessage, xml, serverVersionInfo);
                        throw exception;
                    }

					return list;
				}						
			}
			catch(WebException ex)
			{
				// Transport errors are converted with the request xml attached.
				Exception exception = OnWebException(ex, xml);
				throw exception;
			}
			catch(Exception)
			{
				throw;
			}
        }

		/// <summary>
        /// Gets an IMF format e-mail message from Exchange.
        /// </summary>
        /// <param name="itemId">The item identifier string.</param>
        /// <returns>An e-mail message.</returns>
        public Independentsoft.Msg.Message GetMessageFile(string itemId)
        {
            // The string is wrapped in an ItemId as it stands. The conversion is left to the
            // ItemId constructor.
            ItemId itemIdObject = new ItemId(itemId);
            return GetMessageFile(itemIdObject);
        }

        /// <summary>
        /// Gets an IMF format e-mail message from Exchange with user specified extended properties.
        /// </summary>
        /// <param name="itemId">The item identifier string.</param>
        /// <param name="customPropertyPaths">The list of custom properties to load with the message.</param>
        /// <returns>An e-mail message.</returns>
        public Independentsoft.Msg.Message GetMessageFile(string itemId, IList<ExtendedPropertyPath> customPropertyPaths)
        {
            ItemId itemIdObject = new ItemId(itemId);
            return GetMessageFile(itemIdObject, customPropertyPaths);
        }

        /// <summary>
        /// Gets an IMF format e-mail message from Exchange.
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <returns>An e-mail message.</returns>
        public Independentsoft.Msg.Message GetMessageFile(ItemId itemId)
		{
            // An empty list is passed rather than null, so the internal method always receives a
            // list, even when no custom properties are wanted.
            IList<ExtendedPropertyPath> extendedPropertyPaths = new List<ExtendedPropertyPath>();
            return GetMessageFile(itemId, extendedPropertyPaths);
		}

        /// <summary>
        /// Gets an IMF format e-mail message from Exchange.
        /// </summary>
        /// <param name="itemId">The item identifier.</param>
        /// <param name="customPropertyPaths">The list of custom properties to load with the message.</param>
        /// <returns>An e-mail message.</returns>
        public Independentsoft.Msg.Message GetMessageFile(ItemId itemId,  IList<ExtendedPropertyPath> customPropertyPaths)
        {
            // Every GetMessageFile overload ends here. Whatever custom property list arrives is
            // forwarded unchanged.
            return GetMessageFileInternal(itemId, customPropertyPaths);
        }
	}
}
