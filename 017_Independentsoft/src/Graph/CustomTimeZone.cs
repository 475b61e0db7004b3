/*
 * Holds a time zone made of a bias, a standard offset and a daylight offset. It is read from a
 * parsed JSON object and written back as JSON text for create or update requests. The JSON
 * constructor passes the nested "standardOffset" and "daylightOffset" objects to the offset
 * classes' own constructors. The two writers call those classes' ToCreateJson and ToUpdateJson for
 * the nested parts.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph
{
	public class CustomTimeZone : TimeZoneBase
	{
        public int Bias;
        public StandardTimeZoneOffset StandardOffset;
        public DaylightTimeZoneOffset DaylightOffset;

        public CustomTimeZone()
		{
		}

		/// <summary>
		/// Each nested offset is built only when its object is present, so a missing one leaves the
		/// field null and create JSON leaves it out.
		/// </summary>
		internal CustomTimeZone(JsonObject jsonObject)
		{
			Name = jsonObject.GetStringValue("@odata.type");
			Bias = jsonObject.GetIntValue("bias");

			JsonObject objectTmp = jsonObject.GetObjectValue("standardOffset");

			if (objectTmp != null)
			{
				StandardOffset = new StandardTimeZoneOffset(objectTmp);
			}

			objectTmp = jsonObject.GetObjectValue("daylightOffset");

			if (objectTmp != null)
			{
				DaylightOffset = new DaylightTimeZoneOffset(objectTmp);
			}
		}

		public string ToCreateJson()
		{
			string json = "{";

			if (Name != null)
			{
				json += "\"@odata.type\":" + IndependentsoftJson.SerializeString(Name) + ",";
			}

			// Only a positive Bias is written, so a bias of 0 or a negative bias is left out of
			// create JSON.
			if (Bias > 0)
			{
				json += "\"bias\":" + Bias + ",";
			}

			if (StandardOffset != null)
			{
				json += "\"standardOffset\":" + StandardOffset.ToCreateJson() + ",";
			}

			if (DaylightOffset != null)
			{
				json += "\"daylightOffset\":" + DaylightOffset.ToCreateJson() + ",";
			}

			// Every field is written with a trailing comma, and trimming the last one keeps the
			// object valid; with no fields set the result is "{}".
			json = json.TrimEnd(',');
			json += "}";

			return json;
		}

		public string ToUpdateJson()
		{
            return ToUpdateJson(null);
        }

		public string ToUpdateJson(IList<string> propertyNames)
		{
            if (propertyNames == null)
			{
                propertyNames = new List<string>();
            }

            string json = "{";

            // A null or empty list sends every set field; a non-empty list sends only the named
            // ones, even when unset, and either "name" or "@odata.type" selects Name.
            if (propertyNames.Contains("@odata.type") || propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null))
            {
                json += "\"@odata.type\":" + IndependentsoftJson.SerializeString(Name) + ",";
            }

            if (propertyNames.Contains("bias") || (propertyNames.Count == 0 && Bias > 0))
            {
                json += "\"bias\":" + Bias + ",";
            }

            // When "standardOffset" is named but StandardOffset is null, it is written as JSON null;
            // the same holds for daylightOffset below.
            if (propertyNames.Contains("standardOffset") || (propertyNames.Count == 0 && StandardOffset != null))
            {
                json += "\"standardOffset\":" + (StandardOffset != null ? StandardOffset.ToUpdateJson() : "null") + ",";
            }

            if (propertyNames.Contains("daylightOffset") || (propertyNames.Count == 0 && DaylightOffset != null))
            {
                json += "\"daylightOffset\":" + (DaylightOffset != null ? DaylightOffset.ToUpdateJson() : "null") + ",";
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
	}
}
