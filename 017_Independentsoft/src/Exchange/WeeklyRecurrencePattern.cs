/*
 * Holds a weekly recurrence as an interval and a list of days, and converts it to and from the
 * t:WeeklyRecurrence XML element. The public constructors and the Interval setter fill it in code.
 * The internal constructor fills it from an XmlTextReader positioned inside that element. ToString
 * writes the same element back out as a string. Days returns the live list, so callers add or
 * remove days through it.
 */
using System;
using System.Xml;
using System.Text;
using Independentsoft.Webdav;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// WeeklyRecurrencePattern.
	/// </summary>
	public class WeeklyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern
	{
		private int interval;
		/// <summary>
		/// Starts empty so Parse and ToString can use it directly; the two-argument constructor
		/// replaces it with the caller's own list reference.
		/// </summary>
		private IList<DayOfWeek> days = new List<DayOfWeek>();
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public WeeklyRecurrencePattern()
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="interval">Interval.</param>
		public WeeklyRecurrencePattern(int interval)
		{
			this.interval = interval;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="interval">Interval.</param>
		/// <param name="days">Days of week.</param>
		public WeeklyRecurrencePattern(int interval, IList<DayOfWeek> days)
		{
			this.interval = interval;
			this.days = days;
		}

		internal WeeklyRecurrencePattern(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Steps through nodes until the reader rests on the WeeklyRecurrence end tag or on an
		/// empty WeeklyRecurrence element, and leaves the reader there for the caller; elements it
		/// does not recognise are stepped over.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Interval" && reader.NamespaceURI == Namespace.Types)
				{
					String stringvalue = reader.ReadString();

					if (stringvalue != null && stringvalue.Length > 0)
					{
						interval = int.Parse(stringvalue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DaysOfWeek" && reader.NamespaceURI == Namespace.Types)
				{
					String stringvalue = reader.ReadString();

					if (stringvalue != null && stringvalue.Length > 0)
					{
						// Splits on single spaces and skips the empty tokens that doubled spaces
						// leave, so "A  B" yields two days; parsed days are appended to the list
						// rather than replacing what it already holds.
						string[] items = stringvalue.Split(new char[] { ' ' });

						foreach(string item in items)
						{
							if (item != null && item.Length > 0)
							{
								days.Add(EnumerationUtil.ToDayOfWeek(item));
							}
						}
					}
				}
			
				if (reader.LocalName == "WeeklyRecurrence" && reader.NamespaceURI == Namespace.Types)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Show details of this weekly recurrence pattern.
		/// </summary>
		/// <returns>Detail string.</returns>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
		
			builder.Append("<t:WeeklyRecurrence>");

			// An interval of zero or less, which is the default, is left out of the output.
			if (interval > 0)
			{
				builder.Append("<t:Interval>" + interval + "</t:Interval>");
			}
			
			if (days.Count > 0)
			{
				builder.Append("<t:DaysOfWeek>");
				
				for(int i = 0; i < days.Count; i++)
				{
					builder.Append(EnumUtil.ToString(days[i]));
				
					// Puts one space between entries and none after the last, the same separator
					// that Parse splits on.
					if (i < days.Count-1)
					{
						builder.Append(" ");
					}			
				}
				
				builder.Append("</t:DaysOfWeek>");
			}
			
			builder.Append("</t:WeeklyRecurrence>");

			return builder.ToString();
		}
		
		/// <summary>
		/// Gets or sets the Interval property.
		/// </summary>
		/// <value>Interval.</value>
		public int Interval
		{
			get
			{
				return interval;
			}
			set
			{
				interval = value;
			}
		}
        		
		/// <summary>
		/// Gets the DaysOfWeek property.
		/// </summary>
		/// <value>DaysOfWeek.</value>
		public IList<DayOfWeek> Days
		{
			get
			{
				return days;
			}
		}	    
	}
}
