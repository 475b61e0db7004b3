using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// This holds a column default as either a formula or a literal value. Both strings are
    /// written as quoted JSON strings.
    /// </summary>
    public class DefaultColumnValue : ICreatable , IUpdatable 
    {
        public string Formula;
        public string Value;

        public DefaultColumnValue()
        {
        }

        internal DefaultColumnValue(JsonObject jsonObject)
        {
            Formula = jsonObject.GetStringValue("formula");
            Value = jsonObject.GetStringValue("value");
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public string ToCreateJson()
        {
            string json = "";

            string innerJson = "";

            // Both members are optional. When both are set, both are written, formula first.
            if (Formula != null)
            {
				innerJson += "\"" + "formula" + "\":" + "" + JsonFormatter.ConvertToString(Formula) + ",";
            }
            if (Value != null)
            {
				innerJson += "\"" + "value" + "\":" + "" + JsonFormatter.ConvertToString(Value) + ",";
            }

            // This strips the trailing comma. With neither member set, the result is "}".
            innerJson = innerJson.TrimEnd(',');

            json += innerJson;

            json += "}";
            return json;
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";

            string innerJson = "";

            // Names listed in propertyNames are written even when their value is null, as null.
            // With an empty list, only non-null members are written.
            if ((propertyNames.Contains("formula")) || (propertyNames.Count == 0 && Formula != null))
            {
				innerJson += "\"" + "formula" + "\":" + "" + JsonFormatter.ConvertToString(Formula) + ",";
            }
            if ((propertyNames.Contains("value")) || (propertyNames.Count == 0 && Value != null))
            {
				innerJson += "\"" + "value" + "\":" + "" + JsonFormatter.ConvertToString(Value) + ",";
            }
            innerJson = innerJson.TrimEnd(',');

            json += innerJson;

            json += "}";
            return json;
        }

        /// <summary>
        /// Returns String that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Returns Value only. A default that is given as a formula therefore shows as null.
            return Value;
        }
    }
}
