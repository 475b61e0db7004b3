using System;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// The change information for an ongoing pending upload session.
    /// </summary>
    public class PendingContentUpdate
    {
        private readonly DateTime queuedTime;

        /// <summary>
        /// Determines the earliest time at which a pending content update for the item was queued. It is a Timestamp instance in ISO 8601 format.
        /// </summary>
        public DateTime QueuedTime
        {
            get { return queuedTime; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PendingContentUpdate" /> class.
        /// </summary>
        public PendingContentUpdate()
        {
        }

        internal PendingContentUpdate(Json.Parser.JsonObject e)
        {
            // Reads the "queuedDateTime" key; when absent, the value is whatever GetDateTimeValue
            // returns for missing keys, likely DateTime.MinValue.
            queuedTime = e.GetDateTimeValue("queuedDateTime");
        }
    }
}
