/*
 * Holds the response to a device authorization request: the device and user codes, the
 * verification URI, a message, an expiry in seconds and an interval. Parse turns JSON text into a
 * JsonObject, and the internal constructor reads the snake_case keys. All members are read-only
 * after construction.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph
{
    public class DeviceAuthorizationCode
    {
        private readonly string _deviceCode;
        public string DeviceCode { get { return _deviceCode; } }

        private readonly string _userCode;
        public string UserCode { get { return _userCode; } }

        private readonly string _verificationUri;
        public string VerificationUri { get { return _verificationUri; } }

        private readonly string _message;
        public string Message { get { return _message; } }

        private readonly int _expiresIn;
        public int ExpiresIn { get { return _expiresIn; } }

        private readonly int _interval;
        public int Interval { get { return _interval; } }

        private readonly DateTime _expiresOn;
        public DateTime ExpiresOn { get { return _expiresOn; } }

        public DeviceAuthorizationCode()
        {
        }

        internal static DeviceAuthorizationCode Parse(string json)
        {
            // The cast requires the top-level JSON value to be an object.
            return new DeviceAuthorizationCode((JsonObject)new JsonParser(new System.IO.StringReader(json)).Parse());
        }

        internal DeviceAuthorizationCode(JsonObject jsonObject)
        {
            _deviceCode = jsonObject.GetStringValue("device_code");
            _userCode = jsonObject.GetStringValue("user_code");
            _verificationUri = jsonObject.GetStringValue("verification_uri");
            _message = jsonObject.GetStringValue("message");
            _expiresIn = jsonObject.GetIntValue("expires_in");

            // ExpiresOn is fixed at construction in local time; expires_in 900 gives now plus 15
            // minutes. A zero or negative expiry leaves it at DateTime.MinValue.
            if (ExpiresIn > 0)
            {
                _expiresOn = DateTime.Now.AddSeconds(ExpiresIn);
            }

            _interval = jsonObject.GetIntValue("interval");
        }
    }
}
