// Stand-in for Google.Apis.Calendar.v3 (not served by a registry): the data types part 001 calls, with
// the Calendar API's JSON names.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

namespace Google.Apis.Calendar.v3.Data
{
    public class Event
    {
        [JsonProperty("id")] public virtual string Id { get; set; }
        [JsonProperty("status")] public virtual string Status { get; set; }
        [JsonProperty("summary")] public virtual string Summary { get; set; }
        [JsonProperty("description")] public virtual string Description { get; set; }
        [JsonProperty("location")] public virtual string Location { get; set; }
        [JsonProperty("start")] public virtual EventDateTime Start { get; set; }
        [JsonProperty("end")] public virtual EventDateTime End { get; set; }
        [JsonProperty("recurrence")] public virtual IList<string> Recurrence { get; set; }
        [JsonProperty("recurringEventId")] public virtual string RecurringEventId { get; set; }
        [JsonProperty("privateCopy")] public virtual bool? PrivateCopy { get; set; }
        [JsonProperty("transparency")] public virtual string Transparency { get; set; }
        [JsonProperty("extendedProperties")] public virtual ExtendedPropertiesData ExtendedProperties { get; set; }
        [JsonProperty("reminders")] public virtual RemindersData Reminders { get; set; }

        public class ExtendedPropertiesData
        {
            [JsonProperty("private")] public virtual IDictionary<string, string> Private { get; set; }
            [JsonProperty("shared")] public virtual IDictionary<string, string> Shared { get; set; }
        }

        public class RemindersData
        {
            [JsonProperty("useDefault")] public virtual bool? UseDefault { get; set; }
            [JsonProperty("overrides")] public virtual IList<EventReminder> Overrides { get; set; }
        }
    }

    /// <summary>A start or end: dateTime (RFC 3339) for timed events, date (yyyy-mm-dd) for all-day ones.</summary>
    public class EventDateTime
    {
        [JsonProperty("date")] public virtual string Date { get; set; }
        [JsonProperty("dateTime")] public virtual string DateTimeRaw { get; set; }
        [JsonProperty("timeZone")] public virtual string TimeZone { get; set; }

        [JsonIgnore]
        public virtual DateTime? DateTime
        {
            get { return DateTimeRaw == null ? (DateTime?)null : System.DateTime.Parse(DateTimeRaw, CultureInfo.InvariantCulture); }
            set { DateTimeRaw = value == null ? null : value.Value.ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz", CultureInfo.InvariantCulture); }
        }
    }

    public class EventReminder
    {
        [JsonProperty("method")] public virtual string Method { get; set; }
        [JsonProperty("minutes")] public virtual int? Minutes { get; set; }
    }

    public class Events
    {
        [JsonProperty("items")] public virtual IList<Event> Items { get; set; }
        [JsonProperty("nextPageToken")] public virtual string NextPageToken { get; set; }
    }

    public class Calendar
    {
        [JsonProperty("id")] public virtual string Id { get; set; }
        [JsonProperty("summary")] public virtual string Summary { get; set; }
        [JsonProperty("description")] public virtual string Description { get; set; }
    }

    public class CalendarList
    {
        [JsonProperty("items")] public virtual IList<CalendarListEntry> Items { get; set; }
    }

    public class CalendarListEntry
    {
        [JsonProperty("id")] public virtual string Id { get; set; }
        [JsonProperty("summary")] public virtual string Summary { get; set; }
        [JsonProperty("primary")] public virtual bool? Primary { get; set; }
        [JsonProperty("colorId")] public virtual string ColorId { get; set; }
    }

    public class Colors
    {
        [JsonProperty("kind")] public virtual string Kind { get; set; }
    }
}
