using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a relative yearly recurrence pattern
	/// </summary>
	public class RelativeYearlyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern, TimeChangePattern
	{
		private IList<DayOfWeek> days=new List<DayOfWeek>();
		private DayOfWeekIndex dayIndex=DayOfWeekIndex.None;
		private Month month=Month.None;

		/// <summary>
		/// Initializes a new instance of the RelativeYearlyRecurrencePattern class
		/// </summary>
		public RelativeYearlyRecurrencePattern()
		{
		}

		/// <summary>
		/// Initializes a new instance of the RelativeYearlyRecurrencePattern class for the given days of the week.
		/// </summary>
		public RelativeYearlyRecurrencePattern(Month month, IList<DayOfWeek> days, DayOfWeekIndex dayIndex)
		{
			this.month = month;
			this.days = days;
			this.dayIndex = dayIndex;
		}

        internal RelativeYearlyRecurrencePattern(XmlTextReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(XmlTextReader reader)
        {
            while (true)
            {
                // The loop reads each child until the closing RelativeYearlyRecurrence tag;
                // unknown elements are skipped one node at a time by the Read at the end.
                if (reader.IsStartElement() && reader.LocalName == "DaysOfWeek" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        // Days are space-separated; splitting on a single space leaves empty
                        // entries for doubled spaces, which the length check below drops.
                        string[] items = text.Split(' ');

                        for (int i = 0; i < items.Length; i++)
                        {
                            if (items[i] != null && items[i].Length > 0)
                            {
                                // Days append to the existing list, so parsing the element twice
                                // would produce duplicates.
                                days.Add(EnumerationUtil.ToDayOfWeek(items[i]));
                            }
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "DayOfWeekIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        // An empty DayOfWeekIndex element leaves the index at None, so ToString
                        // omits it again.
                        dayIndex = EnumConverter.ParseDayOfWeekIndex(text);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Month" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string text = reader.ReadString();

                    if (text != null && text.Length > 0)
                    {
                        month = EnumConverter.ParseMonth(text);
                    }
                }

                // This check runs after the child branches, so the pattern's own end tag ends the
                // loop before another Read moves past it.
                if (reader.LocalName == "RelativeYearlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // A self-closing pattern element has no end tag; without this return the loop
                    // would read into the following content.
                    if (reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }


        /// <summary>
        /// Returns the string representation of the RelativeYearlyRecurrencePattern
        /// </summary>
        /// <returns>The RelativeYearlyRecurrencePattern in string format</returns>
        public override string ToString()
		{
			// The XML is built by concatenation with the t: prefix, so the caller must place it
			// where that prefix is declared.
			string xml="";

			xml+="<t:RelativeYearlyRecurrence>";

			// An empty day list writes no DaysOfWeek element, and a None index or month is omitted
			// in the same way.
			if(days.Count>0)
			{
				xml+="<t:DaysOfWeek>";
				for(int i=0; i<days.Count;i++)
				{
					xml+=EnumerationUtil.ToString(days[i]);

					// The separator goes between days only, for example "Monday Friday" with no
					// trailing space.
					if(i<days.Count-1)
					{
						xml+=" ";
					}
				}
				xml+="</t:DaysOfWeek>";
			}

			if(dayIndex!=DayOfWeekIndex.None)
			{
				xml+="<t:DayOfWeekIndex>"+EnumConverter.FormatDayOfWeekIndex(dayIndex)+"</t:DayOfWeekIndex>";
			}

			if(month!=Month.None)
			{
				xml+="<t:Month>"+EnumConverter.FormatMonth(month)+"</t:Month>";
			}

			xml+="</t:RelativeYearlyRecurrence>";

			return xml;
		}

		/// <summary>
		/// Specifies the days of week on which recurring occurrence happens
		/// </summary>
		public IList<DayOfWeek> Days
		{
			get
			{
				// The live list is returned, so callers add or remove days through it directly.
				return days;
			}
		}

		/// <summary>
		/// Specifies the index of the day on which recurring occurrence happens
		/// </summary>
		public DayOfWeekIndex DayIndex
		{
			get
			{
				return dayIndex;
			}
			set
			{
				dayIndex=value;
			}
		}

		/// <summary>
		/// Specifies the month on which recurring occurrence happens
		/// </summary>
		public Month Month
		{
			get
			{
				return month;
			}
			set
			{
				month=value;
			}
		}
	}
}
