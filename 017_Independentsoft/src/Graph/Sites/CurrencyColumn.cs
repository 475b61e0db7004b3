using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    ///  CurrencyColumn type defines the custom type of a column instance.
    /// </summary>
    public class CurrencyColumn : Column
    {
        /// <summary>
        ///  Specifies the locale from which to infer the currency symbol.
        /// </summary>
        public string Locale;

        /// <summary>
        /// Initializes a new instance of the CurrencyColumn class.
        /// </summary>
        public CurrencyColumn()
        {
        }

        /// <summary>
        /// Reads only "locale"; an absent member leaves Locale as whatever GetStringValue returns
        /// for a missing key.
        /// </summary>
        internal CurrencyColumn(JsonObject jsonObject)
        {
            Locale = jsonObject.GetStringValue("locale");
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public override string ToCreateJson()
        {
            string json = "";

            string innerJson = "";

            // A null Locale is left out of the create body, so the body may hold no member at all.
            if (Locale != null)
            {
				// Locale is written as a quoted JSON string.
				innerJson += "\"" + "locale" + "\":" + "" + JsonFormatter.ConvertToString(Locale) + ",";
            }

            // Each member is written with a trailing comma, and the last one is stripped here.
            // With no members this leaves an empty string, and the result is just "}".
            innerJson = innerJson.TrimEnd(',');

            json += innerJson;

            // Only the closing brace is appended. This method never writes an opening brace.
            json += "}";
            return json;
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public override string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";

            string innerJson = "";

            // A name listed in propertyNames is written even when Locale is null, in which case
            // the value after the colon is null. With an empty list, only a non-null Locale is
            // written.
            if ((propertyNames.Contains("locale")) || (propertyNames.Count == 0 && Locale != null))
            {
				innerJson += "\"" + "locale" + "\":" + "" + JsonFormatter.ConvertToString(Locale) + ",";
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
            return Locale;
        }
    }
}
