/*
 * Pairs a recurrence pattern with a range and turns them into JSON bodies for create and update
 * requests. Each part writes itself through its own ToCreateJson or ToUpdateJson. The JSON
 * constructor builds a part only when its object is present.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    public class Recurrence : ICreatable, IUpdatable
    {
        public RecurrencePattern Pattern;
        public RecurrenceRange Range;

        public Recurrence()
        {

        }

        public Recurrence(RecurrencePattern pattern, RecurrenceRange range)
        {
            this.Pattern = pattern;
            this.Range = range;
        }

        internal Recurrence(JsonObject jsonObject)
        {
            JsonObject patternObject = jsonObject.GetObjectValue("pattern");

            if (patternObject != null)
            {
                Pattern = new RecurrencePattern(patternObject);
            }

            JsonObject rangeObject = jsonObject.GetObjectValue("range");

            if (rangeObject != null)
            {
                Range = new RecurrenceRange(rangeObject);
            }
        }

        public String ToCreateJson()
        {
            String result = "{";

            if (Pattern != null)
            {
                result += $"\"pattern\":{Pattern.ToCreateJson()},";
            }

            if (Range != null)
            {
                result += $"\"range\":{Range.ToCreateJson()},";
            }

            // Each property is written with a trailing comma, so trimming the last one keeps the
            // object valid. With both parts null the result is "{}".
            result = result.TrimEnd(',');
            result += "}";

            return result;
        }

        public String ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty list sends every part that is set. A non-empty list sends exactly the
        /// named parts, even when they are unset.
        /// </summary>
        public String ToUpdateJson(IList<String> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<String>();
            }

            String result = "{";

            // && binds tighter than ||, so this means "named, or no names given and Pattern is
            // set".
            if (propertyNames.Contains("pattern") || propertyNames.Count == 0 && Pattern != null)
            {
                // A Pattern that is named but null is written as JSON null rather than skipped. A
                // set Pattern writes its own full update body.
                result += $"\"pattern\":{(Pattern != null ? Pattern.ToUpdateJson() : "null")},";
            }

            if (propertyNames.Contains("range") || propertyNames.Count == 0 && Range != null)
            {
                result += $"\"range\":{(Range != null ? Range.ToUpdateJson() : "null")},";
            }

            result = result.TrimEnd(',');
            result += "}";

            return result;
        }

        /// <summary>
        /// Falls back to object.ToString, the type's name, when no pattern is set.
        /// </summary>
        public override String ToString()
        {
            if (Pattern != null)
            {
                return Pattern.ToString();
            }

            return base.ToString();
        }
    }
}
