/*
 * Reads an upload session from JSON: the URL to send data to, its expiry and the byte ranges still
 * expected, with each range string turned into a ByteRange.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class UploadSession
    {
        private readonly string uploadUrl = null;
        private readonly DateTime expirationTime = DateTime.MinValue;
        /// <summary>
        /// Initialized at declaration, so Ranges is an empty list rather than null when no ranges
        /// were sent.
        /// </summary>
        private readonly IList<ByteRange> ranges = new List<ByteRange>();


        public string UploadUrl
        {
            get { return uploadUrl; }
        }

        public DateTime ExpirationTime
        {
            get { return expirationTime; }
        }

        public IList<ByteRange> Ranges
        {
            get { return ranges; }
        }

        public UploadSession()
        {
        }

        internal UploadSession(JsonObject e)
        {
            uploadUrl = e.GetStringValue("uploadUrl");
            expirationTime = e.GetDateTimeValue("expirationDateTime");

            IList<string> rangesStringList = e.GetStringArrayValues("nextExpectedRanges");

            // A null or empty "nextExpectedRanges" ends construction early; the two scalar fields
            // are already set by then.
            if (rangesStringList == null || rangesStringList.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < rangesStringList.Count; i++)
            {
                ByteRange range = new ByteRange(rangesStringList[i]);

                Ranges.Add(range);
            }
        }
    }
}
