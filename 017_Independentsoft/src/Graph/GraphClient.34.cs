using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Gets suggested meeting times and locations based on organizer and attendee availability, and where and when attendees,
        /// and/or rooms need to meet. This API returns such properties as suggested meeting times confidence, organizer availability,
        /// and attendee availability.
        /// </summary>
        /// <param name="attendees">The potential attendees for the meeting.</param>
        /// <param name="timeConstraint">A time window when the activity could be scheduled.</param>
        /// <returns>MeetingTimeSuggestionsResult</returns>
        public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint)
        {
            // A new UserId with no value stands for the current user; every overload without a
            // userId argument passes one.
            return await FindMeetingTimes(attendees, timeConstraint, new Users.UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets suggested meeting times and locations based on organizer and attendee availability, and where and when attendees,
        /// and/or rooms need to meet. This API returns such properties as suggested meeting times confidence, organizer availability,
        /// and attendee availability.
        /// </summary>
        /// <param name="attendees">The potential attendees for the meeting.</param>
        /// <param name="timeConstraint">A time window when the activity could be scheduled.</param>
        /// <param name="userId">The id of the user.</param>
        /// <returns>MeetingTimeSuggestionsResult</returns>
        public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, Users.UserId userId)
        {
            // Passing null for the duration makes the internal call omit meetingDuration. The same
            // path also sends isOrganizerOptional and returnSuggestionReasons as false and leaves
            // out the location and the numeric limits.
            return await FindMeetingTimes(attendees, timeConstraint, null, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets suggested meeting times and locations based on organizer and attendee availability, and where and when attendees,
        /// and/or rooms need to meet. This API returns such properties as suggested meeting times confidence, organizer availability,
        /// and attendee availability.
        /// </summary>
        /// <param name="attendees">The potential attendees for the meeting.</param>
        /// <param name="timeConstraint">A time window when the activity could be scheduled.</param>
        /// <param name="meetingDuration">The desired duration of the meeting.</param>
        /// <returns>MeetingTimeSuggestionsResult</returns>
        public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, Duration meetingDuration)
        {
            // -1 for maxCandidates and minimumAttendeePercentage means "omit"; false for both
            // flags is still written to the body.
            return await FindMeetingTimes(attendees, timeConstraint, meetingDuration, false, null, -1, -1, false, new Users.UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets suggested meeting times and locations based on organizer and attendee availability, and where and when attendees,
        /// and/or rooms need to meet. This API returns such properties as suggested meeting times confidence, organizer availability,
        /// and attendee availability.
        /// </summary>
        /// <param name="attendees">The potential attendees for the meeting.</param>
        /// <param name="timeConstraint">A time window when the activity could be scheduled.</param>
        /// <param name="meetingDuration">The desired duration of the meeting.</param>
        /// <param name="userId">The id of the user.</param>
        /// <returns>MeetingTimeSuggestionsResult</returns>
        public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, Duration meetingDuration, Users.UserId userId)
        {
            return await FindMeetingTimes(attendees, timeConstraint, meetingDuration, false, null, -1, -1, false, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets suggested meeting times and locations based on organizer and attendee availability, and where and when attendees,
        /// and/or rooms need to meet. This API returns such properties as suggested meeting times confidence, organizer availability,
        /// and attendee availability.
        /// </summary>
        /// <param name="attendees">The potential attendees for the meeting.</param>
        /// <param name="timeConstraint">A time window when the activity could be scheduled.</param>
        /// <param name="meetingDuration">The desired duration of the meeting.</param>
        /// <param name="isOrganizerOptional">If set to true, the finder ignores whether or not attendees are required. The default value is false.</param>
        /// <param name="locationConstraint">The location where the meeting occurs.</param>
        /// <param name="maxCandidates">The maximum number of meeting suggestions to return in the response. The default value is 20.</param>
        /// <param name="minimumAttendeePercentage">The minimum percentage of attendees who must be available for the activity before a time is suggested. Valid values are from 0 to 100.</param>
        /// <param name="returnSuggestionReasons">Flag that indicates whether the reason why a meeting time was suggested is returned. The default value is false.</param>
        /// <returns>MeetingTimeSuggestionsResult</returns>
        public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, Duration meetingDuration, bool isOrganizerOptional, LocationConstraint locationConstraint, int maxCandidates, double minimumAttendeePercentage, bool returnSuggestionReasons)
        {
            return await FindMeetingTimes(attendees, timeConstraint, meetingDuration, isOrganizerOptional, locationConstraint, maxCandidates, minimumAttendeePercentage, returnSuggestionReasons, new Users.UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets suggested meeting times and locations based on organizer and attendee availability, and where and when attendees,
        /// and/or rooms need to meet. This API returns such properties as suggested meeting times confidence, organizer availability,
        /// and attendee availability.
        /// </summary>
        /// <param name="attendees">The potential attendees for the meeting.</param>
        /// <param name="timeConstraint">A time window when the activity could be scheduled.</param>
        /// <param name="meetingDuration">The desired duration of the meeting.</param>
        /// <param name="isOrganizerOptional">If set to true, the finder ignores whether or not attendees are required. The default value is false.</param>
        /// <param name="locationConstraint">The location where the meeting occurs.</param>
        /// <param name="maxCandidates">The maximum number of meeting suggestions to return in the response. The default value is 20.</param>
        /// <param name="minimumAttendeePercentage">The minimum percentage of attendees who must be available for the activity before a time is suggested. Valid values are from 0 to 100.</param>
        /// <param name="returnSuggestionReasons">Flag that indicates whether the reason why a meeting time was suggested is returned. The default value is false.</param>
        /// <param name="userId">The id of the user.</param>
        /// <returns>MeetingTimeSuggestionsResult</returns>
        public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint, Duration meetingDuration, bool isOrganizerOptional, LocationConstraint locationConstraint, int maxCandidates, double minimumAttendeePercentage, bool returnSuggestionReasons, Users.UserId userId)
        {
            return await FindMeetingTimesInternal(attendees, timeConstraint, meetingDuration, isOrganizerOptional, locationConstraint, maxCandidates, minimumAttendeePercentage, returnSuggestionReasons, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the request body as one JSON object by string concatenation, in this order:
        /// attendees, then each optional member prefixed with ", ", then returnSuggestionReasons,
        /// which always closes the object. Returns null on a non-success status; rethrows any
        /// exception after logging it.
        /// </summary>
        private async Task<MeetingTimeSuggestionsResult> FindMeetingTimesInternal(IList<Attendee> attendees, TimeConstraint timeConstraint, Duration meetingDuration, bool isOrganizerOptional, LocationConstraint locationConstraint, int maxCandidates, double minimumAttendeePercentage, bool returnSuggestionReasons, Users.UserId userId)
        {
            // The action path is appended directly to the user base address, so that address is
            // expected to end with a separator.
            string actionUri = UserNameWithBaseUri(userId) + "findmeetingtimes";

            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, actionUri);
            // The opening brace is written here and left open; every later step rereads this
            // content and wraps the longer string in a new StringContent, so the object is only
            // complete after the returnSuggestionReasons step.
            request.Content = new StringContent("{ \"attendees\":" + Attendee.ToJson(attendees));

            if (timeConstraint != null)
            {
                // Each optional member is added only when given; a null timeConstraint leaves the
                // member out of the body.
                request.Content = new StringContent((await request.Content.ReadAsStringAsync().ConfigureAwait(false)) + ", \"timeConstraint\":" + timeConstraint.ToJson());
            }

            if (meetingDuration != null)
            {
                // The duration is sent as its string form passed through the JSON serializer, so
                // it arrives as a quoted string value.
                request.Content = new StringContent((await request.Content.ReadAsStringAsync().ConfigureAwait(false)) + ", \"meetingDuration\":" + Json.Serialize(meetingDuration.ToString()));
            }

            // Unlike the optional members, isOrganizerOptional is always sent, so the false
            // default is stated explicitly rather than left to the service.
            if (!isOrganizerOptional)
            {
                request.Content = new StringContent((await request.Content.ReadAsStringAsync().ConfigureAwait(false)) + ", \"isOrganizerOptional\": false");
            }
            else
            {
                request.Content = new StringContent((await request.Content.ReadAsStringAsync().ConfigureAwait(false)) + ", \"isOrganizerOptional\": true");
            }

            if (locationConstraint != null)
            {
                request.Content = new StringContent((await request.Content.ReadAsStringAsync().ConfigureAwait(false)) + ", \"locationConstraint\":" + locationConstraint.ToJson());
            }

            // A negative value means "not set" and leaves the member out, so the service default
            // applies. The simpler overloads pass -1 for this reason; zero is still sent.
            if (maxCandidates >= 0)
            {
                request.Content = new StringContent((await request.Content.ReadAsStringAsync().ConfigureAwait(false)) + ", \"maxCandidates\":" + maxCandidates);
            }

            // Same rule as maxCandidates: the overloads pass -1 to omit it, while 0 is sent as a
            // real value. The number is appended with the default double-to-string conversion, not
            // a JSON serializer, so the text written follows the current culture's number format.
            if (minimumAttendeePercentage >= 0)
            {
                request.Content = new StringContent((await request.Content.ReadAsStringAsync().ConfigureAwait(false)) + ", \"minimumAttendeePercentage\":" + minimumAttendeePercentage);
            }

            if (!returnSuggestionReasons)
            {
                // Both branches append the closing brace, so returnSuggestionReasons must stay the
                // last member written; anything appended after it would fall outside the object.
                request.Content = new StringContent((await request.Content.ReadAsStringAsync().ConfigureAwait(false)) + ", \"returnSuggestionReasons\": false }");
            }
            else
            {
                request.Content = new StringContent((await request.Content.ReadAsStringAsync().ConfigureAwait(false)) + ", \"returnSuggestionReasons\": true }");
            }

            // The content type is set only once, on the final StringContent; setting it earlier
            // would be lost each time the content is replaced.
            request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            try
            {
                HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    // A success status yields the parsed suggestions; any other status is logged
                    // and the method returns null rather than throwing.
                    return MeetingTimeSuggestionsResult.FromJson(await (await response.Content.ReadAsStreamAsync().ConfigureAwait(false)).ToStringAsync().ConfigureAwait(false));
                }
                else
                {
                    LogFailedResponse(response, actionUri);
                }

                return null;
            }
            catch (Exception e)
            {
                // Logging happens before the rethrow, so network and parsing failures still reach
                // the caller unchanged.
                LogException(e, actionUri);
                throw;
            }
        }
    }
}
