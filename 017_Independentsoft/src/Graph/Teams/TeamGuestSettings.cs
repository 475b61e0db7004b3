/*
 * Holds whether guests of a team may create, update or delete channels, read from two JSON
 * booleans or set through the public fields.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamGuestSettings
    {
        public bool AllowCreateUpdateChannels;
        public bool AllowDeleteChannels;

        public TeamGuestSettings()
        {
        }

        internal TeamGuestSettings(JsonObject json)
        {
            AllowCreateUpdateChannels = json.GetBooleanValue("allowCreateUpdateChannels");
            AllowDeleteChannels = json.GetBooleanValue("allowDeleteChannels");
        }
    }
}
