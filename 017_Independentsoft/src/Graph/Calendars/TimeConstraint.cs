using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Constraint information.
    /// </summary>
    public class TimeConstraint : ICreatable
    {
        /// <summary>
        /// The nature of the activity for which time is constrained.
        /// </summary>
        public ActivityDomain ActivityDomain = ActivityDomain.Unrestricted;

        /// <summary>
        /// Defines the specific aggregation of intervening time slots within the activity domains available in the constraint. At least one timeslot is required in the constraint.
        /// </summary>
        public IList<TimeSlot> TimeSlots
        {
            get { return timeSlots; }
        }

        private readonly IList<TimeSlot> timeSlots = new List<TimeSlot>();

        /// <summary>
        /// Initializes a new instance of the TimeConstraint class.
        /// </summary>
        public TimeConstraint()
        {
        }

        /// <summary>
        /// Without an activityDomain in the JSON, the Unrestricted initializer stays in effect.
        /// </summary>
        internal TimeConstraint(JsonObject e)
        {
            string stringValue = e.GetStringValue(TimeConstraintPropertyName.ActivityDomain);

            if (stringValue is object)
            {
                ActivityDomain = EnumExtension.GetActivityDomain(stringValue);
            }

            foreach (JsonObject item in e.GetArrayValues(TimeConstraintPropertyName.TimeSlots))
            {
                TimeSlot scheduleItem = new TimeSlot(item);
                TimeSlots.Add(scheduleItem);
            }
        }

        /// <summary>
        /// activityDomain is always written, and an empty slot list is omitted rather than sent as
        /// an empty array.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            // This uses the field initializer's default when nothing else was set.
            json += ResourceHelper.CreateJson(TimeConstraintPropertyName.ActivityDomain, ActivityDomain.ToPropertyValue());

            if (TimeSlots.Count > 0)
            {
                json += ResourceHelper.CreateJson(TimeConstraintPropertyName.TimeSlots, TimeSlots);
            }

            // Removes the comma left after the last fragment.
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
