using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// A time of day held as separate hour, minute and second fields. The public setters keep each
    /// field in range, and ToString gives "HH:mm:ss".
    /// </summary>
    public class Time
    {
		private int hour;
		private int minute;
		private int second;

        public Time()
        {
        }

        public Time(int hour)
        {
			Hour=hour;
        }

        public Time(int hour, int minute)
        {
			Hour=hour;
			Minute=minute;
        }

        public Time(int hour, int minute, int second)
        {
			Hour=hour;
			Minute=minute;
			Second=second;
        }

        /// <summary>
        /// Builds a Time from a value in "HH:mm:ss" form. Any other length gives 00:00:00.
        /// </summary>
        internal Time(string time)
        {
			ParseTime(time);
        }

        public override string ToString()
        {
			// Each part is zero-padded to two digits. For example, 9, 5 and 0 become "09:05:00".
			string dateValue=hour.ToString("00")+":"+minute.ToString("00")+":"+second.ToString("00");
			return dateValue;
        }

        private void ParseTime(string dateValue)
        {
			// The separators at positions 2 and 5 are never checked. Non-digit text in a part
			// makes int.Parse throw, and the parsed values are stored without the range checks in
			// the setters.
			if(dateValue!=null && dateValue.Length==8)
			{
				hour=int.Parse(dateValue.Substring(0, 2));
			    minute=int.Parse(dateValue.Substring(3, 2));
			    second=int.Parse(dateValue.Substring(6, 2));
			}
        } 

		/// <summary>
		/// Specifies a value that represents the hour value for this time, expressed as a number between 0-23.
		/// </summary>
		public int Hour 
		{ 
			get 
			{
				return hour;
			}

			set 
			{
				// The hour is accepted from 0 to 23 inclusive. Any other value throws and leaves
				// the stored hour unchanged.
				if(value>-1 && value<24)
				{
					hour=value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Hour", "Value must be between 0 and 23");
				}
			}
	    }

		/// <summary>
		/// Specifies a value that represents the minute value for this time, expressed as a number between 0-59.
		/// </summary>
		public int Minute 
		{ 
			get 
			{
				return minute;
			}

			set 
			{
				if(value>-1 && value<60)
				{
					minute=value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Minute", "Value must be between 0 and 59");
				}
			}
	    }

		/// <summary>
		/// Specifies a value that represents the second value for this time, expressed as a number between 0-59.
		/// </summary>
		public int Second 
		{ 
			get 
			{
				return second;
			}

			set 
			{
				if(value>-1 && value<60)
				{
				    second=value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Second", "Value must be between 0 and 59");
				}
			}
	    }
    }
}
