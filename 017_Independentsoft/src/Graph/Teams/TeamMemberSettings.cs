/*
 * Holds a team's six member permission switches for channels, private channels, apps, tabs and
 * connectors. Each is copied from the JSON boolean of the same name in the internal constructor.
 * The public constructor leaves all six false, the bool default, so set the ones needed by hand.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamMemberSettings
    {
        public bool AllowCreateUpdateChannels;
        public bool AllowCreatePrivateChannels;
        public bool AllowDeleteChannels;
        public bool AllowAddRemoveApps;
        public bool AllowCreateUpdateRemoveTabs;
        public bool AllowCreateUpdateRemoveConnectors;

        public TeamMemberSettings()
        {
        }

        internal TeamMemberSettings(JsonObject json)
        {
            AllowCreateUpdateChannels = json.GetBooleanValue("allowCreateUpdateChannels");
            AllowCreatePrivateChannels = json.GetBooleanValue("allowCreatePrivateChannels");
            AllowDeleteChannels = json.GetBooleanValue("allowDeleteChannels");
            AllowAddRemoveApps = json.GetBooleanValue("allowAddRemoveApps");
            AllowCreateUpdateRemoveTabs = json.GetBooleanValue("allowCreateUpdateRemoveTabs");
            AllowCreateUpdateRemoveConnectors = json.GetBooleanValue("allowCreateUpdateRemoveConnectors");
        }
    }
}
