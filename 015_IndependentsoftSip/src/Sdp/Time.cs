using System;
using System.Collections;

namespace Independentsoft.Sip.Sdp
{
	/// <summary>
	/// Timing block of a session description: the "t=" line with its start and stop times (NTP
	/// seconds, 0 for unbounded), the "r=" repeat lines and the "z=" time zone line.
	/// </summary>
	public class Time
	{
		private long      startTime;
		private long      stopTime;
		private ArrayList repeatTimes = new ArrayList();
		private string    timeZones;


		public Time()
		{
		}


		public Time(long startTime, long stopTime)
		{
			this.startTime = startTime;
			this.stopTime  = stopTime;
		}


		/// <summary>
		/// Reads the block as SessionDescription gathers it: "t=" first, then "r=" and "z=" lines
		/// joined by CRLF.
		/// </summary>
		public static Time Parse(string time)
		{
			Time value = new Time();

			string[] lines = time.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);

			for(int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();

				if(line.StartsWith("t="))
				{
					string[] fields = line.Substring(2).Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
					value.startTime = Convert.ToInt64(fields[0]);
					value.stopTime  = Convert.ToInt64(fields[1]);
				}
				else if(line.StartsWith("r="))
				{
					value.repeatTimes.Add(RepeatTime.Parse(line.Substring(2)));
				}
				else if(line.StartsWith("z="))
				{
					value.timeZones = line.Substring(2);
				}
			}

			return value;
		}


		public override string ToString()
		{
			string value = "t=" + startTime + " " + stopTime;

			for(int i = 0; i < repeatTimes.Count; i++)
			{
				value = value + "\r\n" + repeatTimes[i].ToString();
			}

			if(timeZones != null)
			{
				value = value + "\r\nz=" + timeZones;
			}

			return value;
		}


		public long StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}

		public long StopTime
		{
			get { return stopTime; }
			set { stopTime = value; }
		}

		public RepeatTime[] RepeatTimes
		{
			get { return (RepeatTime[])repeatTimes.ToArray(typeof(RepeatTime)); }
		}

		public void Add(RepeatTime repeatTime)
		{
			repeatTimes.Add(repeatTime);
		}

		public string TimeZones
		{
			get { return timeZones; }
			set { timeZones = value; }
		}
	}
}
