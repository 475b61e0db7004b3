/*
 * Holds a team's five messaging switches on editing and deleting messages and on team and channel
 * mentions. Each is copied from the JSON boolean of the same name. All five are false after the
 * public constructor, the bool default.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamMessagingSettings
    {
        public bool AllowUserEditMessages;
        public bool AllowUserDeleteMessages;
        public bool AllowOwnerDeleteMessages;
        public bool AllowTeamMentions;
        public bool AllowChannelMentions;
        
        public TeamMessagingSettings()
        {
        }

        internal TeamMessagingSettings(JsonObject json)
        {
            AllowUserEditMessages = json.GetBooleanValue("allowUserEditMessages");
            AllowUserDeleteMessages = json.GetBooleanValue("allowUserDeleteMessages");
            AllowOwnerDeleteMessages = json.GetBooleanValue("allowOwnerDeleteMessages");
            AllowTeamMentions = json.GetBooleanValue("allowTeamMentions");
            AllowChannelMentions = json.GetBooleanValue("allowChannelMentions");
        }
    }
}
