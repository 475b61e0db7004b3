using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Availability information.
    /// </summary>
    public class ScheduleInformation
    {
        /// <summary>
        /// A string of comma-separated values with 15-minute time slots.
        /// </summary>
        public AvailabilityView AvailabilityView { get; }

        /// <summary>
        /// Error information.
        /// </summary>
        public FreeBusyError Error { get; }

        /// <summary>
        /// The SMTP address of the account.
        /// </summary>
        public string ScheduleId { get; }

        /// <summary>
        /// A collection of scheduleItem.
        /// </summary>
        public IList<ScheduleItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Working hours to compare with the returned availability.
        /// </summary>
        public WorkingHours WorkingHours { get; }

        private readonly IList<ScheduleItem> items = new List<ScheduleItem>();

        /// <summary>
        /// Initializes a new instance of the ScheduleInformation class.
        /// </summary>
        public ScheduleInformation()
        {
        }

        /// <summary>
        /// Reads one schedule's free/busy answer. Properties have no setters, so this constructor
        /// is the only place they are filled.
        /// </summary>
        internal ScheduleInformation(JsonObject e)
        {
            string stringValue = e.GetStringValue(BusyTypePropertyName.AvailabilityView);

            // A missing availabilityView keeps the enum default rather than failing.
            if (stringValue is object)
            {
                AvailabilityView = EnumExtension.GetAvailabilityView(stringValue);
            }

            JsonObject errorObject = e.GetObjectValue(BusyTypePropertyName.Error);

            // Error is non-null only when the service reported a problem for this schedule.
            if (errorObject is object)
            {
                Error = new FreeBusyError(errorObject);
            }

            ScheduleId = e.GetStringValue(BusyTypePropertyName.ScheduleId);

            // Each array element becomes one ScheduleItem, kept in the order received.
            foreach (JsonObject item in e.GetArrayValues(BusyTypePropertyName.Items))
            {
                ScheduleItem scheduleItem = new ScheduleItem(item);
                Items.Add(scheduleItem);
            }

            JsonObject workingHoursObject = e.GetObjectValue(BusyTypePropertyName.WorkingHours);

            if (workingHoursObject is object)
            {
                WorkingHours = new WorkingHours(workingHoursObject);
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns> A string that represents the current object. </returns>
        public override string ToString()
        {
            return ScheduleId;
        }
    }
}
