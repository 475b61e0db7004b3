/*
 * Represents one suggested meeting time as read-only data: per-attendee availability, a confidence
 * value, candidate locations, a time slot, an order, the organizer's free/busy status and a
 * reason. The internal constructor fills all of these from one JSON object and parses nested
 * arrays and objects into their own types. The public constructor leaves the lists empty, the slot
 * null and the status Unknown. The lists are returned as the live mutable collections, so callers
 * can still add to them even though the fields are readonly.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    public class MeetingTimeSuggestion
    {
        private readonly IList<AttendeeAvailability> attendeeAvailability = new List<AttendeeAvailability>();
        private readonly double confidence;
        private readonly IList<Location> locations = new List<Location>();
        private readonly TimeSlot timeSlot;
        private readonly Int32 order;
        private readonly FreeBusyStatus organizerAvailability = FreeBusyStatus.Unknown;
        private readonly String suggestionReason;

        public IList<AttendeeAvailability> AttendeeAvailability
        {
            get
            {
                return attendeeAvailability;
            }
        }

        public Double Confidence
        {
            get
            {
                return confidence;
            }
        }

        public IList<Location> Locations
        {
            get
            {
                return locations;
            }
        }

        public TimeSlot TimeSlot
        {
            get
            {
                return timeSlot;
            }
        }

        public Int32 Order
        {
            get
            {
                return order;
            }
        }

        public FreeBusyStatus OrganizerAvailability
        {
            get
            {
                return organizerAvailability;
            }
        }

        public String SuggestionReason
        {
            get
            {
                return suggestionReason;
            }
        }

        public MeetingTimeSuggestion()
        {

        }

        internal MeetingTimeSuggestion(JsonObject jsonObject)
        {
            // Each "attendeeAvailability" element is cast to JsonObject and parsed in array order.
            // A non-object element throws InvalidCastException, and the same holds for "locations"
            // below.
            foreach (JsonValue value in jsonObject.GetArrayValues("attendeeAvailability"))
            {
                AttendeeAvailability attAvailability = new AttendeeAvailability((JsonObject)value);
                AttendeeAvailability.Add(attAvailability);
            }

            this.confidence = jsonObject.GetDoubleValue("confidence");

            foreach (JsonValue value in jsonObject.GetArrayValues("locations"))
            {
                Location location = new Location((JsonObject)value);
                Locations.Add(location);
            }

            // The JSON key is "meetingTimeSlot". When that object is missing, TimeSlot stays null.
            JsonObject timeSlotObject = jsonObject.GetObjectValue("meetingTimeSlot");

            if (timeSlotObject != null)
            {
                this.timeSlot = new TimeSlot(timeSlotObject);
            }

            // Order and confidence are taken from the JSON reader's numeric getters with no range
            // checks here.
            this.order = jsonObject.GetIntValue("order");

            String organizerAvailabilityString = jsonObject.GetStringValue("organizerAvailability");

            // Without an "organizerAvailability" string the field keeps its Unknown initializer.
            if (organizerAvailabilityString != null)
            {
                organizerAvailability = organizerAvailabilityString.ToFreeBusyStatus();
            }

            this.suggestionReason = jsonObject.GetStringValue("suggestionReason");
        }

        /// <summary>
        /// Returns SuggestionReason. It is null for an instance built with the public constructor.
        /// </summary>
        public override String ToString()
        {
            return SuggestionReason;
        }
    }
}
