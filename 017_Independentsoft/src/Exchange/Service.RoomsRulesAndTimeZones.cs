using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Independentsoft.Exchange.Autodiscover;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an Exchange Server web service.
    /// </summary> 
    public partial class Service
    {
        /// <summary>
        /// Builds a ServiceConfiguration query and posts it. A null mailbox leaves out the mailbox
        /// parameter, and a null or empty list leaves out the requested configuration, so the
        /// server applies its own defaults. Errors reported in the response body are raised as
        /// ServiceRequestException, and transport failures are turned into typed exceptions by
        /// HandleWebException.
        /// </summary>
        private ServiceConfigurationResponse ServiceConfiguration(Mailbox mailbox, IList<ServiceConfigurationType> requestServiceConfigurationType)
        {
            string query = "query=ServiceConfiguration";

            if (mailbox != null)
            {
                // The mailbox serializes itself with the given parameter prefix, so the prefix has
                // to carry its own leading ampersand.
                query += mailbox.ToXml("&mailbox=");
            }

            // The parameter is only added when at least one configuration type is requested. An
            // empty list and a null list produce the same query.
            if (requestServiceConfigurationType != null && requestServiceConfigurationType.Count > 0)
            {
                query += "&requestedconfiguration=";

                for (int i = 0; i < requestServiceConfigurationType.Count; i++)
                {
                    query += EnumUtil.ToString(requestServiceConfigurationType[i]) + ",";
                }

                // Every requested value is followed by a comma, so "Empty" closes the list rather
                // than leaving a trailing comma. For two entries A and B the parameter reads
                // "A,B,Empty". Removing this line would send "A,B," instead.
                query += "Empty";
            }

            try
            {
                // The response and its stream are disposed before the method returns or throws, so
                // the parsed response must not hold on to the stream after its constructor
                // finishes.
                using (HttpWebResponse response = Invoke(url, query))
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    ServiceConfigurationResponse returnValue = new ServiceConfigurationResponse(stream);

                    // A response that parsed but reports an error class is not returned. It is
                    // raised together with the query text and the server version, so callers only
                    // ever receive successful responses.
                    if (returnValue.ResponseClass == ResponseClass.Error)
                    {
                        string code = ResponseCodeMessages.GetErrorMessage(returnValue.ResponseCode);
                        string message = returnValue.Message;
                        string xmlMessage = returnValue.XmlMessage;
                        ServerVersionInfo serverVersion = returnValue.ServerVersionInfo;

                        throw new ServiceRequestException(code, message, xmlMessage, query, serverVersion);
                    }

                    return returnValue;
                }
            }
            catch (WebException webException)
            {
                // HandleWebException maps the transport failure to an exception that carries the
                // query. It is thrown from here, so the ServiceRequestException raised inside the
                // try block is not wrapped again, because it is not a WebException.
                throw ParseWebException(webException, query);
            }
            catch (Exception)
            {
                // Any other exception, including the ServiceRequestException built above, is
                // rethrown with its stack trace unchanged.
                throw;
            }
        }

        /// <summary>
        /// Gets the room lists resource that is configured for the organization.
        /// </summary>
        public GetRoomListsResponse GetRoomLists()
        {
            return GetRoomLists_();
        }

        /// <summary>
        /// Sends a GetRoomLists query with no parameters. It uses the same post, parse and error
        /// mapping as ServiceConfiguration.
        /// </summary>
        private GetRoomListsResponse GetRoomLists_()
        {
            string query = "query=GetRoomLists";

            try
            {
                using (HttpWebResponse response = Invoke(url, query))
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    GetRoomListsResponse returnValue = new GetRoomListsResponse(stream);

                    if (returnValue.ResponseClass == ResponseClass.Error)
                    {
                        string code = ResponseCodeMessages.GetErrorMessage(returnValue.ResponseCode);
                        string message = returnValue.Message;
                        string xmlMessage = returnValue.XmlMessage;
                        ServerVersionInfo serverVersion = returnValue.ServerVersionInfo;

                        throw new ServiceRequestException(code, message, xmlMessage, query, serverVersion);
                    }

                    return returnValue;
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, query);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the rooms of the specified room list.
        /// </summary>
        /// <param name="mailbox">The mailbox of the room list.</param>
        public GetRoomsResponse GetRooms(Mailbox mailbox)
        {
            return GetRooms_(mailbox);
        }

        /// <summary>
        /// A null mailbox sends GetRooms with no room list parameter, so the server decides how to
        /// answer.
        /// </summary>
        private GetRoomsResponse GetRooms_(Mailbox mailbox)
        {
            string query = "query=GetRooms";

            if (mailbox != null)
            {
                // The room list mailbox is appended with the "&roomlist=" prefix through its own
                // serialization.
                query += mailbox.ToXml("&roomlist=");
            }

            try
            {
                using (HttpWebResponse response = Invoke(url, query))
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    GetRoomsResponse returnValue = new GetRoomsResponse(stream);

                    if (returnValue.ResponseClass == ResponseClass.Error)
                    {
                        string code = ResponseCodeMessages.GetErrorMessage(returnValue.ResponseCode);
                        string message = returnValue.Message;
                        string xmlMessage = returnValue.XmlMessage;
                        ServerVersionInfo serverVersion = returnValue.ServerVersionInfo;

                        throw new ServiceRequestException(code, message, xmlMessage, query, serverVersion);
                    }

                    return returnValue;
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, query);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the rules from the server.
        /// </summary>
        public GetRulesResponse GetRules()
        {
            return GetRules(null);
        }

        /// <summary>
        /// Gets the rules from the server.
        /// </summary>
        /// <param name="smtpEmailAddress">The email address of the user.</param>
        public GetRulesResponse GetRules(string smtpEmailAddress)
        {
            return GetRules_(smtpEmailAddress);
        }

        /// <summary>
        /// A null address omits the smtpaddress parameter, so the server decides which user's rules
        /// are returned.
        /// </summary>
        private GetRulesResponse GetRules_(string smtpEmailAddress)
        {
            string query = "query=GetRules";

            if (smtpEmailAddress != null)
            {
                // The address is appended as given, without the Util.Encode call used for time
                // zone ids. Any characters that have meaning in a query string reach the server
                // unchanged.
                query = query + "&smtpaddress=" + smtpEmailAddress;
            }

            try
            {
                using (HttpWebResponse response = Invoke(url, query))
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    GetRulesResponse returnValue = new GetRulesResponse(stream);

                    if (returnValue.ResponseClass == ResponseClass.Error)
                    {
                        string code = ResponseCodeMessages.GetErrorMessage(returnValue.ResponseCode);
                        string message = returnValue.Message;
                        string xmlMessage = returnValue.XmlMessage;
                        ServerVersionInfo serverVersion = returnValue.ServerVersionInfo;

                        throw new ServiceRequestException(code, message, xmlMessage, query, serverVersion);
                    }

                    return returnValue;
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, query);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the password expiration date from the server.
        /// </summary>
        /// <param name="smtpEmailAddress">The email address of the user.</param>
        public DateTime GetPasswordExpirationDate(string smtpEmailAddress)
        {
            return GetPasswordExpirationDate_(smtpEmailAddress);
        }

        /// <summary>
        /// Returns only the expiration date rather than the whole response object. Error responses
        /// are still raised before the date is read.
        /// </summary>
        private DateTime GetPasswordExpirationDate_(string smtpEmailAddress)
        {
            string query = "query=GetPasswordExpirationDate";

            if (smtpEmailAddress != null)
            {
                // As in GetRules_, the address is concatenated without encoding.
                query = query + "&smtpaddress=" + smtpEmailAddress;
            }

            GetPasswordExpirationDateResponse response = null;

            try
            {
                using (HttpWebResponse webResponse = Invoke(url, query))
                using (System.IO.Stream stream = webResponse.GetResponseStream())
                {
                    response = new GetPasswordExpirationDateResponse(stream);

                    if (response.ResponseClass == ResponseClass.Error)
                    {
                        string code = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);
                        string message = response.Message;
                        string xmlMessage = response.XmlMessage;
                        ServerVersionInfo serverVersion = response.ServerVersionInfo;

                        throw new ServiceRequestException(code, message, xmlMessage, query, serverVersion);
                    }

                    // The date is read while the stream is still open, but the value comes from
                    // the already parsed response.
                    return response.PasswordExpirationDate;
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, query);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the Exchange Web Services server's versions of the available time zones.
        /// </summary>
        public GetServerTimeZonesResponse GetServerTimeZones()
        {
            // Defaults to full time zone data for all time zones, because it passes an empty id
            // list.
            return GetServerTimeZones(true);
        }

        /// <summary>
        /// Gets the Exchange Web Services server's versions of the available time zones.
        /// </summary>
        /// <param name="returnFullTimeZoneData">Whether to return full time zone data.</param>
        public GetServerTimeZonesResponse GetServerTimeZones(bool returnFullTimeZoneData)
        {
            // An empty array sends no id parameter at all, which is the same result as passing
            // null further down.
            return GetServerTimeZones(new string[0], returnFullTimeZoneData);
        }

        /// <summary>
        /// Gets the Exchange Web Services server's versions of the available time zones.
        /// </summary>
        /// <param name="timeZoneId">The time zone id of server's versions of the available time zones you want to get.</param>
        public GetServerTimeZonesResponse GetServerTimeZones(string timeZoneId)
        {
            // Wraps a single id in a list. A null id is still added, so the list has one element
            // and the id parameter is sent.
            IList<string> timeZoneIdList = new List<string>();
            timeZoneIdList.Add(timeZoneId);

            return GetServerTimeZones(timeZoneIdList, true);
        }

        /// <summary>
        /// Gets the Exchange Web Services server's versions of the available time zones.
        /// </summary>
        /// <param name="timeZoneId">The time zone id of server's versions of the available time zones you want to get.</param>
        /// <param name="returnFullTimeZoneData">Whether to return full time zone data.</param>
        public GetServerTimeZonesResponse GetServerTimeZones(string timeZoneId, bool returnFullTimeZoneData)
        {
            IList<string> timeZoneIdList = new List<string>();
            timeZoneIdList.Add(timeZoneId);

            return GetServerTimeZones(timeZoneIdList, returnFullTimeZoneData);
        }

        /// <summary>
        /// Gets the Exchange Web Services server's versions of the available time zones.
        /// </summary>
        /// <param name="timeZoneId">A list of time zone ids of server's versions of the available time zones you want to get.</param>
        public GetServerTimeZonesResponse GetServerTimeZones(IList<string> timeZoneId)
        {
            // Defaults to requesting full time zone data.
            return GetServerTimeZones(timeZoneId, true);
        }

        /// <summary>
        /// Gets the Exchange Web Services server's versions of the available time zones.
        /// </summary>
        /// <param name="timeZoneId">A list of time zone ids of server's versions of the available time zones you want to get.</param>
        /// <param name="returnFullTimeZoneData">Whether to return full time zone data.</param>
        public GetServerTimeZonesResponse GetServerTimeZones(IList<string> timeZoneId, bool returnFullTimeZoneData)
        {
            return GetServerTimeZones_(timeZoneId, returnFullTimeZoneData);
        }

        /// <summary>
        /// The query always carries returnfulltimezonedata. The id list is optional and is sent
        /// only when it has at least one entry.
        /// </summary>
        private GetServerTimeZonesResponse GetServerTimeZones_(IList<string> timeZoneId, bool returnFullTimeZoneData)
        {
            // The trailing ampersand here lets the next line append returnfulltimezonedata without
            // its own separator.
            string query = "query=GetServerTimeZones&";

            // bool.ToString() yields "True" or "False", so it is lowercased to "true" or "false".
            query += "returnfulltimezonedata=" + returnFullTimeZoneData.ToString().ToLower();

            if (timeZoneId != null && timeZoneId.Count > 0)
            {
                query += "&id=";

                for (int i = 0; i < timeZoneId.Count; i++)
                {
                    // Each id is encoded before joining, so an id containing commas or ampersands
                    // cannot split the list or the query. A null entry is passed to Util.Encode as
                    // it stands.
                    query += Util.EscapeXml(timeZoneId[i]) + ",";
                }

                // Closes the comma-terminated list, the same way as the requested configuration
                // list. For ids X and Y the parameter reads "id=X,Y,Empty".
                query += "Empty";
            }

            try
            {
                using (HttpWebResponse response = Invoke(url, query))
                using (System.IO.Stream stream = response.GetResponseStream())
                {
                    GetServerTimeZonesResponse returnValue = new GetServerTimeZonesResponse(stream);

                    if (returnValue.ResponseClass == ResponseClass.Error)
                    {
                        string code = ResponseCodeMessages.GetErrorMessage(returnValue.ResponseCode);
                        string message = returnValue.Message;
                        string xmlMessage = returnValue.XmlMessage;
                        ServerVersionInfo serverVersion = returnValue.ServerVersionInfo;

                        throw new ServiceRequestException(code, message, xmlMessage, query, serverVersion);
                    }

                    return returnValue;
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, query);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain)
        {
            // Each shorter overload forwards to the next one, filling the missing argument with
            // null. For times it uses DateTime.MinValue, which stands for "not set", so all of
            // them end at the eleven-argument overload.
            return FindMessageTrackingReport(scope, domain, null);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        /// <param name="sender">The sender that you want to search for.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender)
        {
            return FindMessageTrackingReport(scope, domain, sender, null);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        /// <param name="sender">The sender that you want to search for.</param>
        /// <param name="purportedSender">The purported sender that you want to search for.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, null);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        /// <param name="sender">The sender that you want to search for.</param>
        /// <param name="purportedSender">The purported sender that you want to search for.</param>
        /// <param name="recipient">The recipient that you want to search for.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, null);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        /// <param name="sender">The sender that you want to search for.</param>
        /// <param name="purportedSender">The purported sender that you want to search for.</param>
        /// <param name="recipient">The recipient that you want to search for.</param>
        /// <param name="subject">The subject that you want to search for.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject)
        {
            // DateTime.MinValue is the default for the start time. The next overload uses the same
            // default for the end time.
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, DateTime.MinValue);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        /// <param name="sender">The sender that you want to search for.</param>
        /// <param name="purportedSender">The purported sender that you want to search for.</param>
        /// <param name="recipient">The recipient that you want to search for.</param>
        /// <param name="subject">The subject that you want to search for.</param>
        /// <param name="startTime">An optional starting exchange server time to start the search.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, startTime, DateTime.MinValue);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        /// <param name="sender">The sender that you want to search for.</param>
        /// <param name="purportedSender">The purported sender that you want to search for.</param>
        /// <param name="recipient">The recipient that you want to search for.</param>
        /// <param name="subject">The subject that you want to search for.</param>
        /// <param name="startTime">An optional starting exchange server time to start the search.</param>
        /// <param name="endTime">An optional ending Exchange server time to end the search.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime, DateTime endTime)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, startTime, endTime, null);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        /// <param name="sender">The sender that you want to search for.</param>
        /// <param name="purportedSender">The purported sender that you want to search for.</param>
        /// <param name="recipient">The recipient that you want to search for.</param>
        /// <param name="subject">The subject that you want to search for.</param>
        /// <param name="startTime">An optional starting exchange server time to start the search.</param>
        /// <param name="endTime">An optional ending Exchange server time to end the search.</param>
        /// <param name="messageId">The internet message id of the TrackingMessage search.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime, DateTime endTime, string messageId)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, startTime, endTime, messageId, null);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        /// <param name="sender">The sender that you want to search for.</param>
        /// <param name="purportedSender">The purported sender that you want to search for.</param>
        /// <param name="recipient">The recipient that you want to search for.</param>
        /// <param name="subject">The subject that you want to search for.</param>
        /// <param name="startTime">An optional starting exchange server time to start the search.</param>
        /// <param name="endTime">An optional ending Exchange server time to end the search.</param>
        /// <param name="messageId">The internet message id of the TrackingMessage search.</param>
        /// <param name="federatedDeliveryMailbox">The federatedDeliveryMailbox of the TrackingMessage search.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime, DateTime endTime, string messageId, Mailbox federatedDeliveryMailbox)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, startTime, endTime, messageId, federatedDeliveryMailbox, null);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">The scope of the TrackingMessage search.</param>
        /// <param name="domain">The e-mail domain part of the recipient, sender, or purported sender.</param>
        /// <param name="sender">The sender that you want to search for.</param>
        /// <param name="purportedSender">The purported sender that you want to search for.</param>
        /// <param name="recipient">The recipient that you want to search for.</param>
        /// <param name="subject">The subject that you want to search for.</param>
        /// <param name="startTime">An optional starting exchange server time to start the search.</param>
        /// <param name="endTime">An optional ending Exchange server time to end the search.</param>
        /// <param name="messageId">The internet message id of the TrackingMessage search.</param>
        /// <param name="federatedDeliveryMailbox">The federatedDeliveryMailbox of the TrackingMessage search.</param>
        /// <param name="diagnosticsLevel">The diagnostics level of the TrackingMessage search.</param>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime, DateTime endTime, string messageId, Mailbox federatedDeliveryMailbox, string diagnosticsLevel)
        {
            // All public overloads reach the request through this single call.
            return FindMessageTrackingReport_(scope, domain, sender, purportedSender, recipient, subject, startTime, endTime, messageId, federatedDeliveryMailbox, diagnosticsLevel);
        }
    }
}
