using System;
using System.Net;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the platform for remote Web service call in Microsoft Exchange.
    /// </summary>
    public partial class Service
    {
        /// <summary>
        /// Searches configurations of different types.
        /// </summary>
        /// <param name="mailbox">Mailbox from which to search configurations according to the family of configurations to return.</param>
        /// <param name="types">Configuration types to return (you can pass null to return all type/s).</param>
        /// <returns></returns>
        private ServiceConfigurationResponse GetConfiguration(Mailbox mailbox, IList<ServiceConfigurationType> types)
        {
            // The address is built before the try block so that both catch blocks can attach it to
            // the exception they raise.
            string uri = string.Empty;

            try
            {
                // A null mailbox adds no mailbox path, and the address then starts with the query
                // parameters that follow.
                if (mailbox != null)
                {
                    // GetUri puts the mailbox address in place of {0} in the given template.
                    uri += mailbox.GetUri("EWS/exchange.asmx/GetUserConfiguration?UserSmtpAddress={0}");
                }

                // The Count check guards the do-while below, which always runs its body once and
                // would index an empty list. A null or empty list adds no ConfigurationTypes
                // parameter, so the server picks the types.
                if (types != null && types.Count > 0)
                {
                    uri += "&ConfigurationTypes=";
                    int i = 0;

                    // Each type is written as its service string and followed by a comma, so the
                    // last entry also ends with one. For example, two types give
                    // "&ConfigurationTypes=A,B,".
                    do
                    {
                        uri += EnumUtil.ServiceConfigurationTypeToString(types[i]) + ",";
                        i++;
                    }
                    while (i < types.Count);
                }

                // Format=1 is added to every request, whatever the mailbox and type arguments
                // were.
                uri += "&Format=1";
                ServiceConfigurationResponse serviceConfigurationResponse;

                // The response and its stream are closed as soon as the parsed object has been
                // built. Whatever the caller needs must therefore be read from the stream inside
                // this block.
                using (HttpWebResponse response = WebRequest(uri))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        serviceConfigurationResponse = new ServiceConfigurationResponse(stream);
                    }
                }

                // A reply that parses but reports an error is turned into a
                // ServiceRequestException. It carries the server's code, message, raw XML, server
                // version and the requested address.
                if (serviceConfigurationResponse.ResponseClass == ResponseClass.Error)
                {
                    string errorCode = EnumUtil.ResponseCodeToString(serviceConfigurationResponse.ResponseCode);
                    string message = serviceConfigurationResponse.Message;
                    string xmlMessage = serviceConfigurationResponse.XmlMessage;
                    ServerVersionInfo serverVersionInfo = serviceConfigurationResponse.ServerVersionInfo;
                    ServiceRequestException serviceException = new ServiceRequestException(errorCode, message, xmlMessage, uri, serverVersionInfo);
                    throw serviceException;
                }

                return serviceConfigurationResponse;
            }
            catch (WebException webException)
            {
                // Transport failures are mapped through GetWebException with the requested
                // address, so callers see a library exception and not a raw WebException.
                Exception exception = GetWebException(webException, uri);
                throw exception;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets a list of the room lists where rooms are available in the organization.
        /// </summary>
        /// <returns></returns>
        public GetRoomListsResponse GetRoomLists()
        {
            // This public entry point only forwards to the private worker, which holds the request
            // logic.
            return GetRoomListsInternal();
        }

        private GetRoomListsResponse GetRoomListsInternal()
        {
            // The path names a versioned operation and takes no query parameters, so every call
            // sends the same request.
            string uri = "EWS/exchange.asmx/v2016_01_01/GetRoomLists";

            try
            {
                GetRoomListsResponse getRoomListsResponse;

                using (HttpWebResponse response = WebRequest(uri))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        getRoomListsResponse = new GetRoomListsResponse(stream);
                    }
                }

                // An error reply becomes a ServiceRequestException, in the same way as in the
                // other operations of this class.
                if (getRoomListsResponse.ResponseClass == ResponseClass.Error)
                {
                    string errorCode = EnumUtil.ResponseCodeToString(getRoomListsResponse.ResponseCode);
                    string message = getRoomListsResponse.Message;
                    string xmlMessage = getRoomListsResponse.XmlMessage;
                    ServerVersionInfo serverVersionInfo = getRoomListsResponse.ServerVersionInfo;
                    ServiceRequestException serviceException = new ServiceRequestException(errorCode, message, xmlMessage, uri, serverVersionInfo);
                    throw serviceException;
                }

                return getRoomListsResponse;
            }
            catch (WebException webException)
            {
                // The address is passed along so that the mapped exception can report which
                // request failed.
                Exception exception = GetWebException(webException, uri);
                throw exception;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Retrieves the rooms that belong to the specified room list in Microsoft Exchange.
        /// </summary>
        /// <param name="mailbox">The mailbox of the room list for which to get the rooms.</param>
        /// <returns></returns>
        public GetRoomsResponse GetRooms(Mailbox mailbox)
        {
            // This forwards the mailbox, which may be null, to the worker.
            return GetRoomsInternal(mailbox);
        }

        private GetRoomsResponse GetRoomsInternal(Mailbox mailbox)
        {
            string uri = "EWS/exchange.asmx/v2016_01_01/GetRooms";

            // A null mailbox sends the request without a RoomList parameter.
            if (mailbox != null)
            {
                // The template starts with "?", so RoomList becomes the first query parameter
                // after the versioned path.
                uri += mailbox.GetUri("?RoomList={0}");
            }

            try
            {
                // The parsed response is held here so that it stays in scope after the using
                // blocks close the stream.
                GetRoomsResponse getRoomsResponse;

                using (HttpWebResponse response = WebRequest(uri))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        getRoomsResponse = new GetRoomsResponse(stream);
                    }
                }

                // The server's error code is turned back into its string form for the exception.
                if (getRoomsResponse.ResponseClass == ResponseClass.Error)
                {
                    string errorCode = EnumUtil.ResponseCodeToString(getRoomsResponse.ResponseCode);
                    string message = getRoomsResponse.Message;
                    string xmlMessage = getRoomsResponse.XmlMessage;
                    ServerVersionInfo serverVersionInfo = getRoomsResponse.ServerVersionInfo;
                    ServiceRequestException serviceException = new ServiceRequestException(errorCode, message, xmlMessage, uri, serverVersionInfo);
                    throw serviceException;
                }

                return getRoomsResponse;
            }
            catch (WebException webException)
            {
                // Web failures are translated here, and every other exception passes through the
                // next block unchanged.
                Exception exception = GetWebException(webException, uri);
                throw exception;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns all inbox rules for the specified mailbox.
        /// </summary>
        /// <returns></returns>
        public GetRulesResponse GetRules()
        {
            // The cast picks the string overload, and null means no mailbox is named.
            return GetRules((string)null);
        }

        /// <summary>
        /// Returns all inbox rules for the specified mailbox.
        /// </summary>
        /// <param name="smtpEmailAddress">The primary SMTP email address of a mailbox of the rules.</param>
        /// <returns></returns>
        public GetRulesResponse GetRules(string smtpEmailAddress)
        {
            return GetRulesInternal(smtpEmailAddress);
        }

        /// <summary>
        /// The worker builds the address, sends it, and turns server and transport errors into
        /// exceptions.
        /// </summary>
        private GetRulesResponse GetRulesInternal(string smtpEmailAddress)
        {
            string uri = "EWS/exchange.asmx/v2015_09_01/GetInboxRules";

            // A null address leaves out the UserSmtpAddress parameter. The address is added to the
            // query exactly as given.
            if (smtpEmailAddress != null)
            {
                uri = uri + "?UserSmtpAddress=" + smtpEmailAddress;
            }

            // Format=1 is always added after the optional mailbox parameter.
            uri += smtpEmailAddress != null ? "&Format=1" : "?Format=1";

            try
            {
                GetRulesResponse getRulesResponse;

                using (HttpWebResponse response = WebRequest(uri))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        getRulesResponse = new GetRulesResponse(stream);
                    }
                }

                // An error reply is raised as ServiceRequestException, so a returned response
                // never has ResponseClass.Error.
                if (getRulesResponse.ResponseClass == ResponseClass.Error)
                {
                    string errorCode = EnumUtil.ResponseCodeToString(getRulesResponse.ResponseCode);
                    string message = getRulesResponse.Message;
                    string xmlMessage = getRulesResponse.XmlMessage;
                    ServerVersionInfo serverVersionInfo = getRulesResponse.ServerVersionInfo;
                    ServiceRequestException serviceException = new ServiceRequestException(errorCode, message, xmlMessage, uri, serverVersionInfo);
                    throw serviceException;
                }

                return getRulesResponse;
            }
            catch (WebException webException)
            {
                Exception exception = GetWebException(webException, uri);
                throw exception;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Retrieves the expiration date of the password of the specific mailbox or the current user.
        /// </summary>
        /// <param name="smtpEmailAddress">The primary SMTP email address of a mailbox. If the SMTP email address value is empty 
        /// or null, the method determines the mailbox or user account.</param>
        /// <returns></returns>
        public DateTime GetPasswordExpirationDate(string smtpEmailAddress)
        {
            return GetPasswordExpirationDateInternal(smtpEmailAddress);
        }

        private DateTime GetPasswordExpirationDateInternal(string smtpEmailAddress)
        {
            // This operation uses the same versioned path as inbox rules, but adds no Format
            // parameter.
            string uri = "EWS/Exchange.asmx/v2015_09_01/GetPasswordExpirationDate";

            // Only null leaves out the parameter. An empty string is still sent as
            // "?UserSmtpAddress=".
            if (smtpEmailAddress != null)
            {
                uri = uri + "?UserSmtpAddress=" + smtpEmailAddress;
            }

            try
            {
                // The response is parsed inside the using blocks before it is checked, and only
                // its date leaves this method.
                GetPasswordExpirationDateResponse getPasswordExpirationDateResponse = null;

                using (HttpWebResponse response = WebRequest(uri))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        getPasswordExpirationDateResponse = new GetPasswordExpirationDateResponse(stream);
                    }
                }

                if (getPasswordExpirationDateResponse.ResponseClass == ResponseClass.Error)
                {
                    string errorCode = EnumUtil.ResponseCodeToString(getPasswordExpirationDateResponse.ResponseCode);
                    string message = getPasswordExpirationDateResponse.Message;
                    string xmlMessage = getPasswordExpirationDateResponse.XmlMessage;
                    ServerVersionInfo serverVersionInfo = getPasswordExpirationDateResponse.ServerVersionInfo;
                    ServiceRequestException serviceException = new ServiceRequestException(errorCode, message, xmlMessage, uri, serverVersionInfo);
                    throw serviceException;
                }

                // Only the date is returned to the caller, so the rest of the parsed response is
                // dropped once it has been checked.
                return getPasswordExpirationDateResponse.PasswordExpirationDate;
            }
            catch (WebException webException)
            {
                // The address sent on the failed request goes into the mapped exception.
                Exception exception = GetWebException(webException, uri);
                throw exception;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the time zones that are defined on a server.
        /// </summary>
        /// <returns></returns>
        public GetServerTimeZonesResponse GetServerTimeZones()
        {
            // Full calendar data is requested by default, and no ids are given, so every zone is
            // returned.
            return GetServerTimeZones(true);
        }

        /// <summary>
        /// Gets the time zones that are defined on a server.
        /// </summary>
        /// <param name="returnFullTimeZoneData">Specifies whether or not to return the calendar data of time zones</param>
        /// <returns></returns>
        public GetServerTimeZonesResponse GetServerTimeZones(bool returnFullTimeZoneData)
        {
            // An empty array adds no ids parameter, which asks the server for every zone.
            return GetServerTimeZones(new string[0], returnFullTimeZoneData);
        }

        /// <summary>
        /// Gets the time zones that are defined on a server.
        /// </summary>
        /// <param name="timeZoneId">An id of the server time zone to return calendar data. If id is empty entry all time zones will be returned.</param>
        /// <returns></returns>
        public GetServerTimeZonesResponse GetServerTimeZones(string timeZoneId)
        {
            // A single id is wrapped in a one-entry list. That list is never empty, so the ids
            // parameter is always sent.
            IList<string> ids = new List<string>();
            ids.Add(timeZoneId);
            return GetServerTimeZones(ids, true);
        }

        /// <summary>
        /// Gets the time zones that are defined on a server.
        /// </summary>
        /// <param name="timeZoneId">An id of the server time zone to return calendar data. If id is empty entry all time zones will be returned.</param>
        /// <param name="returnFullTimeZoneData">Specifies whether or not to return the calendar data of time zones</param>
        /// <returns></returns>
        public GetServerTimeZonesResponse GetServerTimeZones(string timeZoneId, bool returnFullTimeZoneData)
        {
            // This is the same wrapping as above, but it keeps the caller's choice of calendar
            // data.
            IList<string> ids = new List<string>();
            ids.Add(timeZoneId);
            return GetServerTimeZones(ids, returnFullTimeZoneData);
        }

        /// <summary>
        /// Gets the time zones that are defined on a server.
        /// </summary>
        /// <param name="timeZoneId">Array of ids of the server time zone to return calendar data. If id is empty entry all time zones will be returned.</param>
        /// <returns></returns>
        public GetServerTimeZonesResponse GetServerTimeZones(IList<string> timeZoneId)
        {
            // Full calendar data is the default when the caller does not say otherwise.
            return GetServerTimeZones(timeZoneId, true);
        }

        /// <summary>
        /// Gets the time zones that are defined on a server.
        /// </summary>
        /// <param name="timeZoneId">Array of ids of the server time zone to return calendar data. If id is empty entry all time zones will be returned.</param>
        /// <param name="returnFullTimeZoneData">Specifies whether or not to return the calendar data of time zones</param>
        /// <returns></returns>
        public GetServerTimeZonesResponse GetServerTimeZones(IList<string> timeZoneId, bool returnFullTimeZoneData)
        {
            return GetServerTimeZonesInternal(timeZoneId, returnFullTimeZoneData);
        }

        /// <summary>
        /// The worker builds the query from the flag and the ids, then sends it and checks the
        /// reply.
        /// </summary>
        private GetServerTimeZonesResponse GetServerTimeZonesInternal(IList<string> timeZoneId, bool returnFullTimeZoneData)
        {
            // The flag is written out as lowercase literals, because bool.ToString would give
            // "True" or "False".
            string returnFullTimeZoneDataString = "";

            if (returnFullTimeZoneData)
            {
                returnFullTimeZoneDataString = "true";
            }
            else
            {
                returnFullTimeZoneDataString = "false";
            }

            string uri = "EWS/Exchange.asmx/v2015_09_01/GetServerTimeZones?returnFullTimeZoneData=" + returnFullTimeZoneDataString;

            // A null or empty list leaves out the ids parameter and so asks for all zones. The
            // Count check also keeps the do-while from indexing an empty list.
            if (timeZoneId != null && timeZoneId.Count > 0)
            {
                uri += "&ids=";

                int i = 0;

                // Each id is encoded before it is added, because zone ids can contain spaces and
                // other characters that are not allowed in a query. Every id is followed by a
                // comma. For example, ids "A" and "B" give "&ids=A,B,".
                do
                {
                    uri += EncodeUtil.Encode(timeZoneId[i]) + ",";
                    i++;
                }
                while (i < timeZoneId.Count);
            }

            // The format parameter is always added last, after the optional ids.
            uri += "&format=1";

            try
            {
                GetServerTimeZonesResponse getServerTimeZonesResponse;

                using (HttpWebResponse response = WebRequest(uri))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        getServerTimeZonesResponse = new GetServerTimeZonesResponse(stream);
                    }
                }

                // An error reply becomes a ServiceRequestException that carries the built address,
                // ids included.
                if (getServerTimeZonesResponse.ResponseClass == ResponseClass.Error)
                {
                    string errorCode = EnumUtil.ResponseCodeToString(getServerTimeZonesResponse.ResponseCode);
                    string message = getServerTimeZonesResponse.Message;
                    string xmlMessage = getServerTimeZonesResponse.XmlMessage;
                    ServerVersionInfo serverVersionInfo = getServerTimeZonesResponse.ServerVersionInfo;
                    ServiceRequestException serviceException = new ServiceRequestException(errorCode, message, xmlMessage, uri, serverVersionInfo);
                    throw serviceException;
                }

                return getServerTimeZonesResponse;
            }
            catch (WebException webException)
            {
                // Transport failures are reported with the full address that was sent.
                Exception exception = GetWebException(webException, uri);
                throw exception;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain)
        {
            // Each overload in this chain passes a default for one more argument. Mailboxes and
            // strings default to null, and times default to DateTime.MinValue.
            return FindMessageTrackingReport(scope, domain, (Mailbox)null);
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <param name="sender">The mailbox of the email sender.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender)
        {
            return FindMessageTrackingReport(scope, domain, sender, (Mailbox)null);
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <param name="sender">The mailbox of the email sender.</param>
        /// <param name="purportedSender">The address of the purported sender of a message.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, (Mailbox)null);
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <param name="sender">The mailbox of the email sender.</param>
        /// <param name="purportedSender">The address of the purported sender of a message.</param>
        /// <param name="recipient">The message recipient address to use in the search.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, (string)null);
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <param name="sender">The mailbox of the email sender.</param>
        /// <param name="purportedSender">The address of the purported sender of a message.</param>
        /// <param name="recipient">The message recipient address to use in the search.</param>
        /// <param name="subject">The subject of a message.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject)
        {
            // DateTime.MinValue is passed as the default start time.
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, DateTime.MinValue);
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <param name="sender">The mailbox of the email sender.</param>
        /// <param name="purportedSender">The address of the purported sender of a message.</param>
        /// <param name="recipient">The message recipient address to use in the search.</param>
        /// <param name="subject">The subject of a message.</param>
        /// <param name="startTime">The sent or received start date and time of a message.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime)
        {
            // DateTime.MinValue is also passed as the default end time.
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, startTime, DateTime.MinValue);
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <param name="sender">The mailbox of the email sender.</param>
        /// <param name="purportedSender">The address of the purported sender of a message.</param>
        /// <param name="recipient">The message recipient address to use in the search.</param>
        /// <param name="subject">The subject of a message.</param>
        /// <param name="startTime">The sent or received start date and time of a message.</param>
        /// <param name="endTime">The sent or received end date and time of a message.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime, DateTime endTime)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, startTime, endTime, (string)null);
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <param name="sender">The mailbox of the email sender.</param>
        /// <param name="purportedSender">The address of the purported sender of a message.</param>
        /// <param name="recipient">The message recipient address to use in the search.</param>
        /// <param name="subject">The subject of a message.</param>
        /// <param name="startTime">The sent or received start date and time of a message.</param>
        /// <param name="endTime">The sent or received end date and time of a message.</param>
        /// <param name="messageId">The ID of a message.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime, DateTime endTime, string messageId)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, startTime, endTime, messageId, (Mailbox)null);
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <param name="sender">The mailbox of the email sender.</param>
        /// <param name="purportedSender">The address of the purported sender of a message.</param>
        /// <param name="recipient">The message recipient address to use in the search.</param>
        /// <param name="subject">The subject of a message.</param>
        /// <param name="startTime">The sent or received start date and time of a message.</param>
        /// <param name="endTime">The sent or received end date and time of a message.</param>
        /// <param name="messageId">The ID of a message.</param>
        /// <param name="federatedDeliveryMailbox">The mailbox for the Exchange location where the initial message submission to any 
        /// Stores is mastered for the scoping domain.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime, DateTime endTime, string messageId, Mailbox federatedDeliveryMailbox)
        {
            return FindMessageTrackingReport(scope, domain, sender, purportedSender, recipient, subject, startTime, endTime, messageId, federatedDeliveryMailbox, (string)null);
        }

        /// <summary>
        /// Use the FindMessageTrackingReport operation to find a message in a message tracking report.
        /// </summary>
        /// <param name="scope">The scope of the report to search.</param>
        /// <param name="domain">The domain where the search will be done.</param>
        /// <param name="sender">The mailbox of the email sender.</param>
        /// <param name="purportedSender">The address of the purported sender of a message.</param>
        /// <param name="recipient">The message recipient address to use in the search.</param>
        /// <param name="subject">The subject of a message.</param>
        /// <param name="startTime">The sent or received start date and time of a message.</param>
        /// <param name="endTime">The sent or received end date and time of a message.</param>
        /// <param name="messageId">The ID of a message.</param>
        /// <param name="federatedDeliveryMailbox">The mailbox for the Exchange location where the initial message submission to any 
        /// Stores is mastered for the scoping domain.</param>
        /// <param name="diagnosticsLevel">Cross-premises message tracking, or derived search, only returns events from 
        /// servers that run Exchange 2013. Therefore, for a cross premises message tracking environment that contains 
        /// servers that run Exchange 2016, Exchange 2013, Exchange 2010, Exchange 2007, or Exchange 2003, the derived 
        /// search may return incomplete data because Exchange 2003, Exchange 2007, and Exchange 2010 servers do not log 
        /// some events that are used in the derived search. To retrieve the full message tracking report information, 
        /// you must perform a regular message tracking search directly on one of the on-premises Exchange 2003, 
        /// Exchange 2007 or Exchange 2010 servers that are unable to return all the data by using the derived search.</param>
        /// <returns></returns>
        public FindMessageTrackingReportResponse FindMessageTrackingReport(MessageTrackingScope scope, string domain, Mailbox sender, Mailbox purportedSender, Mailbox recipient, string subject, DateTime startTime, DateTime endTime, string messageId, Mailbox federatedDeliveryMailbox, string diagnosticsLevel)
        {
            // Only this last overload calls the worker, so every shorter overload ends here with
            // its defaults filled in.
            return FindMessageTrackingReportInternal(scope, domain, sender, purportedSender, recipient, subject, startTime, endTime, messageId, federatedDeliveryMailbox, diagnosticsLevel);
        }
    }
}
