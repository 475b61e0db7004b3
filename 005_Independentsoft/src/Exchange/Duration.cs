/*
 * Represents an ISO 8601-style duration (PnYnMnDTnHnMnS) as separate integer fields plus a sign
 * flag, with no carrying between fields. Parse splits the text at "P" and "T". It then takes
 * designators off the date part in Y, M, D order and off the time part in H, M, S order, trimming
 * what each step consumed, so M means months before T and minutes after it. ToString rebuilds the
 * text from the positive fields only, and a value with nothing to write becomes "PT0S".
 */
using System;

namespace Independentsoft.Exchange
{
	public class Duration
	{
			private int years = 0;
			private int months = 0;
			private int days = 0;
			private int hours = 0;
			private int minutes = 0;
			private int seconds = 0;
			private int milliseconds = 0;

			/// <summary>
			/// Sign of the whole duration; the fields keep whatever values they are given. Parse
			/// sets it only from a leading "-".
			/// </summary>
			private bool isNegative = false;

			public Duration()
			{

			}

			public Duration(int years)
			{
		     	this.years = years;   
			}

			public Duration(int years, int months)
			{
		     	this.years = years;   
				this.months = months;
			}

			public Duration(int years, int months, int days)
			{
		     	this.years = years;  
				this.months = months;
				this.days = days;
			}

			public Duration(int years, int months, int days, int hours)
			{
		     	this.years = years;  
				this.months = months;
				this.days = days;
				this.hours = hours;
			}

			public Duration(int years, int months, int days, int hours, int minutes)
			{
		     	this.years = years;  
				this.months = months;
				this.days = days;
				this.hours = hours;
				this.minutes = minutes;
			}

			public Duration(int years, int months, int days, int hours, int minutes, int seconds)
			{
		     	this.years = years;  
				this.months = months;
				this.days = days;
				this.hours = hours;
				this.minutes = minutes;
				this.seconds = seconds;
			}

			public Duration(int years, int months, int days, int hours, int minutes, int seconds, int milliseconds)
			{
		     	this.years = years;  
				this.months = months;
				this.days = days;
				this.hours = hours;
				this.minutes = minutes;
				this.seconds = seconds;
				this.milliseconds = milliseconds;
			}

			public int Years 
			{
			   get {return years;}
			   set {years = value;}
			}

			public int Months 
			{
			   get {return months;}
			   set {months = value;}
			}

			public int Days
			{
			   get {return days;}
			   set {days = value;}
			}

			public int Hours
			{
			   get {return hours;}
			   set {hours = value;}
			}

			public int Minutes
			{
			   get {return minutes;}
			   set {minutes = value;}
			}

			public int Seconds
			{
			   get {return seconds;}
			   set {seconds = value;}
			}

			public int Milliseconds
			{
			   get {return milliseconds;}
			   set {milliseconds = value;}
			}

			public bool IsNegative 
			{
			   get {return isNegative;}
			   set {isNegative = value;}
			}

