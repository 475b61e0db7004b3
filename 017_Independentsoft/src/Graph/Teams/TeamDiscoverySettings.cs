/*
 * Holds one team discovery switch, whether the team appears in Teams search and suggestions, read
 * from JSON or set by hand.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamDiscoverySettings
    {
        public bool ShowInTeamsSearchAndSuggestions;        

        public TeamDiscoverySettings()
        {
        }

        internal TeamDiscoverySettings(JsonObject json)
        {            
            ShowInTeamsSearchAndSuggestions = json.GetBooleanValue("showInTeamsSearchAndSuggestions");
        }
    }
}
