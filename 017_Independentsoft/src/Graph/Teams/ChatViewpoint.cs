/*
 * Holds the time a chat's last message was read, taken from JSON.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Teams
{
    public class ChatViewpoint
    {
        public DateTime LastMessageReadTime;

        public ChatViewpoint()
        {
        }

        internal ChatViewpoint(JsonObject json)
        {
            LastMessageReadTime = json.GetDateTimeValue("lastMessageReadDateTime");
        }

        public override string ToString()
        {
            // Formats with the invariant culture, so the text does not change with the machine's
            // regional settings.
            return LastMessageReadTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
