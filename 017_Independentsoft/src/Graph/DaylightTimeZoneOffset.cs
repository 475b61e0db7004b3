/*
 * Holds the daylight part of a time zone (a time, a day occurrence, a weekday, a month, a year and
 * a bias) and converts it between parsed JSON and JSON text. The JSON constructor reads each
 * property, parsing the time through Time and the weekday name through DayOfWeekHelper.
 * ToCreateJson and ToUpdateJson turn these back into strings through the same two types.
 * CustomTimeZone nests the result under "daylightOffset".
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph
{
	public class DaylightTimeZoneOffset : ICreatable, IUpdatable
	{
		public Time Time;
        public int DayOccurrence;
        /// <summary>
        /// DayOfWeek.None marks an unset weekday; the writers skip it unless "dayOfWeek" is named
        /// in an update.
        /// </summary>
        public DayOfWeek DayOfWeek = DayOfWeek.None;
        public int Month;
        public int Year;
        public int DaylightBias;

		public DaylightTimeZoneOffset()
		{
		}

		internal DaylightTimeZoneOffset(JsonObject jsonObject)
		{
			// A missing "time" or "dayOfWeek" leaves Time null and DayOfWeek at None, and the
			// writers treat both as unset.
			string value = jsonObject.GetStringValue("time");

			if (value != null)
			{
				Time = new Time(value);
			}

            DayOccurrence = jsonObject.GetIntValue("dayOccurrence");

			value = jsonObject.GetStringValue("dayOfWeek");

			if (value != null)
			{
				DayOfWeek = DayOfWeekHelper.GetDayOfWeek(value);
			}

            Month = jsonObject.GetIntValue("month");
            Year = jsonObject.GetIntValue("year");
            DaylightBias = jsonObject.GetIntValue("daylightBias");
        }

		public string ToCreateJson()
		{
            string json = "{";

            if (Time != null)
            {
                json += "\"time\":" + IndependentsoftJson.SerializeString(Time.ToString()) + ",";
            }

            // Each number is written only when above zero, so a zero or negative DaylightBias, for
            // example -60, is dropped from create JSON; ToUpdateJson with "daylightBias" named
            // sends it whatever its value.
            if (DayOccurrence > 0)
            {
                json += "\"dayOccurrence\":" + DayOccurrence + ",";
            }

            if (DayOfWeek != DayOfWeek.None)
            {
                json += "\"dayOfWeek\":" + IndependentsoftJson.SerializeString(DayOfWeekHelper.GetDayOfWeekString(DayOfWeek)) + ",";
            }

            if (Month > 0)
            {
                json += "\"month\":" + Month + ",";
            }

            if (Year > 0)
            {
                json += "\"year\":" + Year + ",";
            }

            if (DaylightBias > 0)
            {
                json += "\"daylightBias\":" + DaylightBias + ",";
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

		public string ToUpdateJson()
		{
            return ToUpdateJson(null);
        }

		/// <summary>
		/// A null or empty list writes every set property; otherwise only the listed names are
		/// written, each with its current value, so naming "month" while Month is 0 sends
		/// "month":0.
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
		{
            if (propertyNames == null)
			{
                propertyNames = new List<string>();
            }

            string json = "{";

            // Naming "time" while Time is null sends "time":null.
            if (propertyNames.Contains("time") || (propertyNames.Count == 0 && Time != null))
            {
                json += "\"time\":" + IndependentsoftJson.SerializeString(Time?.ToString()) + ",";
            }

            if (propertyNames.Contains("dayOccurrence") || (propertyNames.Count == 0 && DayOccurrence > 0))
            {
                json += "\"dayOccurrence\":" + DayOccurrence + ",";
            }

            if (propertyNames.Contains("dayOfWeek") || (propertyNames.Count == 0 && DayOfWeek != DayOfWeek.None))
            {
                json += "\"dayOfWeek\":" + IndependentsoftJson.SerializeString(DayOfWeekHelper.GetDayOfWeekString(DayOfWeek)) + ",";
            }

            if (propertyNames.Contains("month") || (propertyNames.Count == 0 && Month > 0))
            {
                json += "\"month\":" + Month + ",";
            }

            if (propertyNames.Contains("year") || (propertyNames.Count == 0 && Year > 0))
            {
                json += "\"year\":" + Year + ",";
            }

            if (propertyNames.Contains("daylightBias") || (propertyNames.Count == 0 && DaylightBias > 0))
            {
                json += "\"daylightBias\":" + DaylightBias + ",";
            }

            // Removes the comma left by the last written property before the object is closed,
            // giving "{}" when nothing was written.
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
	}
}
