/*
 * Holds the message and response code that a free/busy lookup reports, read once from a JSON
 * object and exposed read-only. An instance made with the public constructor keeps both values
 * null, and ToString returns the message.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Calendars
{
    public class FreeBusyError
    {
        private readonly String message = null;
        private readonly String responseCode = null;

        public String Message
        {
            get
            {
                return message;
            }
        }

        public String ResponseCode
        {
            get
            {
                return responseCode;
            }
        }

        public FreeBusyError()
        {

        }

        /// <summary>
        /// Only this constructor sets the readonly fields, from the "message" and "responseCode"
        /// keys.
        /// </summary>
        internal FreeBusyError(JsonObject jsonObject)
        {
            this.message = jsonObject.GetStringValue("message");
            this.responseCode = jsonObject.GetStringValue("responseCode");
        }

        public override String ToString()
        {
            return Message;
        }
    }
}
