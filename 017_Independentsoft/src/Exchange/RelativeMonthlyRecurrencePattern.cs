/*
 * Describes a monthly recurrence on a relative weekday, such as a given weekday index with an
 * interval in months, and turns it to and from RelativeMonthlyRecurrence XML. Parse fills the
 * fields from a reader that sits on that start tag. ToString writes each child only when its field
 * holds a set value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Independentsoft.Exchange
{
	public class RelativeMonthlyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern 
	{
		/// <summary>
		/// The default of 0 counts as unset, since ToString writes Interval only when it is above
		/// zero.
		/// </summary>
		private int interval;
		private IList<DayOfWeek> days=new List<DayOfWeek>();
		private DayOfWeekIndex dayIndex=Independentsoft.Exchange.DayOfWeekIndex.None;
		
		public RelativeMonthlyRecurrencePattern()
		{
			
		}
		
		/// <summary>
		/// The list passed in is stored as is, not copied, so later changes to it also appear in
		/// this pattern.
		/// </summary>
		public RelativeMonthlyRecurrencePattern(int interval, IList<DayOfWeek> days, DayOfWeekIndex dayIndex)
		{
			this.interval=interval;
			this.days=days;
			this.dayIndex=dayIndex;
		}
		
		internal RelativeMonthlyRecurrencePattern(XmlTextReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement("Interval", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string value = reader.ReadString();
					
					if (value != null && value.Length > 0)
					{
						this.interval = int.Parse(value);
					}
				}
				else if (reader.IsStartElement("DaysOfWeek", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string value = reader.ReadString();
					
					if (value != null && value.Length > 0)
					{
						// Days are separated by spaces. Doubled spaces give empty pieces that are
						// skipped: "Monday  Friday" splits into three pieces and adds two days.
						string[] dayArray = value.Split(' ');
						
						for (int i = 0; i < dayArray.Length; i++)
						{
							if (dayArray[i] != null && dayArray[i].Length > 0)
							{
								// Days are added to the existing list, so parsing into an object
								// that already holds days keeps the old ones.
								days.Add(EnumUtil.ToDayOfWeek(dayArray[i]));
							}
						}
					}
				}
				else if (reader.IsStartElement("DayOfWeekIndex", "http://schemas.microsoft.com/exchange/services/2006/types"))
				{
					string value = reader.ReadString();
					
					if (value != null && value.Length > 0)
					{
						dayIndex = EnumUtil.ToDayOfWeekIndex(value);
					}
				}
				
				// The loop ends on the RelativeMonthlyRecurrence element, not on an element named
				// after this class.
				if (reader.LocalName == "RelativeMonthlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}
				
				reader.Read();
			}
		}
		
		public override string ToString()
		{
			string xml = "<types:RelativeMonthlyRecurrence>";
			
			if (interval > 0)
			{
				xml += "<types:Interval>" + interval + "</types:Interval>";
			}
			
			if (days.Count > 0)
			{
				xml += "<types:DaysOfWeek>";
				
				// Writes the days separated by single spaces, with no trailing space, for example
				// "Monday Friday".
				for (int i = 0; i < days.Count; i++)
				{
					xml += EnumUtil.ToString(days[i]);
					
					if (i < days.Count - 1)
					{
						xml += " ";
					}
				}
				xml += "</types:DaysOfWeek>";
			}
			
			if (dayIndex != DayOfWeekIndex.None)
			{
				xml += "<types:DayOfWeekIndex>" + EnumUtil.ToString(dayIndex) + "</types:DayOfWeekIndex>";
			}
			
			xml += "</types:RelativeMonthlyRecurrence>";
			
			return xml;
		}
		
		/// <summary>int</summary>
		public int Interval
		{
			get{return interval;}
			set{interval = value;}
		}
		
		/// <summary>IList/<DayOfWeek/></summary>
		public IList<DayOfWeek> Days
		{
			// There is no setter, so callers change the days through the returned list itself.
			get{return days;}
		}
		
		/// <summary>DayOfWeekIndex</summary>
		public DayOfWeekIndex DayIndex
		{
			get{return dayIndex;}
			set{dayIndex = value;}
		}
	}
}
