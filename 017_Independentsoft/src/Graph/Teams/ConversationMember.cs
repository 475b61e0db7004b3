/*
 * Holds a Microsoft Graph conversation member, either filled from parsed JSON by the internal
 * constructor or set by callers, and serializes it back to a JSON body with ToCreateJson. Id can
 * only be set from JSON, while Roles is a read-only reference to a mutable list that callers can
 * add to.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class ConversationMember : ICreatable
    {
        private readonly string id;
        public string DisplayName;
        private readonly IList<string> roles = new List<string>();
        public string UserId;
        public string Email;
        public string TenantId;
        public DateTime VisibleHistoryStartTime;

        public string Id
        {
            get { return id; }
        }

        public IList<string> Roles
        {
            get { return roles; }
        }

        public ConversationMember()
        {
        }

        internal ConversationMember(JsonObject json)
        {
            id = json.GetStringValue("id");
            DisplayName = json.GetStringValue("displayName");

            // Entries are appended to the list created with the field.
            foreach (string item in json.GetStringArrayValues("roles"))
            {
                roles.Add(item);
            }

            UserId = json.GetStringValue("userId");
            Email = json.GetStringValue("email");
            TenantId = json.GetStringValue("tenantId");
            VisibleHistoryStartTime = json.GetDateTimeValue("visibleHistoryStartDateTime");
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (!string.IsNullOrEmpty(DisplayName))
            {
                json += JavaScriptObjectNotation.ToNameValue("displayName", DisplayName);
            }

            if (roles.Count > 0)
            {
                json += JavaScriptObjectNotation.ToNameValues("roles", roles);
            }

            // A default DateTime equals MinValue, so an unset time is left out, and only later
            // values are written.
            if (VisibleHistoryStartTime.CompareTo(DateTime.MinValue) > 0)
            {
                json += JavaScriptObjectNotation.ToNameValue("visibleHistoryStartDateTime", VisibleHistoryStartTime, false);
            }

            // A null UserId omits both the type marker and the user binding, while an empty string
            // still writes them; Id, Email and TenantId are never written.
            if (UserId != null)
            {
                json += JavaScriptObjectNotation.ToNameValue("@odata.type", "#microsoft.graph.aadUserConversationMember");
                json += JavaScriptObjectNotation.ToNameValue("user@odata.bind", "https://graph.microsoft.com/v1.0/users('" + UserId + "')");
            }

            // Removes any trailing commas before closing; with no fields set the result is {}.
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
