/*
 * Pairs a channel id with its team id, filled from the channelId and teamId members of a JSON
 * object or set directly through the public fields.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class ChannelIdentity
    {
        public string ChannelId;
        public string TeamId;

        public ChannelIdentity()
        {
        }

        internal ChannelIdentity(JsonObject json)
        {
            ChannelId = json.GetStringValue("channelId");
            TeamId = json.GetStringValue("teamId");
        }

        public override string ToString()
        {
            return ChannelId;
        }
    }
}
