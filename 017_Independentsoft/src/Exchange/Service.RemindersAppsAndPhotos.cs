using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Provides methods and properties that enable the client application to access a Web service.
    /// </summary>
    public partial class Service
    {
        /// <summary>
        /// Indicates if the message is indexed or not.
        /// </summary>
        /// <param name="itemIds">The one or more messages to check.</param>
        /// <returns>A GetNonIndexableItemStatisticsResponse for management purposes.</returns>
        private GetNonIndexableItemStatisticsResponse GetNonIndexableItemStatistics(IList<string> itemIds, bool sendXmlMessage)
        {
            string request = @"<?xml version=""1.0"" encoding=""utf-8""?><soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><soap:Header><RequestServerVersion Version=""Exchange2010_SP2"" xmlns=""http://schemas.microsoft.com/exchange/services/2006/types"" /></soap:Header><soap:Body><GetNonIndexableItemStatistics xmlns=""http://schemas.microsoft.com/exchange/services/2006/messages"">";

            // A null or empty list omits the ItemIds element entirely rather than sending an empty
            // one.
            if (itemIds != null && itemIds.Count > 0)
            {
                request += "<ItemIds>";

                for (int i = 0; i < itemIds.Count; i++)
                {
                    request += "<t:ItemId Id=\"" + Util.EscapeXml(itemIds[i]) + "\" />";
                }

                request += "</ItemIds>";
            }

            // The diagnostics element goes after ItemIds, so the element order is kept fixed in
            // the request body.
            if (sendXmlMessage)
            {
                request += @"<DiagnosticsTypes><DiagnosticsType>NonIndexableItem</DiagnosticsType></DiagnosticsTypes>";
            }

            // The closing tags must come after every optional element, because the body is built
            // by plain string concatenation.
            request += "</GetNonIndexableItemStatistics></soap:Body></soap:Envelope>";            

            try
            {
                using (HttpWebResponse response = Invoke(request))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        // The response object parses the stream while it is still open, so it must
                        // be built inside the using blocks before the stream and the HTTP response
                        // are disposed.
                        GetNonIndexableItemStatisticsResponse wsResponse = new GetNonIndexableItemStatisticsResponse(responseStream);
                        // A response that parses successfully but reports an error class is turned
                        // into a ServiceRequestException. The exception carries the request text,
                        // so the caller can see exactly what was sent.
                        if (wsResponse.ResponseClass == ResponseClass.Error)
                        {
                            throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(wsResponse.ResponseCode), wsResponse.Message, wsResponse.XmlMessage, request, wsResponse.ServerVersionInfo);
                        }
                        return wsResponse;
                    }
                }
            }
            catch (WebException ex)
            {
                // Transport failures are mapped by HandleWebException, and the exception it
                // returns is thrown instead of the raw WebException. Any other exception,
                // including the ServiceRequestException raised above, propagates unchanged.
                throw ParseWebException(ex, request);
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Gets reminders. Gets all reminders.
        /// </summary>
        /// <returns>A GetRemindersResponse to the caller.</returns>
        public GetRemindersResponse GetReminders()
        {
            // Both times are MinValue, so neither bound is sent and reminders are not limited by
            // time.
            return GetReminders(DateTime.MinValue, DateTime.MinValue, ReminderType.All);
        }

        /// <summary>
        /// Gets reminders. Gets appointment or meeting or meeting request reminders, not both, based on the parameter passed in.
        /// </summary>
        /// <param name="reminderType">The reminder type to use when the response is computed.</param>
        /// <returns>A GetRemindersResponse to the caller.</returns>
        public GetRemindersResponse GetReminders(ReminderType reminderType)
        {
            return GetReminders(DateTime.MinValue, DateTime.MinValue, reminderType);
        }

        /// <summary>
        /// Gets reminders and requests that a reminder response be sent back to the caller.
        /// </summary>
        /// <param name="beginTime">The beginning of the time frame in which to look for reminders.</param>
        /// <param name="endTime">The end of the time frame in which to look for reminders.</param>
        /// <returns>A GetRemindersResponse to the caller.</returns>
        public GetRemindersResponse GetReminders(DateTime beginTime, DateTime endTime)
        {
            return GetReminders(beginTime, endTime, ReminderType.All);
        }

        /// <summary>
        /// Gets reminders.
        /// </summary>
        /// <param name="beginTime">The beginning of the time frame in which to look for reminders.</param>
        /// <param name="endTime">The end of the time frame in which to look for reminders.</param>
        /// <param name="reminderType">The reminder type to use when the response is computed.</param>
        /// <returns>A GetRemindersResponse to the caller.</returns>
        public GetRemindersResponse GetReminders(DateTime beginTime, DateTime endTime, ReminderType reminderType)
        {
            // -1 means no MaxItems element is sent, so all items are returned.
            return GetReminders(beginTime, endTime, reminderType, -1);
        }

        /// <summary>
        /// Gets reminders.
        /// </summary>
        /// <param name="beginTime">The beginning of the time frame in which to look for reminders.</param>
        /// <param name="endTime">The end of the time frame in which to look for reminders.</param>
        /// <param name="maxItems">The maximum number of reminder items to return. If the parameter is set to -1, returns all items.</param>
        /// <returns>A GetRemindersResponse to the caller.</returns>
        public GetRemindersResponse GetReminders(DateTime beginTime, DateTime endTime, int maxItems)
        {
            return GetReminders(beginTime, endTime, ReminderType.All, maxItems);
        }

        /// <summary>
        /// Gets reminders.
        /// </summary>
        /// <param name="beginTime">The beginning of the time frame in which to look for reminders.</param>
        /// <param name="endTime">The end of the time frame in which to look for reminders.</param>
        /// <param name="reminderType">The reminder type to use when the response is computed.</param>
        /// <param name="maxItems">The maximum number of reminder items to return. If the parameter is set to -1, returns all items.</param>
        /// <returns>A GetRemindersResponse to the caller.</returns>
        public GetRemindersResponse GetReminders(DateTime beginTime, DateTime endTime, ReminderType reminderType, int maxItems)
        {
            return GetRemindersWorker(beginTime, endTime, reminderType, maxItems);
        }

        /// <summary>
        /// Builds and sends one GetReminders request. Optional elements are included only when
        /// their argument differs from its "not set" value, and they are always written in the
        /// order BeginTime, EndTime, MaxItems, ReminderType.
        /// </summary>
        private GetRemindersResponse GetRemindersWorker(DateTime beginTime, DateTime endTime, ReminderType reminderType, int maxItems)
        {
            string request = Constants.SoapHeader + "<GetReminders xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // DateTime.MinValue acts as "not set": only a time strictly later than MinValue adds
            // BeginTime, so the overloads that pass MinValue let the server choose the start of
            // the window.
            if (beginTime.CompareTo(DateTime.MinValue) > 0)
            {
                // The value is converted to UTC and written with the sortable "s" pattern plus a
                // literal "Z". For example, a local 09:30 at UTC+2 becomes "...T07:30:00Z". A
                // DateTime whose Kind is already Utc is left unchanged by ToUniversalTime, while
                // an Unspecified one is treated as local time.
                DateTime time = beginTime.ToUniversalTime();
                request += "<BeginTime>" + time.ToString("s", CultureInfo.InvariantCulture) + "Z</BeginTime>";
            }

            // Same "not set" rule as BeginTime. The two bounds are checked independently, so
            // either can be sent without the other, and their order is not validated here.
            if (endTime.CompareTo(DateTime.MinValue) > 0)
            {
                DateTime time = endTime.ToUniversalTime();
                request += "<EndTime>" + time.ToString("s", CultureInfo.InvariantCulture) + "Z</EndTime>";
            }

            // Negative values other than -1 are treated the same as -1, so any maxItems below zero
            // leaves MaxItems out and the server applies its own limit; zero is sent as is.
            if (maxItems > -1)
            {
                request += "<MaxItems>" + maxItems + "</MaxItems>";
            }

            // ReminderType.None omits the element entirely, so the server's default type applies
            // rather than an explicit value.
            if (reminderType != ReminderType.None)
            {
                request += "<ReminderType>" + global::EnumStrings.ReminderTypeToString(reminderType) + "</ReminderType>";
            }

            // Constants.SoapHeader and Constants.SoapTail supply the envelope here, unlike the
            // other operations in this file, which write their own envelope with an explicit
            // server version.
            request += "</GetReminders>" + Constants.SoapTail;

            try
            {
                using (HttpWebResponse response = Invoke(request))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        GetRemindersResponse wsResponse = new GetRemindersResponse(responseStream);
                        if (wsResponse.ResponseClass == ResponseClass.Error)
                        {
                            throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(wsResponse.ResponseCode), wsResponse.Message, wsResponse.XmlMessage, request, wsResponse.ServerVersionInfo);
                        }
                        return wsResponse;
                    }
                }
            }
            catch (WebException ex)
            {
                throw ParseWebException(ex, request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Performs a post-reminder action such as snoozing the reminder, or dismissing the reminder.
        /// </summary>
        /// <param name="ItemId">The id of the reminder item.</param>
        /// <param name="type">The action to perform.</param>
        /// <returns>A PerformReminderActionResponse object contains status information about the action performed on the reminder.</returns>
        public PerformReminderActionResponse PerformReminderAction(ItemId ItemId, ReminderActionType type)
        {
            ReminderItemAction action = new ReminderItemAction(ItemId, type);
            return PerformReminderAction(action);
        }

        /// <summary>
        /// Performs a post-reminder action such as snoozing the reminder, or dismissing the reminder and sets the time of the reminder.
        /// </summary>
        /// <param name="ItemId">The id of the reminder item.</param>
        /// <param name="type">The action to perform.</param>
        /// <param name="newReminderTime">New Reminder Time.</param>
        /// <returns>A PerformReminderActionResponse object contains status information about the action performed on the reminder.</returns>
        public PerformReminderActionResponse PerformReminderAction(ItemId ItemId, ReminderActionType type, DateTime newReminderTime)
        {
            ReminderItemAction action = new ReminderItemAction(ItemId, type, newReminderTime);
            return PerformReminderAction(action);
        }

        /// <summary>
        /// Performs a post-reminder action such as snoozing the reminder, or dismissing the reminder.
        /// </summary>
        /// <param name="reminderItemAction">The action to take on a reminder.</param>
        /// <returns>A PerformReminderActionResponse object contains status information about the action performed on the reminder. </returns>
        public PerformReminderActionResponse PerformReminderAction(ReminderItemAction reminderItemAction)
        {
            // A single action is wrapped in a one-element list, so every overload goes through the
            // same batch path.
            IList<ReminderItemAction> reminderItemActions = new List<ReminderItemAction>();
            reminderItemActions.Add(reminderItemAction);

            return PerformReminderAction(reminderItemActions);
        }

        /// <summary>
        /// Performs a post-reminder action such as snoozing the reminder, or dismissing the reminder.
        /// </summary>
        /// <param name="reminderItemActions">The reminder items.</param>
        /// <returns>A PerformReminderActionResponse object contains status information about the action performed on the reminder.</returns>
        public PerformReminderActionResponse PerformReminderAction(IList<ReminderItemAction> reminderItemActions)
        {
            return PerformReminderActionWorker(reminderItemActions);
        }

        /// <summary>
        /// Every action is serialized in list order into one ReminderActions element and sent in a
        /// single request. An empty list still sends the request, with an empty ReminderActions
        /// element.
        /// </summary>
        private PerformReminderActionResponse PerformReminderActionWorker(IList<ReminderItemAction> reminderItemActions)
        {
            string request = Constants.SoapHeader;

            request += "<PerformReminderAction xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\"><ReminderActions>";

            foreach (ReminderItemAction reminderItemAction in reminderItemActions)
            {
                // Each action supplies its own XML through ToXml, and that fragment is inserted
                // without further encoding.
                request += reminderItemAction.ToStringSnooze();
            }

            request += "</ReminderActions>";

            request += "</PerformReminderAction>" + Constants.SoapTail;

            try
            {
                using (HttpWebResponse response = Invoke(request))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        PerformReminderActionResponse wsResponse = new PerformReminderActionResponse(responseStream);
                        if (wsResponse.ResponseClass == ResponseClass.Error)
                        {
                            throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(wsResponse.ResponseCode), wsResponse.Message, wsResponse.XmlMessage, request, wsResponse.ServerVersionInfo);
                        }
                        return wsResponse;
                    }
                }
            }
            catch (WebException ex)
            {
                throw ParseWebException(ex, request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the photo for the user associated with the specified email address.
        /// </summary>
        /// <param name="emailAddress">The user's email address.</param>
        /// <param name="type">The photo size.</param>
        /// <returns>A GetUserPhotoResponse object contains information about the photo associated with the user.</returns>
        public GetUserPhotoResponse GetUserPhoto(string emailAddress, UserPhotoSizeType type)
        {
            return GetUserPhotoWorker(emailAddress, type);
        }

        private GetUserPhotoResponse GetUserPhotoWorker(string emailAddress, UserPhotoSizeType type)
        {
            // The email address is XML-encoded, so characters such as '&' or '<' cannot break the
            // envelope. This operation declares its own request server version in the header
            // instead of using the shared SoapHeader.
            string request = @"<?xml version=""1.0"" encoding=""utf-8""?><soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><soap:Header><RequestServerVersion Version=""Exchange2013_SP1"" xmlns=""http://schemas.microsoft.com/exchange/services/2006/types"" /></soap:Header><soap:Body><GetUserPhoto xmlns=""http://schemas.microsoft.com/exchange/services/2006/messages""><Email>" + Util.EscapeXml(emailAddress) + "</Email>";
            // The size is written as the enum's string form, so the enum values must match the
            // names the server accepts.
            request += "<SizeRequested>" + EnumUtil.ToString(type) + "</SizeRequested>";
            request += "</GetUserPhoto></soap:Body></soap:Envelope>";

            try
            {
                using (HttpWebResponse response = Invoke(request))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        GetUserPhotoResponse wsResponse = new GetUserPhotoResponse(responseStream);
                        if (wsResponse.ResponseClass == ResponseClass.Error)
                        {
                            throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(wsResponse.ResponseCode), wsResponse.Message, wsResponse.XmlMessage, request, wsResponse.ServerVersionInfo);
                        }
                        return wsResponse;
                    }
                }
            }
            catch (WebException ex)
            {
                throw ParseWebException(ex, request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns retention policy tags for the user whose mailbox belongs to the context for
        /// the current call and thereby retrieve the available managed folders and managed custom folders.
        /// </summary>
        /// <returns>A GetUserRetentionPolicyTagsResponse object contains information about the retention policy tags for the Inbox and other managed folders.</returns>
        public GetUserRetentionPolicyTagsResponse GetUserRetentionPolicyTags()
        {
            return GetUserRetentionPolicyTagsWorker();
        }

        private GetUserRetentionPolicyTagsResponse GetUserRetentionPolicyTagsWorker()
        {
            // The operation takes no arguments, so the body contains only the empty
            // GetUserRetentionPolicyTags element.
            string request = @"<?xml version=""1.0"" encoding=""utf-8""?><soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><soap:Header><RequestServerVersion Version=""Exchange2010_SP2"" xmlns=""http://schemas.microsoft.com/exchange/services/2006/types"" /></soap:Header><soap:Body>";
            request += "<GetUserRetentionPolicyTags xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" />";

            request += "</soap:Body></soap:Envelope>";

            try
            {
                using (HttpWebResponse response = Invoke(request))
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        GetUserRetentionPolicyTagsResponse wsResponse = new GetUserRetentionPolicyTagsResponse(responseStream);
                        if (wsResponse.ResponseClass == ResponseClass.Error)
                        {
                            throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(wsResponse.ResponseCode), wsResponse.Message, wsResponse.XmlMessage, request, wsResponse.ServerVersionInfo);
                        }
                        return wsResponse;
                    }
                }
            }
            catch (WebException ex)
            {
                throw ParseWebException(ex, request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        //-------------------------------MarketplaceService-------------------------------

        /// <summary>
        /// Installs an Office Marketplace application for a user's mailbox.
        /// </summary>
        /// <param name="manifest">A manifest file that describes an application.</param>
        /// <returns>A Response with result of the request.</returns>
        public Response InstallApp(string manifest)
        {
            return InstallAppWorker(manifest);
        }

        private Response InstallAppWorker(string manifest)
        {
            string request = @"<?xml version=""1.0"" encoding=""utf-8""?><soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><soap:Header><RequestServerVersion Version=""Exchange2012_SP1"" xmlns=""http://schemas.microsoft.com/exchange/services/2006/types"" /></soap:Header><soap:Body>";

            // The manifest is sent as encoded text inside Manifest. Any markup it contains is
            // escaped rather than embedded as XML elements.
            request += "<InstallApp xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\"><Manifest>" + Util.EscapeXml(manifest) + "</Manifest>";
            
            request += "</InstallApp>";

            request += "</soap:Body></soap:Envelope>";

            try
            {
                using (HttpWebResponse httpResponse = Invoke(request))
                {
                    using (Stream responseStream = httpResponse.GetResponseStream())
                    {
                        // ReadResponses collects the elements named InstallAppResponse, and only
                        // the first one is used. This assumes the server returns at least one such
                        // element, because indexing an empty list throws.
                        IList<Response> wsResponses = ParseResponses(responseStream, "InstallAppResponse");
                        // Only one app is installed per request, so the first response is taken as
                        // the result.
                        Response response = wsResponses[0];
                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, request, response.ServerVersionInfo);
                        }
                        return response;
                    }
                }
            }
            catch (WebException ex)
            {
                throw ParseWebException(ex, request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Uninstall an Office Marketplace application for a user's mailbox.
        /// </summary>
        /// <param name="id">A string that contains the application identifier.</param>
        /// <returns>A response with result of the request.</returns>
        public Response UninstallApp(string id)
        {
            return UninstallAppWorker(id);
        }

        private Response UninstallAppWorker(string id)
        {
            string request = @"<?xml version=""1.0"" encoding=""utf-8""?><soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><soap:Header><RequestServerVersion Version=""Exchange2012_SP1"" xmlns=""http://schemas.microsoft.com/exchange/services/2006/types"" /></soap:Header><soap:Body>";

            // The identifier is XML-encoded before it is placed inside Id.
            request += "<UninstallApp xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\"><Id>" + Util.EscapeXml(id) + "</Id>";            
            
            request += "</UninstallApp>";

            request += "</soap:Body></soap:Envelope>";

            try
            {
                using (HttpWebResponse httpResponse = Invoke(request))
                {
                    using (Stream responseStream = httpResponse.GetResponseStream())
                    {
                        // This reads UninstallAppResponse elements and uses the first one, on the
                        // same single-response assumption as InstallApp.
                        IList<Response> wsResponses = ParseResponses(responseStream, "UninstallAppResponse");
                        Response response = wsResponses[0];
                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, request, response.ServerVersionInfo);
                        }
                        return response;
                    }
                }
            }
            catch (WebException ex)
            {
                throw ParseWebException(ex, request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Disables an Office Marketplace application.
        /// </summary>
        /// <param name="id">A string that contains the application identifier.</param>
        /// <returns>A response with result of the request.</returns>
        public Response DisableApp(string id)
        {
            // Without a reason, DisableReason.None is passed and is still written into the Reason
            // element.
            return DisableAppWorker(id, DisableReason.None);
        }

        /// <summary>
        /// Disables an Office Marketplace application.
        /// </summary>
        /// <param name="id">A string that contains the application identifier.</param>
        /// <param name="reason">The reason why the application is disabled.</param>
        /// <returns>A response with result of the request.</returns>
        public Response DisableApp(string id, DisableReason reason)
        {
            return DisableAppWorker(id, reason);
        }

        private Response DisableAppWorker(string id, DisableReason reason)
        {
            string request = @"<?xml version=""1.0"" encoding=""utf-8""?><soap:Envelope xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""><soap:Header><RequestServerVersion Version=""Exchange2012_SP1"" xmlns=""http://schemas.microsoft.com/exchange/services/2006/types"" /></soap:Header><soap:Body>";

            request += "<DisableApp xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\"><Id>" + Util.EscapeXml(id) + "</Id>";
            // Reason is always sent, even when it is None, so the string form of None must be a
            // value the server accepts.
            request += "<Reason>" + Enumeration.CreateDisableReason(reason) + "</Reason>";
            request += "</DisableApp>";

            request += "</soap:Body></soap:Envelope>";

            try
            {
                using (HttpWebResponse httpResponse = Invoke(request))
                {
                    using (Stream responseStream = httpResponse.GetResponseStream())
                    {
                        // This reads DisableAppResponse elements, and an error class on the first
                        // one is raised as a ServiceRequestException.
                        IList<Response> wsResponses = ParseResponses(responseStream, "DisableAppResponse");
                        Response response = wsResponses[0];
                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, request, response.ServerVersionInfo);
                        }
                        return response;
                    }
                }
            }
            catch (WebException ex)
            {
                throw ParseWebException(ex, request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Retrieve Office Marketplace applications that are registered for a user's mailbox.
        /// </summary>
        /// <returns>A GetAppManifestsResponse with result of the request.</returns>
        public GetAppManifestsResponse GetAppManifests()
        {
            // The public method delegates to the worker, matching the public/worker split used by
            // every operation in this class.
            return GetAppManifests2();
        }
    }
}
