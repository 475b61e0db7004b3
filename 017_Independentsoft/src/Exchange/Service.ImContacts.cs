using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Contains methods to perform various actions on mailboxes.
	/// </summary>
	public partial class Service
    {
        /// <summary>
        /// Shared body of the remove-contact request: builds the SOAP body, sends it, and turns an
        /// Error response class into a ServiceRequestException. Both ids are required; unlike the
        /// add methods, this one checks them up front and throws ArgumentNullException before any
        /// request text is built.
        /// </summary>
        private Response RemoveImContactFromGroupInternal(ItemId groupId, ItemId contactId)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException("groupId");
            }

            if (contactId == null)
            {
                throw new ArgumentNullException("contactId");
            }

            // The request element carries the messages namespace itself, so the body can be placed
            // inside the envelope without relying on an inherited default namespace.
            string soap = "<RemoveImContactFromGroupRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
            // ContactId is written before GroupId; the element order here follows the request
            // schema, so swapping these two lines changes the document the server receives.
            soap = soap + contactId.GetItemString("ContactId");
            soap = soap + groupId.GetItemString("GroupId");
            soap = soap + "</RemoveImContactFromGroupRequest>";

            Response removeImContactFromGroupResponse = null;

            try
            {
                using (HttpWebResponse response = Invoke(soap))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // Only the first response message is used, because the request names a
                        // single contact and a single group. An empty list would throw here with
                        // an index error, not a ServiceRequestException.
                        IList<Response> responses = ParseResponses(stream, "RemoveImContactFromGroupResponse");
                        removeImContactFromGroupResponse = responses[0];
                    }
                }
            }
            catch (WebException webException)
            {
                // Transport failures are rewrapped together with the request text, so the caller
                // can see exactly what was sent.
                throw GetWebException(webException, soap);
            }
            catch (Exception)
            {
                // Any other exception is rethrown unchanged with its stack trace kept. It is
                // caught only so that WebException gets its own handler first.
                throw;
            }

            // A well-formed reply can still report failure, so the response class is checked after
            // parsing, outside the try block. The raw XML and the request text both go into the
            // exception.
            if (removeImContactFromGroupResponse.ResponseClass == ResponseClass.Error)
            {
                string code = ResponseCodeMessages.GetErrorMessage(removeImContactFromGroupResponse.ResponseCode);
                string message = removeImContactFromGroupResponse.Message;
                string xmlMessage = removeImContactFromGroupResponse.XmlMessage;
                ServerVersionInfo serverVersionInfo = removeImContactFromGroupResponse.ServerVersionInfo;

                throw new ServiceRequestException(code, message, xmlMessage, soap, serverVersionInfo);
            }

            return removeImContactFromGroupResponse;
        }

        /// <summary>
        /// Sends a request to add a new contact with TELUri information directly to an IM contact group. Returns PersonaInfoResponse.
        /// </summary>
        /// <param name="groupId">Id of contact group to add contact</param>
        /// <param name="telUriAddress">Tel Uri address of IM contact</param>
        /// <param name="imTelephoneNumber">IM telephone number</param>
        /// <param name="imContactSipUriAddress">SIP Uri address of IM contact. It is NOT supported for IM contact in O365.</param>
        /// <returns></returns>
        public PersonaInfoResponse AddNewTelUriContactToGroup(ItemId groupId, string telUriAddress, string imTelephoneNumber, string imContactSipUriAddress)
        {
            return AddNewTelUriContactToGroupInternal(groupId, telUriAddress, imTelephoneNumber, imContactSipUriAddress);
        }

		/// <summary>
		/// Every argument is optional here: a null value drops its element from the request
		/// entirely, rather than sending an empty element. A null groupId sends no GroupId at all,
		/// and the server decides what that means.
		/// </summary>
		private PersonaInfoResponse AddNewTelUriContactToGroupInternal(ItemId groupId, string telUriAddress, string imTelephoneNumber, string imContactSipUriAddress)
        {
            string soap = "<AddNewTelUriContactToGroupRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
            if (telUriAddress != null)
            {
                // Caller text is escaped before being put between tags. Without it, characters
                // such as '<' or '&' in an address would make the request malformed.
                soap = soap + "<TelUriAddress>" + Util.EscapeXml(telUriAddress) + "</TelUriAddress>";
            }

            if (imContactSipUriAddress != null)
            {
                // The SIP address is written between TelUriAddress and IMTelephoneNumber, which is
                // not the order of the parameters. Keep this element order when editing.
                soap = soap + "<IMContactSipUriAddress>" + Util.EscapeXml(imContactSipUriAddress) + "</IMContactSipUriAddress>";
            }

            if (imTelephoneNumber != null)
            {
                soap = soap + "<IMTelephoneNumber>" + Util.EscapeXml(imTelephoneNumber) + "</IMTelephoneNumber>";
            }

            if (groupId != null)
            {
                soap = soap + groupId.GetItemString("GroupId");
            }

            soap = soap + "</AddNewTelUriContactToGroupRequest>";

            PersonaInfoResponse addNewTelUriContactToGroupResponse = null;

            try
            {
                using (HttpWebResponse response = Invoke(soap))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // Reads a persona result from the named response element, not the generic
                        // response list used by the remove and add-existing-contact calls.
                        addNewTelUriContactToGroupResponse = ParseResponse(stream, "AddNewTelUriContactToGroupResponse");
                    }
                }
            }
            catch (WebException webException)
            {
                throw GetWebException(webException, soap);
            }
            catch (Exception)
            {
                throw;
            }

            // If the response is null this line throws NullReferenceException, so a failure while
            // reading surfaces as that exception.
            if (addNewTelUriContactToGroupResponse.ResponseClass == ResponseClass.Error)
            {
                string code = ResponseCodeMessages.GetErrorMessage(addNewTelUriContactToGroupResponse.ResponseCode);
                string message = addNewTelUriContactToGroupResponse.Message;
                string xmlMessage = addNewTelUriContactToGroupResponse.XmlMessage;
                ServerVersionInfo serverVersionInfo = addNewTelUriContactToGroupResponse.ServerVersionInfo;

                throw new ServiceRequestException(code, message, xmlMessage, soap, serverVersionInfo);
            }

            return addNewTelUriContactToGroupResponse;
        }

        /// <summary>
        /// Sends a request to add a public distribution list as IM list. Returns ImGroupInfoResponse.
        /// </summary>
        /// <param name="smtpAddress">SMTP Address of group</param>
        /// <param name="displayName">Display name</param>
        /// <returns></returns>
        public ImGroupInfoResponse AddDistributionGroupToImList(string smtpAddress, string displayName)
        {
            return AddDistributionGroupToImListInternal(smtpAddress, displayName);
        }

		/// <summary>
		/// Both values are optional; null omits the element. An empty string is still sent as an
		/// empty element.
		/// </summary>
		private ImGroupInfoResponse AddDistributionGroupToImListInternal(string smtpAddress, string displayName)
        {
            string soap = "<AddDistributionGroupToImListRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
            if (smtpAddress != null)
            {
                soap = soap + "<SmtpAddress>" + Util.EscapeXml(smtpAddress) + "</SmtpAddress>";
            }

            if (displayName != null)
            {
                soap = soap + "<DisplayName>" + Util.EscapeXml(displayName) + "</DisplayName>";
            }

            soap = soap + "</AddDistributionGroupToImListRequest>";

            ImGroupInfoResponse addDistributionGroupToImListResponse = null;

            try
            {
                using (HttpWebResponse response = Invoke(soap))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        addDistributionGroupToImListResponse = ImGroupInfoResponse(stream, "AddDistributionGroupToImListResponse");
                    }
                }
            }
            catch (WebException webException)
            {
                throw GetWebException(webException, soap);
            }
            catch (Exception)
            {
                throw;
            }

            if (addDistributionGroupToImListResponse.ResponseClass == ResponseClass.Error)
            {
                string code = ResponseCodeMessages.GetErrorMessage(addDistributionGroupToImListResponse.ResponseCode);
                string message = addDistributionGroupToImListResponse.Message;
                string xmlMessage = addDistributionGroupToImListResponse.XmlMessage;
                ServerVersionInfo serverVersionInfo = addDistributionGroupToImListResponse.ServerVersionInfo;

                throw new ServiceRequestException(code, message, xmlMessage, soap, serverVersionInfo);
            }

            return addDistributionGroupToImListResponse;
        }

        /// <summary>
        /// Sends a request to add a new contact directly to an IM contact group. Returns PersonaInfoResponse.
        /// </summary>
        /// <param name="groupId">Id of contact group to add contact</param>
        /// <param name="imAddress">IM address of the contact to add</param>
        /// <returns></returns>
        public PersonaInfoResponse AddNewImContactToGroup(ItemId groupId, string imAddress)
        {
            return AddNewImContactToGroup(groupId, imAddress, null);
        }

        /// <summary>
        /// Sends a request to add a new contact directly to an IM contact group. Returns PersonaInfoResponse.
        /// </summary>
        /// <param name="groupId">Id of contact group to add contact</param>
        /// <param name="imAddress">IM address of the contact to add</param>
        /// <param name="displayName">Display name of the new contact</param>
        /// <returns></returns>
        public PersonaInfoResponse AddNewImContactToGroup(ItemId groupId, string imAddress, string displayName)
        {
            return AddNewImContactToGroupInternal(groupId, imAddress, displayName);
        }

		/// <summary>
		/// Neither imAddress nor groupId is checked. A null groupId fails with
		/// NullReferenceException before anything is sent. Only displayName is optional.
		/// </summary>
		private PersonaInfoResponse AddNewImContactToGroupInternal(ItemId groupId, string imAddress, string displayName)
        {
            string soap = "<AddNewImContactToGroupRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
            // imAddress is always written, even when null, so whatever Util.EscapeXml returns for
            // null ends up inside the element.
            soap = soap + "<ImAddress>" + Util.EscapeXml(imAddress) + "</ImAddress>";

            if (displayName != null)
            {
                soap = soap + "<DisplayName>" + Util.EscapeXml(displayName) + "</DisplayName>";
            }

            // GroupId comes after DisplayName, in line with the request layout.
            soap = soap + groupId.GetItemString("GroupId");

            soap = soap + "</AddNewImContactToGroupRequest>";

            PersonaInfoResponse addNewImContactToGroupResponse = null;

            try
            {
                using (HttpWebResponse response = Invoke(soap))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        addNewImContactToGroupResponse = ParseResponse(stream, "AddNewImContactToGroupResponse");
                    }
                }
            }
            catch (WebException webException)
            {
                throw GetWebException(webException, soap);
            }
            catch (Exception)
            {
                throw;
            }

            if (addNewImContactToGroupResponse.ResponseClass == ResponseClass.Error)
            {
                string code = ResponseCodeMessages.GetErrorMessage(addNewImContactToGroupResponse.ResponseCode);
                string message = addNewImContactToGroupResponse.Message;
                string xmlMessage = addNewImContactToGroupResponse.XmlMessage;
                ServerVersionInfo serverVersionInfo = addNewImContactToGroupResponse.ServerVersionInfo;

                throw new ServiceRequestException(code, message, xmlMessage, soap, serverVersionInfo);
            }

            return addNewImContactToGroupResponse;
        }


        /// <summary>
        /// Sends a request to add a new contact to an IM contact group. Returns Response.
        /// </summary>
        /// <param name="groupId">Id of contact group to add contact</param>
        /// <param name="contactId">Id of contact to add</param>
        /// <returns></returns>
        public Response AddImContactToGroup(ItemId groupId, ItemId contactId)
        {
            return AddImContactToGroupInternal(groupId, contactId);
        }

		/// <summary>
		/// Unlike the remove call, the ids are not checked first, so a null contactId or groupId
		/// surfaces as NullReferenceException from ToXml rather than ArgumentNullException.
		/// </summary>
		private Response AddImContactToGroupInternal(ItemId groupId, ItemId contactId)
        {
            string soap = "<AddImContactToGroupRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
            soap = soap + contactId.GetItemString("ContactId");
            soap = soap + groupId.GetItemString("GroupId");
            soap = soap + "</AddImContactToGroupRequest>";

            Response addImContactToGroupResponse = null;

            try
            {
                using (HttpWebResponse response = Invoke(soap))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        IList<Response> responses = ParseResponses(stream, "AddImContactToGroupResponse");
                        // The first response message is taken, because the request is for one
                        // contact-group pair.
                        addImContactToGroupResponse = responses[0];
                    }
                }
            }
            catch (WebException webException)
            {
                throw GetWebException(webException, soap);
            }
            catch (Exception)
            {
                throw;
            }

            if (addImContactToGroupResponse.ResponseClass == ResponseClass.Error)
            {
                string code = ResponseCodeMessages.GetErrorMessage(addImContactToGroupResponse.ResponseCode);
                string message = addImContactToGroupResponse.Message;
                string xmlMessage = addImContactToGroupResponse.XmlMessage;
                ServerVersionInfo serverVersionInfo = addImContactToGroupResponse.ServerVersionInfo;

                throw new ServiceRequestException(code, message, xmlMessage, soap, serverVersionInfo);
            }

            return addImContactToGroupResponse;
        }

        /// <summary>
        /// Sends a request to get metadata about all the IM Groups and their members that are associated with a mailbox. Returns GetImItemListResponse.
        /// </summary>
        /// <returns></returns>
        public GetImItemListResponse GetImItemList()
        {
            return GetImItemList(null);
        }

        /// <summary>
        /// Sends a request to get metadata about all the IM Groups and their members that are associated with a mailbox. Returns GetImItemListResponse.
        /// </summary>
        /// <param name="extendedProperties">A list of extended properties that the client wants to retrieve from all the IM contacts and IM lists associated with the mailbox.</param>
        /// <returns></returns>
        public GetImItemListResponse GetImItemList(ExtendedPropertyList extendedProperties)
        {
            return GetImItemListInternal(extendedProperties);
        }

		private GetImItemListResponse GetImItemListInternal(ExtendedPropertyList extendedProperties)
        {
            string soap = "<GetImItemListRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // An empty list is treated the same as null: no ExtendedProperties wrapper is sent, so
            // the request never holds an empty container.
            if (extendedProperties != null && extendedProperties.Count > 0)
            {
                soap = soap + "<ExtendedProperties>";

                for (int i = 0; i < extendedProperties.Count; i++)
                {
                    // Each property writes its own XML through ToString, so the element text
                    // depends on that override and is not escaped here.
                    soap = soap + extendedProperties[i].ToString();
                }

                soap = soap + "</ExtendedProperties>";
            }

            soap = soap + "</GetImItemListRequest>";

            GetImItemListResponse getImItemListResponse = null;

            try
            {
                using (HttpWebResponse response = Invoke(soap))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // This reader knows its own response element name, so no name is passed
                        // in, unlike the add calls.
                        getImItemListResponse = GetImItemListResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                throw GetWebException(webException, soap);
            }
            catch (Exception)
            {
                throw;
            }

            if (getImItemListResponse.ResponseClass == ResponseClass.Error)
            {
                string code = ResponseCodeMessages.GetErrorMessage(getImItemListResponse.ResponseCode);
                string message = getImItemListResponse.Message;
                string xmlMessage = getImItemListResponse.XmlMessage;
                ServerVersionInfo serverVersionInfo = getImItemListResponse.ServerVersionInfo;

                throw new ServiceRequestException(code, message, xmlMessage, soap, serverVersionInfo);
            }

            return getImItemListResponse;
        }

        /// <summary>
        /// Sends a request to get contact and IM group information items. Returns GetImItemsResponse.
        /// </summary>
        /// <param name="groupIds">List of group ids to receive information</param>
        /// <returns></returns>
        public GetImItemsResponse GetImItems(IList<ItemId> groupIds)
        {
            return GetImItems(groupIds, null, null);
        }

        /// <summary>
        /// Sends a request to get contact and IM group information items. Returns GetImItemsResponse.
        /// </summary>
        /// <param name="groupIds">List of group ids to receive information</param>
        /// <param name="contactIds">List of contact ids to receive information</param>
        /// <returns></returns>
        public GetImItemsResponse GetImItems(IList<ItemId> groupIds, IList<ItemId> contactIds)
        {
            return GetImItems(groupIds, contactIds, null);
        }

        /// <summary>
        /// Sends a request to get contact and IM group information items. Returns GetImItemsResponse.
        /// </summary>
        /// <param name="groupIds">List of group ids to receive information</param>
        /// <param name="contactIds">List of contact ids to receive information</param>
        /// <param name="extendedProperties">List of extended properties</param>
        /// <returns></returns>
        public GetImItemsResponse GetImItems(IList<ItemId> groupIds, IList<ItemId> contactIds, ExtendedPropertyList extendedProperties)
        {
            return GetImItemsInternal(groupIds, contactIds, extendedProperties);
        }

		/// <summary>
		/// Every list is optional, and null or empty lists are left out. Called with nothing at
		/// all, the request is an empty GetImItemsRequest element.
		/// </summary>
		private GetImItemsResponse GetImItemsInternal(IList<ItemId> groupIds, IList<ItemId> contactIds, ExtendedPropertyList extendedProperties)
        {
            string soap = "<GetImItemsRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // ContactIds goes before GroupIds, even though the public overloads take groupIds
            // first. Keep this order when editing.
            if (contactIds != null && contactIds.Count > 0)
            {
                soap = soap + "<ContactIds>";

                for (int i = 0; i < contactIds.Count; i++)
                {
                    // ToXml is called without an element name here, so each id uses its default
                    // element name inside the wrapper.
                    soap = soap + contactIds[i].GetItemString();
                }

                soap = soap + "</ContactIds>";
            }

            if (groupIds != null && groupIds.Count > 0)
            {
                soap = soap + "<GroupIds>";

                for (int i = 0; i < groupIds.Count; i++)
                {
                    // A null entry inside the list is not skipped and would throw
                    // NullReferenceException while the request is being built.
                    soap = soap + groupIds[i].GetItemString();
                }

                soap = soap + "</GroupIds>";
            }

            if (extendedProperties != null && extendedProperties.Count > 0)
            {
                soap = soap + "<ExtendedProperties>";

                for (int i = 0; i < extendedProperties.Count; i++)
                {
                    soap = soap + extendedProperties[i].ToString();
                }

                soap = soap + "</ExtendedProperties>";
            }

            soap = soap + "</GetImItemsRequest>";

            GetImItemsResponse getImItemsResponse = null;

            try
            {
                using (HttpWebResponse response = Invoke(soap))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        getImItemsResponse = GetImItemsResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                throw GetWebException(webException, soap);
            }
            catch (Exception)
            {
                throw;
            }

            if (getImItemsResponse.ResponseClass == ResponseClass.Error)
            {
                string code = ResponseCodeMessages.GetErrorMessage(getImItemsResponse.ResponseCode);
                string message = getImItemsResponse.Message;
                string xmlMessage = getImItemsResponse.XmlMessage;
                ServerVersionInfo serverVersionInfo = getImItemsResponse.ServerVersionInfo;

                throw new ServiceRequestException(code, message, xmlMessage, soap, serverVersionInfo);
            }

            return getImItemsResponse;
        }
	}
}
