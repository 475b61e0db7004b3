using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Schedule item.
    /// </summary>
    public class ScheduleItem
    {
        /// <summary>
        /// The date, time, and time zone that the meeting ends.
        /// </summary>
        public DateTimeTimeZone End { get; }

        /// <summary>
        /// True if the item is marked private.
        /// </summary>
        public bool IsPrivate { get; }

        /// <summary>
        /// The location where the meeting is held.
        /// </summary>
        public string Location { get; }

        /// <summary>
        /// The date, time, and time zone that the meeting starts.
        /// </summary>
        public DateTimeTimeZone Start { get; }

        /// <summary>
        /// The availability status of the user or resource. 
        /// </summary>
        public FreeBusyStatus Status { get; }

        /// <summary>
        /// The subject of the item.
        /// </summary>
        public string Subject { get; }

        /// <summary>
        /// Initializes a new instance of the ScheduleItem class.
        /// </summary>
        public ScheduleItem()
        {
        }

        /// <summary>
        /// Start and End stay null when the JSON omits them, so callers must check them before use.
        /// </summary>
        internal ScheduleItem(JsonObject e)
        {
            JsonObject endObject = e.GetObjectValue(BusyTypePropertyName.End);

            if (endObject is object)
            {
                End = new DateTimeTimeZone(endObject);
            }

            IsPrivate = e.GetBooleanValue(BusyTypePropertyName.IsPrivate);
            Location = e.GetStringValue(BusyTypePropertyName.Location);

            JsonObject startObject = e.GetObjectValue(BusyTypePropertyName.Start);

            if (startObject is object)
            {
                Start = new DateTimeTimeZone(startObject);
            }

            string stringValue = e.GetStringValue(BusyTypePropertyName.Status);

            // A missing status leaves the default FreeBusyStatus value.
            if (stringValue is object)
            {
                Status = EnumExtension.GetFreeBusyStatus(stringValue);
            }

            Subject = e.GetStringValue(BusyTypePropertyName.Subject);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns> A string that represents the current object.</returns>
        public override string ToString()
        {
            return Subject;
        }
    }
}
