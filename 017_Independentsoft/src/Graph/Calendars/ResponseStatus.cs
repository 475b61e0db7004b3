/*
 * Holds a read-only response type and time parsed from JSON. The public constructor leaves the
 * type None and the time at DateTime's default.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Calendars
{
    public class ResponseStatus
    {
        public ResponseType Type
        {
            get
            {
                return type;
            }
        }

        public DateTime Time
        {
            get
            {
                return time;
            }
        }

        private readonly ResponseType type = ResponseType.None;
        private readonly DateTime time;

        public ResponseStatus()
        {
            
        }

        internal ResponseStatus(JsonObject jsonObject)
        {
            // The JSON key is "response", not "type". When no string is given, the type stays
            // None.
            String typeString = jsonObject.GetStringValue("response");
         
            if (typeString != null)
            {
                type = typeString.ToResponseType();
            }

            // Read without a presence check, unlike the type, because DateTime is a value type.
            this.time = jsonObject.GetDateTimeValue("time");
        }

        public override String ToString()
        {
            return Type.ToString();
        }
    }
}
