/*
 * Builds Exchange Web Services SOAP requests for fetching items by id and for fetching
 * conversation items, and offers overloads that return an item as an Independentsoft.Msg.Message.
 * GetItemInfoResponses and the widest GetConversationItems overload share one pattern: they
 * default a null shape to all properties and drop property paths that the version in the
 * requestServerVersion field cannot take. They then concatenate the request XML, send it through
 * Invoke and parse the response stream into a list. In both, a list holding a single error becomes
 * a ServiceRequestException, and a WebException is replaced by whatever ParseWebException builds
 * from it and the request text. Every other overload only supplies default arguments and forwards
 * to the widest form of its family.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
    public partial class Service
	{
	    /// <summary>
	    /// Sends one GetItem request covering every id in the list and returns the parsed per-item
	    /// responses. The property paths sent depend on requestServerVersion, so that field must be
	    /// set before this is called.
	    /// </summary>
	    private IList<ItemInfoResponse> GetItemInfoResponses(IList<ItemId> itemIds, ItemShape itemShape)
        {
            // A null list and an empty list are both rejected before any request text is built.
            if (itemIds == null)
            { 
                throw new ArgumentNullException("itemIds");
            }
            
            if (itemIds.Count <= 0)
            { 
                throw new ArgumentException("ItemIds count must be gatherer than zero");
            }
                
            // Without a shape the request asks for all properties, and that default shape is then
            // filtered like one passed in.
            if (itemShape == null)
            {
                itemShape = new ItemShape(ShapeType.AllProperties);
            }
            
            // Only Exchange2007 loses EffectiveRights and the appointment Uid path here.
            // Exchange2007 also matches the next two blocks.
            if (requestServerVersion == RequestServerVersion.Exchange2007)
            {
                itemShape.PropertyPaths.Remove(ItemPropertyPath.EffectiveRights);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.Uid);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.Uid);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.Uid);
            }

            // Exchange2007 and Exchange2007SP1 drop these paths, which include UniqueBody,
            // ConversationId and the start and end time zone paths.
            if (requestServerVersion == RequestServerVersion.Exchange2007 || requestServerVersion == RequestServerVersion.Exchange2007SP1)
            {
                itemShape.PropertyPaths.Remove(ItemPropertyPath.IsAssociated);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.WebClientEditFormQueryString);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.UniqueBody);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.StartTimeZone);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.StartTimeZone);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.EndTimeZone);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.ConversationId);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.WebClientReadFormQueryString);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.EndTimeZone);
            }

            // Every listed version from Exchange2007 to Exchange2010SP2 drops StoreEntryId and
            // these contact paths. For example, Exchange2010SP1 passes this test and the one
            // below, but not the two above.
            if (requestServerVersion == RequestServerVersion.Exchange2007 || requestServerVersion == RequestServerVersion.Exchange2007SP1 || requestServerVersion == RequestServerVersion.Exchange2010 || requestServerVersion == RequestServerVersion.Exchange2010SP1 || requestServerVersion == RequestServerVersion.Exchange2010SP2)
            {
                itemShape.PropertyPaths.Remove(ItemPropertyPath.StoreEntryId);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.Notes);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.DirectoryId);    
                itemShape.PropertyPaths.Remove(ContactPropertyPath.PhoneticFirstName);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.MSExchangeCertificate);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.ManagerMailbox);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.PhoneticFullName);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.Photo);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.DirectReports);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.Alias);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.PhoneticLastName);
                itemShape.PropertyPaths.Remove(ContactPropertyPath.UserSMIMECertificate);
            }

            // Any version other than Exchange2013, Exchange2013SP1 and Exchange2016 drops these
            // paths, including Flag, Preview, TextBody and the wall-clock and online-meeting
            // paths. The condition is a negative test, so a version value not named here also
            // lands in this block.
            if (requestServerVersion != RequestServerVersion.Exchange2013 && requestServerVersion != RequestServerVersion.Exchange2013SP1 && requestServerVersion != RequestServerVersion.Exchange2016)
            {
                itemShape.PropertyPaths.Remove(ItemPropertyPath.Flag);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.EnhancedLocation);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.JoinOnlineMeetingUrl);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.Preview);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.ReminderNextTime);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.EndWallClock);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.ReminderNextTime);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.InstanceKey);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.EndWallClock);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.ArchiveTag);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.RetentionDate);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.TextBody);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.OnlineMeetingSettings);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.EnhancedLocation);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.OnlineMeetingSettings);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.IconIndex);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.JoinOnlineMeetingUrl);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.StartWallClock);
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.StartWallClock);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.HasBlockedImages);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.BlockStatus);
                itemShape.PropertyPaths.Remove(ItemPropertyPath.RetentionTag);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.ChangeHighlights);
            }
            
            // This test is the reverse of the 2007 checks above. The MeetingTimeZone paths stay
            // only for Exchange2007 and Exchange2007SP1, and every other version drops them.
            if (requestServerVersion != RequestServerVersion.Exchange2007 && requestServerVersion != RequestServerVersion.Exchange2007SP1)
            {
                itemShape.PropertyPaths.Remove(AppointmentPropertyPath.MeetingTimeZone);
                itemShape.PropertyPaths.Remove(MeetingRequestPropertyPath.MeetingTimeZone);
            }
            
            // These two paths are removed for every server version.
            itemShape.PropertyPaths.Remove(ItemPropertyPath.NextPredictedAction);
            itemShape.PropertyPaths.Remove(ItemPropertyPath.GroupingAction);
            
            // The request holds the shape XML followed by each id's GetItemString output inside
            // ItemIds, in list order.
            string soapRequest = "<m:GetItem><m:ItemShape>";
            soapRequest += itemShape.ToString();
            soapRequest += "</m:ItemShape><m:ItemIds>";
            
            for (int i = 0; i < itemIds.Count; i++)
            {
                soapRequest += itemIds[i].GetItemString();
            }
            
            soapRequest += "</m:ItemIds></m:GetItem>";

            try
            {
                // The using blocks dispose of the response and its stream on both the return path
                // and the throw path.
                using (HttpWebResponse response = Invoke(soapRequest))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // The response is parsed by looking for GetItemResponseMessage elements.
                        IList<ItemInfoResponse> itemInfoResponses = ItemInfoResponse(responseStream, "GetItemResponseMessage");
                        
                        // A throw happens only when exactly one response comes back and it is an
                        // error. With two ids and one failing, both responses are returned and the
                        // caller must inspect each ResponseClass.
                        if (itemInfoResponses.Count == 1 && itemInfoResponses[0].ResponseClass == ResponseClass.Error)
                        {
                            // The response code is turned into readable text, and the raw XML
                            // message and the request sent are kept on the exception.
                            string code = ResponseCodeMessages.GetErrorMessage(itemInfoResponses[0].ResponseCode);
                            string message = itemInfoResponses[0].Message;
                            string innerErrorMessage = itemInfoResponses[0].XmlMessage;

                            ServerVersionInfo serverVersion = itemInfoResponses[0].ServerVersionInfo;

                            throw new ServiceRequestException(code, message, innerErrorMessage, soapRequest, serverVersion);
                        }

                        return itemInfoResponses;
                    }
                }
            }
            catch (WebException webException)
            {
                // The request text goes into ParseWebException so the resulting exception carries
                // what was sent.
                throw ParseWebException(webException, soapRequest);
            }
            catch (Exception)
            {
                // A bare throw rethrows any other exception with its original stack trace.
                throw;
            }
        }
        
        /// <summary>
        /// Each overload in this chain fills one more default: a null shape,
        /// MailboxSearchLocation.None, null folders to ignore, ConversationNodeSortOrder.None and
        /// finally -1 for the item limit.
        /// </summary>
        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest)
        {
            return GetConversationItems(conversationRequest, null);
        }

        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape)
        {
            return GetConversationItems(conversationRequest, itemShape, MailboxSearchLocation.None);
        }
        
        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation)
        {
            return GetConversationItems(conversationRequest, itemShape, mailboxSearchLocation, null);
        }

        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore)
        {
            return GetConversationItems(conversationRequest, itemShape, mailboxSearchLocation, foldersToIgnore, ConversationNodeSortOrder.None);
        }

        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore, ConversationNodeSortOrder sortOrder)
        {
            return GetConversationItems(conversationRequest, itemShape, mailboxSearchLocation, foldersToIgnore, sortOrder, -1);
        }

        /// <summary>
        /// A single conversation request is wrapped in a one-element list, so both families end in
        /// the same list-based method.
        /// </summary>
        public IList<ConversationItemResponse> GetConversationItems(ConversationRequest conversationRequest, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore, ConversationNodeSortOrder sortOrder, int maxItemsToReturn)
        {
            IList<ConversationRequest> conversationRequests = new List<ConversationRequest>();
            conversationRequests.Add(conversationRequest);

            return GetConversationItems(conversationRequests, itemShape, mailboxSearchLocation, foldersToIgnore, sortOrder, maxItemsToReturn);
        }
    
        /// <summary>
        /// This list-based chain uses the same defaults as the single-request chain above.
        /// </summary>
        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests)
        {
            return GetConversationItems(conversationRequests, null);
        }

        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape)
        {
            return GetConversationItems(conversationRequests, itemShape, MailboxSearchLocation.None);
        }
        
        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation)
        {
            return GetConversationItems(conversationRequests, itemShape, mailboxSearchLocation, null);
        }

        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore)
        {
            return GetConversationItems(conversationRequests, itemShape, mailboxSearchLocation, foldersToIgnore, ConversationNodeSortOrder.None);
        }

        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore, ConversationNodeSortOrder sortOrder)
        {
            return GetConversationItems(conversationRequests, itemShape, mailboxSearchLocation, foldersToIgnore, sortOrder, -1);
        }

        /// <summary>
        /// Sends one GetConversationItems request for all the given conversations. A null list
        /// throws, but an empty list is not checked and produces an empty ConversationRequests
        /// element.
        /// </summary>
        public IList<ConversationItemResponse> GetConversationItems(IList<ConversationRequest> conversationRequests, ItemShape itemShape, MailboxSearchLocation mailboxSearchLocation, IList<FolderId> foldersToIgnore, ConversationNodeSortOrder sortOrder, int maxItemsToReturn)
        {
            if (conversationRequests == null)
            { 
                throw new ArgumentNullException("conversationRequests");
            }
            
            if (itemShape == null)
            {
                itemShape = new ItemShape(ShapeType.AllProperties);
            }

            // The closing "</m:GetConversationItems>" is appended at the end.
            string soapRequest = "<m:GetConversationItems>";
            
            if (itemShape != null)
            {
                // The shape's paths pass through RemovePropertyPaths before being serialized,
                // rather than through the version blocks of GetItemInfoResponses.
                RemovePropertyPaths(itemShape.PropertyPaths);
                soapRequest += itemShape.ToString();
            }
            
            // A FoldersToIgnore element is written only when the list has at least one folder.
            if (foldersToIgnore != null && foldersToIgnore.Count > 0)
            {
                string folders = ParseFolderPathXml(foldersToIgnore);
                soapRequest += "<m:FoldersToIgnore>" + folders + "</m:FoldersToIgnore>";
            }

            // Only a positive limit is sent. The default -1, or 0, leaves out MaxItemsToReturn
            // entirely.
            if (maxItemsToReturn > 0)
            {
                soapRequest = soapRequest + "<m:MaxItemsToReturn>" + Convert.ToString(maxItemsToReturn) + "</m:MaxItemsToReturn>";
            }
            
            // ConversationNodeSortOrder.None leaves out the SortOrder element, and any other value
            // is written as the string EnumUtil maps it to.
            if (sortOrder != ConversationNodeSortOrder.None)
            {
                soapRequest = soapRequest + "<m:SortOrder>" + global::EnumUtil.ConversationNodeSortOrderToString(sortOrder) + "</m:SortOrder>";
            }

            // MailboxSearchLocation.None leaves out MailboxScope in the same way.
            if (mailboxSearchLocation != MailboxSearchLocation.None)
            {
                soapRequest = soapRequest + "<m:MailboxScope>" + global::EnumUtil.MailboxSearchLocationToString(mailboxSearchLocation) + "</m:MailboxScope>";
            }
            
            // The optional elements come out in a fixed order: shape, FoldersToIgnore,
            // MaxItemsToReturn, SortOrder, MailboxScope, and then the conversation requests.
            soapRequest += "<m:ConversationRequests>";
            
            // Each request adds its own ToXml output, in list order.
            for (int i = 0; i < conversationRequests.Count; i++)
            {
                soapRequest += conversationRequests[i].ToXml();
            }

            soapRequest += "</m:ConversationRequests></m:GetConversationItems>";

            try
            {
                using (HttpWebResponse response = Invoke(soapRequest))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // The response is parsed by looking for ConversationItemResponse elements.
                        IList<ConversationItemResponse> conversationItemResponses = ConversationItemResponse(responseStream, "ConversationItemResponse");
                        
                        // As in GetItemInfoResponses, only a lone error response throws. With
                        // several requests, failures stay in the returned list.
                        if (conversationItemResponses.Count == 1 && conversationItemResponses[0].ResponseClass == ResponseClass.Error)
                        {
                            string code = ResponseCodeMessages.GetErrorMessage(conversationItemResponses[0].ResponseCode);
                            string message = conversationItemResponses[0].Message;
                            string innerErrorMessage = conversationItemResponses[0].XmlMessage;

                            ServerVersionInfo serverVersion = conversationItemResponses[0].ServerVersionInfo;

                            throw new ServiceRequestException(code, message, innerErrorMessage, soapRequest, serverVersion);
                        }

                        return conversationItemResponses;
                    }
                }
            }
            catch (WebException webException)
            {
                // A WebException is converted with the request text. Any other exception is
                // rethrown as is below.
                throw ParseWebException(webException, soapRequest);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The id string is wrapped in an ItemId, and then the ItemId overload is called.
        /// </summary>
        public Independentsoft.Msg.Message GetMessageFile(string itemId)
        {
            ItemId itemIdObject = new ItemId(itemId);
            
            return GetMessageFile(itemIdObject);
        }
        
        /// <summary>
        /// The id string is wrapped in an ItemId, and the custom extended property paths are passed
        /// on unchanged.
        /// </summary>
        public Independentsoft.Msg.Message GetMessageFile(string itemId, IList<ExtendedPropertyPath> customPropertyPaths)
        {
            ItemId itemIdObject = new ItemId(itemId);
            
            return GetMessageFile(itemIdObject, customPropertyPaths);
        }
        
        /// <summary>
        /// An empty list is passed instead of null, so the path further down always gets a list of
        /// custom properties.
        /// </summary>
        public Independentsoft.Msg.Message GetMessageFile(ItemId itemId)
        {
            return GetMessageFile(itemId, new List<ExtendedPropertyPath>());
        }
  
        /// <summary>
        /// The actual download and conversion to a message object happen in GetItemMessageFile.
        /// </summary>
        public Independentsoft.Msg.Message GetMessageFile(ItemId itemId, IList<ExtendedPropertyPath> customPropertyPaths)
        {
            return GetItemMessageFile(itemId, customPropertyPaths);
        }
    }
}
