using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the recurrence pattern for a recurring item that recurs weekly.
    /// </summary>
    public class WeeklyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern
    {
        private int interval                      = 0;
        private IList<DayOfWeek> days             = new List<DayOfWeek>();

        /// <summary>
        /// Constructs a new default recurrence pattern.
        /// </summary>
        public WeeklyRecurrencePattern()
        {

        }

        /// <summary>
        /// Constructs a new weekly recurrence pattern.
        /// </summary>
        /// <param name="interval">Indicates the interval between weekly occurences for which the recurring pattern recurs.</param>
        public WeeklyRecurrencePattern(int interval)
        {
            this.interval = interval;
        }

        /// <summary>
        /// Constructs a new weekly recurrence pattern.
        /// </summary>
        /// <param name="interval">Indicates the interval between weekly occurences for which the recurring pattern recurs.</param>
        /// <param name="days">Indicates the days of the week on which occurences can occur.</param>
        public WeeklyRecurrencePattern(int interval, IList<DayOfWeek> days)
        {
            this.interval = interval;
            // The list passed in is kept as given, not copied, so later changes by the caller show
            // up in Days and in ToString.
            this.days     = days;
        }

        internal WeeklyRecurrencePattern(System.Xml.XmlTextReader xmlTextReader)
        {
            Parse(xmlTextReader);
        }

        /// <summary>
        /// Reads forward from the current node until the WeeklyRecurrence end tag, or until that
        /// element is empty; Interval and DaysOfWeek may come in any order. Days read here are
        /// appended to any already in the list.
        /// </summary>
        private void Parse(System.Xml.XmlTextReader xmlTextReader)
        {
            while (true)
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Interval" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    string innerText = xmlTextReader.ReadString();

                    if (innerText != null && innerText.Length > 0)
                    {
                        interval = Int32.Parse(innerText);
                    }
                }
                else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "DaysOfWeek" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    string innerText         = xmlTextReader.ReadString();

                    if (innerText != null && innerText.Length > 0)
                    {
                        // Splitting on single spaces gives empty entries for doubled spaces, so
                        // those are skipped below rather than passed to Util.ParseDayOfWeek.
                        string[]   weekDays  = innerText.Split(' ');
                    
                        for(int i = 0; i < weekDays.Length; i++)
                        {
                            if (weekDays[i] != null && weekDays[i].Length > 0)
                            {
                                days.Add(Util.ParseDayOfWeek(weekDays[i]));
                            }
                        }
                    }
                }

                // This check runs after ReadString has moved the reader, so an end tag reached by
                // reading a child is still seen here and not passed over by the Read below.
                if (xmlTextReader.LocalName == "WeeklyRecurrence" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    if (xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlTextReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                xmlTextReader.Read();
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string returnValue = "<Type xsi:type=\"WeeklyRecurrencePattern\">";

            // A zero or negative interval writes no Interval element at all.
            if (interval > 0)
            {
                returnValue += "<Interval>" + interval + "</Interval>";
            }

            // An empty day list writes no DaysOfWeek element. Days are joined by single spaces,
            // matching the split used when parsing.
            if(days.Count > 0)
            {
                returnValue += "<DaysOfWeek>";

                for (int i = 0; i < days.Count; i++)
                {
                    returnValue += Util.GetDayOfWeekString(days[i]);

                    if(i < days.Count - 1)
                    {
                        returnValue += " ";
                    }
                }

                returnValue += "</DaysOfWeek>";
            }
            
            returnValue += "</Type>";

            return returnValue;
        }

        /// <summary>
        /// Gets or sets the interval between weekly occurences for which the recurring pattern recurs.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

        /// <summary>
        /// Gets the days of the week on which occurences can occur.
        /// </summary>
        public IList<DayOfWeek> Days
        {
            get{ return days;}
        }

    }//end WeeklyRecurrencePattern
}//end Independentsoft.Exchange
