/*
 * Holds the fields of a device authorization response taken from a parsed JSON object: the codes,
 * the verification address, the user message, the lifetime and the polling interval.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Exchange
{
    public class DeviceAuthorizationCode
    {
        private string deviceCode;
        private string userCode;
        private string verificationUri;
        private string message;
        private int expiresIn;
        private int interval;
        /// <summary>
        /// Local clock time at which the code expires. It stays DateTime.MinValue when expires_in
        /// is zero or negative.
        /// </summary>
        private DateTime expiresOn;

        public DeviceAuthorizationCode()
        {
        }

        internal DeviceAuthorizationCode(JsonObject jsonObject)
        {
            this.deviceCode = jsonObject.GetStringValue("device_code");
            this.userCode = jsonObject.GetStringValue("user_code");
            this.verificationUri = jsonObject.GetStringValue("verification_uri");
            this.message = jsonObject.GetStringValue("message");
            this.expiresIn = jsonObject.GetIntValue("expires_in");

            if (expiresIn > 0)
            {
                // Computed once, at construction, from the local clock. For example, expires_in
                // 900 gives a time fifteen minutes after this object was created.
                this.expiresOn = DateTime.Now.AddSeconds(ExpiresIn);
            }

            this.interval = jsonObject.GetIntValue("interval");
        }

        public string DeviceCode
        {
            get { return deviceCode; }
        }

        public string UserCode
        {
            get { return userCode; }
        }

        public string VerificationUri
        {
            get { return verificationUri; }
        }

        public string Message
        {
            get { return message; }
        }

        public int ExpiresIn
        {
            get { return expiresIn; }
        }

        public int Interval
        {
            get { return interval; }
        }

        public DateTime ExpiresOn
        {
            get { return expiresOn; }
        }
    }
}
