/*
 * JSON array value holding an ordered list of JsonValue items. ToString renders them
 * comma-separated inside brackets.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Json.Parser
{
    public class JsonArray : JsonValue
    {
        private IList<JsonValue> values = new List<JsonValue>();

        public JsonArray()
        {
            
        }

        public IList<JsonValue> Values
        {
            get {  return values; }
        }

        /// <summary>
        /// For example, items true, 1 and null give "[true,1,null]", and an empty list gives "[]".
        /// A null item in the list throws NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            string json = "[";

            for (int i = 0; i < values.Count; i++)
            {
                json += values[i].ToString();

                if (i < values.Count - 1)
                {
                    json += ",";
                }
            }

            json += "]";

            return json;
        }

        public override int GetHashCode()
        {
            return values.GetHashCode();
        }

        /// <summary>
        /// values is always this instance's own List, and List does not override Equals, so two
        /// distinct arrays holding equal items compare as unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            JsonArray other = (JsonArray)obj;

            return values.Equals(other.values);
        }
    }
}
