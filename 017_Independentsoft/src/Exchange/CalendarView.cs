using System;
using System.Globalization;
using System.Xml.Schema;

namespace Independentsoft.Exchange
{
    /// <summary> 
	/// Represents a calendar view used to retrieve appointments.
	/// </summary>
    public class CalendarView : View
    {
        private DateTime startTime;
        private DateTime endTime;

		/// <summary>
		/// Creates a new calendar view.
		/// </summary>
        public CalendarView()
        {
        }

		/// <summary>
		/// Creates a calendar view of a specified time period.
		/// </summary>
		/// <param name="startTime">Start time of the view.</param>
		/// <param name="endTime">End time of the view.</param>
        public CalendarView(DateTime startTime, DateTime endTime)
        {
            this.startTime = startTime;
            this.endTime = endTime;
        }

		/// <summary>
		/// Creates a calendar view of a specified time period with a specified maximum number of entries returned.
		/// </summary>
		/// <param name="startTime">Start time of the view.</param>
		/// <param name="endTime">End time of the view.</param>
		/// <param name="maxEntriesReturned">Maximum number of entries returned.</param>
        public CalendarView(DateTime startTime, DateTime endTime, int maxEntriesReturned)
        {
            this.startTime = startTime;
            this.endTime = endTime;
	          this.maxEntriesReturned = maxEntriesReturned;
        }

        internal override string ToXml(string name)
        {
            // The element is written with the wm prefix, so the enclosing request must declare
            // that prefix.
            string xml = "<wm:" + name;

            // Zero or a negative value leaves the MaxEntriesReturned attribute out entirely.
            if (maxEntriesReturned > 0)
            {
                xml += " MaxEntriesReturned=\"" + maxEntriesReturned + "\"";
            }

            // A start or end time left at DateTime.MinValue, as from the parameterless
            // constructor, is treated as unset and no attribute is written.
            if (startTime.CompareTo(DateTime.MinValue) > 0)
            {
                // Converted to UTC and written with a literal Z in invariant culture, so
                // 2024-03-01 10:00 local at UTC+2 becomes 2024-03-01T08:00:00Z; an Unspecified
                // Kind is treated as local by ToUniversalTime.
                xml += " StartTime=\"" + startTime.ToUniversalTime().ToString("yyyy-MM-dd'T'HH':'mm':'ss'Z'", CultureInfo.InvariantCulture) + "\"";
            }

            if (endTime.CompareTo(DateTime.MinValue) > 0)
            {
                xml += " EndTime=\"" + endTime.ToUniversalTime().ToString("yyyy-MM-dd'T'HH':'mm':'ss'Z'", CultureInfo.InvariantCulture) + "\"";
            }
                
            return xml + "/>";
        }

		/// <summary>
		/// Gets or sets start time of the view.
		/// </summary>
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

		/// <summary>
		/// Gets or sets end time of the view.
		/// </summary>
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
    }
}
