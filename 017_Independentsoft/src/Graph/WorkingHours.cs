/*
 * Carries a list of weekdays, a start time, an end time and a time zone between JSON and this
 * object. The internal constructor fills the weekday list and picks the time zone class from the
 * nested object's "@odata.type". ToCreateJson and ToUpdateJson append one fragment per field and
 * trim the trailing comma before closing the braces. GetDaysOfWeek converts the weekday list to
 * strings for both serializers.
 */
using System.Collections.Generic;

namespace Independentsoft.Graph
{
	using Json.Parser;

	/// <summary>
	/// WorkingHours
	/// </summary>
	public class WorkingHours : ICreatable, IUpdatable
	{
		/// <summary>
		/// Readonly and exposed only through a getter, so callers change its contents but never
		/// replace the list itself.
		/// </summary>
		private readonly IList<DayOfWeek> days = new List<DayOfWeek>();

		public IList<DayOfWeek> DaysOfWeek
		{
			get
			{
				return days;
			}
		}

		public Time? StartTime;

		public Time? EndTime;

		public TimeZoneBase? TimeZone;

		/// <summary>
		/// Initializes a new instance of the WorkingHours class.
		/// </summary>
		public WorkingHours()
		{
		}

		internal WorkingHours(JsonObject jsonObject)
		{
			// Entries are parsed in array order, and duplicates are kept.
			foreach (string day in jsonObject.GetStringArrayValues("daysOfWeek"))
			{
				days.Add(DayOfWeekHelper.Parse(day));
			}

			string? startTime = jsonObject.GetStringValue("startTime");

			if (startTime != null)
			{
				StartTime = new Time(startTime);
			}

			string? endTime = jsonObject.GetStringValue("endTime");

			if (endTime != null)
			{
				EndTime = new Time(endTime);
			}

			JsonObject? timeZoneObject = jsonObject.GetObjectValue("timeZone");

			if (timeZoneObject != null)
			{
				string? oDataType = timeZoneObject.GetStringValue("@odata.type");

				// Only this exact type string yields a CustomTimeZone. A missing or different type
				// falls back to a plain TimeZoneBase.
				if (oDataType != null && oDataType == "#microsoft.graph.customTimeZone")
				{
					TimeZone = new CustomTimeZone(timeZoneObject);
				}
				else
				{ 
					TimeZone = new TimeZoneBase(timeZoneObject);
				}
			}
		}

		public string ToCreateJson()
		{
			string json = "{";

			// An empty list is omitted rather than written as an empty array.
			if (DaysOfWeek.Count > 0)
			{
				json += JsonHelper.GetJsonArrayValue("daysOfWeek", GetDaysOfWeek(DaysOfWeek));
			}

			if (StartTime != null)
			{
				json += JsonHelper.GetJsonStringValue("startTime", StartTime.ToString()!);
			}

			if (EndTime != null)
			{
				json += JsonHelper.GetJsonStringValue("endTime", EndTime.ToString()!);
			}

			if (TimeZone != null)
			{
				json += JsonHelper.GetJsonObjectValue("timeZone", TimeZone);
			}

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

			// Named properties are written even when empty or null. For example, ["daysOfWeek"]
			// with no days passes an empty list, and ["timeZone"] with TimeZone null passes null
			// to the helper.
			if (propertyNames.Contains("daysOfWeek") || (propertyNames.Count == 0 && DaysOfWeek.Count > 0))
			{
				json += JsonHelper.GetJsonArrayValue("daysOfWeek", GetDaysOfWeek(DaysOfWeek));
			}

			if (propertyNames.Contains("startTime") || (propertyNames.Count == 0 && StartTime != null))
			{
				json += JsonHelper.GetJsonStringValue("startTime", StartTime?.ToString()!);
			}

			if (propertyNames.Contains("endTime") || (propertyNames.Count == 0 && EndTime != null))
			{
				json += JsonHelper.GetJsonStringValue("endTime", EndTime?.ToString()!);
			}

			if (propertyNames.Contains("timeZone") || (propertyNames.Count == 0 && TimeZone != null))
			{
				json += JsonHelper.GetJsonObjectValue("timeZone", TimeZone);
			}

			json = json.TrimEnd(',');

			json += "}";

			return json;
		}

		/// <summary>
		/// Returns one string per entry, in the same order as the input list.
		/// </summary>
		private IList<string> GetDaysOfWeek(IList<DayOfWeek> collection)
		{
			IList<string> values = new List<string>();

			foreach (DayOfWeek day in collection)
			{
				values.Add(DayOfWeekHelper.ToString(day));
			}

			return values;
		}
	}
}
