/*
 * Holds a Teams channel read from a JSON object. The internal constructor copies each named member
 * into a field. It maps the membershipType string to an enum through Utilities, and it builds the
 * nested moderation settings only when that object is present. Id, WebUrl and CreatedTime are
 * readonly and are set only by that constructor, so a Channel made with the public constructor
 * keeps them at their defaults while the public fields stay writable.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Teams
{
    public class Channel
    {
        private readonly string id;
        private readonly string webUrl;
        private readonly DateTime createdTime;

        public string Id
        {
            get { return id; }
        }

        public string WebUrl
        {
            get { return webUrl; }
        }

        public DateTime CreatedTime
        {
            get { return createdTime; }
        }

        public string Description;
        public string DisplayName;
        public bool IsFavoriteByDefault;
        public string Email;
        /// <summary>
        /// Stays UnknownFutureValue when the JSON yields no membershipType string.
        /// </summary>
        public ChannelMembershipType MembershipType = ChannelMembershipType.UnknownFutureValue;
        public ChannelModerationSettings ModerationSettings;

        public Channel()
        {
        }

        /// <summary>
        /// Being internal, this is the only way Id, WebUrl and CreatedTime get values, and only
        /// code in this assembly can call it.
        /// </summary>
        internal Channel(JsonObject json)
        {
            id = json.GetStringValue("id");
            Description = json.GetStringValue("description");
            DisplayName = json.GetStringValue("displayName");
            IsFavoriteByDefault = json.GetBooleanValue("isFavoriteByDefault");
            Email = json.GetStringValue("email");
            webUrl = json.GetStringValue("webUrl");

            string membershipType = json.GetStringValue("membershipType");

            if (membershipType != null)
            {
                MembershipType = Utilities.GetChannelMembershipType(membershipType);
            }

            createdTime = json.GetDateTimeValue("createdDateTime");

            JsonObject moderationSettings = json.GetObjectValue("moderationSettings");

            if (moderationSettings != null)
            {
                // Left null when moderationSettings is absent, so callers must check before use.
                ModerationSettings = new ChannelModerationSettings(moderationSettings);
            }
        }

        /// <summary>
        /// Returns DisplayName, which is null for an instance whose name was never set.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
