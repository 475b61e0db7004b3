/*
 * Builds one working period, a set of weekdays with a start and an end time of day, from an
 * Exchange XML stream. The internal constructor passes the reader to Parse. Parse moves forward
 * one node at a time and fills the fields from the child elements it recognises. It stops at the
 * WorkingPeriod end tag or at an empty WorkingPeriod element. The public constructor leaves the
 * day list empty and both times null, and the read-only properties return the stored values.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the work for a specific day and hours.
    /// </summary>
    public class WorkingPeriod
    {
        /// <summary>
        /// The list starts empty and Parse adds to it. Days returns this same list object, so any
        /// change a caller makes shows up here.
        /// </summary>
        private IList<DayOfWeek>   days            = new List<DayOfWeek>();
        /// <summary>
        /// Both times stay null unless their element is found with non-empty text.
        /// </summary>
        private Time               startTime       = null;
        private Time               endTime         = null;

        /// <summary>
        /// Constructs a new working period.
        /// </summary>
        public WorkingPeriod()
        {

        }

        internal WorkingPeriod(System.Xml.XmlTextReader xmlTextReader)
        {
            Parse(xmlTextReader);
        }

        private void Parse(System.Xml.XmlTextReader xmlTextReader)
        {
            while (true)
            {
                // The DayOfWeek text lists several day names separated by spaces, so "Monday
                // Wednesday" adds two entries. Empty pieces left by repeated spaces are skipped.
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "DayOfWeek" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    string   innerText       = xmlTextReader.ReadString();

                    if (innerText != null && innerText.Length > 0)
                    {
                        string[] weekDays   = innerText.Split(' ');

                        for(int i = 0; i < weekDays.Length; i++)
                        {
                            if (weekDays[i] != null && weekDays[i].Length > 0)
                            {
                                days.Add(Util.ParseDayOfWeek(weekDays[i]));
                            }
                        }
                    }
                }
                else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "StartTimeInMinutes" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    string innerText = xmlTextReader.ReadString();

                    if (innerText != null && innerText.Length > 0)
                    {
                        // The value counts minutes since midnight, so 510 gives hours 8 and min
                        // 30, meaning 8:30. Int32.Parse throws on text that is not a number.
                        int minutes  = Int32.Parse(innerText);

                        int hours    = minutes / 60;
                        int min      = minutes - (hours * 60);

                        startTime    = new Time(hours, min);
                    }                    
                }
                else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "EndTimeInMinutes" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    string innerText = xmlTextReader.ReadString();

                    if (innerText != null && innerText.Length > 0)
                    {
                        int minutes = Int32.Parse(innerText);

                        int hours   = minutes / 60;
                        int min     = minutes - (hours * 60);

                        endTime     = new Time(hours, min);
                    }                    
                }

                // This test runs after the child branches, so each node is checked for the closing
                // WorkingPeriod tag. A self-closing WorkingPeriod also ends the loop here.
                if (xmlTextReader.LocalName == "WorkingPeriod" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    if (xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlTextReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Every pass that does not break must advance the reader, or the loop would test
                // the same node forever.
                xmlTextReader.Read();
            }
        }

        /// <summary>
        /// Gets the days associated with working hours.
        /// </summary>
        public IList<DayOfWeek> Days
        {
            get{ return days;}
        }

 
        /// <summary>
        /// Gets the start of working hours.
        /// </summary>
        public Time StartTime
        {
            get { return startTime; }
        }

        /// <summary>
        /// Gets the end of working hours.
        /// </summary>
        public Time EndTime
        {
            get { return endTime; }
        }

    }//end WorkingPeriod
}//end Independentsoft.Exchange
