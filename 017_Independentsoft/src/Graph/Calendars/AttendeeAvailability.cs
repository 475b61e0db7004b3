/*
 * Builds a read-only record of one attendee's free/busy status from a parsed JSON response. The
 * public constructor leaves Attendee null and Availability Unknown, while the internal one fills
 * each from its own key when that key is present.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Represents an attendee availability object.
    /// </summary>
    public class AttendeeAvailability
    {      
        private readonly Attendee attendee;
        /// <summary>
        /// Unknown remains whenever the response has no "availability" string.
        /// </summary>
        private readonly FreeBusyStatus availability = FreeBusyStatus.Unknown;

        /// <summary>
        /// Gets the attendee.
        /// </summary>
        public Attendee Attendee
        {
            get
            {
                return attendee;
            }
        }

        /// <summary>
        /// Gets the availability status.
        /// </summary>
        public FreeBusyStatus Availability
        {
            get
            {
                return availability;
            }
        }

        /// <summary>
        /// Initializes a new instance of the AttendeeAvailability class.
        /// </summary>        
        public AttendeeAvailability()
        {
            
        }

        /// <summary>
        /// Both keys are optional: a missing "attendee" object leaves Attendee null. A present one
        /// is handed to Attendee's JSON constructor, which reads status, type and email address.
        /// </summary>
        internal AttendeeAvailability(JsonObject responseObject)
        {
            JsonObject attendeeJsonObject = responseObject.GetObjectValue("attendee");
            if (attendeeJsonObject != null)
            {
                attendee = new Attendee(attendeeJsonObject);
            }

            string availabilityString = responseObject.GetStringValue("availability");
            if (availabilityString != null)
            {
                availability = BaseEnumConvertor.DeserializeFreeBusyStatus(availabilityString);                
            }
        }               
    }
}
