/*
 * Models one repeat-time line of an SDP session description: a repeat interval, an active duration
 * and a list of offsets, all held as TimeSpan. Parse fills a new instance from
 * whitespace-separated tokens through SipText.ParseDuration, and ToString writes the fields back
 * as an "r=" line of tick counts divided by SipText.TicksPerSecond.
 */
using System;
using System.Collections;

namespace Independentsoft.Sip.Sdp
{
	public class RepeatTime
	{
		private TimeSpan repeatInterval;
		private TimeSpan duration;
		/// <summary>
		/// Holds boxed TimeSpan values in insertion order; ToString and Offset read them in that
		/// order.
		/// </summary>
		private ArrayList offset = new ArrayList();

		public RepeatTime()
		{
		}

		/// <summary>
		/// Integer arguments are seconds, so (604800, 3600) gives a 7-day interval, a 1-hour
		/// duration and one zero offset.
		/// </summary>
		public RepeatTime(int repeatInterval, int duration) : this(repeatInterval, duration, 0)
		{	
		}

		public RepeatTime(int repeatInterval, int duration, int offset)
		{
			this.repeatInterval = new TimeSpan(0,0,0,repeatInterval);
			this.duration       = new TimeSpan(0,0,0,duration);		

			Add(offset);
		}

		public RepeatTime(TimeSpan repeatInterval, TimeSpan duration) : this(repeatInterval, duration, new TimeSpan(0))
		{	
		}

		public RepeatTime(TimeSpan repeatInterval, TimeSpan duration, TimeSpan offset)
		{
			this.repeatInterval = repeatInterval;
			this.duration       = duration;

			this.offset.Add(offset);
		}

		public static RepeatTime Parse(string repeatTime)
		{
			RepeatTime repeatTimeObject = new RepeatTime();
	
			// A null input yields null rather than an empty instance.
			if(repeatTime == null)
			{		
				return null;
			}
			
			// A null separator splits on any whitespace. Token 0 becomes the interval, token 1 the
			// duration, and tokens 2 onward become offsets.
			string[] tempArray = repeatTime.Split(null);

			for(int i = 0; i < tempArray.Length; i++)
			{			
				switch(i)
				{
					case 1:
						if(tempArray.Length > 1)
						{
							TimeSpan tempTimeSpan = SipText.ParseDuration(tempArray[1]);
							repeatTimeObject.duration = tempTimeSpan;									
						}
						break;
					case 0: 
						TimeSpan repeatIntervalTimeSpan = SipText.ParseDuration(tempArray[0]);
						repeatTimeObject.repeatInterval = repeatIntervalTimeSpan;
						break;	
				}
			}

			if(tempArray.Length > 2)
			{		
				for(int j = 2; j < tempArray.Length; j++)
				{
					TimeSpan offsetTimeSpan = SipText.ParseDuration(tempArray[j]);
					repeatTimeObject.offset.Add(offsetTimeSpan);							
				}
			}

			return repeatTimeObject;
		}

		public void Add(TimeSpan offset)
		{
			this.offset.Add(offset);
		}

		public void Add(int offset)
		{
			TimeSpan offsetTimeSpan = new TimeSpan(0,0,0,offset);

			this.offset.Add(offsetTimeSpan);
		}

		public override string ToString()
		{
			string lineString = "r";
			lineString += "=";
			
			lineString += repeatInterval.Ticks/SipText.TicksPerSecond;
			
			lineString += " ";

			lineString += duration.Ticks/SipText.TicksPerSecond;

			lineString += " ";

			// Offsets are joined by single spaces with none after the last. An instance with no
			// offsets still ends in the space written after the duration.
			for(int i = 0; i < offset.Count; i++)
			{
				TimeSpan offsetTimeSpan = (TimeSpan)offset[i];

				lineString += offsetTimeSpan.Ticks/SipText.TicksPerSecond;

				if(i != offset.Count - 1)
				{
					lineString += " ";
				}
			}			

			return lineString;
		}

		public TimeSpan RepeatInterval
		{
			get
			{
				return this.repeatInterval;
			}
			set
			{
				this.repeatInterval = value;
			}
		}
	
		public TimeSpan Duration
		{
			get
			{
				return this.duration;
			}
			set
			{
				this.duration = value;
			}
		}
	
		public TimeSpan[] Offset
		{
			get
			{
				// Returns a fresh copy, so editing the array leaves the stored offsets unchanged;
				// Add is the only way to append one.
				TimeSpan[] offsetArray = new TimeSpan[this.offset.Count];

				for(int i = 0; i < offsetArray.Length; i++)
				{
					offsetArray[i] = (TimeSpan)offset[i];
				}

				return offsetArray;
			}
		}
	}
}
