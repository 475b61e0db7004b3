/*
 * Models a time zone as a name, a base bias and optional rules for switching into standard and
 * daylight time, and converts it to and from the Exchange Web Services XML form. The fields can be
 * filled in four ways: through the constructors and properties, from an hour and minute pair, by
 * Parse from an XmlTextReader sitting on a TimeZone element, or from a StandardTimeZone value
 * through the fixed table in Initialize. ToString writes whatever the fields hold back out as a
 * t:TimeZone fragment and leaves out every part that is null. In the table, a zone east of UTC
 * gets a negative bias and a zone west of it a positive one, so Berlin gets minus one hour and
 * Eastern plus five, and each daylight rule's Offset adds a further minus one hour. No member
 * checks the fields against each other, so a zone may have a daylight rule without a standard one,
 * or neither.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Every constructor, Parse, Initialize and the properties write the four fields below
    /// directly; nothing is computed later or cached.
    /// </summary>
    public class TimeZone
    {
        /// <summary>
        /// Zone label: the Id attribute when parsed, a fixed text from Initialize, or null when no
        /// constructor set it. ToString writes it escaped inside a Name element and skips it when
        /// null.
        /// </summary>
        private string name;
        /// <summary>
        /// Null after the parameterless constructor and when a caller passes null; ToString then
        /// omits the Bias element.
        /// </summary>
        private Duration offset;
        /// <summary>
        /// The rules for switching into standard time and into daylight time. Both stay null for
        /// zones the table gives no daylight saving, and ToString then writes neither element.
        /// </summary>
        private TimeChange standardTime;
        private TimeChange daylightTime;

        /// <summary>
        /// Leaves every field null for the caller to fill through the properties; ToString on such
        /// an instance returns only the empty TimeZone wrapper.
        /// </summary>
        public TimeZone()
        {
        }

        /// <summary>
        /// Fills name, bias and rules from the table in Initialize. A value no branch handles ends
        /// with an empty name, a zero bias and no rules.
        /// </summary>
        public TimeZone(StandardTimeZone standardTimeZone)
        {
            Initialize(standardTimeZone);
        }

        /// <summary>
        /// Whole-hour bias. It delegates with zero minutes, so TimeZone(-8) gives a Duration of 8
        /// hours with IsNegative set.
        /// </summary>
        public TimeZone(int offsetHours) : this(offsetHours, 0)
        {
        }

        /// <summary>
        /// Builds a new Duration from separate hour and minute counts and leaves the name and both
        /// rules null.
        /// </summary>
        public TimeZone(int offsetHours, int offsetMinutes)
        {
            offset = new Duration();

            // The sign comes from the hours alone. (-3, 30) gives a negative 3 hours 30 minutes,
            // while (0, -30) gives a positive 30 minutes, because a negative minute count is only
            // made absolute.
            if (offsetHours < 0)
            {
                offset.IsNegative = true;
            }

            // Hours and Minutes are stored as unsigned magnitudes and the sign is kept only in
            // IsNegative, so neither value is below zero here.
            offsetHours = Math.Abs(offsetHours);
            offsetMinutes = Math.Abs(offsetMinutes);

            offset.Hours = offsetHours;
            offset.Minutes = offsetMinutes;
        }

        /// <summary>
        /// Bias only; the name and both rules stay null.
        /// </summary>
        public TimeZone(Duration offset)
        {
            this.offset = offset;
        }

        /// <summary>
        /// Bias and name without rules, so ToString writes neither a Standard nor a Daylight
        /// element.
        /// </summary>
        public TimeZone(Duration offset, string name)
        {
            this.offset = offset;
            this.name = name;
        }

        /// <summary>
        /// Bias and rules without a name; ToString then writes no Name element.
        /// </summary>
        public TimeZone(Duration offset, TimeChange standardTime, TimeChange daylightTime)
        {
            this.offset = offset;
            this.standardTime = standardTime;
            this.daylightTime = daylightTime;
        }

        public TimeZone(Duration offset, string name, TimeChange standardTime, TimeChange daylightTime)
        {
            this.offset = offset;
            this.name = name;
            this.standardTime = standardTime;
            this.daylightTime = daylightTime;
        }

        /// <summary>
        /// Used when a response is read. The reader must sit on the TimeZone start element, because
        /// Parse takes the Id attribute from the current node before it moves.
        /// </summary>
        internal TimeZone(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Moves the reader forward one node at a time until it reaches the end of the enclosing
        /// TimeZone element in the types namespace, filling fields from the Bias, Standard and
        /// Daylight children it passes. A field whose element is absent keeps its earlier value,
        /// which is null for an instance built from a reader.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            // GetAttribute returns null when the element has no Id attribute, and the name then
            // stays null.
            this.name = reader.GetAttribute("Id");

            // Each pass first handles the current node, then checks whether to stop, and only then
            // advances. The stop check also runs on the first pass, before any Read.
            while (true)
            {
                // Elements match only when both the local name and the namespace agree, so a Bias
                // element in another namespace is skipped.
                if (reader.IsStartElement() && reader.LocalName == "Bias" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // An empty Bias element yields an empty string, which the length check treats
                    // as no value, so the bias keeps its earlier value instead of being parsed.
                    string bias = reader.ReadString();

                    if (bias != null && bias.Length > 0)
                    {
                        // Duration.Parse turns the element text into the bias. This code checks
                        // only that the text is not empty, so how malformed text is handled
                        // depends on Parse.
                        offset = Duration.Parse(bias);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Standard" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The reader and the element name go to the TimeChange reader constructor, and
                    // the loop carries on from wherever that constructor leaves the reader. If a
                    // Standard element appeared twice, the later one would replace the earlier.
                    standardTime = new TimeChange(reader, "Standard");
                }
                else if (reader.IsStartElement() && reader.LocalName == "Daylight" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Handled the same way as Standard, with Daylight as the element name.
                    daylightTime = new TimeChange(reader, "Daylight");
                }

                // There are two exits: the closing TimeZone tag, or a TimeZone element that is
                // itself empty, in which case only the Id attribute has been read. Nested elements
                // with other names never end the loop.
                if (reader.LocalName == "TimeZone" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                // Advances one node. For Standard and Daylight this step starts from wherever the
                // TimeChange constructor left the reader.
                reader.Read();
            }
        }

        /// <summary>
        /// Looks up a StandardTimeZone value in a fixed table and sets a name, a bias and, in the
        /// branches that define them, a pair of yearly rules. Each branch returns, so the first
        /// matching test wins. Values joined with || share one definition, so Perth takes Irkutsk's
        /// name and rules and Saskatchewan takes Central's.
        /// </summary>
        private void Initialize(StandardTimeZone standardTimeZone)
        {
            // Day lists for the yearly patterns. They are built fresh on every call, so no two
            // TimeZone instances share them, but within one call the same list object goes to both
            // the daylight and the standard pattern.
            IList<DayOfWeek> sundayList = new List<DayOfWeek>();
            sundayList.Add(DayOfWeek.Sunday);

            IList<DayOfWeek> fridayList = new List<DayOfWeek>();
            fridayList.Add(DayOfWeek.Friday);

            // Holds Saturday alone; only the Greenland branch uses it.
            IList<DayOfWeek> weekend = new List<DayOfWeek>();
            weekend.Add(DayOfWeek.Saturday);

            // Branches without daylight saving set only the name and the bias and leave both rules
            // null, as this one does.
            if (standardTimeZone == StandardTimeZone.WestCentralAfrica)
            {
                name = "Morocco Standard Time";
                offset = new Duration(0, 0, 0, 1);
                offset.IsNegative = true;

                return;
            }

            // Pattern followed by every branch with daylight saving: a base bias, a daylight rule
            // whose Offset adds a further minus one hour, and a standard rule whose Offset is
            // zero, each tied to a yearly relative date. For Berlin the bias is minus 1 hour, and
            // the daylight rule adds minus 1 hour more.
            if (standardTimeZone == StandardTimeZone.Berlin || standardTimeZone == StandardTimeZone.Paris || standardTimeZone == StandardTimeZone.Prague)
            {
                name = "Central Europe Standard Time";

                offset = new Duration(0, 0, 0, 1);
                // IsNegative is set after the Duration is built, because the constructor arguments
                // carry only the magnitude.
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                // The daylight Offset gets its sign the same way as the base bias.
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                // The daylight rule falls on the last Sunday of March and the standard rule on the
                // last Sunday of October.
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Same shape as the Central Europe branch, with a two-hour base bias and Time values
            // one higher, 3 and 4 instead of 2 and 3.
            if (standardTimeZone == StandardTimeZone.EasternEurope || standardTimeZone == StandardTimeZone.Athens || standardTimeZone == StandardTimeZone.Helsinki)
            {
                name = "Eastern Europe Standard Time";

                offset = new Duration(0, 0, 0, 2);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(3);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(4);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // The two rules use different day lists: the daylight rule falls on the last Friday of
            // March and the standard rule on the first Sunday of October.
            if (standardTimeZone == StandardTimeZone.Israel)
            {
                name = "Israel Standard Time";
                offset = new Duration(0, 0, 0, 2);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, fridayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(2);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.First);

                return;
            }

            // Both rules fall on Fridays: the last Friday of April and the last Friday of August.
            if (standardTimeZone == StandardTimeZone.Cairo)
            {
                name = "Egypt Standard Time";
                offset = new Duration(0, 0, 0, 2);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, fridayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(2);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.August, fridayList, DayOfWeekIndex.Last);

                return;
            }

            // Two-hour bias with no rules.
            if (standardTimeZone == StandardTimeZone.Harare)
            {
                name = "South Africa Standard Time";
                offset = new Duration(0, 0, 0, 2);
                offset.IsNegative = true;

                return;
            }

            // Three-hour bias with no rules.
            if (standardTimeZone == StandardTimeZone.EastAfrica)
            {
                name = "E. Africa Standard Time";
                offset = new Duration(0, 0, 0, 3);
                offset.IsNegative = true;

                return;
            }

            // Same last-Sunday rules in March and October as Central Europe, on a three-hour base
            // bias.
            if (standardTimeZone == StandardTimeZone.Moscow)
            {
                name = "Russian Standard Time";
                offset = new Duration(0, 0, 0, 3);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Two enum values share one name and a negative three-hour bias with no rules.
            if (standardTimeZone == StandardTimeZone.Baghdad || standardTimeZone == StandardTimeZone.Arab)
            {
                name = "Arab Standard Time";
                offset = new Duration(0, 0, 0, 3);
                offset.IsNegative = true;

                return;
            }

            // The rules fall on the third Sunday of March and the third Sunday of September, on a
            // bias of 3 hours 30 minutes. The fourth Duration argument holds the hours and the
            // fifth the minutes, which matches the UTC+3:30 in the comment above.
            if (standardTimeZone == StandardTimeZone.Tehran) //GMT (UTC+3:30) Tehran, Iran (Daylight Savings)
            {
                name = "Iran Standard Time";
                offset = new Duration(0, 0, 0, 3, 30);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Third);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.September, sundayList, DayOfWeekIndex.Third);

                return;
            }

            if (standardTimeZone == StandardTimeZone.Caucasus)
            {
                name = "Georgian Standard Time";
                offset = new Duration(0, 0, 0, 4);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Four-hour bias with no rules.
            if (standardTimeZone == StandardTimeZone.AbuDhabi)
            {
                name = "Arabian Standard Time";
                offset = new Duration(0, 0, 0, 4);
                offset.IsNegative = true;

                return;
            }

            // Half-hour bias built from 4 hours and 30 minutes, with the sign set.
            if (standardTimeZone == StandardTimeZone.Kabul)
            {
                name = "Afghanistan Standard Time";
                offset = new Duration(0, 0, 0, 4, 30);
                offset.IsNegative = true;

                return;
            }

            if (standardTimeZone == StandardTimeZone.Ekaterinburg)
            {
                name = "Ekaterinburg Standard Time";
                offset = new Duration(0, 0, 0, 5);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Both Time values are 0 here, and the daylight rule runs from the first Sunday of
            // June to the last Sunday of August.
            if (standardTimeZone == StandardTimeZone.Islamabad)
            {
                name = "West Asia Standard Time";
                offset = new Duration(0, 0, 0, 5);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(0);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.June, sundayList, DayOfWeekIndex.First);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(0);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.August, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Two enum values share the 5 hours 30 minutes bias.
            if (standardTimeZone == StandardTimeZone.Bombay || standardTimeZone == StandardTimeZone.SriLanka)
            {
                name = "India Standard Time";
                offset = new Duration(0, 0, 0, 5, 30);
                offset.IsNegative = true;

                return;
            }

            // 5 hours 45 minutes, the only bias in the table with a 45-minute part.
            if (standardTimeZone == StandardTimeZone.Nepal)
            {
                name = "Nepal Standard Time";
                offset = new Duration(0, 0, 0, 5, 45);
                offset.IsNegative = true;

                return;
            }

            if (standardTimeZone == StandardTimeZone.Almaty || standardTimeZone == StandardTimeZone.Dhaka)
            {
                name = "Central Asia Standard Time";
                offset = new Duration(0, 0, 0, 6);
                offset.IsNegative = true;

                return;
            }

            // Bias of 6 hours 30 minutes with no rules.
            if (standardTimeZone == StandardTimeZone.Rangoon)
            {
                name = "Myanmar Standard Time";
                offset = new Duration(0, 0, 0, 6, 30);
                offset.IsNegative = true;

                return;
            }

            if (standardTimeZone == StandardTimeZone.Bangkok)
            {
                name = "SE Asia Standard Time";
                offset = new Duration(0, 0, 0, 7);
                offset.IsNegative = true;

                return;
            }

            // Same rules in March and October as Moscow, on a seven-hour bias.
            if (standardTimeZone == StandardTimeZone.Krasnoyarsk)
            {
                name = "North Asia Standard Time";
                offset = new Duration(0, 0, 0, 7);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Perth is grouped here, so it takes this branch's eight-hour bias together with its
            // rules in March and October.
            if (standardTimeZone == StandardTimeZone.Irkutsk || standardTimeZone == StandardTimeZone.Perth)
            {
                name = "North Asia East Standard Time";
                offset = new Duration(0, 0, 0, 8);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Three enum values share one eight-hour bias with no rules.
            if (standardTimeZone == StandardTimeZone.HongKong || standardTimeZone == StandardTimeZone.Beijing || standardTimeZone == StandardTimeZone.Taipei)
            {
                name = "China Standard Time";
                offset = new Duration(0, 0, 0, 8);
                offset.IsNegative = true;

                return;
            }

            if (standardTimeZone == StandardTimeZone.Tokyo || standardTimeZone == StandardTimeZone.Seoul)
            {
                name = "Tokyo Standard Time";
                offset = new Duration(0, 0, 0, 9);
                offset.IsNegative = true;

                return;
            }

            // Same rules as Krasnoyarsk, on a nine-hour bias.
            if (standardTimeZone == StandardTimeZone.Yakutsk)
            {
                name = "Yakutsk Standard Time";
                offset = new Duration(0, 0, 0, 9);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);
                return;
            }

            // The months are the reverse of the Central Europe branch's: the daylight rule falls
            // in April and the standard rule in October, both on the first Sunday.
            if (standardTimeZone == StandardTimeZone.Adelaide)
            {
                name = "Cen. Australia Standard Time";
                offset = new Duration(0, 0, 0, 9, 30);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, sundayList, DayOfWeekIndex.First);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.First);

                return;
            }

            // Same 9 hours 30 minutes bias as Adelaide, but without rules.
            if (standardTimeZone == StandardTimeZone.Darwin)
            {
                name = "AUS Central Standard Time";
                offset = new Duration(0, 0, 0, 9, 30);
                offset.IsNegative = true;

                return;
            }

            if (standardTimeZone == StandardTimeZone.Brisbane || standardTimeZone == StandardTimeZone.Guam)
            {
                name = "E. Australia Standard Time";
                offset = new Duration(0, 0, 0, 10);
                offset.IsNegative = true;

                return;
            }

            // Hobart and Sydney take the same first-Sunday rules in April and October as Adelaide,
            // on a ten-hour bias.
            if (standardTimeZone == StandardTimeZone.Hobart || standardTimeZone == StandardTimeZone.Sydney)
            {
                name = "AUS Eastern Standard Time";
                offset = new Duration(0, 0, 0, 10);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, sundayList, DayOfWeekIndex.First);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.First);

                return;
            }

            // Same last-Sunday rules in March and October as the other branches of this shape, on
            // a ten-hour bias.
            if (standardTimeZone == StandardTimeZone.Vladivostok)
            {
                name = "Vladivostok Standard Time";
                offset = new Duration(0, 0, 0, 10);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Same last-Sunday rules again, on an eleven-hour bias.
            if (standardTimeZone == StandardTimeZone.Magadan)
            {
                name = "Magadan Standard Time";
                offset = new Duration(0, 0, 0, 11);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // The daylight rule falls on the first Sunday of April and the standard rule on the
            // last Sunday of September.
            if (standardTimeZone == StandardTimeZone.Wellington)
            {
                name = "New Zealand Standard Time";
                offset = new Duration(0, 0, 0, 12);
                offset.IsNegative = true;

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, sundayList, DayOfWeekIndex.First);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(3);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.September, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Twelve-hour bias with no rules.
            if (standardTimeZone == StandardTimeZone.Fiji)
            {
                name = "Fiji Islands Standard Time";
                offset = new Duration(0, 0, 0, 12);
                offset.IsNegative = true;

                return;
            }

            // Thirteen hours, the largest bias in the table.
            if (standardTimeZone == StandardTimeZone.Tonga)
            {
                name = "Tonga Standard Time";
                offset = new Duration(0, 0, 0, 13);
                offset.IsNegative = true;

                return;
            }

            // From this branch to the end, IsNegative is never set on the base bias, so it stays
            // positive; the daylight Offset is still made negative. The standard rule is built
            // before the daylight one here, which changes nothing because each writes its own
            // field.
            if (standardTimeZone == StandardTimeZone.Azores)
            {
                name = "Azores Standard Time";
                offset = new Duration(0, 0, 0, 1);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(0);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(1);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Named UTC-02 but still given yearly rules: last Sunday of October for standard and
            // last Sunday of March for daylight.
            if (standardTimeZone == StandardTimeZone.MidAtlantic)
            {
                name = "UTC-02";
                offset = new Duration(0, 0, 0, 2);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(0);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(1);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // The standard rule falls on the third Sunday of October and the daylight rule on the
            // first Sunday of March, both with Time 0.
            if (standardTimeZone == StandardTimeZone.BuenosAires)
            {
                name = "Argentina Standard Time";
                offset = new Duration(0, 0, 0, 3);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(0);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Third);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(0);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.First);

                return;
            }

            if (standardTimeZone == StandardTimeZone.Brasilia)
            {
                name = "E, South America Standard Time";
                offset = new Duration(0, 0, 0, 3);

                return;
            }

            // Uses the Saturday-only list, and its Time values of 22 and 23 are the highest in the
            // table.
            if (standardTimeZone == StandardTimeZone.Greenland)
            {
                name = "Greenland Standard Time";
                offset = new Duration(0, 0, 0, 3);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(22);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, weekend, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(23);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, weekend, DayOfWeekIndex.Last);

                return;
            }

            // The only branch that builds Time with two arguments, Time(0, 1), for both rules. It
            // uses the same March and November Sundays as Eastern, on a bias of 3 hours 30
            // minutes.
            if (standardTimeZone == StandardTimeZone.Newfoundland)
            {
                name = "Newfoundland Standard Time";
                offset = new Duration(0, 0, 0, 3, 30);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(0, 1);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Second);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(0, 1);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, sundayList, DayOfWeekIndex.First);

                return;
            }

            // The daylight rule falls on the last Sunday of March and the standard rule on the
            // second Sunday of October.
            if (standardTimeZone == StandardTimeZone.Santiago)
            {
                name = "Pacific SA Standard Time";
                offset = new Duration(0, 0, 0, 4);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(0);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Last);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(0);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Second);

                return;
            }

            // AtlanticCanada and CapeVerde share this definition, including its rules for the
            // second Sunday of March and the first Sunday of November.
            if (standardTimeZone == StandardTimeZone.AtlanticCanada || standardTimeZone == StandardTimeZone.CapeVerde)
            {
                name = "Atlantic Standard Time";
                offset = new Duration(0, 0, 0, 4);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Second);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(2);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, sundayList, DayOfWeekIndex.First);

                return;
            }

            // Positive bias of 4 hours 30 minutes with no rules.
            if (standardTimeZone == StandardTimeZone.Caracas)
            {
                name = "Venezuela Standard Time";
                offset = new Duration(0, 0, 0, 4, 30);

                return;
            }

            if (standardTimeZone == StandardTimeZone.Bogota || standardTimeZone == StandardTimeZone.CentralAmerica)
            {
                name = "Central America Standard Time";
                offset = new Duration(0, 0, 0, 5);

                return;
            }

            // Second Sunday of March to first Sunday of November at Time 2, the same rule pair
            // used by the Atlantic, Central, Mountain, Pacific and Alaska branches.
            if (standardTimeZone == StandardTimeZone.Eastern || standardTimeZone == StandardTimeZone.Indiana)
            {
                name = "Eastern Standard Time";
                offset = new Duration(0, 0, 0, 5);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Second);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(2);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, sundayList, DayOfWeekIndex.First);

                return;
            }

            // Unlike Central, this branch uses the first Sunday of April and the last Sunday of
            // October.
            if (standardTimeZone == StandardTimeZone.MexicoCity)
            {
                name = "Central Standard Time (Mexico)";
                offset = new Duration(0, 0, 0, 6);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, sundayList, DayOfWeekIndex.First);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(2);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, sundayList, DayOfWeekIndex.Last);

                return;
            }

            // Saskatchewan is grouped here, so it takes Central's name, bias and rules.
            if (standardTimeZone == StandardTimeZone.Central || standardTimeZone == StandardTimeZone.Saskatchewan)
            {
                name = "Central Standard Time";
                offset = new Duration(0, 0, 0, 6);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Second);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(2);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, sundayList, DayOfWeekIndex.First);

                return;
            }

            // Same seven-hour bias as Mountain, but without rules.
            if (standardTimeZone == StandardTimeZone.Arizona)
            {
                name = "US Mountain Standard Time";
                offset = new Duration(0, 0, 0, 7);

                return;
            }

            if (standardTimeZone == StandardTimeZone.Mountain)
            {
                name = "Mountain Standard Time";
                offset = new Duration(0, 0, 0, 7);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Second);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(2);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, sundayList, DayOfWeekIndex.First);

                return;
            }

            if (standardTimeZone == StandardTimeZone.Pacific)
            {
                name = "Pacific Standard Time";
                offset = new Duration(0, 0, 0, 8);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Second);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(2);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, sundayList, DayOfWeekIndex.First);

                return;
            }

            if (standardTimeZone == StandardTimeZone.Alaska)
            {
                name = "Alaskan Standard Time";
                offset = new Duration(0, 0, 0, 9);

                daylightTime = new TimeChange();
                daylightTime.Offset = new Duration(0, 0, 0, 1);
                daylightTime.Offset.IsNegative = true;
                daylightTime.Time = new Time(2);
                daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, sundayList, DayOfWeekIndex.Second);

                standardTime = new TimeChange();
                standardTime.Offset = new Duration(0, 0, 0, 0);
                standardTime.Time = new Time(2);
                standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, sundayList, DayOfWeekIndex.First);

                return;
            }

            if (standardTimeZone == StandardTimeZone.Hawaii)
            {
                name = "Hawaiian Standard Time";
                offset = new Duration(0, 0, 0, 10);

                return;
            }

            // Named UTC-12, with a positive twelve-hour bias and no rules.
            if (standardTimeZone == StandardTimeZone.Eniwetok)
            {
                name = "UTC-12";
                offset = new Duration(0, 0, 0, 12);

                return;
            }

            // Fallback for any value no branch matched: an empty name and a zero bias. Both rules
            // keep their previous values, which are null when this runs from the constructor.
            // Because the name is empty rather than null, ToString still writes a Name element.
            name = "";
            offset = new Duration(0, 0, 0, 0);
        }

        /// <summary>
        /// Builds the XML fragment by joining strings. The name text is built before the wrapper,
        /// so Name comes first inside t:TimeZone, followed by Bias and then the Standard and
        /// Daylight parts; any null part is left out. With the name A&amp;B and nothing else set,
        /// the result is the wrapper around a Name element holding A&amp;amp;B.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (this.Name != null)
            {
                // SecurityElement.Escape replaces ampersands, angle brackets, quotes and
                // apostrophes with entity references, so they are written as text rather than
                // markup.
                value = "<Name>" + System.Security.SecurityElement.Escape(this.Name) + "</Name>";
            }

            // Added in front of the text built so far, so the wrapper opens before the Name
            // element already in value.
            value = "<t:TimeZone>" + value;

            if (offset != null)
            {
                // The bias text is whatever Duration.ToString returns, and it is not escaped.
                value = value + "<Bias>" + offset.ToString() + "</Bias>";
            }

            if (standardTime != null)
            {
                // Each rule supplies its own XML through dam. The label passed in is the same
                // element name Parse looks for, Standard or Daylight.
                value += standardTime.dam("Standard");
            }

            if (daylightTime != null)
            {
                value += daylightTime.dam("Daylight");
            }

            // Closes the wrapper; the result is a single string with no whitespace between
            // elements.
            value += "</t:TimeZone>";
            return value;
        }

        /// <summary>
        /// The properties read and write the fields directly with no checks, so setting one to null
        /// removes that part from the ToString output.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Duration Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public TimeChange StandardTime
        {
            get { return standardTime; }
            set { standardTime = value; }
        }

        public TimeChange DaylightTime
        {
            get { return daylightTime; }
            set { daylightTime = value; }
        }
    }
}
