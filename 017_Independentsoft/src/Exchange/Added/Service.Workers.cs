// Missing in every copy: the request workers that public Service methods call under names no copy
// holds (client-assertion token, Subscribe, GetUserAvailability, GetPersona, GetServiceConfiguration,
// ArchiveItem, SendItem, UpdateItem) and the UpdateItem(ItemChange, ...) overloads the UpdateItem
// overloads of Service.20.cs call; written from those callers, on the model of ProcessCreateItem,
// UpdateFolders and GetOAuthTokenWithClientSecretInternal.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Independentsoft.Json.Parser;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Client-credentials token request with a client assertion (JWT) instead of a secret;
        /// GetOAuthTokenWithClientAssertion ends here. Modelled on GetOAuthTokenWithClientSecretInternal.
        /// </summary>
        private OAuthToken RequestOAuthTokenWithClientAssertion(string clientAssertion)
        {
            if (clientAssertion == null)
            {
                throw new ArgumentNullException("clientAssertion");
            }

            string url = GetTenantEndpoint() + "token";

            string contentString = "";
            contentString += "client_id=" + ClientId;
            contentString += "&scope=" + String.Join(" ", Scope);
            contentString += "&client_assertion_type=urn:ietf:params:oauth:client-assertion-type:jwt-bearer";
            contentString += "&client_assertion=" + clientAssertion;
            contentString += "&grant_type=client_credentials";

            try
            {
                using (HttpWebResponse webResponse = Invoke(url, contentString))
                using (Stream responseStream = webResponse.GetResponseStream())
                using (StreamReader reader = new StreamReader(responseStream))
                {
                    JsonParser jsonParser = new JsonParser(reader);
                    JsonObject resultObject = (JsonObject)jsonParser.Parse();

                    if (resultObject != null)
                    {
                        OAuthToken = new OAuthToken(resultObject);
                    }
                }
            }
            catch (WebException e)
            {
                throw GetWebException(e, contentString);
            }

            return OAuthToken;
        }

        /// <summary>
        /// Subscribe: sends the subscription's request element; Subscribe(Subscription) ends here.
        /// </summary>
        private SubscribeResponse InternalSubscribe(Subscription subscription)
        {
            if (subscription == null)
            {
                throw new ArgumentNullException("subscription");
            }

            string request = "<m:Subscribe>" + subscription.ToXml() + "</m:Subscribe>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    SubscribeResponse response = new SubscribeResponse(stream);

                    if (response.ResponseClass == ResponseClass.Error)
                    {
                        throw new ServiceRequestException(EnumUtil.ResponseCodeToString(response.ResponseCode), response.Message, response.XmlMessage, request, response.ServerVersionInfo);
                    }

                    return response;
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }

        /// <summary>
        /// GetUserAvailability; every GetAvailability overload ends here. Either view option may be null.
        /// </summary>
        private AvailabilityResponse GetAvailabilityInternal(IList<MailboxData> mailboxes, SerializableTimeZone timeZone, FreeBusyViewOptions freeBusyViewOptions, SuggestionsViewOptions suggestionsViewOptions)
        {
            if (mailboxes == null)
            {
                throw new ArgumentNullException("mailboxes");
            }

            string request = "<m:GetUserAvailabilityRequest>";

            if (timeZone != null)
            {
                request += timeZone.ToXml();
            }

            request += "<m:MailboxDataArray>";

            for (int i = 0; i < mailboxes.Count; i++)
            {
                request += mailboxes[i].ToString();
            }

            request += "</m:MailboxDataArray>";

            if (freeBusyViewOptions != null)
            {
                request += freeBusyViewOptions.ToXml();
            }

            if (suggestionsViewOptions != null)
            {
                request += suggestionsViewOptions.ToXml();
            }

            request += "</m:GetUserAvailabilityRequest>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    return new AvailabilityResponse(stream);
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }

        /// <summary>
        /// GetPersona; GetPersona(ItemId) ends here.
        /// </summary>
        private Persona GetPersonaOperation(ItemId personaId)
        {
            if (personaId == null)
            {
                throw new ArgumentNullException("personaId");
            }

            string request = "<m:GetPersona><m:PersonaId Id=\"" + Util.EscapeXml(personaId.Id) + "\"/></m:GetPersona>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    PersonaInfoResponse response = ParseResponse(stream, "GetPersonaResponseMessage");

                    if (response != null && response.ResponseClass == ResponseClass.Error)
                    {
                        throw new ServiceRequestException(EnumUtil.ResponseCodeToString(response.ResponseCode), response.Message, response.XmlMessage, request, response.ServerVersionInfo);
                    }

                    return response != null ? response.Persona : null;
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }

        /// <summary>
        /// GetServiceConfiguration; the GetServiceConfiguration overloads end here.
        /// </summary>
        private ServiceConfigurationResponse InternalGetServiceConfiguration(Mailbox mailbox, IList<ServiceConfigurationType> serviceConfigurationTypes)
        {
            string request = "<m:GetServiceConfiguration>";

            if (mailbox != null)
            {
                request += mailbox.ToXml("m:ActingAs");
            }

            request += "<m:RequestedConfiguration>";

            for (int i = 0; i < serviceConfigurationTypes.Count; i++)
            {
                request += "<m:ConfigurationName>" + EnumConverter.FormatServiceConfigurationType(serviceConfigurationTypes[i]) + "</m:ConfigurationName>";
            }

            request += "</m:RequestedConfiguration></m:GetServiceConfiguration>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    return new ServiceConfigurationResponse(stream);
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }

        /// <summary>
        /// ArchiveItem; ArchiveItem(IList&lt;ItemId&gt;, FolderId) ends here.
        /// </summary>
        private IList<ItemInfoResponse> ExecuteArchiveItem(IList<ItemId> items, FolderId targetFolderId)
        {
            string request = "<m:ArchiveItem><m:ArchiveSourceFolderId>" + targetFolderId.ToXml() + "</m:ArchiveSourceFolderId><m:ItemIds>";

            for (int i = 0; i < items.Count; i++)
            {
                request += items[i].GetItemString();
            }

            request += "</m:ItemIds></m:ArchiveItem>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    return ParseItemInfoResponses(stream, "ArchiveItem");
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }

        /// <summary>
        /// Sends stored items (SendItem); Send(IList&lt;ItemId&gt;, bool, FolderId) ends here.
        /// </summary>
        private IList<ItemInfoResponse> SendItem(IList<ItemId> messages, bool saveToFolder, FolderId sentItemsFolderId)
        {
            string request = "<m:SendItem SaveItemToFolder=\"" + (saveToFolder ? "true" : "false") + "\">";
            request += "<m:ItemIds>";

            for (int i = 0; i < messages.Count; i++)
            {
                request += messages[i].GetItemString();
            }

            request += "</m:ItemIds>";

            if (saveToFolder && sentItemsFolderId != null)
            {
                request += "<m:SavedItemFolderId>" + sentItemsFolderId.ToXml() + "</m:SavedItemFolderId>";
            }

            request += "</m:SendItem>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    IList<ItemInfoResponse> list = ParseItemInfoResponses(stream, "SendItem");

                    if (list.Count == 1 && list[0].ResponseClass == ResponseClass.Error)
                    {
                        throw new ServiceRequestException(EnumUtil.ResponseCodeToString(list[0].ResponseCode), list[0].Message, list[0].XmlMessage, request, list[0].ServerVersionInfo);
                    }

                    return list;
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }

        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
        {
            return UpdateItem(itemChange, conflictResolution, messageDisposition, SendMeetingOption.SendToNone, null);
        }

        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
        {
            return UpdateItem(itemChange, conflictResolution, MessageDisposition.SaveOnly, sendMeetingOption, null);
        }

        public ItemId UpdateItem(ItemChange itemChange, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            return UpdateItem(itemChange, ConflictResolution.AutoResolve, messageDisposition, SendMeetingOption.SendToNone, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemChange itemChange, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            return UpdateItem(itemChange, ConflictResolution.AutoResolve, MessageDisposition.SaveOnly, sendMeetingOption, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            return UpdateItem(itemChange, conflictResolution, messageDisposition, SendMeetingOption.SendToNone, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            return UpdateItem(itemChange, conflictResolution, MessageDisposition.SaveOnly, sendMeetingOption, sentItemsFolderId);
        }

        /// <summary>
        /// Sends one ItemChange and returns the item's new id (with its new change key).
        /// </summary>
        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, MessageDisposition messageDisposition, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            if (itemChange == null)
            {
                throw new ArgumentNullException("itemChange");
            }

            string request = "<m:UpdateItem ConflictResolution=\"" + global::o.FormatConflictResolution(conflictResolution) + "\" MessageDisposition=\"" + EnumUtil.ToString(messageDisposition) + "\" SendMeetingInvitationsOrCancellations=\"" + EnumConverter.FormatSendMeetingOption(sendMeetingOption) + "\">";

            if (sentItemsFolderId != null)
            {
                request += "<m:SavedItemFolderId>" + sentItemsFolderId.ToXml() + "</m:SavedItemFolderId>";
            }

            request += "<m:ItemChanges>" + itemChange.ToString() + "</m:ItemChanges>";
            request += "</m:UpdateItem>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    IList<ItemInfoResponse> list = ParseItemInfoResponses(stream, "UpdateItem");

                    if (list.Count == 1 && list[0].ResponseClass == ResponseClass.Error)
                    {
                        throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(list[0].ResponseCode), list[0].Message, list[0].XmlMessage, request, list[0].ServerVersionInfo);
                    }

                    if (list.Count > 0 && list[0].Items.Count > 0)
                    {
                        return list[0].Items[0].ItemId;
                    }

                    return null;
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }
    }
}
