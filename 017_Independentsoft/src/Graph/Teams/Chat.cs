/*
 * Models a Teams chat in both directions. The internal constructor fills it from a JSON object,
 * including the members and installed apps arrays, and ToCreateJson and ToUpdateJson build request
 * bodies by hand as strings. Id, the timestamps, the viewpoint and the web URL are readonly and
 * come only from JSON, while Topic and Type are writable. Members and InstalledApps expose their
 * lists so callers can add entries before creating. Both writers open a brace, append name/value
 * pairs, trim the trailing comma and close the brace.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class Chat : ICreatable, IUpdatable
    {
        private readonly string id;
        public string Topic;
        private readonly DateTime createdTime;
        private readonly DateTime lastUpdatedTime;
        /// <summary>
        /// Holds the enum's zero value until it is set or a chatType string is read.
        /// </summary>
        public ChatType Type;
        private readonly ChatViewpoint viewpoint;
        private readonly string webUrl;
        /// <summary>
        /// Both lists are created for every instance, so the Count checks in ToCreateJson and
        /// callers' Add calls never meet null.
        /// </summary>
        private readonly IList<ConversationMember> members = new List<ConversationMember>();
        private readonly IList<TeamsApp> installedApps = new List<TeamsApp>();

        public string Id
        {
            get { return id; }
        }

        public DateTime CreatedTime
        {
            get { return createdTime; }
        }

        public DateTime LastUpdatedTime
        {
            get { return lastUpdatedTime; }
        }

        public ChatViewpoint Viewpoint
        {
            get { return viewpoint; }
        }

        public string WebUrl
        {
            get { return webUrl; }
        }

        public IList<ConversationMember> Members
        {
            get { return members; }
        }

        public IList<TeamsApp> InstalledApps
        {
            get { return installedApps; }
        }

        public Chat()
        {
        }

        internal Chat(JsonObject json)
        {
            id = json.GetStringValue("id");
            Topic = json.GetStringValue("topic");
            createdTime = json.GetDateTimeValue("createdDateTime");
            lastUpdatedTime = json.GetDateTimeValue("lastUpdatedDateTime");

            string type = json.GetStringValue("chatType");

            if (type != null)
            {
                Type = Utilities.GetChatType(type);
            }

            JsonObject viewpoint = json.GetObjectValue("viewpoint");

            if (viewpoint != null)
            {
                // The this. prefix is needed because the local variable of the same name hides the
                // field.
                this.viewpoint = new ChatViewpoint(viewpoint);
            }

            webUrl = json.GetStringValue("webUrl");

            // Each array entry becomes a ConversationMember, added in array order.
            foreach (JsonObject item in json.GetArrayValues("members"))
            {
                ConversationMember conversationMember = new ConversationMember(item);
                members.Add(conversationMember);
            }

            foreach (JsonObject item in json.GetArrayValues("installedApps"))
            {
                TeamsApp teamsApp = new TeamsApp(item);
                installedApps.Add(teamsApp);
            }
        }

        /// <summary>
        /// Writes Topic only when it is non-empty and chatType always. Viewpoint, members and
        /// installedApps are written only when present or non-empty, so a chat with nothing set
        /// yields just the chatType pair.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            if (!string.IsNullOrEmpty(Topic))
            {
                json += JavaScriptObjectNotation.ToNameValue("topic", Topic);
            }

            json += JavaScriptObjectNotation.ToNameValue("chatType", Utilities.ToString(Type));

            if (Viewpoint != null)
            {
                json += JavaScriptObjectNotation.ToNameValues("viewpoint", Viewpoint);
            }

            if (Members.Count > 0)
            {
                json += JavaScriptObjectNotation.ToNameValues("members", Members);
            }

            if (installedApps.Count > 0)
            {
                json += JavaScriptObjectNotation.ToNameValues("installedApps", InstalledApps);
            }

            // Strips a trailing comma before the closing brace, so the last written pair does not
            // end with one whichever optional pairs were skipped.
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Only Topic is written, and only when it is non-empty; with an empty or null Topic, "{"
        /// plus "}" gives the result {}.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (!string.IsNullOrEmpty(Topic))
            {
                json += JavaScriptObjectNotation.ToNameValue("topic", Topic);
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public override string ToString()
        {
            return Topic;
        }
    }
}
