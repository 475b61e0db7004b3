using System;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents a client for accessing the Microsoft Graph API.
    /// </summary>  
    public partial class GraphClient
    {
        /// <summary>
        /// Positions a workbook chart relative to cells on the worksheet.
        /// </summary>
        /// <param name="itemId">Item id. Indicates file id. </param>
        /// <param name="worksheetName">Worksheet name.</param>
        /// <param name="chartName">Chart name.</param>
        /// <param name="startCell">The start cell. This is where the chart will be moved to.</param>
        /// <param name="resourceId">Resource identifier.</param>
        /// <exception cref="ArgumentNullException">Thrown when itemId, worksheetName, chartName or startCell are null.</exception>  
        /// <exception cref="ArgumentException">Thrown when error occurs during the operation.</exception>  
        public async Task SetWorkbookChartPosition(string itemId, string worksheetName, string chartName, string startCell, ResourceId resourceId)
        {
            // Passing a null endCell moves the chart without resizing it, since the body then
            // carries only startCell.
            await SetWorkbookChartPosition(itemId, worksheetName, chartName, startCell, null, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Positions a workbook chart relative to cells on the worksheet.
        /// </summary>
        /// <param name="itemId">Item id. Indicates file id. </param>
        /// <param name="worksheetName">Worksheet name.</param>
        /// <param name="chartName">Chart name.</param>
        /// <param name="startCell">The start cell. This is where the chart will be moved to.</param>
        /// <param name="endCell">The end cell. If specified, the chart's width and height will be set to fully cover up this cell/range.</param>
        /// <param name="resourceId">Resource identifier.</param>
        /// <exception cref="ArgumentNullException">Thrown when itemId, worksheetName, chartName or startCell are null.</exception>  
        /// <exception cref="ArgumentException">Thrown when error occurs during the operation.</exception>  
        public async Task SetWorkbookChartPosition(string itemId, string worksheetName, string chartName, string startCell, string endCell, ResourceId resourceId)
        {
            await SetWorkbookChartPositionInternal(itemId, worksheetName, chartName, startCell, endCell, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// All four identifying arguments are checked before any URL is built, so a null never
        /// reaches the string concatenation below and no request is sent for invalid input. endCell
        /// alone may be null.
        /// </summary>
        private async Task SetWorkbookChartPositionInternal(string itemId, string worksheetName, string chartName, string startCell, string endCell, ResourceId resourceId)
        {
            if (itemId == null)
            {
                throw new ArgumentNullException("itemId");
            }

            if (worksheetName == null)
            {
                throw new ArgumentNullException("worksheetName");
            }

            if (chartName == null)
            {
                throw new ArgumentNullException("chartName");
            }

            if (startCell == null)
            {
                throw new ArgumentNullException("startCell");
            }

            // Worksheet and chart names are encoded because they are path segments and may hold
            // spaces or slashes; itemId is passed to GetItemUrl as is, so its shape depends on
            // that method.
            string requestUrl = GetItemUrl(resourceId, itemId) + "workbook/worksheets/" + worksheetName.Encode() + "/charts/" + chartName.Encode() + "/setPosition";

            // startCell and endCell are spliced into the JSON text without escaping, so a cell
            // reference must not contain quotes or backslashes. An empty endCell is still sent as
            // "endCell":"" because only null drops the property; for example endCell "D10" with
            // startCell "A1" gives {"startCell":"A1","endCell":"D10"}.
            string parameters = endCell != null ? "{\"startCell\":\"" + startCell + "\",\"endCell\":\"" + endCell + "\"}" : "{\"startCell\":\"" + startCell + "\"}";

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                request.Content = new StringContent(parameters, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // Non-success responses are turned into an exception here; the request URL
                        // and body are passed along so the error can report what was sent.
                        await ParseAndThrowExpection(response, requestUrl, parameters).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Snoozes a reminder on an event.
        /// </summary>
        /// <param name="eventId">Event id.</param>
        /// <param name="newReminderTime">A single point in time defined by a date and a time zone.</param>    
        /// <exception cref="ArgumentNullException">Thrown when eventId or newReminderTime is null.</exception>  
        /// <exception cref="ArgumentException">Thrown when error occurs during the operation.</exception>  
        public async Task SnoozeReminder(string eventId, DateTimeTimeZone newReminderTime)
        {
            // A UserId built with no value stands for the current user, in contrast to the
            // overload that takes an explicit id.
            await SnoozeReminder(eventId, newReminderTime, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Snoozes a reminder on an event.
        /// </summary>
        /// <param name="eventId">Event id.</param>
        /// <param name="newReminderTime">A single point in time defined by a date and a time zone.</param>    
        /// <param name="userId">User id.</param>
        /// <exception cref="ArgumentNullException">Thrown when eventId or newReminderTime is null.</exception>  
        /// <exception cref="ArgumentException">Thrown when error occurs during the operation.</exception>  
        public async Task SnoozeReminder(string eventId, DateTimeTimeZone newReminderTime, string userId)
        {
            await SnoozeReminder(eventId, newReminderTime, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Snoozes a reminder on an event.
        /// </summary>
        /// <param name="eventId">Event id.</param>
        /// <param name="newReminderTime">A single point in time defined by a date and a time zone.</param>    
        /// <param name="userId">User id.</param>
        /// <exception cref="ArgumentNullException">Thrown when eventId or newReminderTime is null.</exception>  
        /// <exception cref="ArgumentException">Thrown when error occurs during the operation.</exception>  
        public async Task SnoozeReminder(string eventId, DateTimeTimeZone newReminderTime, UserId userId)
        {
            await SnoozeReminderInternal(eventId, newReminderTime, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// userId is not checked for null here; how a null value is handled is left to GetUserUrl.
        /// </summary>
        private async Task SnoozeReminderInternal(string eventId, DateTimeTimeZone newReminderTime, UserId userId)
        {
            if (eventId == null)
            {
                throw new ArgumentNullException("eventId");
            }

            if (newReminderTime == null)
            {
                throw new ArgumentNullException("newReminderTime");
            }

            // eventId is concatenated into the path without encoding, unlike the worksheet and
            // chart names in SetWorkbookChartPositionInternal, so it must already be in a form
            // valid inside a URL path.
            var requestUrl = GetUserUrl(userId) + "/events/" + eventId + "/snoozeReminder";

            // JsonUtil.Serialize yields a name/value fragment, not a full object, so the braces
            // are added here to form the request body.
            var parameters = "{" + JsonUtil.Serialize("newReminderTime", newReminderTime) + "}";

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                request.Content = new StringContent(parameters, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // A snooze that the service rejects, for example an unknown event id,
                        // surfaces here as an exception rather than a return value.
                        await ParseAndThrowExpection(response, requestUrl, parameters).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Tentatively accepts the specified event in the signed-in user's calendar. If the specified event does not have an individual occurrence on the user's calendar, this operation fails with an HTTP 400 error status.
        /// </summary>
        /// <param name="eventId">Event id.</param>    
        /// <exception cref="ArgumentNullException">Thrown when eventId is null.</exception>  
        /// <exception cref="ArgumentException">Thrown when error occurs during the operation.</exception>        
        public async Task TentativelyAcceptEvent(string eventId)
        {
            // Defaults to notifying the organizer; pass false to record the tentative answer
            // silently.
            await TentativelyAcceptEvent(eventId, true).ConfigureAwait(false);
        }

        /// <summary>
        /// Tentatively accepts the specified event in the signed-in user's calendar. If the specified event does not have an individual occurrence on the user's calendar, this operation fails with an HTTP 400 error status.
        /// </summary>
        /// <param name="eventId">Event id.</param>  
        /// <param name="proposedNewTime">The proposed new time slot if ProposeNewTime option is chosen.</param>    
        /// <exception cref="ArgumentNullException">Thrown when eventId is null.</exception>  
        /// <exception cref="ArgumentException">Thrown when error occurs during the operation.</exception>        
        public async Task TentativelyAcceptEvent(string eventId, TimeSlot proposedNewTime)
        {
            // sendResponse is forced to true here, so a proposed new time is always sent to the
            // organizer; the null fills the parameter between sendResponse and the time slot.
            await TentativelyAcceptEvent(eventId, true, null, proposedNewTime).ConfigureAwait(false);
        }

        /// <summary>
        /// Tentatively accepts the specified event in the signed-in user's calendar. If the specified event does not have an individual occurrence on the user's calendar, this operation fails with an HTTP 400 error status.
        /// </summary>
        /// <param name="eventId">Event id.</param>  
        /// <param name="sendResponse">Indicates whether or not to send a response to the organizer.</param>    
        /// <exception cref="ArgumentNullException">Thrown when eventId is null.</exception>  
        /// <exception cref="ArgumentException">Thrown when error occurs during the operation.</exception>        
        public async Task TentativelyAcceptEvent(string eventId, bool sendResponse)
        {
            // Targets the current user through a UserId with no value, matching the calendar named
            // in the summary.
            await TentativelyAcceptEvent(eventId, sendResponse, new UserId()).ConfigureAwait(false);
        }
    }
}
