/*
 * Reads one Day element of a working-hours response into a list of days and a start and end time.
 * Parse collects day names from DayOfWeek. It converts StartTimeInMinutes and EndTimeInMinutes
 * into Time values. It stops when the reader reaches the Day end tag or an empty Day element. The
 * default constructor leaves the list empty and assigns no times.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the mailbox working period.
	/// </summary>
	public class WorkingPeriod
	{
		private IList<DayOfWeek> days = new List<DayOfWeek>();
		/// <summary>
		/// Assigned only when the matching minutes element has non-empty text; otherwise the field
		/// keeps its default.
		/// </summary>
		private Time startTime;
		private Time endTime;
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public WorkingPeriod()
		{
		}
		
		internal WorkingPeriod(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// Scratch values shared by both time branches; each branch sets both of them before
			// building its Time.
			int hour = 0;
			int minutes = 0;
			
			while(true)
			{
				if (reader.IsStartElement() && reader.LocalName == "DayOfWeek" && reader.NamespaceURI == Namespace.Types)
				{
					String stringvalue = reader.ReadString();

					if (stringvalue != null && stringvalue.Length > 0)
					{
						// Space-separated names; empty tokens from repeated spaces are skipped,
						// and each remaining token is converted by EnumerationUtil.ToDayOfWeek and
						// appended.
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
				else if (reader.IsStartElement() && reader.LocalName == "StartTimeInMinutes" && reader.NamespaceURI == Namespace.Types)
				{
					String stringvalue = reader.ReadString();

					if (stringvalue != null && stringvalue.Length > 0)
					{
						int value = int.Parse(stringvalue);
					
						// Splits the total into hours and leftover minutes, e.g. 510 gives 8 and
						// 30, while 1440 gives 24 and 0 because no wrap to the next day is done.
						hour = value / 60;
						minutes = value - hour * 60;
						
						startTime = new Time(hour, minutes);	
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "EndTimeInMinutes" && reader.NamespaceURI == Namespace.Types)
				{
					String stringvalue = reader.ReadString();

					if (stringvalue != null && stringvalue.Length > 0)
					{
						int value = int.Parse(stringvalue);
					
						hour = value / 60;
						minutes = value - hour * 60;
						
						endTime = new Time(hour, minutes);
					}
				}
				
				if (reader.LocalName == "Day" && reader.NamespaceURI == Namespace.Types)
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
		/// Gets mutable list of the days affected by this WorkingPeriod node.
		/// </summary>
		/// <value>Day of week list.</value>
		public IList<DayOfWeek> Days
		{
			get
			{
				return days;
			}
		}
		
		/// <summary>
		/// Gets the start time.
		/// </summary>
		/// <value>StartTime.</value>
		public Time StartTime
		{
			get
			{
				return startTime;
			}
		}
		
		/// <summary>
		/// Gets the end time.
		/// </summary>
		/// <value>EndTime.</value>
		public Time EndTime
		{
			get
			{
				return endTime;
			}
		}
	}
}
