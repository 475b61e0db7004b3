/*
 * Holds a user's automatic-reply settings and converts them to and from JSON. The internal
 * constructor reads a parsed JsonObject. Absent keys keep the field defaults, and nested times are
 * handed to DateTimeTimeZone. ToCreateJson and ToUpdateJson build JSON text by string
 * concatenation, and both escape the reply messages through EscapeJsonString. Each builder appends
 * entries that end in a comma, trims the final comma, and then closes the brace.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Graph.Users
{
    public class AutomaticRepliesSettings : ICreatable, IUpdatable
    {
        /// <summary>
        /// While this stays None, ToCreateJson leaves out externalAudience, and an update with an
        /// empty property list does the same.
        /// </summary>
        public ExternalAudience ExternalAudience = ExternalAudience.None;
        public string ExternalReplyMessage;
        public string InternalReplyMessage;
        public DateTimeTimeZone ScheduledEndTime;
        public DateTimeTimeZone ScheduledStartTime;
        /// <summary>
        /// Unlike the other fields, status has no null or None check on create, so this default is
        /// written whenever nothing else sets it.
        /// </summary>
        public AutomaticRepliesStatus Status = AutomaticRepliesStatus.Disabled;

        public AutomaticRepliesSettings()
        {

        }

        /// <summary>
        /// Enum.Parse here is case-sensitive. A string that does not match a member name exactly
        /// throws ArgumentException instead of falling back to the default.
        /// </summary>
        internal AutomaticRepliesSettings(JsonObject jsonObject)
        {
            var externalAudienceStr = jsonObject.GetStringValue("externalAudience");

            if (externalAudienceStr != null)
            {
                ExternalAudience = (ExternalAudience)Enum.Parse(typeof(ExternalAudience), externalAudienceStr);
            }

            ExternalReplyMessage = jsonObject.GetStringValue("externalReplyMessage");
            InternalReplyMessage = jsonObject.GetStringValue("internalReplyMessage");

            // A missing time object leaves the field null, which makes both JSON builders skip it
            // unless the key is named explicitly in an update.
            JsonObject scheduledEndTimeObject = jsonObject.GetObjectValue("scheduledEndTime");

            if (scheduledEndTimeObject != null)
            {
                ScheduledEndTime = new DateTimeTimeZone(scheduledEndTimeObject);
            }

            JsonObject scheduledStartTimeObject = jsonObject.GetObjectValue("scheduledStartTime");

            if (scheduledStartTimeObject != null)
            {
                ScheduledStartTime = new DateTimeTimeZone(scheduledStartTimeObject);
            }

            var statusStr = jsonObject.GetStringValue("status");

            if (statusStr != null)
            {
                Status = (AutomaticRepliesStatus)Enum.Parse(typeof(AutomaticRepliesStatus), statusStr);
            }
        }

        public string ToCreateJson()
        {
            string createJson = "{";

            if (ExternalAudience != ExternalAudience.None)
            {
                createJson += "\"externalAudience\": \"" + ExternalAudience.ToString() + "\",";
            }

            if (ExternalReplyMessage != null)
            {
                createJson += "\"externalReplyMessage\": \"" + EscapeJsonString(ExternalReplyMessage) + "\",";
            }

            if (InternalReplyMessage != null)
            {
                createJson += "\"internalReplyMessage\": \"" + EscapeJsonString(InternalReplyMessage) + "\",";
            }

            if (ScheduledEndTime != null)
            {
                createJson += "\"scheduledEndTime\": " + ScheduledEndTime.ToCreateJson() + ",";
            }

            if (ScheduledStartTime != null)
            {
                createJson += "\"scheduledStartTime\": " + ScheduledStartTime.ToCreateJson() + ",";
            }

            // Status is unconditional, so the create JSON is never empty. With all defaults the
            // result is {"status": "Disabled"}.
            createJson += "\"status\": \"" + Status.ToString() + "\",";
            // Only the last entry leaves a trailing comma, and trimming it keeps the object valid
            // JSON.
            createJson = createJson.TrimEnd(new char[] { ',' });
            createJson += "}";
            return createJson;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty list means every set field is written. A non-empty list writes only the
        /// listed names, even when their values are null or default. For example,
        /// ["externalReplyMessage"] with a null message gives {"externalReplyMessage": ""}, because
        /// EscapeJsonString turns null into an empty string.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string updateJson = "{";

            // A listed externalAudience is written even when it is None, so None can be sent
            // explicitly.
            if (propertyNames.Contains("externalAudience") || (propertyNames.Count == 0 && ExternalAudience != ExternalAudience.None))
            {
                updateJson += "\"externalAudience\": \"" + ExternalAudience.ToString() + "\",";
            }

            if (propertyNames.Contains("externalReplyMessage") || (propertyNames.Count == 0 && ExternalReplyMessage != null))
            {
                updateJson += "\"externalReplyMessage\": \"" + EscapeJsonString(ExternalReplyMessage) + "\",";
            }

            if (propertyNames.Contains("internalReplyMessage") || (propertyNames.Count == 0 && InternalReplyMessage != null))
            {
                updateJson += "\"internalReplyMessage\": \"" + EscapeJsonString(InternalReplyMessage) + "\",";
            }

            if (propertyNames.Contains("scheduledEndTime") || (propertyNames.Count == 0 && ScheduledEndTime != null))
            {
                // When scheduledEndTime is listed but the value is null, the key is written as
                // JSON null.
                updateJson += "\"scheduledEndTime\": " + (ScheduledEndTime != null ? ScheduledEndTime.ToUpdateJson() : "null") + ",";
            }

            if (propertyNames.Contains("scheduledStartTime") || (propertyNames.Count == 0 && ScheduledStartTime != null))
            {
                // The same rule holds for scheduledStartTime: listing it with a null value writes null.
                updateJson += "\"scheduledStartTime\": " + (ScheduledStartTime != null ? ScheduledStartTime.ToUpdateJson() : "null") + ",";
            }

            // With a non-empty list that omits "status", status is left out. So
            // ["scheduledEndTime"] with a null end time yields {"scheduledEndTime": null}.
            if (propertyNames.Contains("status") || propertyNames.Count == 0)
            {
                updateJson += "\"status\": \"" + Status.ToString() + "\",";
            }

            // If the list names no known key, nothing was appended and the result is "{}".
            updateJson = updateJson.TrimEnd(new char[] { ',' });
            updateJson += "}";
            return updateJson;
        }

        /// <summary>
        /// Escapes a value for placement between JSON quotes. A null value becomes an empty string,
        /// not JSON null.
        /// </summary>
        private static string EscapeJsonString(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder(value.Length);

            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20 || c == '\u2028' || c == '\u2029')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }

            return sb.ToString();
        }
    }
}
