/*
 * Records who sent a message as up to three identities: application, device and user, each read
 * from its own nested JSON object. Any identity the JSON lacks stays null, so callers must check
 * each one before use.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class ChatMessageFromIdentitySet
    {
        public Identity Application;
        public Identity Device;
        public Identity User;

        public ChatMessageFromIdentitySet()
        {
        }

        internal ChatMessageFromIdentitySet(JsonObject json)
        {
            JsonObject application = json.GetObjectValue("application");

            if (application != null)
            {
                Application = new Identity(application);
            }

            JsonObject device = json.GetObjectValue("device");

            if (device != null)
            {
                Device = new Identity(device);
            }

            JsonObject user = json.GetObjectValue("user");

            if (user != null)
            {
                User = new Identity(user);
            }
        }
    }
}