			/// <summary>
			/// Returns a zero Duration for null or for text without "P". Numbers go through
			/// int.Parse, so non-digit text before a designator throws. Example:
			/// "-P1Y2M3DT4H5M6.5S" gives IsNegative true, 1 year, 2 months, 3 days, 4 hours, 5
			/// minutes, 6 seconds and 500 milliseconds.
			/// </summary>
			public static Duration Parse(string duration)
			{
                Duration result = new Duration();

				if (duration == null)
				{
					return result;
				}

				duration = duration.Trim();

				if(duration.StartsWith("-"))
				{ 
				   result.IsNegative = true;
				}

				int index = duration.IndexOf("P");

				if(index != -1)
				{
					string dayAndTime;
					int indexT = duration.IndexOf("T");

					if(indexT == -1)
					{
						dayAndTime = duration.Substring(index + 1);
					}
					else
					{
						// The date part is the text between P and T, so a time-only "PT30M" gives
						// an empty date part and leaves the months at 0.
						dayAndTime = duration.Substring(index + 1, indexT - index - 1);
					}


					int indexY;
					string yearsString = null;

					int indexM;
					string monthsString = null;
					
					// Without a T this is the whole string, but it is read only inside the indexT
					// check below.
					string timeString = duration.Substring(indexT + 1);

					indexY = dayAndTime.IndexOf("Y");

					// The check "> 0" needs at least one character before the designator, so a
					// designator at position 0 is skipped.
					if (indexY > 0)
					{
						yearsString = dayAndTime.Substring(0, indexY);

						if(yearsString.Length > 0)
						{
							result.Years = int.Parse(yearsString);
						}

						dayAndTime = dayAndTime.Substring(indexY + 1);
					}

					// The years part has already been cut off, so the first M left here is months;
					// minutes are taken from timeString.
					indexM = dayAndTime.IndexOf("M");

					if (indexM > 0)
					{
						monthsString = dayAndTime.Substring(0, indexM);

						if(monthsString.Length >  0)
						{
							result.Months = int.Parse(monthsString);
						}

						dayAndTime = dayAndTime.Substring(indexM + 1);
					}

					int indexD = dayAndTime.IndexOf("D");

					if (indexD > 0)
					{
						string dayString = dayAndTime.Substring(0, indexD);						

						if(dayString.Length >  0)
						{
							result.Days = int.Parse(dayString);
						}
					}

					if (indexT != -1)
					{
						int indexH = timeString.IndexOf("H");

						if (indexH > 0)
						{
							string hourString = timeString.Substring(0, indexH);

							if(hourString.Length > 0)
							{
								result.Hours = int.Parse(hourString);
							}

							timeString = timeString.Substring(indexH + 1);
						}

						int indexMin = timeString.IndexOf("M");

						if (indexMin > 0)
						{
							string minuteString = timeString.Substring(0, indexMin);

							if(minuteString.Length > 0)
							{
								result.Minutes = int.Parse(minuteString);
							}

							timeString = timeString.Substring(indexMin + 1);
						}

						int indexS = timeString.IndexOf("S");

						if (indexS > 0)
						{
							string seconds = timeString.Substring(0, indexS);

		                    if(seconds.Length > 0)
							{
								// Digits after the dot are read as a fraction of a second into
								// Milliseconds, e.g. "6.250S" gives 6 seconds and 250 milliseconds.
								int indexMS = seconds.IndexOf(".");

								if(indexMS > 0)
								{								
									string secondString = seconds.Substring(0, indexMS);
									// Keeps only the first three fraction digits: "6.5" gives 500
									// ms and "6.12345" gives 123 ms.
									string millisecondsString = seconds.Substring(indexMS+1).PadRight(3, '0').Substring(0, 3);

									result.Seconds = int.Parse(secondString);
									result.Milliseconds = int.Parse(millisecondsString);
								}
								else
								{
								    result.Seconds = int.Parse(seconds);							
								}
							}	
						}
					}					
				}
												
				return result;
			}

			/// <summary>
			/// Writes only the components greater than zero. For example, 1 day and 90 minutes
			/// gives "P1DT90M", with nothing carried into hours.
			/// </summary>
			public override string ToString()
			{
				string result = "";

				if(isNegative)
				{
					result = "-";
				}

				result += "P";

				if(years>0)
				{
					result += years + "Y";
				}

				if(months > 0)
				{
				    result += months + "M";
				}

				if(days > 0)
				{
					result += days + "D";
				}

				// T is added only when a time field is positive, so a duration of one day gives
				// "P1D" with no trailing T.
				if(hours>0 || minutes>0 || seconds>0 || milliseconds>0)
				{
					result += "T";

					if(hours>0)
					{
						result += hours + "H";
					}
					
					if(minutes>0)
					{
						result += minutes + "M";
					}
					
					if(seconds>0)
					{
						if(milliseconds>0)
						{
							// Milliseconds are zero-padded to three digits, so 6 s and 5 ms gives
							// "6.005S", which Parse reads back as 5 ms.
							result += seconds + "." + milliseconds.ToString("000") +"S";
						}
						else
						{
							result += seconds +"S";
						}
					}
					else if(milliseconds>0)
					{
						// With zero seconds the text starts at the dot; for example, 250 ms alone
						// gives "PT.250S".
						result += "." + milliseconds.ToString("000") +"S";
					}
				}

                // A duration with nothing to write, signed or not, becomes "PT0S", so the negative
                // flag does not show for it.
                if (result == "P" || result == "-P")
                {
                    result = "PT0S";
                }
				
				return result;
			}
	}
}
