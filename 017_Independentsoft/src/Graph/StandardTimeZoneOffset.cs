/*
 * Carries a time, a weekday occurrence, a weekday, a month and a year between JSON and this
 * object. The internal constructor reads each field from a parsed JSON object. ToCreateJson and
 * ToUpdateJson build JSON text by appending one fragment per field and then closing the braces.
 * ToCreateJson writes only fields that hold a value. ToUpdateJson can also be told exactly which
 * fields to write.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// StandardTimeZoneOffset
	/// </summary>
	public class StandardTimeZoneOffset : ICreatable, IUpdatable
	{
		public Time Time;

		public int DayOccurrence;

		/// <summary>
		/// None means "not set", so both serializers skip the weekday until it is parsed or
		/// assigned.
		/// </summary>
		public DayOfWeek DayOfWeek = DayOfWeek.None;

		public int Month;

		public int Year;

		/// <summary>
		/// Initializes a new instance of the StandardTimeZoneOffset class.
		/// </summary>
		public StandardTimeZoneOffset()
		{
		}

		internal StandardTimeZoneOffset(JsonObject jsonObject)
		{
			// A missing "time" key leaves Time null, which makes ToCreateJson omit it.
			string? timeString = jsonObject.GetStringValue("time");

			if (timeString != null)
			{
				Time = new Time(timeString);
			}

			// Zero or negative numbers are treated as unset by both serializers, so they are never
			// written unless named explicitly in ToUpdateJson.
			DayOccurrence = jsonObject.GetIntValue("dayOccurrence");

			string? dayOfWeekString = jsonObject.GetStringValue("dayOfWeek");

			if (dayOfWeekString != null)
			{
				DayOfWeek = DayOfWeekHelper.Parse(dayOfWeekString);
			}

			Month = jsonObject.GetIntValue("month");
			Year = jsonObject.GetIntValue("year");
		}

		public string ToCreateJson()
		{
			string json = "{";

			if (Time != null)
			{
				json += JsonHelper.GetJsonStringValue("time", Time.ToString());
			}

			if (DayOccurrence > 0)
			{
				json += JsonHelper.GetJsonNumberValue("dayOccurrence", DayOccurrence);
			}

			if (DayOfWeek != DayOfWeek.None)
			{
				json += JsonHelper.GetJsonStringValue("dayOfWeek", DayOfWeekHelper.ToString(DayOfWeek));
			}
			if (Month > 0)
			{
				json += JsonHelper.GetJsonNumberValue("month", Month);
			}

			if (Year > 0)
			{
				json += JsonHelper.GetJsonNumberValue("year", Year);
			}

			// Drops the separator left after the last appended field. If no field was set, the
			// result is just {}.
			json = json.TrimEnd(',');

			json += "}";

			return json;
		}

		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		public string ToUpdateJson(System.Collections.Generic.IList<string>? propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new System.Collections.Generic.List<string>();
			}

			string json = "{";

			// A named property is written even when unset. For example, ["month"] with Month 0
			// writes month as 0 and nothing else. An empty or null list falls back to the
			// ToCreateJson rule of writing only set fields.
			if (propertyNames.Contains("time") || (propertyNames.Count == 0 && Time != null))
			{
				json += JsonHelper.GetJsonStringValue("time", Time?.ToString()!);
			}

			if (propertyNames.Contains("dayOccurrence") || (propertyNames.Count == 0 && DayOccurrence > 0))
			{
				json += JsonHelper.GetJsonNumberValue("dayOccurrence", DayOccurrence);
			}

			if (propertyNames.Contains("dayOfWeek") || (propertyNames.Count == 0 && DayOfWeek != DayOfWeek.None))
			{
				json += JsonHelper.GetJsonStringValue("dayOfWeek", DayOfWeekHelper.ToString(DayOfWeek));
			}
			if (propertyNames.Contains("month") || (propertyNames.Count == 0 && Month > 0))
			{
				json += JsonHelper.GetJsonNumberValue("month", Month);
			}

			if (propertyNames.Contains("year") || (propertyNames.Count == 0 && Year > 0))
			{
				json += JsonHelper.GetJsonNumberValue("year", Year);
			}

			json = json.TrimEnd(',');

			json += "}";

			return json;
		}
	}
}
