/*
 * Carries a reminder for a calendar event as read from JSON: the event's id, change key, start and
 * end times, subject, location, web link and the time the reminder fires. Id, change key and web
 * link are read-only and set only by the JSON constructor. The times, subject and location are
 * public fields that callers may also set. Each nested time or location object is built only when
 * the JSON has it; otherwise the field stays null.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Calendars
{
    public class Reminder
    {
        private readonly String eventId;
        private readonly String changeKey;
        public DateTimeTimeZone EventEndTime;
        public DateTimeTimeZone EventStartTime;
        public String EventSubject;
        public Location EventLocation;
        private readonly String eventWebLink;
        public DateTimeTimeZone FireTime;

        public String EventId
        {
            get
            {
                return eventId;
            }
        }

        public String ChangeKey
        {
            get
            {
                return changeKey;
            }
        }

        public String EventWebLink
        {
            get
            {
                return eventWebLink;
            }
        }

        public Reminder()
        {

        }

        internal Reminder(JsonObject jsonObject)
        {
            this.eventId = jsonObject.GetStringValue("eventId");
            this.changeKey = jsonObject.GetStringValue("changeKey");

            // The nested objects each go through their own JSON constructor: DateTimeTimeZone for
            // the times and Location for the place.
            JsonObject eventEndTime = jsonObject.GetObjectValue("eventEndTime");

            if (eventEndTime != null)
            {
                EventEndTime = new DateTimeTimeZone(eventEndTime);
            }

            JsonObject eventStartTime = jsonObject.GetObjectValue("eventStartTime");

            if (eventStartTime != null)
            {
                EventStartTime = new DateTimeTimeZone(eventStartTime);
            }

            this.EventSubject = jsonObject.GetStringValue("eventSubject");

            JsonObject eventLocation = jsonObject.GetObjectValue("eventLocation");

            if (eventLocation != null)
            {
                EventLocation = new Location(eventLocation);
            }

            this.eventWebLink = jsonObject.GetStringValue("eventWebLink");

            // The JSON key is "reminderFireTime", while the field is named FireTime.
            JsonObject fireTime = jsonObject.GetObjectValue("reminderFireTime");

            if (fireTime != null)
            {
                FireTime = new DateTimeTimeZone(fireTime);
            }
        }
        /// <summary>
        /// Shows the event subject. It is null for a reminder built with the public constructor.
        /// </summary>
        public override String ToString()
        {
            return EventSubject;
        }
    }
}
