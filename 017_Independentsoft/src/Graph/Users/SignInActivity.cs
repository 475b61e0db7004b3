/*
 * Holds a last sign-in time and request id, both read-only and set only from a parsed JSON object.
 * The public constructor leaves the time at default(DateTime) and the id null.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Users
{
	public class SignInActivity 
	{
        private readonly DateTime lastSignInTime;
        private readonly string lastSignInRequestId;

        public DateTime LastSignInTime { get { return lastSignInTime; } }

        public string LastSignInRequestId { get { return lastSignInRequestId; } }

        public SignInActivity()
        {
        }

        internal SignInActivity(JsonObject obj)
        {
            // The JSON key is "lastSignInDateTime", which differs from the property name
            // LastSignInTime.
            lastSignInTime = obj.GetDateTimeValue("lastSignInDateTime");
            lastSignInRequestId = obj.GetStringValue("lastSignInRequestId");
        }
	}
}
