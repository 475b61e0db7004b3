using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Get attendees' availability for a meeting.
        /// Get an array of meeting suggestions based on the scheduling constraints.
        /// </summary>
        /// <param name="userId">User id of specific user.</param>
        /// <param name="attendees">Optional. A collection of attendees.</param>
        /// <param name="timeConstraint">Optional. </param>
        /// <param name="meetingDuration">Optional. The length of the meeting to suggest. The format is P(n)DT(n)H(n)M(n)S.</param>
        /// <param name="returnSuggestionReasons">Optional. A Boolean, where true indicates that suggestion reason should be returned. The default is false.</param>
        /// <param name="locationConstraint">Optional. </param>
        /// <param name="maxCandidates">Optional. The maximum number of meeting suggestions to return in the response. The default is 20.</param>
        /// <param name="minimumAttendeePercentage">Optional. A value of type double between 0-100, that represents the percent of the attendee list that makes the meeting. The default is 100.</param>
        /// <param name="isOrganizerOptional">Optional. A Boolean, where true indicates that organizer is not a required attendee. The default is false.</param>
        /// <returns>Attendees' availability for a meeting.</returns>
        public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(UserId userId, IList<Attendee> attendees, TimeConstraint timeConstraint, Duration meetingDuration, bool returnSuggestionReasons, LocationConstraint locationConstraint, int maxCandidates, double minimumAttendeePercentage, bool isOrganizerOptional)
        {
            string uri = GetFindMeetingTimesUri(userId);
            string content = StartJson();
            // An empty list is treated like null and omitted, so the service is not told there are
            // no attendees.
            if (attendees != null && attendees.Count > 0)
            {
                content += JsonSerializer.Serialize("attendees", attendees);
            }
            if (timeConstraint != null)
            {
                content += JsonSerializer.Serialize("timeConstraint", timeConstraint);
            }
            if (meetingDuration != null)
            {
                // The duration goes out as its string form, expected to be the P(n)DT(n)H(n)M(n)S
                // format the service requires.
                content += JsonSerializer.Serialize("meetingDuration", meetingDuration.ToString());
            }
            // False is never written, since leaving the field out gives the same service default
            // as sending false.
            if (returnSuggestionReasons)
            {
                content += JsonSerializer.Serialize("returnSuggestionReasons", returnSuggestionReasons);
            }
            if (locationConstraint != null)
            {
                content += JsonSerializer.Serialize("locationConstraint", locationConstraint);
            }
            // Zero or negative values are left out of the body, so the service applies its own
            // default; an explicit zero can never be sent.
            if (maxCandidates > 0)
            {
                content += JsonSerializer.Serialize("maxCandidates", maxCandidates);
            }
            // A percentage of zero or less is omitted rather than sent, so the service default
            // applies; values above 100 are passed through unchecked.
            if (minimumAttendeePercentage > 0)
            {
                content += JsonSerializer.Serialize("minimumAttendeePercentage", minimumAttendeePercentage);
            }
            // Only true is sent; false is the service default when the field is absent.
            if (isOrganizerOptional)
            {
                content += JsonSerializer.Serialize("isOrganizerOptional", isOrganizerOptional);
            }
            // Each Serialize call appears to leave a trailing comma, so the last one is trimmed
            // before the object is closed; with no optional fields set, this yields an empty JSON
            // object.
            content = content.TrimEnd(',');
            content += EndJson();

            MeetingTimeSuggestionsResult result = null;
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri);

            request.Content = new StringContent(content, RequestEncoding, Constants.JsonContentType);
            using HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false);
            if (response.IsSuccessStatusCode)
            {
                using System.IO.Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                // The parse result is cast without a type check, so a body whose top level is an
                // array or scalar throws an InvalidCastException here.
                JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(responseStream)).Parse();
                if (jsonObject != null)
                {
                    result = new MeetingTimeSuggestionsResult(jsonObject);
                }
            }
            else
            {
                // On a failure status this call is expected to throw; the request body is passed
                // so it can be reported with the error.
                await ReadResponseAndThrowExAsync(response, uri, content).ConfigureAwait(false);
            }

            // Null is returned when the body parses to null, or when the failure path above does
            // not throw.
            return result;
        }

        /// <summary>
        /// Get all the email addresses information of room list accessible by user.
        /// </summary>
        /// <returns>Collection of email addresses of room list.</returns>
        public async Task<IList<EmailAddress>> FindRoomLists()
        {
            // A default UserId stands for the signed-in user.
            return await FindRoomLists(new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Get all the email addresses information of room list accessible by specific user.
        /// </summary>
        /// <param name="userId">User id of specific user.</param>
        /// <returns>Collection of email addresses of room list.</returns>
        public async Task<IList<EmailAddress>> FindRoomLists(string userId)
        {
            return await FindRoomLists(new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Get all the email addresses information of room list accessible by specific user.
        /// </summary>
        /// <param name="userId">User id of specific user.</param>
        /// <returns>Collection of email addresses of room list.</returns>
        public async Task<IList<EmailAddress>> FindRoomLists(UserId userId)
        {
            return await FindRoomListsInternal(userId).ConfigureAwait(false);
        }

        private async Task<IList<EmailAddress>> FindRoomListsInternal(UserId userId)
        {
            string uri = GetFindRoomListsUri(userId);

            // Created before the request so that a successful call with no parsable body still
            // returns an empty list.
            IList<EmailAddress> result = new List<EmailAddress>();
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false);
                if (response.IsSuccessStatusCode)
                {
                    using System.IO.Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                    JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(responseStream)).Parse();
                    if (jsonObject != null)
                    {
                        // Each element of the "value" array becomes one EmailAddress; a missing or
                        // empty array leaves the list empty.
                        foreach (JsonObject item in jsonObject.GetArrayValues("value"))
                        {
                            EmailAddress place = new EmailAddress(item);
                            result.Add(place);
                        }
                    }
                }
                else
                {
                    await ReadResponseAndThrowExAsync(response, uri).ConfigureAwait(false);
                }
            }

            // Never null; an empty list means the service returned no room lists.
            return result;
        }

        /// <summary>
        /// Get all the rooms that are in a room list.
        /// </summary>
        /// <returns>Collection of all rooms.</returns>
        public async Task<IList<EmailAddress>> FindRooms()
        {
            // The cast picks the string overload; a null room list asks for rooms across all room
            // lists rather than one list.
            return await FindRooms((string)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Get all the rooms that are in a room list.
        /// </summary>
        /// <param name="roomsList">A room list. This is the email address of the room list.</param>
        /// <returns>Collection of all rooms.</returns>
        public async Task<IList<EmailAddress>> FindRooms(string roomsList)
        {
            // Delegates to the overload that takes a room list and user, with the default UserId
            // for the signed-in user.
            return await FindRooms(roomsList, new UserId()).ConfigureAwait(false);
        }
    }
}
