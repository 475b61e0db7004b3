/*
 * Represents a calendar event as a mix of settable public fields and read-only values, and
 * converts it to and from JSON. An event comes either from the public empty constructor, which
 * leaves every read-only value at its type default, or from Parse and the internal JsonObject
 * constructor, which copy each known key of a JSON object into the matching member. ToCreateJson
 * and ToUpdateJson go the other way, concatenating fragments built by JsonHelper into one object
 * string. After construction only the public fields and the contents of the lists can change,
 * because readonly fields can be assigned only inside a constructor.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Members a caller may set are plain public fields, while values that are only ever read from
    /// JSON sit behind getter-only properties over readonly fields.
    /// </summary>
    public class Event : ICreatable, IUpdatable
    {
        /// <summary>
        /// Id is read from "id" but neither ToCreateJson nor ToUpdateJson writes it, so it only
        /// carries the parsed value.
        /// </summary>
        public string Id;
        public string ChangeKey
        {
            get
            {
                return internalValue;
            }
        }

        readonly string internalValue;

        public IList<Attendee> Attendees
        {
            get
            {
                return attendees;
            }
        }

        /// <summary>
        /// The list reference is readonly but its contents are not: the JSON constructor fills it
        /// from "attendees", and callers add to it through Attendees before writing JSON.
        /// </summary>
        readonly IList<Attendee> attendees = new List<Attendee>();

        public ItemBody Body;

        public string BodyPreview
        {
            get
            {
                return bodyPreview;
            }
        }

        readonly string bodyPreview;

        /// <summary>
        /// Categories are filled from "categories" when parsing, but neither JSON writer emits
        /// them, so adding to this list does not change create or update output.
        /// </summary>
        public IList<string> Categories
        {
            get
            {
                return categories;
            }
        }

        readonly IList<string> categories = new List<string>();

        /// <summary>
        /// Holds DateTime's default, DateTime.MinValue, unless the event was parsed from JSON;
        /// LastModifiedTime and OriginalStartTime behave the same way.
        /// </summary>
        public DateTime CreatedTime
        {
            get
            {
                return createdTime;
            }
        }

        readonly DateTime createdTime;

        public DateTimeTimeZone End;

        public bool HasAttachments
        {
            get
            {
                return hasAttachments;
            }
        }

        readonly bool hasAttachments;

        /// <summary>
        /// None serves as "not set": both writers skip importance while it is None, unless an
        /// update names it explicitly; Sensitivity and ShowAs below follow the same rule.
        /// </summary>
        public Importance Importance = Importance.None;

        public bool IsAllDay;

        public bool IsCancelled;

        public bool IsOrganizer;

        public bool IsReminderOn;

        public DateTime LastModifiedTime
        {
            get
            {
                return lastModifiedTime;
            }
        }

        readonly DateTime lastModifiedTime;

        /// <summary>
        /// Location is a single object and Locations below is a separate list; each writer emits
        /// the two independently, so setting one does not fill the other.
        /// </summary>
        public Location Location;

        public IList<Location> Locations
        {
            get
            {
                return locations;
            }
        }

        readonly IList<Location> locations = new List<Location>();

        public string OnlineMeetingUrl
        {
            get
            {
                return onlineMeetingUrl;
            }
        }

        readonly string onlineMeetingUrl;

        /// <summary>
        /// Taken from the nested "organizer.emailAddress" object; if either level is missing it
        /// stays null, and it is never written back.
        /// </summary>
        public EmailAddress Organizer
        {
            get
            {
                return organizer;
            }
        }

        readonly EmailAddress organizer;

        public string OriginalEndTimeZone
        {
            get
            {
                return originalEndTimeZone;
            }
        }

        readonly string originalEndTimeZone;

        public DateTime OriginalStartTime
        {
            get
            {
                return originalStartTime;
            }
        }

        readonly DateTime originalStartTime;

        public string OriginalStartTimeZone
        {
            get
            {
                return originalStartTimeZone;
            }
        }

        readonly string originalStartTimeZone;

        public Recurrence Recurrence;

        /// <summary>
        /// Read-only and never written, so IsReminderOn can be sent but the minute count cannot.
        /// </summary>
        public int ReminderMinutesBeforeStart
        {
            get
            {
                return reminderMinutesBeforeStart;
            }
        }

        readonly int reminderMinutesBeforeStart;

        public bool ResponseRequested;

        public ResponseStatus ResponseStatus
        {
            get
            {
                return responseStatus;
            }
        }

        readonly ResponseStatus responseStatus;

        public string SeriesMasterId
        {
            get
            {
                return seriesMasterId;
            }
        }

        readonly string seriesMasterId;

        public Sensitivity Sensitivity = Sensitivity.None;

        public ShowAs ShowAs = ShowAs.None;

        public DateTimeTimeZone Start;

        public string Subject;

        /// <summary>
        /// Keeps EventType's default value when "type" is absent, because the constructor converts
        /// only a non-null string.
        /// </summary>
        public EventType Type
        {
            get
            {
                return type;
            }
        }

        readonly EventType type;

        /// <summary>
        /// Returns the value read from "iCalUId", which is kept apart from Id.
        /// </summary>
        public string Uid
        {
            get
            {
                return iCalUId;
            }
        }

        readonly string iCalUId;

        public string WebLink
        {
            get
            {
                return webLink;
            }
        }

        readonly string webLink;

        /// <summary>
        /// Holds SingleValueExtendedProperty and MultiValueExtendedProperty items. Both writers
        /// split this list by type and cast any item that is not single-valued to
        /// MultiValueExtendedProperty, so an item of any other type makes that cast throw
        /// InvalidCastException.
        /// </summary>
        public IList<ExtendedProperty> ExtendedProperties
        {
            get
            {
                return extendedProperties;
            }
        }

        readonly IList<ExtendedProperty> extendedProperties = new List<ExtendedProperty>();

        /// <summary>
        /// Creates an empty event for the caller to fill: lists are empty, enums are None, Start,
        /// End, Body and the other object fields are null, and read-only values keep their
        /// defaults.
        /// </summary>
        public Event()
        {
        }

        /// <summary>
        /// Parses the whole string and casts the root to JsonObject, so a JSON array or scalar at
        /// the root fails the cast with InvalidCastException before any member is read.
        /// </summary>
        internal static Event Parse(string json)
        {
            return new Event((JsonObject)new JsonParser(new System.IO.StringReader(json)).Parse());
        }

        /// <summary>
        /// Copies each known key of the object into this event. Missing object-valued keys such as
        /// "body", "end", "start", "location" or "recurrence" leave the member null, and missing
        /// enum strings leave the initial value in place, so a partial response gives a partly
        /// filled event rather than an error.
        /// </summary>
        internal Event(JsonObject e)
        {
            this.Id = e.GetStringValue("id");
            // The etag is stored in the field behind ChangeKey.
            this.internalValue = e.GetStringValue("@odata.etag");

            foreach (JsonObject attendee in e.GetArrayValues("attendees"))
            {
                Attendee item = new Attendee(attendee);
                this.Attendees.Add(item);
            }

            JsonObject body = e.GetObjectValue("body");

            if (body != null)
            {
                this.Body = new ItemBody(body);
            }

            this.bodyPreview = e.GetStringValue("bodyPreview");

            foreach (string category in e.GetStringArrayValues("categories"))
            {
                this.Categories.Add(category);
            }

            this.createdTime = e.GetDateTimeValue("createdDateTime");

            JsonObject end = e.GetObjectValue("end");

            if (end != null)
            {
                this.End = new DateTimeTimeZone(end);
            }

            this.hasAttachments = e.GetBooleanValue("hasAttachments");

            // A missing "importance" leaves Importance at its initial None, which ToCreateJson
            // then treats as not set.
            string importance = e.GetStringValue("importance");

            if (importance != null)
            {
                this.Importance = EnumConverter.ConvertToImportance(importance);
            }

            // GetBooleanValue gives false for a missing "isAllDay", "isCancelled", "isOrganizer",
            // "isReminderOn" or "responseRequested".
            this.IsAllDay = e.GetBooleanValue("isAllDay");
            this.IsCancelled = e.GetBooleanValue("isCancelled");
            this.IsOrganizer = e.GetBooleanValue("isOrganizer");
            this.IsReminderOn = e.GetBooleanValue("isReminderOn");
            this.lastModifiedTime = e.GetDateTimeValue("lastModifiedDateTime");

            JsonObject location = e.GetObjectValue("location");

            if (location != null)
            {
                this.Location = new Location(location);
            }

            // Null entries in "locations" are skipped so the list holds only built Location
            // objects; the same null check guards both extended property arrays below.
            foreach (JsonObject l in e.GetArrayValues("locations"))
            {
                if (l != null)
                {
                    Location item = new Location(l);
                    this.Locations.Add(item);
                }
            }

            this.onlineMeetingUrl = e.GetStringValue("onlineMeetingUrl");

            JsonObject organizerJsonObject = e.GetObjectValue("organizer");

            if (organizerJsonObject != null)
            {
                // The organizer is only recorded when the inner "emailAddress" object exists; an
                // "organizer" object without it leaves Organizer null.
                JsonObject emailAddressJsonObject = organizerJsonObject.GetObjectValue("emailAddress");

                if (emailAddressJsonObject != null)
                {
                    this.organizer = new EmailAddress(emailAddressJsonObject);
                }
            }

            this.originalEndTimeZone = e.GetStringValue("originalEndTimeZone");
            this.originalStartTime = e.GetDateTimeValue("originalStart");
            this.originalStartTimeZone = e.GetStringValue("originalStartTimeZone");

            JsonObject recurrence = e.GetObjectValue("recurrence");
            if (recurrence != null)
            {
                this.Recurrence = new Recurrence(recurrence);
            }

            this.reminderMinutesBeforeStart = e.GetIntValue("reminderMinutesBeforeStart");
            this.ResponseRequested = e.GetBooleanValue("responseRequested");

            JsonObject responseStatusJsonObject = e.GetObjectValue("responseStatus");

            if (responseStatusJsonObject != null)
            {
                this.responseStatus = new ResponseStatus(responseStatusJsonObject);
            }

            string sensitivity = e.GetStringValue("sensitivity");
            if(sensitivity != null)
            {
                this.Sensitivity = EnumConverter.ConvertToSensitivity(sensitivity);
            }

            this.seriesMasterId = e.GetStringValue("seriesMasterId");

            string showAs = e.GetStringValue("showAs");
            if (showAs != null)
            {
                this.ShowAs = EnumConverter.ConvertToShowAs(showAs);
            }

            JsonObject start = e.GetObjectValue("start");

            if (start != null)
            {
                this.Start = new DateTimeTimeZone(start);
            }

            this.Subject = e.GetStringValue("subject");

            string eventType = e.GetStringValue("type");
            if (eventType != null)
            {
                this.type = EnumConverter.ConvertToEventType(eventType);
            }

            this.iCalUId = e.GetStringValue("iCalUId");
            this.webLink = e.GetStringValue("webLink");

            // Single-valued properties are added first and multi-valued ones after, so after
            // parsing ExtendedProperties lists every single-valued item before every multi-valued
            // one, whatever their order in the JSON.
            foreach (JsonObject value in e.GetArrayValues("singleValueExtendedProperties"))
            {
                if (value != null)
                {
                    SingleValueExtendedProperty singleValueExtendedProperty = new SingleValueExtendedProperty(value);
                    this.ExtendedProperties.Add(singleValueExtendedProperty);
                }
            }

            foreach (JsonObject data in e.GetArrayValues("multiValueExtendedProperties"))
            {
                if (data != null)
                {
                    MultiValueExtendedProperty multiValueExtendedProperty = new MultiValueExtendedProperty(data);
                    this.ExtendedProperties.Add(multiValueExtendedProperty);
                }
            }
        }

        /// <summary>
        /// Builds the JSON for creating an event, adding each member only if it is set: a non-empty
        /// list, a non-null object, a true flag, an enum other than None, or a non-empty subject.
        /// False flags and empty strings therefore cannot be sent here. For example, an event with
        /// only Subject "Demo" gives "{", then the subject fragment with any trailing comma
        /// trimmed, then "}".
        /// </summary>
        public string ToCreateJson()
        {
            string result = "{";

            if (this.Attendees.Count > 0)
            {
                result += JsonHelper.ToCreateJsonArray("attendees", this.Attendees);
            }
            if (this.Body != null)
            {
                result += JsonHelper.ToCreateJson("body", this.Body);
            }
            if (this.End != null)
            {
                result += JsonHelper.ToCreateJson("end", this.End);
            }
            // HasAttachments can only be set by parsing, so it is written only for an event read
            // from JSON with "hasAttachments" true.
            if (this.HasAttachments)
            {
                result += JsonHelper.ToCreateJson("hasAttachments", this.HasAttachments);
            }
            if (this.Importance != Importance.None)
            {
                result += JsonHelper.ToCreateJson("importance", EnumConverter.ConvertFromImportance(this.Importance));
            }
            if (this.IsAllDay)
            {
                result += JsonHelper.ToCreateJson("isAllDay", this.IsAllDay);
            }
            if (this.IsCancelled)
            {
                result += JsonHelper.ToCreateJson("isCancelled", this.IsCancelled);
            }
            if (this.IsOrganizer)
            {
                result += JsonHelper.ToCreateJson("isOrganizer", this.IsOrganizer);
            }
            if (this.IsReminderOn)
            {
                result += JsonHelper.ToCreateJson("isReminderOn", this.IsReminderOn);
            }
            if (this.Location != null)
            {
                result += JsonHelper.ToCreateJson("location", this.Location);
            }
            if (this.Locations.Count > 0)
            {
                result += JsonHelper.ToCreateJsonArray("locations", this.Locations);
            }
            if (this.Recurrence != null)
            {
                result += JsonHelper.ToCreateJson("recurrence", this.Recurrence);
            }
            if (this.ResponseRequested)
            {
                result += JsonHelper.ToCreateJson("responseRequested", this.ResponseRequested);
            }
            if (this.Sensitivity != Sensitivity.None)
            {
                result += JsonHelper.ToCreateJson("sensitivity", EnumConverter.ConvertFromSensitivity(this.Sensitivity));
            }
            if (this.ShowAs != ShowAs.None)
            {
                result += JsonHelper.ToCreateJson("showAs", EnumConverter.ConvertFromShowAs(this.ShowAs));
            }
            if (this.Start != null)
            {
                result += JsonHelper.ToCreateJson("start", this.Start);
            }
            // IsNullOrEmpty leaves out an empty subject here, while ToUpdateJson sends an empty
            // subject because it only tests for null.
            if (!String.IsNullOrEmpty(this.Subject))
            {
                result += JsonHelper.ToCreateJson("subject", this.Subject);
            }
            // The list is split by type because the two kinds go under separate keys; each key is
            // written only if its group is non-empty, so a list holding only single-valued items
            // writes no multi-valued array.
            if (this.ExtendedProperties.Count > 0)
            {
                IList<SingleValueExtendedProperty> singleExtendedProperties = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiExtendedProperties = new List<MultiValueExtendedProperty>();

                for (int j = 0; j < this.ExtendedProperties.Count; ++j)
                {
                    if (this.ExtendedProperties[j] is SingleValueExtendedProperty)
                    {
                        singleExtendedProperties.Add((SingleValueExtendedProperty)this.ExtendedProperties[j]);
                    }
                    else
                    {
                        multiExtendedProperties.Add((MultiValueExtendedProperty)this.ExtendedProperties[j]);
                    }
                }

                if (singleExtendedProperties.Count > 0)
                {
                    result += JsonHelper.ToCreateJsonArray("singleValueExtendedProperties", singleExtendedProperties);
                }

                if (multiExtendedProperties.Count > 0)
                {
                    result += JsonHelper.ToCreateJsonArray("multiValueExtendedProperties", multiExtendedProperties);
                }
            }

            // Removes any commas at the end of the last fragment so the object closes cleanly;
            // with no members set the result is "{}".
            result = result.TrimEnd(new char[] { ',' });
            result += "}";
            return result;
        }

        /// <summary>
        /// Passes null, which the other overload turns into an empty list, so this writes every
        /// member that is currently set.
        /// </summary>
        public string ToUpdateJson()
        {
            return this.ToUpdateJson((IList<string>)null);
        }

        /// <summary>
        /// Works in two modes. With a null or empty list, each member is written when it is set,
        /// using the same tests as ToCreateJson except that Subject only needs to be non-null. With
        /// names given, only the listed members are written, and they are written even when null,
        /// false or None, which lets a caller send a cleared value; set members that are not listed
        /// are left out. Example: names {"subject"} with Subject null and Body set pass the null
        /// Subject to JsonHelper and write no body.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
                propertyNames = new List<string>();

            string result = "{";

            // With a List<string>, Contains uses ordinal string equality, so names must match the
            // JSON keys exactly, including case: "isAllDay" selects the flag, "IsAllDay" does not.
            if (propertyNames.Contains("attendees") || (propertyNames.Count == 0 && attendees.Count > 0))
            {
                result += JsonHelper.ToUpdateJsonArray("attendees", attendees);
            }

            if (propertyNames.Contains("body") || (propertyNames.Count == 0 && Body != null))
            {
                result += JsonHelper.ToUpdateJson("body", Body);
            }

            if (propertyNames.Contains("end") || (propertyNames.Count == 0 && End != null))
            {
                result += JsonHelper.ToUpdateJson("end", End);
            }

            if (propertyNames.Contains("hasAttachments") || (propertyNames.Count == 0 && HasAttachments))
            {
                result += JsonHelper.ToUpdateJson("hasAttachments", HasAttachments);
            }

            if (propertyNames.Contains("importance") || (propertyNames.Count == 0 && Importance != Importance.None))
            {
                result += JsonHelper.ToUpdateJson("importance", EnumConverter.ConvertFromImportance(Importance));
            }

            if (propertyNames.Contains("isAllDay") || (propertyNames.Count == 0 && IsAllDay))
            {
                result += JsonHelper.ToUpdateJson("isAllDay", IsAllDay);
            }

            if (propertyNames.Contains("isCancelled") || (propertyNames.Count == 0 && IsCancelled))
            {
                result += JsonHelper.ToUpdateJson("isCancelled", IsCancelled);
            }

            if (propertyNames.Contains("isOrganizer") || (propertyNames.Count == 0 && IsOrganizer))
            {
                result += JsonHelper.ToUpdateJson("isOrganizer", IsOrganizer);
            }

            if (propertyNames.Contains("isReminderOn") || (propertyNames.Count == 0 && IsReminderOn))
            {
                result += JsonHelper.ToUpdateJson("isReminderOn", IsReminderOn);
            }

            if (propertyNames.Contains("location") || (propertyNames.Count == 0 && Location != null))
            {
                result += JsonHelper.ToUpdateJson("location", this.Location);
            }

            if (propertyNames.Contains("locations") || (propertyNames.Count == 0 && Locations.Count > 0))
            {
                result += JsonHelper.ToUpdateJsonArray("locations", Locations);
            }

            if (propertyNames.Contains("recurrence") || (propertyNames.Count == 0 && Recurrence != null))
            {
                result += JsonHelper.ToUpdateJson("recurrence", Recurrence);
            }

            if (propertyNames.Contains("responseRequested") || (propertyNames.Count == 0 && ResponseRequested))
            {
                result += JsonHelper.ToUpdateJson("responseRequested", ResponseRequested);
            }

            if (propertyNames.Contains("sensitivity") || (propertyNames.Count == 0 && Sensitivity != Sensitivity.None))
            {
                result += JsonHelper.ToUpdateJson("sensitivity", EnumConverter.ConvertFromSensitivity(Sensitivity));
            }

            if (propertyNames.Contains("showAs") || (propertyNames.Count == 0 && ShowAs != ShowAs.None))
            {
                result += JsonHelper.ToUpdateJson("showAs", EnumConverter.ConvertFromShowAs(ShowAs));
            }

            if (propertyNames.Contains("start") || (propertyNames.Count == 0 && Start != null))
            {
                result += JsonHelper.ToUpdateJson("start", Start);
            }

            if (propertyNames.Contains("subject") || (propertyNames.Count == 0 && Subject != null))
            {
                result += JsonHelper.ToUpdateJson("subject", Subject);
            }

            // The key "singleValueExtendedProperties" selects both groups: naming it writes the
            // single-valued and the multi-valued arrays, while naming only
            // "multiValueExtendedProperties" writes neither. Each array is still left out when its
            // group is empty, so naming the key with an empty list adds nothing.
            if (propertyNames.Contains("singleValueExtendedProperties") || (propertyNames.Count == 0 && ExtendedProperties.Count > 0))
            {
                IList<SingleValueExtendedProperty> singleExtendedProperties = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiExtendedProperties = new List<MultiValueExtendedProperty>();

                for (int i = 0; i < this.ExtendedProperties.Count; i++)
                {
                    if (this.ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        singleExtendedProperties.Add((SingleValueExtendedProperty)this.ExtendedProperties[i]);
                    }
                    else
                    {
                        multiExtendedProperties.Add((MultiValueExtendedProperty)this.ExtendedProperties[i]);
                    }
                }

                if (singleExtendedProperties.Count > 0)
                {
                    result += JsonHelper.ToCreateJsonArray("singleValueExtendedProperties", singleExtendedProperties);
                }

                if (multiExtendedProperties.Count > 0)
                {
                    result += JsonHelper.ToCreateJsonArray("multiValueExtendedProperties", multiExtendedProperties);
                }
            }

            // Same closing step as ToCreateJson; when no member is selected the result is "{}".
            result = result.TrimEnd(new char[]{',' });
            result += "}";

            return result;
        }

        /// <summary>
        /// Returns Subject, which is null for an event without a subject, so string formatting that
        /// calls ToString receives null.
        /// </summary>
        public override string ToString()
        {
            return Subject;
        }
    }
}
