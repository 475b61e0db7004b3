/*
 * Builds SOAP envelopes for the instant-messaging list operations of an Exchange web service,
 * sends them, and returns a typed response for each. These operations remove contacts and groups
 * from the IM list, add contacts and groups, and read the IM item list. Most public methods
 * delegate to a private ...Internal method. That method concatenates the request XML as a string,
 * hands it to GetResponse, and parses the reply stream with a parser chosen for the operation. A
 * WebException during the exchange is converted by GetWebServiceException, which also receives the
 * request body. A parsed response whose ResponseClass is Error becomes a ServiceRequestException;
 * any other response is returned to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Exchange service.
    /// </summary>
    public partial class Service
    {
        /// <summary>
        /// Sends a RemoveContactFromImList request naming one contact and returns the first parsed
        /// response, or throws if the server reports an error.
        /// </summary>
        private Response RemoveContactFromImListInternal(ItemId contactId)
        {
            // The check comes before any XML is built, so a null id fails immediately with
            // ArgumentNullException and no request is sent.
            if (contactId == null)
            {
                throw new ArgumentNullException("contactId");
            }

            // The operation element uses the messages namespace, and the id is serialized by
            // ItemId.ToXml under the element name ContactId, so the name passed here decides the
            // tag the server sees.
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body>" +
                          "<RemoveContactFromImList xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">" + contactId.ToXml("ContactId") +
                          "</RemoveContactFromImList></Body></Envelope>";

            // This stays null until parsing succeeds; every failure path inside the try leaves the
            // method by throwing, so the ResponseClass check below only runs on a parsed response.
            Response removeContactFromImListResponse = null;

            try
            {
                // The nested using blocks dispose the stream and the HTTP response even when
                // parsing throws, so the connection is released on every path.
                using (HttpWebResponse webResponse = GetResponse(body))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The parser is given the operation name. Although it returns a list, only
                        // the first entry is used, because the request carries exactly one id.
                        IList<Response> list = GetResponseList(stream, "RemoveContactFromImList");
                        removeContactFromImListResponse = list[0];
                    }
                }
            }
            catch (WebException exception)
            {
                // The request body is passed along so the converted exception can carry the XML
                // that was sent; the converted exception replaces the WebException.
                Exception convertedException = GetWebServiceException(exception, body);
                throw convertedException;
            }
            catch (Exception)
            {
                // Any exception other than WebException is rethrown with throw; rather than throw
                // ex, so its original stack trace is kept.
                throw;
            }

            // Only the Error class is turned into an exception here; a response of any other class
            // is returned as is, and the caller must inspect it.
            if (removeContactFromImListResponse.ResponseClass == ResponseClass.Error)
            {
                // StatusConverter turns the response code into the string form the exception
                // stores.
                string responseCode = StatusConverter.Convert(removeContactFromImListResponse.ResponseCode);
                string message = null;

                // Each optional part is copied only when set; when it is absent the local stays
                // null, and the exception receives null for that part.
                if (removeContactFromImListResponse.Message != null)
                {
                    message = removeContactFromImListResponse.Message;
                }

                string errorXml = null;

                if (removeContactFromImListResponse.XmlMessage != null)
                {
                    errorXml = removeContactFromImListResponse.XmlMessage;
                }

                ServerVersionInfo serverVersion = null;

                if (removeContactFromImListResponse.ServerVersionInfo != null)
                {
                    serverVersion = removeContactFromImListResponse.ServerVersionInfo;
                }

                // The exception bundles the server's code, message and error XML with the request
                // body and server version, so a caller can see both sides of the failed call.
                ServiceRequestException exception = new ServiceRequestException(responseCode, message, errorXml, body, serverVersion);
                throw exception;
            }

            return removeContactFromImListResponse;
        }

        /// <summary>
        /// Sends a DistributionGroupListUpdate request for one contact group and returns its first
        /// parsed response; RemoveDistributionGroupFromImList is its only caller here.
        /// </summary>
        private Response DistributionGroupListUpdateInternal(ItemId groupId)
        {
            // A null group id is rejected before the envelope is built; the exception reports the
            // parameter under the name distributionGroupId.
            if (groupId == null)
            {
                throw new ArgumentNullException("distributionGroupId");
            }

            // The group id is serialized under the element name ContactGroupId, which is the same
            // tag the other group operations in this file use.
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body>" +
                          "<DistributionGroupListUpdate xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">" + groupId.ToXml("ContactGroupId") + "</DistributionGroupListUpdate>" +
                          "</Body></Envelope>";

            Response distributionGroupListUpdateResponse = null;

            try
            {
                using (HttpWebResponse webResponse = GetResponse(body))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The operation name passed to the parser must match the element in the
                        // request, here DistributionGroupListUpdate.
                        IList <Response > list = GetResponseList(stream, "DistributionGroupListUpdate");
                        distributionGroupListUpdateResponse = list[0];
                    }
                }
            }
            catch (WebException exception)
            {
                Exception convertedException = GetWebServiceException(exception, body);
                throw convertedException;
            }
            catch (Exception)
            {
                throw;
            }

            // An Error response is converted with the same steps as the other operations, so
            // callers can catch ServiceRequestException for all of them.
            if (distributionGroupListUpdateResponse.ResponseClass == ResponseClass.Error)
            {
                string responseCode = StatusConverter.Convert(distributionGroupListUpdateResponse.ResponseCode);
                string message = null;

                if (distributionGroupListUpdateResponse.Message != null)
                {
                    message = distributionGroupListUpdateResponse.Message;
                }

                string errorXml = null;

                if (distributionGroupListUpdateResponse.XmlMessage != null)
                {
                    errorXml = distributionGroupListUpdateResponse.XmlMessage;
                }

                ServerVersionInfo serverVersion = null;

                if (distributionGroupListUpdateResponse.ServerVersionInfo != null)
                {
                    serverVersion = distributionGroupListUpdateResponse.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(responseCode, message, errorXml, body, serverVersion);
                throw exception;
            }

            return distributionGroupListUpdateResponse;
        }

        /// <summary>
        /// Public entry point that removes a distribution group from the IM list by sending the
        /// DistributionGroupListUpdate operation built above.
        /// </summary>
        public Response RemoveDistributionGroupFromImList(ItemId groupId)
        {
            return DistributionGroupListUpdateInternal(groupId);
        }

        /// <summary>
        /// Sends a DistributionGroupUpdate request naming one contact and one group, and returns
        /// the first parsed response or throws on an Error response.
        /// </summary>
        private Response DistributionGroupUpdateInternal(ItemId groupId, ItemId contactId)
        {
            // The group id is checked before the contact id, so when both are null the exception
            // names the group parameter.
            if (groupId == null)
            {
                throw new ArgumentNullException("distributionGroupId");
            }

            if (contactId == null)
            {
                throw new ArgumentNullException("contactId");
            }

            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body>" +
                          "<DistributionGroupUpdate xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // ContactId is written before ContactGroupId, the reverse of the parameter order. The
            // element order comes from these lines, not from the signature.
            body += contactId.ToXml("ContactId");
            body += groupId.ToXml("ContactGroupId");
            body += "</DistributionGroupUpdate></Body></Envelope>";

            Response distributionGroupUpdateResponse = null;

            try
            {
                using (HttpWebResponse webResponse = GetResponse(body))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The reply is parsed as a generic response list, and only its first entry
                        // is kept.
                        IList<Response> list = GetResponseList(stream, "DistributionGroupUpdate");
                        distributionGroupUpdateResponse = list[0];
                    }
                }
            }
            catch (WebException exception)
            {
                Exception convertedException = GetWebServiceException(exception, body);
                throw convertedException;
            }
            catch (Exception)
            {
                throw;
            }

            // A server-side Error becomes a ServiceRequestException that carries the body holding
            // both ids.
            if (distributionGroupUpdateResponse.ResponseClass == ResponseClass.Error)
            {
                string responseCode = StatusConverter.Convert(distributionGroupUpdateResponse.ResponseCode);
                string message = null;

                if (distributionGroupUpdateResponse.Message != null)
                {
                    message = distributionGroupUpdateResponse.Message;
                }

                string errorXml = null;

                if (distributionGroupUpdateResponse.XmlMessage != null)
                {
                    errorXml = distributionGroupUpdateResponse.XmlMessage;
                }

                ServerVersionInfo serverVersion = null;

                if (distributionGroupUpdateResponse.ServerVersionInfo != null)
                {
                    serverVersion = distributionGroupUpdateResponse.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(responseCode, message, errorXml, body, serverVersion);
                throw exception;
            }

            return distributionGroupUpdateResponse;
        }

        /// <summary>
        /// Public entry point that removes an IM contact from a group through
        /// DistributionGroupUpdate; both ids must be non-null.
        /// </summary>
        public Response RemoveImContactFromGroup(ItemId groupId, ItemId contactId)
        {
            return DistributionGroupUpdateInternal(groupId, contactId);
        }

        /// <summary>
        /// All four arguments are optional; each element is written only when its argument is
        /// non-null. Nothing is checked up front, so a call with all nulls sends an empty
        /// AddNewTelUriContactToGroup element.
        /// </summary>
        private PersonaInfoResponse AddNewTelUriContactToGroupInternal(ItemId groupId, string telUriAddress, string imTelephoneNumber, string imContactSipUriAddress)
        {
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body><AddNewTelUriContactToGroup xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            if (telUriAddress != null)
            {
                // The address is given a "tel:" prefix, as the parameter name telUriAddress
                // suggests. For example, "+15550100" is sent as "tel:+15550100". Because the
                // prefix is added here, callers pass the bare address.
                body += "<SendToAddress><Address xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">tel:" + Util.XmlEncode(telUriAddress) + "</Address></SendToAddress>";
            }

            // The SIP URI element follows the send-to address. The written order is SendToAddress,
            // ImContactSipUriAddress, ImTelephoneNumber, ContactGroupId, whatever order the
            // parameters arrive in.
            if (imContactSipUriAddress != null)
            {
                body += "<ImContactSipUriAddress xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">" + Util.XmlEncode(imContactSipUriAddress) + "</ImContactSipUriAddress>";
            }

            // The telephone number is encoded as plain text, with no tel: prefix added, unlike the
            // address above.
            if (imTelephoneNumber != null)
            {
                body += "<ImTelephoneNumber xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">" + Util.XmlEncode(imTelephoneNumber) + "</ImTelephoneNumber>";
            }

            // When groupId is null, no ContactGroupId element is written at all, rather than an
            // empty one.
            if (groupId != null)
            {
                body += groupId.ToXml("ContactGroupId");
            }

            body += ("</AddNewTelUriContactToGroup></Body></Envelope>");

            PersonaInfoResponse addNewTelUriContactToGroupResponse = null;

            try
            {
                using (HttpWebResponse webResponse = GetResponse(body))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // This operation replies with persona data, so it uses
                        // GetPersonaInfoResponse, which yields a single response object rather
                        // than a list.
                        addNewTelUriContactToGroupResponse = GetPersonaInfoResponse(stream, "AddNewTelUriContactToGroup");
                    }
                }
            }
            catch (WebException exception)
            {
                Exception convertedException = GetWebServiceException(exception, body);
                throw convertedException;
            }
            catch (Exception)
            {
                throw;
            }

            // The persona response exposes the same ResponseClass and error fields as Response, so
            // the same Error handling applies.
            if (addNewTelUriContactToGroupResponse.ResponseClass == ResponseClass.Error)
            {
                string responseCode = StatusConverter.Convert(addNewTelUriContactToGroupResponse.ResponseCode);
                string message = null;

                if (addNewTelUriContactToGroupResponse.Message != null)
                {
                    message = addNewTelUriContactToGroupResponse.Message;
                }

                string errorXml = null;

                if (addNewTelUriContactToGroupResponse.XmlMessage != null)
                {
                    errorXml = addNewTelUriContactToGroupResponse.XmlMessage;
                }

                ServerVersionInfo serverVersion = null;

                if (addNewTelUriContactToGroupResponse.ServerVersionInfo != null)
                {
                    serverVersion = addNewTelUriContactToGroupResponse.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(responseCode, message, errorXml, body, serverVersion);
                throw exception;
            }

            return addNewTelUriContactToGroupResponse;
        }

        public PersonaInfoResponse AddNewTelUriContactToGroup(ItemId groupId, string telUriAddress, string imTelephoneNumber, string imContactSipUriAddress)
        {
            return AddNewTelUriContactToGroupInternal(groupId, telUriAddress, imTelephoneNumber, imContactSipUriAddress);
        }

        /// <summary>
        /// Sends an AddDistributionGroupToImList request identified by SMTP address and display
        /// name, and returns the parsed group information.
        /// </summary>
        private ImGroupInfoResponse AddDistributionGroupToImListInternal(string smtpAddress, string displayName)
        {
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body>" +
                              "<AddDistributionGroupToImList xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // Both elements are optional and written only when non-null; for example, passing only
            // a display name sends just a DisplayName element inside the operation.
            if (smtpAddress != null)
            {
                body += "<SmtpAddress xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">" + Util.XmlEncode(smtpAddress) + "</SmtpAddress>";
            }

            if (displayName != null)
            {
                body += "<DisplayName xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">" + Util.XmlEncode(displayName) + "</DisplayName>";
            }
            body += ("</AddDistributionGroupToImList></Body></Envelope>");

            ImGroupInfoResponse imGroupInfoResponse = null;

            try
            {
                using (HttpWebResponse webResponse = GetResponse(body))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The reply is parsed by GetImGroupInfoResponse for this operation name,
                        // giving a typed group result rather than a generic Response.
                        imGroupInfoResponse = GetImGroupInfoResponse(stream, "AddDistributionGroupToImList");
                    }
                }
            }
            catch (WebException exception)
            {
                Exception convertedException = GetWebServiceException(exception, body);
                throw convertedException;
            }
            catch (Exception)
            {
                throw;
            }

            // An Error result raises ServiceRequestException; otherwise the group information is
            // handed back to the caller.
            if (imGroupInfoResponse.ResponseClass == ResponseClass.Error)
            {
                string responseCode = StatusConverter.Convert(imGroupInfoResponse.ResponseCode);
                string message = null;

                if (imGroupInfoResponse.Message != null)
                {
                    message = imGroupInfoResponse.Message;
                }

                string errorXml = null;

                if (imGroupInfoResponse.XmlMessage != null)
                {
                    errorXml = imGroupInfoResponse.XmlMessage;
                }

                ServerVersionInfo serverVersion = null;

                if (imGroupInfoResponse.ServerVersionInfo != null)
                {
                    serverVersion = imGroupInfoResponse.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(responseCode, message, errorXml, body, serverVersion);
                throw exception;
            }

            return imGroupInfoResponse;
        }

        /// <summary>
        /// Public entry point for adding a distribution group to the IM list; all work is done in
        /// the internal method.
        /// </summary>
        public ImGroupInfoResponse AddDistributionGroupToImList(string smtpAddress, string displayName)
        {
            return AddDistributionGroupToImListInternal(smtpAddress, displayName);
        }

        /// <summary>
        /// Shorter overload that passes null as the display name, so the request omits the
        /// DisplayName element.
        /// </summary>
        public PersonaInfoResponse AddNewImContactToGroup(ItemId groupId, string imAddress)
        {
            return AddNewImContactToGroup(groupId, imAddress, null);
        }

        /// <summary>
        /// Sends AddNewImContactToGroup with the IM address in an SmtpAddress element, an optional
        /// DisplayName, and the group id, and returns the persona information for the new contact.
        /// </summary>
        private PersonaInfoResponse AddNewImContactToGroupInternal(ItemId groupId, string imAddress, string displayName)
        {
            // imAddress is written without a null check, so the SmtpAddress element is always
            // present; its text goes through Util.XmlEncode before being placed in the element.
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body>" +
                              "<AddNewImContactToGroup xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\"><SmtpAddress xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">"+ Util.XmlEncode(imAddress) + "</SmtpAddress>";

            if (displayName != null)
            {
                body += "<DisplayName xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">" + Util.XmlEncode(displayName) + "</DisplayName>";
            }

            // groupId.ToXml is called without a check, so a group id is required here, and
            // ContactGroupId always comes last in the operation.
            body += (groupId.ToXml("ContactGroupId") + "</AddNewImContactToGroup></Body></Envelope>");

            PersonaInfoResponse addNewImContactToGroupResponse = null;

            try
            {
                using (HttpWebResponse webResponse = GetResponse(body))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // Like the tel-URI variant, this reply is parsed as persona information
                        // for the operation name AddNewImContactToGroup.
                        addNewImContactToGroupResponse = GetPersonaInfoResponse(stream, "AddNewImContactToGroup");
                    }
                }
            }
            catch (WebException exception)
            {
                Exception convertedException = GetWebServiceException(exception, body);
                throw convertedException;
            }
            catch (Exception)
            {
                throw;
            }

            // A server Error on creating the contact is raised as ServiceRequestException with the
            // request body attached.
            if (addNewImContactToGroupResponse.ResponseClass == ResponseClass.Error)
            {
                string responseCode = StatusConverter.Convert(addNewImContactToGroupResponse.ResponseCode);
                string message = null;

                if (addNewImContactToGroupResponse.Message != null)
                {
                    message = addNewImContactToGroupResponse.Message;
                }

                string errorXml = null;

                if (addNewImContactToGroupResponse.XmlMessage != null)
                {
                    errorXml = addNewImContactToGroupResponse.XmlMessage;
                }

                ServerVersionInfo serverVersion = null;

                if (addNewImContactToGroupResponse.ServerVersionInfo != null)
                {
                    serverVersion = addNewImContactToGroupResponse.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(responseCode, message, errorXml, body, serverVersion);
                throw exception;
            }

            return addNewImContactToGroupResponse;
        }

        /// <summary>
        /// Public overload that takes an explicit display name; the two-argument overload routes
        /// through this one.
        /// </summary>
        public PersonaInfoResponse AddNewImContactToGroup(ItemId groupId, string imAddress, string displayName)
        {
            return AddNewImContactToGroupInternal(groupId, imAddress, displayName);
        }

        /// <summary>
        /// Adds an existing contact to a group with the AddImContactToGroup operation and returns
        /// the first parsed response.
        /// </summary>
        private Response AddImContactToGroupInternal(ItemId groupId, ItemId contactId)
        {
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body>" +
                              "<AddImContactToGroup xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // ToXml is called on both ids with no prior check, so both must be non-null. ContactId
            // is written before ContactGroupId, as in DistributionGroupUpdate.
            body += contactId.ToXml("ContactId");

            body += groupId.ToXml("ContactGroupId");

            body += ("</AddImContactToGroup></Body></Envelope>");

            Response response = null;

            try
            {
                using (HttpWebResponse webResponse = GetResponse(body))
                {

                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The operation name given to the parser is AddImContactToGroup, and only
                        // the first response in the list is returned.
                        IList<Response> list = GetResponseList(stream, "AddImContactToGroup");
                        response = list[0];
                    }
                }
            }
            catch (WebException exception)
            {
                Exception convertedException = GetWebServiceException(exception, body);
                throw convertedException;
            }
            catch (Exception)
            {
                throw;
            }

            // An Error response is converted to ServiceRequestException; any other result goes
            // back to the caller.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string responseCode = StatusConverter.Convert(response.ResponseCode);
                string message = null;

                if (response.Message != null)
                {
                    message = response.Message;
                }

                string errorXml = null;

                if (response.XmlMessage != null)
                {
                    errorXml = response.XmlMessage;
                }

                ServerVersionInfo serverVersion = null;

                if (response.ServerVersionInfo != null)
                {
                    serverVersion = response.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(responseCode, message, errorXml, body, serverVersion);
                throw exception;
            }

            return response;
        }

        public Response AddImContactToGroup(ItemId groupId, ItemId contactId)
        {
            return AddImContactToGroupInternal(groupId, contactId);
        }

        /// <summary>
        /// Requests the caller's IM item list and can ask for extra properties through an
        /// ItemShape. The reply is parsed by GetImItemListResponse.
        /// </summary>
        private GetImItemListResponse GetImItemListInternal(ExtendedPropertyList extendedProperties)
        {
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><Envelope xmlns=\"http://schemas.xmlsoap.org/soap/envelope/\"><Body>" +
                              "<GetImItemList xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // The ItemShape element is written only when the list is non-null and holds at least
            // one entry; both null and empty lists send a bare GetImItemList element.
            if (extendedProperties != null && extendedProperties.Count > 0)
            {
                body += "<ItemShape xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\"><AdditionalProperties>";

                // Each entry's ToString output is appended in list order inside
                // AdditionalProperties; for example, two properties produce two fragments between
                // the opening and closing tags.
                for (int i = 0; i < extendedProperties.Count; i++)
                {
                    body += extendedProperties[i].ToString();
                }

                body += "</AdditionalProperties></ItemShape>";
            }
            body += ("</GetImItemList></Body></Envelope>");

            GetImItemListResponse getImItemListResponse = null;

            try
            {
                using (HttpWebResponse webResponse = GetResponse(body))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // This parser takes only the stream, with no operation name, unlike the
                        // generic list parser used by the other operations.
                        getImItemListResponse = GetImItemListResponse(stream);
                    }
                }
            }
            catch (WebException exception)
            {
                Exception convertedException = GetWebServiceException(exception, body);
                throw convertedException;
            }
            catch (Exception)
            {
                throw;
            }

            // The IM item list response is checked for Error the same way, so an error reply
            // raises ServiceRequestException.
            if (getImItemListResponse.ResponseClass == ResponseClass.Error)
            {
                string responseCode = StatusConverter.Convert(getImItemListResponse.ResponseCode);
                string message = null;

                if (getImItemListResponse.Message != null)
                {
                    message = getImItemListResponse.Message;
                }

                string errorXml = null;

                if (getImItemListResponse.XmlMessage != null)
                {
                    errorXml = getImItemListResponse.XmlMessage;
                }

                ServerVersionInfo serverVersion = null;

                if (getImItemListResponse.ServerVersionInfo != null)
                {
                    serverVersion = getImItemListResponse.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(responseCode, message, errorXml, body, serverVersion);
                throw exception;
            }

            return getImItemListResponse;
        }

        /// <summary>
        /// Convenience overload that requests the IM item list with no additional properties.
        /// </summary>
        public GetImItemListResponse GetImItemList()
        {
            return GetImItemList(null);
        }

        /// <summary>
        /// Public entry point that forwards the optional property list unchanged to the internal
        /// request builder.
        /// </summary>
        public GetImItemListResponse GetImItemList(ExtendedPropertyList extendedProperties)
        {
            return GetImItemListInternal(extendedProperties);
        }

        /// <summary>
        /// Convenience overload that passes null for both the contact ids and the third argument of
        /// the three-argument GetImItems overload.
        /// </summary>
        public GetImItemsResponse GetImItems(IList<ItemId> groupIds)
        {
            return GetImItems(groupIds, null, null);
        }

        /// <summary>
        /// Overload that forwards the group and contact ids and passes null as the third argument
        /// of the three-argument GetImItems overload.
        /// </summary>
        public GetImItemsResponse GetImItems(IList<ItemId> groupIds, IList<ItemId> contactIds)
        {
            return GetImItems(groupIds, contactIds, null);
        }
    }
}
