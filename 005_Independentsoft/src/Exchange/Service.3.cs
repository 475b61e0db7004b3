using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Expands a distribution list in one ExpandDL request. Unlike the delegate methods it does
        /// not reject a null mailbox.
        /// </summary>
        private ExpandDistributionListResponse ExpandDistributionListInternal(Mailbox mailbox)
        {
            string notification = null;
            string notificationXml = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException exception = null;

            string xml = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                  "<soap:Body>" +
                  "<ExpandDL xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";
            if (mailbox != null)
            {
                xml += mailbox.ToString(TargetVersion);
            }
            else
            {
                // A null mailbox still yields an empty EmailAddress element, so the request is
                // sent and the server decides how to answer.
                xml += "<Mailbox xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\">" +
                  "<EmailAddress></EmailAddress></Mailbox>";
            }
            xml += "</ExpandDL>" + "</soap:Body>" + "</soap:Envelope>";

            ExpandDistributionListResponse response;

            try
            {
                // Both the web response and its stream are disposed before the error checks below,
                // so the response object must be fully parsed inside the constructor.
                using (HttpWebResponse webResponse = GetHttpWebResponse(xml))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        response = new ExpandDistributionListResponse(stream);
                    }
                }
            }
            catch (WebException e)
            {
                // Transport failures are rethrown as whatever GetLastException builds from the
                // WebException and the request, so callers see that exception rather than the raw
                // WebException.
                Exception ex = GetLastException(e, xml);
                throw ex;
            }
            catch
            {
                // Any other exception, including parse failures in the response constructor, is
                // rethrown unchanged with its stack trace kept.
                throw;
            }

            // A response-level error is checked before any per-delegate results, so an envelope
            // failure always wins over item results and is raised as ServiceRequestException
            // carrying the sent request XML.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = StringHelper.ToString(response.ResponseCode);
                if (response.Message != null)
                {
                    notification = response.Message;
                }
                if (response.XmlMessage != null)
                {
                    notificationXml = response.XmlMessage;
                }
                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                exception = new ServiceRequestException(code, notification, notificationXml, xml, serverVersionInfo);

                throw exception;
            }

            return response;
        }

        /// <summary> Adds a new delegate to the specified mailbox. </summary>
        /// <param name="mailbox"> Mailbox. </param>
        /// <param name="delegateUser"> Delegate user. </param>
        /// <returns> Delegate user response. </returns>
        /// <seealso cref="UpdateDelegate(Mailbox,DelegateUser)"/>
        /// <seealso cref="RemoveDelegate(Mailbox,UserId)"/>
        public DelegateUserResponse AddDelegate(Mailbox mailbox, DelegateUser delegateUser)
        {
            return AddDelegate(mailbox, delegateUser, DeliverMeetingRequests.None);
        }


        /// <summary> Adds a new delegate to the specified mailbox. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="delegateUser"> The delegate user. </param>
        /// <param name="deliverMeetingRequests"> Options for delivery of meeting reguests. </param>
        /// <returns> The delegate user response. </returns>
        /// <seealso cref="UpdateDelegate(Mailbox,DelegateUser)"/>
        /// <seealso cref="RemoveDelegate(Mailbox,UserId)"/>
        public DelegateUserResponse AddDelegate(Mailbox mailbox, DelegateUser delegateUser, DeliverMeetingRequests deliverMeetingRequests)
        {
            IList<DelegateUser> delegateUsers = new List<DelegateUser>();
            delegateUsers.Add(delegateUser);

            DelegateResponse response = AddDelegate(mailbox, delegateUsers, deliverMeetingRequests);

            // The single-delegate overload relies on the inner call to throw when its one result
            // is an error, so index 0 is only read on success. An empty result list would make
            // this throw ArgumentOutOfRangeException.
            return response.DelegateUserResponses[0];
        }


        /// <summary> Adds new delegates to the specified mailbox. </summary>
        /// <param name="mailbox"> Mailbox. </param>
        /// <param name="delegateUsers"> Delegate users. </param>
        /// <returns> The delegate response. </returns>
        /// <seealso cref="UpdateDelegate(Mailbox,System.Collections.Generic.IList{DelegateUser})"/>
        /// <seealso cref="RemoveDelegate(Mailbox,System.Collections.Generic.IList{UserId})"/>
        public DelegateResponse AddDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers)
        {
            return AddDelegate(mailbox, delegateUsers, DeliverMeetingRequests.None);
        }

        /// <summary> Adds new delegates to the specified mailbox. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="delegateUsers"> The delegate users. </param>
        /// <param name="deliverMeetingRequests"> Options for delivery of meeting reguests. </param>
        /// <returns> The delegate response. </returns>
        /// <seealso cref="UpdateDelegate(Mailbox,System.Collections.Generic.IList{DelegateUser})"/>
        /// <seealso cref="RemoveDelegate(Mailbox,System.Collections.Generic.IList{UserId})"/>
        public DelegateResponse AddDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers, DeliverMeetingRequests deliverMeetingRequests)
        {
            return AddDelegateInternal(mailbox, delegateUsers, deliverMeetingRequests);
        }

        /// <summary>
        /// Both arguments are required. An empty delegateUsers list is not rejected and sends an
        /// empty DelegateUsers element.
        /// </summary>
        private DelegateResponse AddDelegateInternal(Mailbox mailbox, IList<DelegateUser> delegateUsers, DeliverMeetingRequests deliverMeetingRequests)
        {
            if (mailbox == null)
            {
                throw new ArgumentNullException(nameof(mailbox));
            }

            if (delegateUsers == null)
            {
                throw new ArgumentNullException("delegateUsers");
            }

            string notification = null;
            string notificationXml = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException exception = null;
            string delegateRequestXml = "<m:DelegateUsers>";

            for (int i = 0; i < delegateUsers.Count; i++)
            {
                delegateRequestXml += delegateUsers[i].ToString();
            }

            delegateRequestXml += "</m:DelegateUsers>";

            // None is the sentinel for leaving the server's current setting alone; only other
            // values emit a DeliverMeetingRequests element.
            if (deliverMeetingRequests != DeliverMeetingRequests.None)
            {
                delegateRequestXml += "<m:DeliverMeetingRequests>" + StringHelper.ToString(deliverMeetingRequests) + "</m:DeliverMeetingRequests>";
            }

            string xml = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                "<soap:Body>" +
                "<AddDelegate xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // Always true here because of the null check above.
            if (mailbox != null)
            {
                xml += mailbox.ToString(TargetVersion);
            }

            xml += delegateRequestXml + "</AddDelegate>" + "</soap:Body>" + "</soap:Envelope>";

            DelegateResponse response;

            try
            {
                using (HttpWebResponse webResponse = GetHttpWebResponse(xml))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The operation name tells the parser which response element to read, so
                        // it must match the request element sent.
                        response = new DelegateResponse(stream, "AddDelegate");
                    }
                }
            }
            catch (WebException e)
            {
                Exception ex = GetLastException(e, xml);
                throw ex;
            }
            catch
            {
                throw;
            }

            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = StringHelper.ToString(response.ResponseCode);
                if (response.Message != null)
                {
                    notification = response.Message;
                }
                if (response.XmlMessage != null)
                {
                    notificationXml = response.XmlMessage;
                }
                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                exception = new ServiceRequestException(code, notification, notificationXml, xml, serverVersionInfo);

                throw exception;
            }

            // The per-delegate error is raised only when exactly one delegate result came back.
            // With two or more results, individual failures are left in DelegateUserResponses for
            // the caller to inspect, so batch calls can partly succeed without an exception.
            if (response.DelegateUserResponses.Count == 1)
            {
                if (response.DelegateUserResponses[0].ResponseClass == ResponseClass.Error)
                {
                    string delegateCode = StringHelper.ToString(response.DelegateUserResponses[0].ResponseCode);
                    if (response.DelegateUserResponses[0].Message != null)
                    {
                        notification = response.DelegateUserResponses[0].Message;
                    }
                    if (response.DelegateUserResponses[0].XmlMessage != null)
                    {
                        notificationXml = response.DelegateUserResponses[0].XmlMessage;
                    }
                    if (response.ServerVersionInfo != null)
                    {
                        serverVersionInfo = response.ServerVersionInfo;
                    }

                    exception = new ServiceRequestException(delegateCode, notification, notificationXml, xml, serverVersionInfo);

                    throw exception;
                }
            }

            return response;
        }

        /// <summary> Updates properties for a delegate of a specified mailbox. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="delegateUser"> The delegate to update. </param>
        /// <returns> The delegate user response. </returns>
        /// <seealso cref="AddDelegate(Mailbox,DelegateUser)"/>
        /// <seealso cref="RemoveDelegate(Mailbox,UserId)"/>
        public DelegateUserResponse UpdateDelegate(Mailbox mailbox, DelegateUser delegateUser)
        {
            return UpdateDelegate(mailbox, delegateUser, DeliverMeetingRequests.None);
        }

        /// <summary> Updates properties for a delegate of a specified mailbox. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="delegateUser"> The delegate to update. </param>
        /// <param name="deliverMeetingRequests"> Options for delivery of meeting requests. </param>
        /// <returns> The delegate user response. </returns>
        /// <seealso cref="AddDelegate(Mailbox,DelegateUser)"/>
        /// <seealso cref="RemoveDelegate(Mailbox,UserId)"/>
        public DelegateUserResponse UpdateDelegate(Mailbox mailbox, DelegateUser delegateUser, DeliverMeetingRequests deliverMeetingRequests)
        {
            // Wraps the single delegate in a one-item list so it takes the batch path; the
            // one-result rule then turns its failure into an exception.
            IList<DelegateUser> delegateUsers = new List<DelegateUser>();
            delegateUsers.Add(delegateUser);

            DelegateResponse response = UpdateDelegate(mailbox, delegateUsers, deliverMeetingRequests);

            return response.DelegateUserResponses[0];
        }


        /// <summary> Updates properties for a delegate of a specified mailbox. </summary>
        /// <param name="mailbox"> Mailbox. </param>
        /// <param name="delegateUsers"> Delegate users. </param>
        /// <returns> The delegate response. </returns>
        /// <seealso cref="AddDelegate(Mailbox,System.Collections.Generic.IList{DelegateUser})"/>
        /// <seealso cref="RemoveDelegate(Mailbox,System.Collections.Generic.IList{UserId})"/>
        public DelegateResponse UpdateDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers)
        {
            return UpdateDelegate(mailbox, delegateUsers, DeliverMeetingRequests.None);
        }


        /// <summary> Updates properties for a delegate of a specified mailbox. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="delegateUsers"> The delegate users. </param>
        /// <param name="deliverMeetingRequests"> Options for delivery of meeting requests. </param>
        /// <returns> The delegate response. </returns>
        /// <seealso cref="AddDelegate(Mailbox,System.Collections.Generic.IList{DelegateUser})"/>
        /// <seealso cref="RemoveDelegate(Mailbox,System.Collections.Generic.IList{UserId})"/>
        public DelegateResponse UpdateDelegate(Mailbox mailbox, IList<DelegateUser> delegateUsers, DeliverMeetingRequests deliverMeetingRequests)
        {
            return UpdateDelegateInternal(mailbox, delegateUsers, deliverMeetingRequests);
        }

        /// <summary>
        /// Same request shape and error rules as AddDelegateInternal, differing only in the
        /// UpdateDelegate element and response name.
        /// </summary>
        private DelegateResponse UpdateDelegateInternal(Mailbox mailbox, IList<DelegateUser> delegateUsers, DeliverMeetingRequests deliverMeetingRequests)
        {
            if (mailbox == null)
            {
                throw new ArgumentNullException(nameof(mailbox));
            }

            if (delegateUsers == null)
            {
                throw new ArgumentNullException("delegateUsers");
            }

            string notification = null;
            string notificationXml = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException exception = null;

            string delegateRequestXml = "<m:DelegateUsers>";
            for (int i = 0; i < delegateUsers.Count; i++)
            {
                delegateRequestXml += delegateUsers[i].ToString();
            }

            delegateRequestXml += "</m:DelegateUsers>";

            if (deliverMeetingRequests != DeliverMeetingRequests.None)
            {
                delegateRequestXml += "<m:DeliverMeetingRequests>" + StringHelper.ToString(deliverMeetingRequests) + "</m:DeliverMeetingRequests>";
            }

            string xml = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                "<soap:Body>" +
                "<UpdateDelegate xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            if (mailbox != null)
            {
                xml += mailbox.ToString(TargetVersion);
            }

            xml += delegateRequestXml + "</UpdateDelegate>" + "</soap:Body>" + "</soap:Envelope>";

            DelegateResponse response;

            try
            {
                using (HttpWebResponse webResponse = GetHttpWebResponse(xml))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        response = new DelegateResponse(stream, "UpdateDelegate");
                    }
                }
            }
            catch (WebException e)
            {
                Exception ex = GetLastException(e, xml);
                throw ex;
            }
            catch
            {
                throw;
            }

            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = StringHelper.ToString(response.ResponseCode);
                if (response.Message != null)
                {
                    notification = response.Message;
                }
                if (response.XmlMessage != null)
                {
                    notificationXml = response.XmlMessage;
                }
                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                exception = new ServiceRequestException(code, notification, notificationXml, xml, serverVersionInfo);

                throw exception;
            }

            if (response.DelegateUserResponses.Count == 1)
            {
                if (response.DelegateUserResponses[0].ResponseClass == ResponseClass.Error)
                {
                    string delegateCode = StringHelper.ToString(response.DelegateUserResponses[0].ResponseCode);
                    if (response.DelegateUserResponses[0].Message != null)
                    {
                        notification = response.DelegateUserResponses[0].Message;
                    }
                    if (response.DelegateUserResponses[0].XmlMessage != null)
                    {
                        notificationXml = response.DelegateUserResponses[0].XmlMessage;
                    }
                    if (response.ServerVersionInfo != null)
                    {
                        serverVersionInfo = response.ServerVersionInfo;
                    }

                    exception = new ServiceRequestException(delegateCode, notification, notificationXml, xml, serverVersionInfo);

                    throw exception;
                }
            }

            return response;
        }


        /// <summary> Removes a delegate from the specified mailbox. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="userId"> The delegate to remove. This is a user id object that identifies a user, either by an SMTP address, or by the combination of a security identifier and a primary SMTP address. </param>
        /// <returns> The delegate user response. </returns>
        /// <seealso cref="AddDelegate(Mailbox,DelegateUser)"/>
        /// <seealso cref="UpdateDelegate(Mailbox,DelegateUser)"/>
        public DelegateUserResponse RemoveDelegate(Mailbox mailbox, UserId userId)
        {
            // A null userId is still added to the list and is dereferenced when the request is
            // built.
            IList<UserId> users = new List<UserId>();
            users.Add(userId);

            DelegateResponse response = RemoveDelegate(mailbox, users);

            return response.DelegateUserResponses[0];
        }


        /// <summary> Removes multiple delegates from the specified mailbox. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="users"> The delegates to remove. </param>
        /// <returns> The delegate response. </returns>
        /// <seealso cref="AddDelegate(Mailbox,System.Collections.Generic.IList{DelegateUser})"/>
        /// <seealso cref="UpdateDelegate(Mailbox,System.Collections.Generic.IList{DelegateUser})"/>
        public DelegateResponse RemoveDelegate(Mailbox mailbox, IList<UserId> users)
        {
            return RemoveDelegateInternal(mailbox, users);
        }

        /// <summary>
        /// Both arguments are required. An empty users list still sends an empty Users element.
        /// </summary>
        private DelegateResponse RemoveDelegateInternal(Mailbox mailbox, IList<UserId> users)
        {
            if (mailbox == null)
            {
                throw new ArgumentNullException(nameof(mailbox));
            }

            if (users == null)
            {
                throw new ArgumentNullException("users");
            }

            string notification = null;
            string notificationXml = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException exception = null;
            string xml = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                "<soap:Body>" +
                "<RemoveDelegate xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            if (mailbox != null)
            {
                xml += mailbox.ToString(TargetVersion);
            }

            // Users is written without a prefix, so it takes the default messages namespace
            // declared on RemoveDelegate.
            xml += "<Users>";

            for (int i = 0; i < users.Count; i++)
            {
                xml += users[i].ToString();
            }

            xml += "</Users>";
            xml += "</RemoveDelegate>" + "</soap:Body>" + "</soap:Envelope>";

            DelegateResponse response;

            try
            {
                using (HttpWebResponse webResponse = GetHttpWebResponse(xml))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        response = new DelegateResponse(stream, "RemoveDelegate");
                    }
                }
            }
            catch (WebException e)
            {
                Exception ex = GetLastException(e, xml);
                throw ex;
            }
            catch
            {
                throw;
            }

            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = StringHelper.ToString(response.ResponseCode);
                if (response.Message != null)
                {
                    notification = response.Message;
                }
                if (response.XmlMessage != null)
                {
                    notificationXml = response.XmlMessage;
                }
                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                exception = new ServiceRequestException(code, notification, notificationXml, xml, serverVersionInfo);

                throw exception;
            }

            if (response.DelegateUserResponses.Count == 1)
            {
                if (response.DelegateUserResponses[0].ResponseClass == ResponseClass.Error)
                {
                    string delegateCode = StringHelper.ToString(response.DelegateUserResponses[0].ResponseCode);
                    if (response.DelegateUserResponses[0].Message != null)
                    {
                        notification = response.DelegateUserResponses[0].Message;
                    }
                    if (response.DelegateUserResponses[0].XmlMessage != null)
                    {
                        notificationXml = response.DelegateUserResponses[0].XmlMessage;
                    }
                    if (response.ServerVersionInfo != null)
                    {
                        serverVersionInfo = response.ServerVersionInfo;
                    }

                    exception = new ServiceRequestException(delegateCode, notification, notificationXml, xml, serverVersionInfo);

                    throw exception;
                }
            }

            return response;
        }


        /// <summary> Returns a mailbox's delegates and permissions information. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="userId">
        /// The delegate user to return permission information for. This is a user id object that identifies a user, either by an SMTP address, or by the combination of a security identifier and a primary SMTP address.
        /// </param>
        /// <returns> The delegate user response. </returns>
        public DelegateUserResponse GetDelegate(Mailbox mailbox, UserId userId)
        {
            // Defaults to false, so permission details are left out unless asked for.
            return GetDelegate(mailbox, false, userId);
        }


        /// <summary> Returns a mailbox's delegates and permissions information. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="includePermissions">
        /// True if you want the response to include custom permissions set for the delegate user, or false if you do not want the personal information.
        /// </param>
        /// <param name="userId">
        /// The delegate user to return permission information for. This is a user id object that identifies a user, either by an SMTP address, or by the combination of a security identifier and a primary SMTP address.
        /// </param>
        /// <returns> The delegate user response. </returns>
        public DelegateUserResponse GetDelegate(Mailbox mailbox, bool includePermissions, UserId userId)
        {
            IList<UserId> users = new List<UserId>();
            users.Add(userId);

            DelegateResponse response = GetDelegate(mailbox, includePermissions, users);

            return response.DelegateUserResponses[0];
        }

        /// <summary> Returns a mailbox's delegates and permissions information. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <returns> The delegate response. </returns>
        public DelegateResponse GetDelegate(Mailbox mailbox)
        {
            return GetDelegate(mailbox, false);
        }


        /// <summary> Returns a mailbox's delegates and permissions information. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="includePermissions"> True if you want the response to include custom permissions set for the delegate user, or false if you do not want the personal information. </param>
        /// <returns> The delegate response. </returns>
        public DelegateResponse GetDelegate(Mailbox mailbox, bool includePermissions)
        {
            // An empty list makes the request omit Users, which asks for every delegate of the
            // mailbox.
            return GetDelegate(mailbox, includePermissions, new List<UserId>());
        }


        /// <summary> Returns information about the delegates and delegate permissions for a mailbox. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="users"> The delegates. </param>
        /// <returns> The delegate response. </returns>
        public DelegateResponse GetDelegate(Mailbox mailbox, IList<UserId> users)
        {
            return GetDelegate(mailbox, false, users);
        }


        /// <summary> Returns information about the delegates and delegate permissions for a mailbox. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="includePermissions"> True if you want the response to include custom permissions set for the delegate user, or false if you do not want the personal information. </param>
        /// <param name="users"> The delegates. </param>
        /// <returns> The delegate response. </returns>
        public DelegateResponse GetDelegate(Mailbox mailbox, bool includePermissions, IList<UserId> users)
        {
            return GetDelegateInternal(mailbox, includePermissions, users);
        }

        /// <summary>
        /// Only mailbox is required here. A null or empty users list is allowed and means all
        /// delegates.
        /// </summary>
        private DelegateResponse GetDelegateInternal(Mailbox mailbox, bool includePermissions, IList<UserId> users)
        {
            if (mailbox == null)
            {
                throw new ArgumentNullException(nameof(mailbox));
            }

            string notification = null;
            string notificationXml = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException exception = null;

            // The attribute is written as the lowercase XML Schema booleans; bool.ToString would
            // give "True"/"False".
            string permissions = "false";
            if (includePermissions)
            {
                permissions = "true";
            }

            string xml = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                "<soap:Body>" +
                "<GetDelegate xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" IncludePermissions=\"" + permissions + "\">";

            if (mailbox != null)
            {
                xml += mailbox.ToString(TargetVersion);
            }

            // Users is emitted only when at least one user is given, never as an empty element.
            if (users != null && users.Count > 0)
            {
                xml += "<Users>";
                for (int i = 0; i < users.Count; i++)
                {
                    xml += users[i].ToString();
                }
                xml += "</Users>";
            }

            xml += "</GetDelegate>" + "</soap:Body>" + "</soap:Envelope>";

            DelegateResponse response;

            try
            {
                using (HttpWebResponse webResponse = GetHttpWebResponse(xml))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        response = new DelegateResponse(stream, "GetDelegate");
                    }
                }
            }
            catch (WebException e)
            {
                Exception ex = GetLastException(e, xml);
                throw ex;
            }
            catch
            {
                throw;
            }

            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = StringHelper.ToString(response.ResponseCode);
                if (response.Message != null)
                {
                    notification = response.Message;
                }
                if (response.XmlMessage != null)
                {
                    notificationXml = response.XmlMessage;
                }
                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                exception = new ServiceRequestException(code, notification, notificationXml, xml, serverVersionInfo);

                throw exception;
            }

            // As in the other delegate calls, asking for all delegates can still raise here when
            // the server returns exactly one delegate and it carries an error.
            if (response.DelegateUserResponses.Count == 1)
            {
                if (response.DelegateUserResponses[0].ResponseClass == ResponseClass.Error)
                {
                    string delegateCode = StringHelper.ToString(response.DelegateUserResponses[0].ResponseCode);
                    if (response.DelegateUserResponses[0].Message != null)
                    {
                        notification = response.DelegateUserResponses[0].Message;
                    }
                    if (response.DelegateUserResponses[0].XmlMessage != null)
                    {
                        notificationXml = response.DelegateUserResponses[0].XmlMessage;
                    }
                    if (response.ServerVersionInfo != null)
                    {
                        serverVersionInfo = response.ServerVersionInfo;
                    }

                    exception = new ServiceRequestException(delegateCode, notification, notificationXml, xml, serverVersionInfo);

                    throw exception;
                }
            }

            return response;
        }

        #region Service configuration

        /// <summary> Returns information about service configuration. </summary>
        /// <param name="serviceConfigurationType"> Service configuration type. </param>
        /// <returns> The service configuration response. </returns>
        /// <seealso cref="GetServiceConfiguration(Mailbox,System.Collections.Generic.IList{ServiceConfigurationType})"/>
        public ServiceConfigurationResponse GetServiceConfiguration(ServiceConfigurationType serviceConfigurationType)
        {
            // Passes a null mailbox, so no mailbox scope is requested for the configuration
            // lookup.
            return GetServiceConfiguration(null, serviceConfigurationType);
        }

        /// <summary> Returns information about service configuration. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="serviceConfigurationType"> Service configuration type. </param>
        /// <returns> The service configuration response. </returns>
        /// <seealso cref="GetServiceConfiguration(Mailbox,System.Collections.Generic.IList{ServiceConfigurationType})"/>
        public ServiceConfigurationResponse GetServiceConfiguration(Mailbox mailbox, ServiceConfigurationType serviceConfigurationType)
        {
            // Wraps the single type in a one-item list so every overload goes through the same
            // list-based request path.
            IList<ServiceConfigurationType> serviceConfigurationTypes = new List<ServiceConfigurationType>();
            serviceConfigurationTypes.Add(serviceConfigurationType);

            return GetServiceConfiguration(mailbox, serviceConfigurationTypes);
        }

        /// <summary> Returns information about service configuration. </summary>
        /// <param name="mailbox"> The mailbox. </param>
        /// <param name="serviceConfigurationTypes"> Service configuration type. </param>
        /// <returns> The service configuration response. </returns>
        /// <seealso cref="GetServiceConfiguration(ServiceConfigurationType)"/>
        /// <seealso cref="GetServiceConfiguration(Mailbox,System.Collections.Generic.IList{ServiceConfigurationType},System.Collections.Generic.IList{UnifiedMessagingConfigurationType},UserConfigurationName)"/>
        public ServiceConfigurationResponse GetServiceConfiguration(Mailbox mailbox, IList<ServiceConfigurationType> serviceConfigurationTypes)
        {
            return GetServiceConfigurationInternal(mailbox, serviceConfigurationTypes);
        }

        #endregion
    }
}
