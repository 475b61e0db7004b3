/*
 * Holds a yearly recurrence given by weekdays, a weekday index and a month, filled either through
 * the public properties or by parsing an XmlTextReader, and written back as an XML fragment by
 * ToString. Parsing and ToString use the same element names, so a parsed pattern can be serialized
 * again.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Relative yearly recurrence pattern.
    /// </summary>
    public class RelativeYearlyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern, TimeChangePattern
    {
        /// <summary>
        /// Days hands out this list itself, so callers add or remove weekdays on it directly;
        /// parsing appends to it and never clears it.
        /// </summary>
        private IList<DayOfWeek> days = new List<DayOfWeek>();
        /// <summary>
        /// None means unset, and ToString then leaves out the weekday index element; the same holds
        /// for month.
        /// </summary>
        private DayOfWeekIndex dayIndex = DayOfWeekIndex.None;
        private Month month = Month.None;

        /// <summary>
        /// Gets the days in addition to DaysOfWeek on which this event occurs.
        /// </summary>
        public IList<DayOfWeek> Days
        {
            get 
            {
                return days;
            }
        }

        /// <summary>
        /// Gets and sets day of week index.
        /// </summary>
        public DayOfWeekIndex DayIndex
        {
            get
            {
                return dayIndex;
            }

            set 
            {
                dayIndex = value;
            }
        }

        /// <summary>
        /// Gets and sets the month of the year for this event.
        /// </summary>
        public Month Month
        {
            get 
            {
                return month;
            }

            set 
            {
                month = value;
            }
        }

        /// <summary>
        /// Creates a new RelativeYearlyRecurrencePattern object.
        /// </summary>
        public RelativeYearlyRecurrencePattern()
        {
        
        }

        internal RelativeYearlyRecurrencePattern(XmlTextReader reader)
        {
            ParseRelativeYearlyRecurrencePattern(reader);
        }

        private void ParseRelativeYearlyRecurrencePattern(XmlTextReader reader)
        {
            // Each pass checks the current node against the known child elements, then tests for
            // the stop node, then advances one node.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.DaysOfWeekTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    String tmp = reader.ReadString();

                    if (tmp != null && tmp.Length > 0)
                    {
                        // Splitting on a single space gives empty pieces where spaces repeat; two
                        // names separated by two spaces yield three pieces, and the empty middle
                        // one is skipped below, adding two days.
                        string[] array = tmp.Split(' ');

                        for (int i = 0; i < array.Length; i++)
                        {
                            if (array[i] != null && array[i].Length > 0)
                            {
                                days.Add(array[i].ToDayOfWeek());
                            }
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DayOfWeekIndexTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    String tmp = reader.ReadString();

                    // Empty text leaves dayIndex at its current value rather than resetting it.
                    if (tmp != null && tmp.Length > 0)
                    {
                        dayIndex = tmp.ToDayOfWeekIndex();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MonthTag && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    String tmp = reader.ReadString();

                    if (tmp != null && tmp.Length > 0)
                    {
                        // Empty text likewise leaves the month unchanged.
                        month = tmp.ToMonth();
                    }
                }

                // The loop stops on the end tag, or a self-closing tag, of the Recurrence element
                // in the messages namespace, not on this pattern's own element, so the reader is
                // left on that node.
                if (reader.LocalName == Constants.RecurrenceTag && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Returns a String that represents this instance.
        /// </summary>
        /// <returns>String that represents this instance.</returns>
        public override string ToString()
        {
            string value = "<" + Constants.RelativeYearlyRecurrenceTag + ">";

            // The DaysOfWeek element is written only when at least one day is present.
            if (days.Count > 0)
            {
                value += "<" + Constants.DaysOfWeekTag + ">";

                for (int i = 0; i < days.Count; i++)
                {
                    value += days[i].ToXmlString();

                    // A space goes between names but not after the last one, so two days give "A
                    // B" with no trailing space.
                    if (i < days.Count - 1)
                    {
                        value += " ";
                    }
                }

                value += "</" + Constants.DaysOfWeekTag + ">";
            }

            if (dayIndex != DayOfWeekIndex.None)
            {
                value += "<" + Constants.DayOfWeekIndexTag + ">" + dayIndex.ToXmlString() + "</" + Constants.DayOfWeekIndexTag + ">";
            }

            // The month is written only when set, matching the optional parse of the month element
            // above.
            if (month != Month.None)
            {
                value += "<" + Constants.MonthTag + ">" + month.ToXmlString() + "</" + Constants.MonthTag + ">";
            }

            value += "</" + Constants.RelativeYearlyRecurrenceTag + ">";

            return value;
        }
    }
}
