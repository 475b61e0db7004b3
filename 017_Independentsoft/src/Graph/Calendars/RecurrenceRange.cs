/*
 * Describes when a recurrence starts and stops: start and end dates, an occurrence count, a time
 * zone name and a range type. It converts these to and from JSON. Dates are written as yyyy-MM-dd
 * with the invariant culture, so only the date part is sent and the format does not depend on the
 * machine's culture. DateTime.MinValue, 0 and a null or empty time zone count as unset on create
 * and are left out, but the range type is always written there.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Graph.Calendars
{
    public class RecurrenceRange : ICreatable, IUpdatable
    {
        public DateTime EndDate;
        public Int32 NumberOfOccurrences;
        public String RecurrenceTimeZone;
        public DateTime StartDate;
        /// <summary>
        /// NoEnd is the starting type. ToUpdateJson treats it as unset when no names are given.
        /// </summary>
        public RecurrenceRangeType Type = RecurrenceRangeType.NoEnd;

        public RecurrenceRange()
        {
            
        }

        internal RecurrenceRange(JsonObject jsonObject)
        {
            this.EndDate = jsonObject.GetDateTimeValue("endDate");
            this.NumberOfOccurrences = jsonObject.GetIntValue("numberOfOccurrences");
            this.RecurrenceTimeZone = jsonObject.GetStringValue("recurrenceTimeZone");
            this.StartDate = jsonObject.GetDateTimeValue("startDate");

            String typeString = jsonObject.GetStringValue("type");

            if (typeString != null)
            {
                Type = typeString.ToRecurrenceRangeType();
            }
        }

        public String ToCreateJson()
        {
            String result = "{";

            // A DateTime that was never assigned equals MinValue, so it fails this test and is
            // omitted. The same holds for StartDate below.
            if (EndDate.CompareTo(DateTime.MinValue) > 0)
            {
                result += $"\"endDate\":\"{EndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}\",";
            }

            if (NumberOfOccurrences > 0)
            {
                result += $"\"numberOfOccurrences\":{NumberOfOccurrences},";
            }

            if (!String.IsNullOrEmpty(RecurrenceTimeZone))
            {
                result += $"\"recurrenceTimeZone\":\"{RecurrenceTimeZone}\",";
            }

            if (StartDate.CompareTo(DateTime.MinValue) > 0)
            {
                result += $"\"startDate\":\"{StartDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}\",";
            }

            // Type is always written and comes last, so the trim below removes its trailing comma.
            result += $"\"type\":\"{Type.ToCreateString()}\",";

            result = result.TrimEnd(',');
            result += "}";

            return result;
        }

        public String ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty list selects every field that is set. Otherwise exactly the named fields
        /// are written, even at MinValue or 0.
        /// </summary>
        public String ToUpdateJson(IList<String> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<String>();
            }

            String result = "{";

            if (propertyNames.Contains("endDate") || (propertyNames.Count == 0 && EndDate.CompareTo(DateTime.MinValue) > 0))
            {
                result += $"\"endDate\":\"{EndDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}\",";
            }

            if (propertyNames.Contains("numberOfOccurrences") || (propertyNames.Count == 0 && NumberOfOccurrences > 0))
            {
                result += $"\"numberOfOccurrences\":{NumberOfOccurrences},";
            }

            // Unlike ToCreateJson, this checks only for null, so an empty time zone counts as set
            // here.
            if (propertyNames.Contains("recurrenceTimeZone") || (propertyNames.Count == 0 && RecurrenceTimeZone != null))
            {
                result += $"\"recurrenceTimeZone\":\"{RecurrenceTimeZone}\",";
            }

            if (propertyNames.Contains("startDate") || (propertyNames.Count == 0 && StartDate.CompareTo(DateTime.MinValue) > 0))
            {
                result += $"\"startDate\":\"{StartDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}\",";
            }

            // When no names are given, a NoEnd type is left out of the update. ToCreateJson always
            // writes it.
            if (propertyNames.Contains("type") || (propertyNames.Count == 0 && Type != RecurrenceRangeType.NoEnd))
            {
                result += $"\"type\":\"{Type.ToCreateString()}\",";
            }

            result = result.TrimEnd(',');
            result += "}";

            return result;
        }
    }
}
