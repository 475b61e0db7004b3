/*
 * Carries a minimum and maximum size; its only constructor is internal and reads them from Graph
 * JSON.
 */
using System;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class SizeRange : ICreatable
    {
        public int MaximumSize { set; get; }

        public int MinimumSize { set; get; }

        internal SizeRange(JsonObject json)
        {
            MaximumSize = json.GetIntValue("maximumSize");
            MinimumSize = json.GetIntValue("minimumSize");
        }

        /// <summary>
        /// Zero and negative sizes count as unset and are omitted, so a range with both sizes at 0
        /// yields {}.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            if (MaximumSize > 0)
            {
                json += JsonUtil.CreateIntProperty("maximumSize", MaximumSize);
            }

            if (MinimumSize > 0)
            {
                json += JsonUtil.CreateIntProperty("minimumSize", MinimumSize);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
