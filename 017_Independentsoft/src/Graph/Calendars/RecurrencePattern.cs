/*
 * Represents how a calendar event repeats, read from a JSON object and written back as JSON text
 * for create and update requests. The internal constructor maps each JSON key onto a field,
 * converting strings and the month number through extension methods and keeping the None defaults
 * when a key is absent. ToCreateJson and ToUpdateJson build the JSON by string concatenation,
 * appending each member with a trailing comma and trimming the last one before closing the brace.
 * Unset values (zero numbers, None enums, an empty day list) are skipped, except type, which
 * ToCreateJson always writes.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Independentsoft.Graph.Calendars
{
    public class RecurrencePattern : ICreatable, IUpdatable
    {
        /// <summary>
        /// Readonly and exposed only through a getter, so callers and the JSON constructor add days
        /// to this list in place rather than replacing it, and the output array keeps its order.
        /// </summary>
        private readonly IList<DayOfWeek> daysOfWeek = new List<DayOfWeek>();

        public IList<DayOfWeek> DaysOfWeek
        {
            get
            {
                return daysOfWeek;
            }
        }

        public DayOfWeek FirstDayOfWeek = DayOfWeek.None;
        public DayOfWeekIndex DayIndex = DayOfWeekIndex.None;
        public Int32 DayOfMonth;
        public Int32 Interval;
        public Month Month = Month.None;
        public RecurrencePatternType Type;

        public RecurrencePattern()
        {
            
        }

        internal RecurrencePattern(JsonObject jsonObject)
        {
            DayOfMonth = jsonObject.GetIntValue("dayOfMonth");

            foreach (String dayOfWeek in jsonObject.GetStringArrayValues("daysOfWeek"))
            {
                DaysOfWeek.Add(dayOfWeek.ToDayOfWeek());
            }

            String firstDayOfWeekString = jsonObject.GetStringValue("firstDayOfWeek");

            if (firstDayOfWeekString != null)
            {
                FirstDayOfWeek = firstDayOfWeekString.ToDayOfWeek();
            }

            String dayIndexString = jsonObject.GetStringValue("index");

            if (dayIndexString != null)
            {
                DayIndex = dayIndexString.ToDayOfWeekIndex();
            }

            Interval = jsonObject.GetIntValue("interval");
            // A month of 0 is treated as unset, so Month keeps None instead of being converted.
            Int32 monthValue = jsonObject.GetIntValue("month");

            if (monthValue != 0)
            {
                this.Month = monthValue.ToMonth();
            }

            String typeString = jsonObject.GetStringValue("type");

            if (typeString != null)
            {
                Type = typeString.ToRecurrencePatternType();
            }
        }

        public String ToCreateJson()
        {
            String result = "{";

            if (DayOfMonth > 0)
            {
                result += $"\"dayOfMonth\":{DayOfMonth},";
            }

            if (DaysOfWeek.Count > 0)
            {
                result += $"\"daysOfWeek\":[{String.Join(",", ToCreateStringArray(DaysOfWeek).Select(day => "\"" + day + "\""))}],";
            }

            if (FirstDayOfWeek != DayOfWeek.None)
            {
                result += $"\"firstDayOfWeek\":\"{FirstDayOfWeek.ToCreateString()}\",";
            }

            if (DayIndex != DayOfWeekIndex.None)
            {
                result += $"\"index\":\"{DayIndex.ToCreateString()}\",";
            }

            if (Interval > 0)
            {
                result += $"\"interval\":{Interval},";
            }

            if (Month != Month.None)
            {
                // Month is written as a bare number, like dayOfMonth and interval.
                result += $"\"month\":{Month.ToCreateString()},";
            }

            result += $"\"type\":\"{Type.ToCreateString()}\",";

            // Every member ends with a comma, so trimming removes only the last one; type is
            // always written, so the object is never empty here.
            result = result.TrimEnd(',');
            result += "}";

            return result;
        }

        public String ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null list is treated as empty. With an empty list each member follows the create
        /// rules; with any names listed, only those members are written, whatever their values, and
        /// type is dropped unless named. Example: names ["interval"] with Interval 0 gives
        /// {"interval":0}.
        /// </summary>
        public String ToUpdateJson(IList<String> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<String>();
            }

            String result = "{";

            if (propertyNames.Contains("dayOfMonth") || (propertyNames.Count == 0 && DayOfMonth > 0))
            {
                result += $"\"dayOfMonth\":{DayOfMonth},";
            }

            if (propertyNames.Contains("daysOfWeek") || (propertyNames.Count == 0 && DaysOfWeek.Count > 0))
            {
                result += $"\"daysOfWeek\":[{String.Join(",", ToCreateStringArray(DaysOfWeek).Select(day => "\"" + day + "\""))}],";
            }

            if (propertyNames.Contains("firstDayOfWeek") || (propertyNames.Count == 0 && FirstDayOfWeek != DayOfWeek.None))
            {
                result += $"\"firstDayOfWeek\":\"{FirstDayOfWeek.ToCreateString()}\",";
            }

            if (propertyNames.Contains("index") || (propertyNames.Count == 0 && DayIndex != DayOfWeekIndex.None))
            {
                result += $"\"index\":\"{DayIndex.ToCreateString()}\",";
            }

            if (propertyNames.Contains("interval") || (propertyNames.Count == 0 && Interval > 0))
            {
                result += $"\"interval\":{Interval},";
            }

            if (propertyNames.Contains("month") || (propertyNames.Count == 0 && Month != Month.None))
            {
                result += $"\"month\":{Month.ToCreateString()},";
            }

            // Type has no unset value to test, so when no names are given it is always included,
            // as in ToCreateJson.
            if (propertyNames.Contains("type") || (propertyNames.Count == 0))
            {
                result += $"\"type\":\"{Type.ToCreateString()}\",";
            }

            // If the listed names match no member, nothing is appended and the result is {}.
            result = result.TrimEnd(',');
            result += "}";

            return result;
        }

        public override String ToString()
        {
            return Type.ToString();
        }

        /// <summary>
        /// Converts each day with ToCreateString in list order; the callers then wrap each string
        /// in quotes to form the JSON array items.
        /// </summary>
        private IList<String> ToCreateStringArray(IList<DayOfWeek> values)
        {
            IList<String> result = new List<String>();

            foreach (DayOfWeek value in values)
            {
                result.Add(value.ToCreateString());
            }

            return result;
        }
    }
}
