/*
 * Holds the list-style criteria of a filter column, individual filter values and date group items,
 * plus a blank flag and a calendar type, and turns them to and from the filters XML element. The
 * internal constructor expects the reader on the filters start element; Parse reads its
 * attributes, then collects every filter and dateGroupItem child in document order into two
 * separate lists until the filters element ends. Clone fills new lists with copies of the items,
 * and ToString writes all filter items before all date group items.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class FilterCriteria
    {
        /// <summary>
        /// The lists are created with the object and never replaced, so the getter-only properties
        /// always return the same live lists, which callers add to or remove from directly.
        /// </summary>
        private IList<Filter> filters = new List<Filter>();
        private IList<DateGroupItem> dateGroupItems = new List<DateGroupItem>();
        private bool blank;
        /// <summary>
        /// CalendarType.None means no calendar is set; ToString writes calendarType only for other
        /// values.
        /// </summary>
        private CalendarType calendarType = CalendarType.None;

        public FilterCriteria()
        {
        }

        internal FilterCriteria(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string blankAttributeValue = reader.GetAttribute("blank");
            string calendarTypeAttributeValue = reader.GetAttribute("calendarType");

            if (blankAttributeValue != null && blankAttributeValue.Length > 0)
            {
                blank = blankAttributeValue.ToBoolean();
            }

            if (calendarTypeAttributeValue != null && calendarTypeAttributeValue.Length > 0)
            {
                calendarType = calendarTypeAttributeValue.ToCalendarType();
            }

            while (true)
            {
                if (reader.IsStartElement() && string.Compare(reader.LocalName, "filter", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0)
                {
                    string valueAttributeValue = reader.GetAttribute("val");

                    Filter filter = new Filter();
                    // Unlike the other attributes here, val is only checked for null, so val="" is
                    // kept as an empty value; a filter with no val is still added, with Value left
                    // at its default.
                    if (valueAttributeValue != null)
                    {
                        filter.Value = valueAttributeValue;
                    }
                    filters.Add(filter);

                }
                else if (reader.IsStartElement() && string.Compare(reader.LocalName, "dateGroupItem", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0)
                {
                    string dateTimeGroupingAttributeValue = reader.GetAttribute("dateTimeGrouping");
                    string dayAttributeValue = reader.GetAttribute("day");
                    string hourAttributeValue = reader.GetAttribute("hour");
                    string minuteAttributeValue = reader.GetAttribute("minute");
                    string monthAttributeValue = reader.GetAttribute("month");
                    string secondAttributeValue = reader.GetAttribute("second");
                    string yearAttributeValue = reader.GetAttribute("year");

                    // Each item gets only the parts present as non-empty attributes; a
                    // dateGroupItem carrying just year and month sets Year and Month and leaves
                    // Day, Hour, Minute and Second at their defaults, while non-numeric text such
                    // as "abc" makes int.Parse throw and stops the parse.
                    DateGroupItem dateGroupItem = new DateGroupItem();

                    if (dateTimeGroupingAttributeValue != null && dateTimeGroupingAttributeValue.Length > 0)
                    {
                        dateGroupItem.DateTimeGrouping = dateTimeGroupingAttributeValue.ToDateTimeGrouping();
                    }

                    if (dayAttributeValue != null && dayAttributeValue.Length > 0)
                    {
                        dateGroupItem.Day = int.Parse(dayAttributeValue);
                    }

                    if (hourAttributeValue != null && hourAttributeValue.Length > 0)
                    {
                        dateGroupItem.Hour = int.Parse(hourAttributeValue);
                    }

                    if (minuteAttributeValue != null && minuteAttributeValue.Length > 0)
                    {
                        dateGroupItem. Minute = int.Parse(minuteAttributeValue);
                    }

                    if (monthAttributeValue != null && monthAttributeValue.Length > 0)
                    {
                        dateGroupItem.Month = int.Parse(monthAttributeValue);
                    }

                    if (secondAttributeValue != null && secondAttributeValue.Length > 0)
                    {
                        dateGroupItem.Second = int.Parse(secondAttributeValue);
                    }

                    if (yearAttributeValue != null && yearAttributeValue.Length > 0)
                    {
                        dateGroupItem.Year = int.Parse(yearAttributeValue);
                    }

                    dateGroupItems.Add(dateGroupItem);
                }

                // Ends on the closing filters tag, or at once on a self-closing filters element;
                // the calling parser then continues from this node.
                if (string.Compare(reader.LocalName, "filters", StringComparison.Ordinal) == 0 && string.Compare(reader.NamespaceURI, Namespace.Main, StringComparison.Ordinal) == 0 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Moves past the child just handled, whitespace and unknown nodes.
                reader.Read();
            }
        }

        public IList<Filter> Filters
        {
            get
            {
                return filters;
            }
        }

        public IList<DateGroupItem> DateGroupItems
        {
            get
            {
                return dateGroupItems;
            }
        }

        public FilterCriteria Clone()
        {
            FilterCriteria copy = new FilterCriteria();

            // The copy gets its own new lists, filled with the results of each item's Clone rather
            // than the original item references.
            foreach (Filter filter in filters)
            {
                copy.filters.Add(filter.Clone());
            }

            foreach (DateGroupItem dateGroupItem in dateGroupItems)
            {
                copy.dateGroupItems.Add(dateGroupItem.Clone());
            }

            copy.blank = blank;
            copy.calendarType = calendarType;

            return copy;
        }

        /// <summary>
        /// Writes items in list order, all filters first and then all date group items, so input
        /// that interleaves the two kinds comes back regrouped; with nothing set the result is
        /// &lt;filters&gt;&lt;/filters&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if(blank == true)
            {
                attributes = attributes + " blank=\"1\"";
            }

            if(calendarType != CalendarType.None)
            {
                attributes = attributes + " calendarType=\"" + calendarType.ToStringValue() + "\"";
            }

            string s = "<filters" + attributes + ">";
            
            for(int i = 0; i < filters.Count; i++)
            {
                s = s + filters[i].ToString();
            }

            for(int i = 0; i < dateGroupItems.Count; i++)
            {
                s = s + dateGroupItems[i].ToString();
            }

            s = s + "</filters>";

            return s;
        }

        /// <summary>
        /// Written as blank="1" only when true; false leaves the attribute out.
        /// </summary>
        public bool Blank
        {
            get
            {
                return blank;
            }
            set
            {
                blank = value;
            }
        }
        public CalendarType CalendarType
        {
            get
            {
                return calendarType;
            }
            set
            {
                calendarType = value;
            }
        }
    }
}
