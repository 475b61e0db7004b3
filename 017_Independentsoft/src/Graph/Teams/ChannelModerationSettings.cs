/*
 * Reads a channel's moderation switches from JSON. The two booleans are copied as given, and each
 * restriction string is mapped to its enum through Utilities.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class ChannelModerationSettings
    {
        public bool AllowNewMessageFromBots;
        public bool AllowNewMessageFromConnectors;
        /// <summary>
        /// Both restriction fields start as UnknownFutureValue and keep it whenever the JSON yields
        /// no string for them, as with the public constructor.
        /// </summary>
        public ChannelReplyRestriction ReplyRestriction = ChannelReplyRestriction.UnknownFutureValue;
        public ChannelUserNewMessageRestriction UserNewMessageRestriction = ChannelUserNewMessageRestriction.UnknownFutureValue;

        public ChannelModerationSettings()
        {
        }

        internal ChannelModerationSettings(JsonObject json)
        {
            AllowNewMessageFromBots = json.GetBooleanValue("allowNewMessageFromBots");
            AllowNewMessageFromConnectors = json.GetBooleanValue("allowNewMessageFromConnectors");

            string replyRestriction = json.GetStringValue("replyRestriction");

            if (replyRestriction != null)
            {
                ReplyRestriction = Utilities.GetChannelReplyRestriction(replyRestriction);
            }

            string userNewMessageRestriction = json.GetStringValue("userNewMessageRestriction");

            if (userNewMessageRestriction != null)
            {
                UserNewMessageRestriction = Utilities.GetChannelUserNewMessageRestriction(userNewMessageRestriction);
            }
        }
    }
}
