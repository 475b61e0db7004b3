/*
 * Holds an interval, a list of weekdays and a weekday index for the RelativeMonthlyRecurrence
 * element. The reader constructor fills them through Read, while the public constructors and
 * setters set them directly. ToString writes them back as XML and skips each one that is still
 * unset.
 */
namespace Independentsoft.Exchange
{
    using System;
    using System.Xml;
    using System.Collections.Generic;

    public class RelativeMonthlyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern
    {
        int interval;
        /// <summary>
        /// The list starts empty so Read and ToString can use it without a null check. The
        /// three-argument constructor replaces it with the caller's list.
        /// </summary>
        IList<DayOfWeek> days = new List<DayOfWeek>();
        DayOfWeekIndex dayOfWeekIndex = DayOfWeekIndex.None;

        public RelativeMonthlyRecurrencePattern()
        {
        }
        /// <summary>
        /// The days list is kept as passed, not copied, so later changes to it by the caller show
        /// up in Days and in ToString.
        /// </summary>
        public RelativeMonthlyRecurrencePattern(int interval, IList<DayOfWeek> days, DayOfWeekIndex dayIndex)
        {
            this.interval = interval;
            this.dayOfWeekIndex = dayIndex;
            this.days = days;
        }

        internal RelativeMonthlyRecurrencePattern(XmlTextReader reader)
        {
            Read(reader);
        }

        private void Read(XmlTextReader reader)
        {
            while(true)
            {
                if(reader.IsStartElement() && reader.LocalName == "Interval" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if(value != null && value.Length > 0)
                    {
                        interval = int.Parse(value);
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "DaysOfWeek" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string dayString = reader.ReadString();
                     
                    if(dayString != null && dayString.Length > 0)
                    {
                        // The element text is a space-separated list. A text with two spaces
                        // between two names splits into three items, and the empty middle one is
                        // skipped, so two days are added to whatever the list already holds.
                        string[] items = dayString.Split(' ');

                        for (int i = 0; i < items.Length; i++)
                        {
                            if(items[i] != null && items[i].Length > 0)
                            {
                                days.Add(Parser.ParseDayOfWeek(items[i]));
                            }
                        }     
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "DayOfWeekIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string dayIndexValue = reader.ReadString();
                    if(dayIndexValue != null && dayIndexValue.Length > 0)
                    {
                        dayOfWeekIndex = Parser.ParseDayOfWeekIndex(dayIndexValue);
                    }
                }

                // The loop ends at the closing RelativeMonthlyRecurrence tag, or at once on any
                // empty element the reader is on.
                if(reader.LocalName == "RelativeMonthlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"  && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                if (reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        public override string ToString() 
        {
            string val = "<t:RelativeMonthlyRecurrence>";

            // An interval of zero or less counts as unset and is left out.
            if (interval > 0)
            {
                val = val + "<t:Interval>" + interval + "</t:Interval>";
            }

            if (days.Count > 0)
            {
                val = val + "<t:DaysOfWeek>";
                            
                // Days are joined with single spaces and no trailing space, so three days give two
                // separators.
                for (int i = 0; i < days.Count; i++)
                {
                     val = val +  Parser.ParseDayOfWeek(days[i]);
                     
                    if(i < days.Count - 1)
                    {
                        val = val + " ";
                    }
                }
                val = val + "</t:DaysOfWeek>";             
            }

            if (dayOfWeekIndex != DayOfWeekIndex.None)
            {
                val = val + "<t:DayOfWeekIndex>" + Parser.ParseDayOfWeekIndex(dayOfWeekIndex)  + "</t:DayOfWeekIndex>";
            }

            val = val + "</t:RelativeMonthlyRecurrence>";           

            return val; 
        }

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
        /// There is no setter, so callers change the days by editing the returned list, which
        /// ToString reads directly.
        /// </summary>
        public IList<DayOfWeek> Days
        {
            get
            {
                return days;
            }
        }
   
        public DayOfWeekIndex DayIndex
        {
            get
            {
                return dayOfWeekIndex;
            }
            set
            {
                dayOfWeekIndex = value;
            }
        }
    }
}
