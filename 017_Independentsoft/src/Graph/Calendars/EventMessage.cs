/*
 * Converts a message that refers to a calendar event between the JSON of the Graph service and a
 * plain object with public fields. The internal constructor reads a parsed JsonObject key by key
 * and fills both the fields inherited from Message and the event fields declared here.
 * ToCreateJson and ToUpdateJson go the other way and build JSON text by hand in a StringBuilder.
 * Both writers follow one pattern: open a brace, append one fragment per chosen property (the
 * literal fragments end in a comma), strip the trailing commas, then close the brace. The event
 * type, id and change key are read during parsing, but neither writer emits them.
 */
using Independentsoft.Graph.Extended;
using Independentsoft.Graph.Mails;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Graph.Calendars
{
    /*
    Represents a message that refers to an event in a user calendar. Inherits from message. Corresponds to the eventMessage resource.
    */
    public class EventMessage : Message
    {
        /// <summary>
        /// Backing value for the read-only Type property. Only the JSON constructor assigns it, so
        /// an instance made with the public constructor keeps the enum's default value, and nothing
        /// in this class can change it afterwards.
        /// </summary>
        private readonly EventType type;

        /// <summary>
        /// True if the event lasts all day.
        /// </summary>
        public bool IsAllDay;

        /// <summary>
        /// True if the calendar is delegated.
        /// </summary>
        public bool IsDelegated;

        /// <summary>
        /// True if the meeting request is out of date.
        /// </summary>
        public bool IsOutOfDate;

        /// <summary>
        /// The location of the event.
        /// </summary>
        public Location Location;

        /// <summary>
        /// The date, time, and time zone that the event ends.
        /// </summary>
        public DateTimeTimeZone End;

        /// <summary>
        /// The recurrence pattern for the event.
        /// </summary>
        public Recurrence Recurrence;

        /// <summary>
        /// The date, time, and time zone that the event starts.
        /// </summary>
        public DateTimeTimeZone Start;

        /// <summary>
        /// The type of message.
        /// </summary>
        public MeetingMessageType MeetingMessageType = MeetingMessageType.None;

        /// <summary>
        /// The event type.
        /// </summary>
        public EventType Type { get { return type; } }

        /// <summary>
        /// Creates an empty message for the caller to fill before calling ToCreateJson. The event
        /// type stays at its default because only parsing sets it.
        /// </summary>
        public EventMessage() : base()
        {
        }

        /// <summary>
        /// Fills the object from one message resource that has already been parsed into a
        /// JsonObject. Each step stands alone. Scalars are copied as the parser returns them.
        /// Nested objects are built only when their key yields a non-null object, so a missing key
        /// leaves that field null. Collections are appended to, so the inherited lists must already
        /// exist when this runs.
        /// </summary>
        internal EventMessage(JsonObject json)
        {
            Id = json.GetStringValue("id");
            ChangeKey = json.GetStringValue("changeKey");

            // Each recipient entry wraps its address in an emailAddress object. Entries without
            // one are skipped, so the list can end up shorter than the JSON array. Elements are
            // cast straight to JsonObject, so the array is expected to hold only objects.
            foreach (JsonValue value in json.GetArrayValues("bccRecipients"))
            {
                JsonObject emailAddressJson = ((JsonObject)value).GetObjectValue("emailAddress");

                if (emailAddressJson != null)
                {
                    BccRecipients.Add(new EmailAddress(emailAddressJson));
                }
            }

            // Body stays null when the key is absent, which also keeps it out of the default
            // output of both writers.
            JsonObject bodyJson = json.GetObjectValue("body");

            if (bodyJson != null)
            {
                Body = new ItemBody(bodyJson);
            }

            BodyPreview = json.GetStringValue("bodyPreview");

            // Categories are plain strings and are appended after any already in the list.
            foreach (string category in json.GetStringArrayValues("categories"))
            {
                Categories.Add(category);
            }

            foreach (JsonValue value in json.GetArrayValues("ccRecipients"))
            {
                JsonObject emailAddressJson = ((JsonObject)value).GetObjectValue("emailAddress");

                if (emailAddressJson != null)
                {
                    CcRecipients.Add(new EmailAddress(emailAddressJson));
                }
            }

            ConversationId = json.GetStringValue("conversationId");
            ConversationIndex = json.GetStringValue("conversationIndex");
            CreatedTime = json.GetDateTimeValue("createdDateTime");

            JsonObject endJson = json.GetObjectValue("end");

            if (endJson != null)
            {
                End = new DateTimeTimeZone(endJson);
            }

            JsonObject flagJson = json.GetObjectValue("flag");

            if (flagJson != null)
            {
                Flag = new FollowupFlag(flagJson);
            }

            // The sender address sits two levels deep, under from and then emailAddress. From is
            // set only when both levels are present; otherwise it keeps its previous value.
            JsonObject fromJson = json.GetObjectValue("from");

            if (fromJson != null)
            {
                JsonObject emailAddressJson = fromJson.GetObjectValue("emailAddress");

                if (emailAddressJson != null)
                {
                    From = new EmailAddress(emailAddressJson);
                }
            }

            HasAttachments = json.GetBooleanValue("hasAttachments");

            // Importance is parsed whenever the key yields a non-null string. When the key is
            // missing, Importance keeps whatever the base class gave it, and the writers compare
            // that value against Importance.None.
            string importance = json.GetStringValue("importance");

            if (importance != null)
            {
                Importance = ImportanceExtension.Parse(importance);
            }

            // Unlike importance, an empty string is skipped here as well as a missing key, so
            // Parse never sees an empty value for this field.
            string inferenceClassification = json.GetStringValue("inferenceClassification");

            if (!String.IsNullOrEmpty(inferenceClassification))
            {
                InferenceClassification = InferenceClassificationExtension.Parse(inferenceClassification);
            }

            // Each header is built from the whole array element, with no nested wrapper, and no
            // element is skipped.
            foreach (JsonValue value in json.GetArrayValues("internetMessageHeaders"))
            {
                InternetMessageHeaders.Add(new InternetMessageHeader((JsonObject)value));
            }

            InternetMessageId = json.GetStringValue("internetMessageId");
            // These flags are read straight from their keys. The writers later emit only the ones
            // that are true, unless an update names them explicitly.
            IsAllDay = json.GetBooleanValue("isAllDay");
            IsDelegated = json.GetBooleanValue("isDelegated");
            IsDeliveryReceiptRequested = json.GetBooleanValue("isDeliveryReceiptRequested");
            IsDraft = json.GetBooleanValue("isDraft");
            IsOutOfDate = json.GetBooleanValue("isOutOfDate");
            IsRead = json.GetBooleanValue("isRead");
            IsReadReceiptRequested = json.GetBooleanValue("isReadReceiptRequested");
            LastModifiedTime = json.GetDateTimeValue("lastModifiedDateTime");

            JsonObject locationJson = json.GetObjectValue("location");

            if (locationJson != null)
            {
                Location = new Location(locationJson);
            }

            // MeetingMessageType starts at None from its field initializer, so an absent or empty
            // value leaves it at None, and both writers then omit it.
            string meetingMessageType = json.GetStringValue("meetingMessageType");

            if (!String.IsNullOrEmpty(meetingMessageType))
            {
                MeetingMessageType = MeetingMessageTypeExtension.Parse(meetingMessageType);
            }

            // Only the isMentioned flag inside mentionsPreview is kept. MentionsPreview is not
            // written back by either writer.
            JsonObject mentionsPreviewJson = json.GetObjectValue("mentionsPreview");

            if (mentionsPreviewJson != null)
            {
                MentionsPreview = mentionsPreviewJson.GetBooleanValue("isMentioned");
            }

            ParentFolderId = json.GetStringValue("parentFolderId");
            ReceivedTime = json.GetDateTimeValue("receivedDateTime");

            JsonObject recurrenceJson = json.GetObjectValue("recurrence");

            if (recurrenceJson != null)
            {
                Recurrence = new Recurrence(recurrenceJson);
            }

            // Reply-to entries use the same emailAddress wrapping as the recipient lists and skip
            // entries that lack it in the same way.
            foreach (JsonValue value in json.GetArrayValues("replyTo"))
            {
                JsonObject emailAddressJson = ((JsonObject)value).GetObjectValue("emailAddress");

                if (emailAddressJson != null)
                {
                    ReplyTo.Add(new EmailAddress(emailAddressJson));
                }
            }

            JsonObject senderJson = json.GetObjectValue("sender");

            if (senderJson != null)
            {
                JsonObject emailAddressJson = senderJson.GetObjectValue("emailAddress");

                if (emailAddressJson != null)
                {
                    Sender = new EmailAddress(emailAddressJson);
                }
            }

            SentTime = json.GetDateTimeValue("sentDateTime");

            JsonObject startJson = json.GetObjectValue("start");

            if (startJson != null)
            {
                Start = new DateTimeTimeZone(startJson);
            }

            Subject = json.GetStringValue("subject");

            foreach (JsonValue value in json.GetArrayValues("toRecipients"))
            {
                JsonObject emailAddressJson = ((JsonObject)value).GetObjectValue("emailAddress");

                if (emailAddressJson != null)
                {
                    ToRecipients.Add(new EmailAddress(emailAddressJson));
                }
            }

            // The event type is the only value stored through the readonly backing field, which is
            // why it can be set only here, in a constructor. A missing type key leaves the enum
            // default in place.
            string typeValue = json.GetStringValue("type");

            if (typeValue != null)
            {
                type = EventTypeExtension.Parse(typeValue);
            }

            JsonObject uniqueBodyJson = json.GetObjectValue("uniqueBody");

            if (uniqueBodyJson != null)
            {
                UniqueBody = new ItemBody(uniqueBodyJson);
            }

            UnsubscribeData = json.GetStringValue("unsubscribeData");
            UnsubscribeEnabled = json.GetBooleanValue("unsubscribeEnabled");
            WebLink = json.GetStringValue("webLink");

            // Single-value and multi-value extended properties arrive in separate arrays but are
            // merged into one ExtendedProperties list, single-value ones first. The writers later
            // split them again by runtime type.
            foreach (JsonValue value in json.GetArrayValues("singleValueExtendedProperties"))
            {
                // A null array element gives a null reference here and is skipped.
                JsonObject propertyJson = (JsonObject)value;

                if (propertyJson != null)
                {
                    ExtendedProperties.Add(new SingleValueExtendedProperty(propertyJson));
                }
            }

            foreach (JsonValue value in json.GetArrayValues("multiValueExtendedProperties"))
            {
                JsonObject propertyJson = (JsonObject)value;

                if (propertyJson != null)
                {
                    ExtendedProperties.Add(new MultiValueExtendedProperty(propertyJson));
                }
            }
        }

        /// <summary>
        /// Builds the JSON for creating the message and includes only properties that hold a value:
        /// non-empty lists, non-null objects, true flags, non-empty strings, and enums other than
        /// None. A field that is false or None therefore cannot be sent through this method. The
        /// result is the same as ToUpdateJson in default mode except for a few checks noted below.
        /// </summary>
        public string ToCreateJson()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");

            // Recipient arrays are written element by element using each entry's own ToJson.
            // Commas go between elements but not after the last one. The closing "]," carries the
            // comma that separates this property from the next.
            if (BccRecipients.Count > 0)
            {
                builder.Append("\"bccRecipients\":[");

                for (int i = 0; i < BccRecipients.Count; i++)
                {
                    builder.Append(BccRecipients[i].ToJson());

                    // For three recipients, i = 0 and i = 1 get a comma and i = 2 does not, which
                    // gives [a,b,c].
                    if (i + 1 != BccRecipients.Count)
                    {
                        builder.Append(",");
                    }
                }

                builder.Append("],");
            }

            if (Body != null)
            {
                builder.Append("\"body\":" + Body.ToJson() + ",");
            }

            if (Categories.Count > 0)
            {
                builder.Append(ToJsonArray("categories", Categories));
            }

            if (CcRecipients.Count > 0)
            {
                builder.Append("\"ccRecipients\":[");

                for (int i = 0; i < CcRecipients.Count; i++)
                {
                    builder.Append(CcRecipients[i].ToJson());

                    if (i + 1 != CcRecipients.Count)
                    {
                        builder.Append(",");
                    }
                }

                builder.Append("],");
            }

            // On create, a flag is written only when its status is something other than
            // NotFlagged, whereas ToUpdateJson writes any non-null Flag.
            if (Flag != null && Flag.Status != FlagStatus.NotFlagged)
            {
                builder.Append("\"flag\":" + Flag.ToJson() + ",");
            }

            if (From != null)
            {
                builder.Append("\"from\":" + From.ToJson() + ",");
            }

            if (End != null)
            {
                builder.Append("\"end\":" + End.ToJson() + ",");
            }

            if (HasAttachments)
            {
                builder.Append(ToJson("hasAttachments", HasAttachments));
            }

            // Importance.None marks an unset value here. ToRfcString supplies the text that goes
            // into the JSON.
            if (Importance != Importance.None)
            {
                builder.Append(ToJson("importance", Importance.ToRfcString()));
            }

            if (InferenceClassification != InferenceClassification.None)
            {
                builder.Append(ToJson("inferenceClassification", InferenceClassification.ToRfcString()));
            }

            if (InternetMessageHeaders.Count > 0)
            {
                builder.Append("\"internetMessageHeaders\":[");

                for (int i = 0; i < InternetMessageHeaders.Count; i++)
                {
                    builder.Append(InternetMessageHeaders[i].ToJson());

                    if (i + 1 != InternetMessageHeaders.Count)
                    {
                        builder.Append(",");
                    }
                }

                builder.Append("],");
            }

            // Empty strings are skipped on create. ToUpdateJson in default mode checks only for
            // null, so an empty InternetMessageId, Subject or UnsubscribeData is still sent there.
            if (!String.IsNullOrEmpty(InternetMessageId))
            {
                builder.Append(ToJson("internetMessageId", InternetMessageId));
            }

            if (IsAllDay)
            {
                builder.Append(ToJson("isAllDay", IsAllDay));
            }

            if (IsDelegated)
            {
                builder.Append(ToJson("isDelegated", IsDelegated));
            }

            if (IsDeliveryReceiptRequested)
            {
                builder.Append(ToJson("isDeliveryReceiptRequested", IsDeliveryReceiptRequested));
            }

            if (IsDraft)
            {
                builder.Append(ToJson("isDraft", IsDraft));
            }

            if (IsOutOfDate)
            {
                builder.Append(ToJson("isOutOfDate", IsOutOfDate));
            }

            if (IsRead)
            {
                builder.Append(ToJson("isRead", IsRead));
            }

            if (IsReadReceiptRequested)
            {
                builder.Append(ToJson("isReadReceiptRequested", IsReadReceiptRequested));
            }

            if (Location != null)
            {
                builder.Append("\"location\":" + Location.ToJson() + ",");
            }

            // None is the initializer value, so a meeting message type that was never parsed or
            // set never reaches the output.
            if (MeetingMessageType != MeetingMessageType.None)
            {
                builder.Append(ToJson("meetingMessageType", MeetingMessageType.ToRfcString()));
            }

            if (Recurrence != null)
            {
                builder.Append("\"recurrence\":" + Recurrence.ToJson() + ",");
            }

            if (ReplyTo.Count > 0)
            {
                builder.Append("\"replyTo\":[");

                for (int i = 0; i < ReplyTo.Count; i++)
                {
                    builder.Append(ReplyTo[i].ToJson());

                    if (i + 1 != ReplyTo.Count)
                    {
                        builder.Append(",");
                    }
                }

                builder.Append("],");
            }

            if (Sender != null)
            {
                builder.Append("\"sender\":" + Sender.ToJson() + ",");
            }

            if (Start != null)
            {
                builder.Append("\"start\":" + Start.ToJson() + ",");
            }

            if (!String.IsNullOrEmpty(Subject))
            {
                builder.Append(ToJson("subject", Subject));
            }

            if (ToRecipients.Count > 0)
            {
                builder.Append("\"toRecipients\":[");

                for (int i = 0; i < ToRecipients.Count; i++)
                {
                    builder.Append(ToRecipients[i].ToJson());

                    if (i + 1 != ToRecipients.Count)
                    {
                        builder.Append(",");
                    }
                }

                builder.Append("],");
            }

            if (!String.IsNullOrEmpty(UnsubscribeData))
            {
                builder.Append(ToJson("unsubscribeData", UnsubscribeData));
            }

            if (UnsubscribeEnabled)
            {
                builder.Append(ToJson("unsubscribeEnabled", UnsubscribeEnabled));
            }

            // The mixed ExtendedProperties list is split by runtime type so that each kind goes
            // under its own key. Anything that is not a SingleValueExtendedProperty is cast to
            // MultiValueExtendedProperty.
            if (ExtendedProperties.Count > 0)
            {
                IList<SingleValueExtendedProperty> singleValueProperties = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiValueProperties = new List<MultiValueExtendedProperty>();

                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        singleValueProperties.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiValueProperties.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                if (singleValueProperties.Count > 0)
                {
                    builder.Append("\"singleValueExtendedProperties\":[");

                    for (int i = 0; i < singleValueProperties.Count; i++)
                    {
                        // Create output uses each property's ToJsonForCreate form.
                        builder.Append(singleValueProperties[i].ToJsonForCreate());

                        if (i + 1 != singleValueProperties.Count)
                        {
                            builder.Append(",");
                        }
                    }

                    // A kind with no entries writes no key at all. For example, a list holding
                    // only multi-value properties produces no singleValueExtendedProperties entry.
                    builder.Append("],");
                }

                if (multiValueProperties.Count > 0)
                {
                    builder.Append("\"multiValueExtendedProperties\":[");

                    for (int i = 0; i < multiValueProperties.Count; i++)
                    {
                        builder.Append(multiValueProperties[i].ToJsonForCreate());

                        if (i + 1 != multiValueProperties.Count)
                        {
                            builder.Append(",");
                        }
                    }

                    builder.Append("],");
                }
            }

            // TrimEnd removes every trailing comma, which drops the separator left by the last
            // fragment. Example: with only Body set, the builder holds {"body":X, and this yields
            // {"body":X}. With nothing set, the builder holds only "{" and the result is {}.
            string json = builder.ToString().TrimEnd(',');
            json += "}";

            return json;
        }

        /// <summary>
        /// Shorthand for the default update, in which only properties that hold a value are sent.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Builds the JSON for updating the message. With a null or empty propertyNames list, it
        /// writes only properties that hold a value, much as ToCreateJson does. With names given,
        /// it writes exactly the named properties whatever their value, so a caller can send a
        /// null, an empty list or false explicitly; every unnamed property is left out even if it
        /// is set. Contains on the given list does the matching, so with a List&lt;string&gt; the
        /// names must match the JSON keys exactly, case included.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // A null list is replaced by an empty one, so every test below can pick default mode
            // with propertyNames.Count == 0.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            StringBuilder builder = new StringBuilder();
            builder.Append("{");

            // Example: with propertyNames = ["subject"] and two Bcc recipients, this test is
            // false, because the list is not empty and does not name bccRecipients, so the
            // recipients are not sent. With an empty list they would be sent.
            if (propertyNames.Contains("bccRecipients") || (propertyNames.Count == 0 && BccRecipients.Count > 0))
            {
                builder.Append(ToUpdateJsonArray("bccRecipients", BccRecipients));
            }

            // When body is named, Body is passed to the helper even if it is null.
            if (propertyNames.Contains("body") || (propertyNames.Count == 0 && Body != null))
            {
                builder.Append(ToUpdateJson("body", Body));
            }

            if (propertyNames.Contains("categories") || (propertyNames.Count == 0 && Categories.Count > 0))
            {
                builder.Append(ToUpdateJsonArray("categories", Categories));
            }

            if (propertyNames.Contains("ccRecipients") || (propertyNames.Count == 0 && CcRecipients.Count > 0))
            {
                builder.Append(ToUpdateJsonArray("ccRecipients", CcRecipients));
            }

            // Any non-null Flag is sent here, including one whose status is NotFlagged, unlike on
            // create.
            if (propertyNames.Contains("flag") || (propertyNames.Count == 0 && Flag != null))
            {
                builder.Append(ToUpdateJson("flag", Flag));
            }

            if (propertyNames.Contains("end") || (propertyNames.Count == 0 && End != null))
            {
                builder.Append(ToUpdateJson("end", End));
            }

            if (propertyNames.Contains("from") || (propertyNames.Count == 0 && From != null))
            {
                builder.Append(ToUpdateJson("from", From));
            }

            // In default mode, boolean properties are sent only when true, so setting one to false
            // requires naming it in propertyNames.
            if (propertyNames.Contains("hasAttachments") || (propertyNames.Count == 0 && HasAttachments))
            {
                builder.Append(ToUpdateJson("hasAttachments", HasAttachments));
            }

            if (propertyNames.Contains("importance") || (propertyNames.Count == 0 && Importance != Importance.None))
            {
                builder.Append(ToUpdateJson("importance", Importance.ToRfcString()));
            }

            if (propertyNames.Contains("inferenceClassification") || (propertyNames.Count == 0 && InferenceClassification != InferenceClassification.None))
            {
                builder.Append(ToUpdateJson("inferenceClassification", InferenceClassification.ToRfcString()));
            }

            if (propertyNames.Contains("internetMessageHeaders") || (propertyNames.Count == 0 && InternetMessageHeaders.Count > 0))
            {
                builder.Append(ToUpdateJsonArray("internetMessageHeaders", InternetMessageHeaders));
            }

            // Default mode checks only for null here, so an empty string is still sent.
            if (propertyNames.Contains("internetMessageId") || (propertyNames.Count == 0 && InternetMessageId != null))
            {
                builder.Append(ToUpdateJson("internetMessageId", InternetMessageId));
            }

            if (propertyNames.Contains("isAllDay") || (propertyNames.Count == 0 && IsAllDay))
            {
                builder.Append(ToUpdateJson("isAllDay", IsAllDay));
            }

            if (propertyNames.Contains("isDelegated") || (propertyNames.Count == 0 && IsDelegated))
            {
                builder.Append(ToUpdateJson("isDelegated", IsDelegated));
            }

            if (propertyNames.Contains("isDeliveryReceiptRequested") || (propertyNames.Count == 0 && IsDeliveryReceiptRequested))
            {
                builder.Append(ToUpdateJson("isDeliveryReceiptRequested", IsDeliveryReceiptRequested));
            }

            if (propertyNames.Contains("isDraft") || (propertyNames.Count == 0 && IsDraft))
            {
                builder.Append(ToUpdateJson("isDraft", IsDraft));
            }

            if (propertyNames.Contains("isOutOfDate") || (propertyNames.Count == 0 && IsOutOfDate))
            {
                builder.Append(ToUpdateJson("isOutOfDate", IsOutOfDate));
            }

            if (propertyNames.Contains("isRead") || (propertyNames.Count == 0 && IsRead))
            {
                builder.Append(ToUpdateJson("isRead", IsRead));
            }

            if (propertyNames.Contains("isReadReceiptRequested") || (propertyNames.Count == 0 && IsReadReceiptRequested))
            {
                builder.Append(ToUpdateJson("isReadReceiptRequested", IsReadReceiptRequested));
            }

            if (propertyNames.Contains("location") || (propertyNames.Count == 0 && Location != null))
            {
                builder.Append(ToUpdateJson("location", Location));
            }

            if (propertyNames.Contains("meetingMessageType") || (propertyNames.Count == 0 && MeetingMessageType != MeetingMessageType.None))
            {
                builder.Append(ToUpdateJson("meetingMessageType", MeetingMessageType.ToRfcString()));
            }

            if (propertyNames.Contains("recurrence") || (propertyNames.Count == 0 && Recurrence != null))
            {
                builder.Append(ToUpdateJson("recurrence", Recurrence));
            }

            if (propertyNames.Contains("replyTo") || (propertyNames.Count == 0 && ReplyTo.Count > 0))
            {
                builder.Append(ToUpdateJsonArray("replyTo", ReplyTo));
            }

            if (propertyNames.Contains("sender") || (propertyNames.Count == 0 && Sender != null))
            {
                builder.Append(ToUpdateJson("sender", Sender));
            }

            if (propertyNames.Contains("start") || (propertyNames.Count == 0 && Start != null))
            {
                builder.Append(ToUpdateJson("start", Start));
            }

            if (propertyNames.Contains("subject") || (propertyNames.Count == 0 && Subject != null))
            {
                builder.Append(ToUpdateJson("subject", Subject));
            }

            if (propertyNames.Contains("toRecipients") || (propertyNames.Count == 0 && ToRecipients.Count > 0))
            {
                builder.Append(ToUpdateJsonArray("toRecipients", ToRecipients));
            }

            if (propertyNames.Contains("unsubscribeData") || (propertyNames.Count == 0 && UnsubscribeData != null))
            {
                builder.Append(ToUpdateJson("unsubscribeData", UnsubscribeData));
            }

            if (propertyNames.Contains("unsubscribeEnabled") || (propertyNames.Count == 0 && UnsubscribeEnabled))
            {
                builder.Append(ToUpdateJson("unsubscribeEnabled", UnsubscribeEnabled));
            }

            // Naming either extended-property key selects both kinds. With
            // ["singleValueExtendedProperties"] and a list holding one of each kind, both arrays
            // are written. A kind with no entries writes nothing even when it is named, unlike the
            // other named properties.
            if (propertyNames.Contains("singleValueExtendedProperties") || propertyNames.Contains("multiValueExtendedProperties") || (propertyNames.Count == 0 && ExtendedProperties.Count > 0))
            {
                IList<SingleValueExtendedProperty> singleValueProperties = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiValueProperties = new List<MultiValueExtendedProperty>();

                // Same split by runtime type as in ToCreateJson: anything that is not single-value
                // is cast to MultiValueExtendedProperty.
                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        singleValueProperties.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiValueProperties.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                if (singleValueProperties.Count > 0)
                {
                    builder.Append(ToUpdateJsonArray("singleValueExtendedProperties", singleValueProperties));
                }

                if (multiValueProperties.Count > 0)
                {
                    builder.Append(ToUpdateJsonArray("multiValueExtendedProperties", multiValueProperties));
                }
            }

            // Same trimming as on create, so a call that selects no property returns {}.
            string json = builder.ToString().TrimEnd(',');
            json += "}";

            return json;
        }

        /// <summary>
        /// Returns the subject alone, which is null when no subject was set or parsed.
        /// </summary>
        public override string ToString()
        {
            return Subject;
        }
    }
}
