using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// A class to work with minute, second and hour time value.
	/// </summary>
    public class Time
    {
        private int hour = 0;
        private int minute = 0;
        private int second = 0;

		/// <summary>
		/// Initializes new instance of Time class.
		/// </summary>
		public Time()
        {
        }

		/// <summary>
		/// Initializes new instance of Time class.
		/// </summary>
		/// <param name="hour">Hour value</param>
		public Time(int hour)
        {
            this.Hour = hour;
        }
        
		/// <summary>
		/// Initializes new instance of Time class.
		/// </summary>
		/// <param name="hour">Hour value</param>
		/// <param name="minute">Minute value</param>
		public Time(int hour, int minute)
        {
            // Goes through the properties so the range checks apply. If the minute is rejected,
            // the exception propagates and the object is never returned.
            this.Hour = hour;
            this.Minute = minute;
        }

		/// <summary>
		/// Initializes new instance of Time class.
		/// </summary>
		/// <param name="hour">Hour value</param>
		/// <param name="minute">Minute value</param>
		/// <param name="second">Second value</param>
		public Time(int hour, int minute, int second)
        {
            this.Hour = hour;
            this.Minute = minute;
            this.Second = second;
        }

        /// <summary>
        /// Expects a fixed "hh:mm:ss" layout such as "09:05:30", giving 9, 5 and 30. The separators
        /// at positions 2 and 5 are not checked. Any value that is not exactly 8 characters leaves
        /// the time at 00:00:00.
        /// </summary>
        internal Time(string value)
        {
            if (value != null && value.Length == 8)
            {
                // These assignments bypass the property range checks, so "99:99:99" is stored as
                // it stands. int.Parse throws on non-digit pairs.
                hour = int.Parse(value.Substring(0, 2));
                minute = int.Parse(value.Substring(3, 2));
                second = int.Parse(value.Substring(6, 2));
            }
        }

		/// <summary>
		/// Returns time in format "h:m:s".
		/// </summary>
		/// <returns>Time in format "h:m:s"</returns>
		public override string ToString()
        {
            // The "00" format pads each part to two digits, so 9:5:3 becomes "09:05:03", the same
            // layout the string constructor reads.
            string hourText = hour.ToString("00");
            string minuteText = minute.ToString("00");
            string secondText = second.ToString("00");

            return hourText + ":" + minuteText + ":" + secondText;
        }

		/// <summary>
		/// Specifies the hour value.
        /// <example>
        /// This example shows how to set value. 
        /// <code>
        /// Time time = new Time();
        /// time.Hour = 10;
        /// </code>
        /// </example>
        /// </summary>
        public int Hour
        {
            get
            {
                return hour;
            }
            set
            {
                // Accepts 0 to 23 only. Out-of-range values throw and leave the previous hour
                // unchanged.
                if (value > -1)
                {
                    if (value < 24)
                    {
                        hour = value;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Hour", "Value must be between 0 and 23");
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Hour", "Value must be between 0 and 23");
                }
            }
        }

		/// <summary>
		/// Specifies the minute value.
        /// <example>
        /// This example shows how to set value. 
        /// <code>
        /// Time time = new Time();
        /// time.Minute = 30;
        /// </code>
        /// </example>
        /// </summary>
        public int Minute
        {
            get
            {
                return minute;
            }
            set
            {
                // Accepts 0 to 59 only. Out-of-range values throw and leave the previous minute
                // unchanged.
                if (value > -1)
                {
                    if (value < 60)
                    {
                        minute = value;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Minute", "Value must be between 0 and 59");
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Minute", "Value must be between 0 and 59");
                }
            }
        }

		/// <summary>
		/// Specifies the second value.
        /// <example>
        /// This example shows how to set value. 
        /// <code>
        /// Time time = new Time();
        /// time.Second = 35;
        /// </code>
        /// </example>
        /// </summary>
        public int Second
        {
            get
            {
                return second;
            }
            set
            {
                // Accepts 0 to 59 only, so leap second 60 is rejected.
                if (value > -1)
                {
                    if (value < 60)
                    {
                        this.second = value;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("Second", "Value must be between 0 and 59");
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Second", "Value must be between 0 and 59");
                }
            }
        }
    }
}
