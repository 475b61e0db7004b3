/*
 * Holds a class team's single switch on notifying guardians about assignments, read from JSON or
 * set through the public field.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamClassSettings
    {
        public bool NotifyGuardiansAboutAssignments;        

        public TeamClassSettings()
        {
        }

        internal TeamClassSettings(JsonObject json)
        {            
            NotifyGuardiansAboutAssignments = json.GetBooleanValue("notifyGuardiansAboutAssignments");
        }
    }
}
