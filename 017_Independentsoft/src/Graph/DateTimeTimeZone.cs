/*
 * Pairs a date and time with a time zone name, which defaults to the UTC value. It converts
 * between this pair and a JSON object with dateTime and timeZone keys.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph
{
	public class DateTimeTimeZone : ICreatable, IUpdatable
	{
		public DateTime Time;
        public string TimeZoneName = TimeZoneNameValues.UTC;

		public DateTimeTimeZone()
		{
		}

		public DateTimeTimeZone(DateTime time)
		{
			Time = time;
		}

		public DateTimeTimeZone(DateTime time, string timeZoneName)
		{
			Time = time;
            TimeZoneName = timeZoneName;
		}

		internal DateTimeTimeZone(JsonObject jsonObject)
		{
			Time = jsonObject.GetDateTimeValue("dateTime");
			// The parsed value replaces the UTC default unconditionally, even when the key is
			// absent.
			TimeZoneName = jsonObject.GetStringValue("timeZone");
		}

		public string ToCreateJson()
		{
            string json = "{";

            // DateTime.MinValue, the default of an unset Time, counts as not set and is left out;
            // any later instant is written.
            if (Time.CompareTo(DateTime.MinValue) > 0)
            {
                json += "\"dateTime\":" + IndependentsoftJson.SerializeDateTime(Time, false) + ",";
            }

            if (!string.IsNullOrEmpty(TimeZoneName))
            {
                json += "\"timeZone\":" + IndependentsoftJson.SerializeString(TimeZoneName) + ",";
            }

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

            if (propertyNames.Contains("dateTime") || (propertyNames.Count == 0 && Time.CompareTo(DateTime.MinValue) > 0))
            {
                json += "\"dateTime\":" + IndependentsoftJson.SerializeDateTime(Time, false) + ",";
            }

            // Update JSON checks only for null, so an empty TimeZoneName is still written here,
            // while create JSON drops it.
            if (propertyNames.Contains("timeZone") || (propertyNames.Count == 0 && TimeZoneName != null))
            {
                json += "\"timeZone\":" + IndependentsoftJson.SerializeString(TimeZoneName) + ",";
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
	}
}
