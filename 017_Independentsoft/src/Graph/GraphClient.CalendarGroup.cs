using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup)
        {
            // The cast selects the string overload, since a bare null would be ambiguous between
            // the string and UserId overloads.
            return await CreateCalendarGroup(calendarGroup, (string)null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup, string userId)
        {
            // A null string becomes a null UserId, which the request addresses as the signed-in
            // user.
            UserId user = userId != null ? new UserId(userId) : null;
            return await CreateCalendarGroupRequest(calendarGroup, user).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup, UserId userId)
        {
            return await CreateCalendarGroupRequest(calendarGroup, userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<CalendarGroup> CreateCalendarGroupRequest(CalendarGroup calendarGroup, UserId userId)
        {
            // With no UserId the path uses the "me" segment, so the group is created for the
            // signed-in user. Otherwise the path segment comes from GetAddress.
            string user = userId != null ? userId.GetAddress() : "me";
            string address = Endpoint + "v1.0/" + user + "/calendarGroups";

            return await PostObjectRequest<CalendarGroup>(calendarGroup, address).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup)
        {
            return await UpdateCalendarGroup(calendarGroup, (IList<string>)null, null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, IList<string> propertyNames)
        {
            return await UpdateCalendarGroup(calendarGroup, propertyNames, (UserId)null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, string userId)
        {
            UserId user = userId != null ? new UserId(userId) : null;
            return await UpdateCalendarGroup(calendarGroup, null, user).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, UserId userId)
        {
            return await UpdateCalendarGroup(calendarGroup, null, userId).ConfigureAwait(continueOnCapturedContext: false);
        }

#if REPEAT  // repeat of the copy in GraphClient.UpdateContact.cs, which is built, and the helper only it calls
        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, IList<string> propertyNames, UserId userId)
        {
            return await UpdateCalendarGroupRequest(calendarGroup, propertyNames, userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<CalendarGroup> UpdateCalendarGroupRequest(CalendarGroup calendarGroup, IList<string> propertyNames, UserId userId)
        {
            // The path is built from calendarGroup.Id, so the group must already carry its Id. A
            // null calendarGroup throws here before any request is sent.
            return await PatchObjectRequest<CalendarGroup>(calendarGroup, propertyNames, userId, "calendarGroups/" + calendarGroup.Id).ConfigureAwait(continueOnCapturedContext: false);
        }
#endif
    }
}
