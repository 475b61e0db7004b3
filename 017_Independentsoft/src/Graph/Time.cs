using System;
using System.Globalization;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Time
	/// </summary>
	public class Time
	{
		private int hour;
		private int minute;
		private int second;

		/// <summary>
		/// Initializes a new instance of the Time class.
		/// </summary>
		public Time()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Time class.
		/// </summary>
		/// <param name="hour">0-23 hour.</param>
		public Time(int hour)
		{
			Hour = hour;
		}

		/// <summary>
		/// Initializes a new instance of the Time class.
		/// </summary>
		/// <param name="hour">0-23 hour.</param>
		/// <param name="minute">0-59 minute.</param>
		public Time(int hour, int minute)
		{
			Hour = hour;
			Minute = minute;
		}

		/// <summary>
		/// Initializes a new instance of the Time class.
		/// </summary>
		/// <param name="hour">0-23 hour.</param>
		/// <param name="minute">0-59 minute.</param>
		/// <param name="second">0-59 second.</param>
		public Time(int hour, int minute, int second)
		{
			Hour = hour;
			Minute = minute;
			Second = second;
		}

		/// <summary>
		/// Reads fixed positions from a value such as "08:30:00.0000000": digits at 0-1, 3-4 and
		/// 6-7. A null or shorter string leaves 00:00:00. The fields are assigned directly, so the
		/// property range checks do not run here.
		/// </summary>
		internal Time(string value)
		{
			if (value != null && value.Length >= 8)
			{
				hour = int.Parse(value.Substring(0, 2), CultureInfo.InvariantCulture);
				minute = int.Parse(value.Substring(3, 2), CultureInfo.InvariantCulture);
				second = int.Parse(value.Substring(6, 2), CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Public setters reject values outside their range, so a Time built through the public
		/// constructors always holds a valid clock time.
		/// </summary>
		public int Hour
		{
			get
			{
				return hour;
			}
			set
			{
				if (value >= 0 && value < 24)
				{
					hour = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Hour", "Non-negative number and less than 24 is required.");
				}
			}
		}

		public int Minute
		{
			get
			{
				return minute;
			}
			set
			{
				if (value >= 0 && value < 60)
				{
					minute = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Minute", "Non-negative number and less than 60 is required.");
				}
			}
		}

		public int Second
		{
			get
			{
				return second;
			}
			set
			{
				if (value >= 0 && value < 60)
				{
					second = value;
				}
				else
				{
					throw new ArgumentOutOfRangeException("Second", "Non-negative number and less than 60 is required.");
				}
			}
		}

		/// <summary>
		/// Two-digit parts with seven fractional zeros, e.g. 9:05:00 gives "09:05:00.0000000". The
		/// invariant culture keeps the digits stable across locales.
		/// </summary>
		public override string ToString()
		{
			string hourString = hour.ToString("00", CultureInfo.InvariantCulture);
			string minuteString = minute.ToString("00", CultureInfo.InvariantCulture);
			string secondString = second.ToString("00", CultureInfo.InvariantCulture);

			return hourString + ":" + minuteString+ ":" + secondString + ".0000000";
		}
	}
}
