/*
 * Represents a time zone as a base offset plus optional standard-time and daylight-time transition
 * rules, and writes it out as a Location/Period XML fragment. The fields can be filled in four
 * ways: public constructors take explicit values, Set fills them from a built-in table keyed by
 * StandardTimeZone, the internal constructor parses them from an XmlTextReader, and the properties
 * replace them at any time. ToString reads only the four fields and skips any that are null, so a
 * zone built in any of these ways can be written back out. Nothing is checked when fields are
 * assigned, and the class keeps no other state.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Defines an adjustment that each time zone requires for Standard Time and Daylight Saving Time. 
	/// </summary>
	public class TimeZone
	{
		/// <summary>
		/// Display name of the zone. Set writes a fixed string, Parse copies the Id attribute, and
		/// ToString escapes it into a DisplayName element. When it is null, that element is left
		/// out.
		/// </summary>
		private string name;
		/// <summary>
		/// Base offset, written as the Bias attribute of Period. In the table used by Set, zones
		/// ahead of UTC (Prague, Tokyo) get IsNegative true, while zones behind it (Eastern,
		/// Pacific) stay positive. Callers that build their own Duration should follow the same
		/// sign convention.
		/// </summary>
		private Duration offset;
		/// <summary>
		/// Transition back to standard time. It stays null for zones without a seasonal change, and
		/// ToString then emits nothing for it.
		/// </summary>
		private TimeChange standardTime;
		/// <summary>
		/// Transition into daylight saving time. It is null whenever the zone has no seasonal
		/// change, in the same way as standardTime.
		/// </summary>
		private TimeChange daylightTime;

        /// <summary>
        /// Creates new time zone.
        /// </summary>
        public TimeZone()
		{

		}

        /// <summary>
        /// Creates new time zone.
        /// </summary>
        /// <param name="standardTimeZone">Selects from Exchange standard time zones</param>
        public TimeZone(StandardTimeZone standardTimeZone)
        {
            // Every field is null at this point, so after Set returns the object holds exactly
            // what the matching table branch assigned. Branches with no seasonal rule leave both
            // transitions null.
            Set(standardTimeZone);            
        }

        /// <summary>
        /// Creates new time zone.
        /// </summary>
        /// <param name="offsetHours">Offset hours</param>
        public TimeZone(int offsetHours) : this(offsetHours, 0)
        {
        }

        /// <summary>
        /// Creates new time zone.
        /// </summary>
        /// <param name="offsetHours">Offset hours</param>
        /// <param name="offsetMinutes">Offset minutes</param>
        public TimeZone(int offsetHours, int offsetMinutes)
        {
            // A fresh Duration is built and only its sign, hours and minutes are set, so any other
            // parts keep whatever defaults Duration gives them. For example, (-5, 30) ends with
            // IsNegative true, Hours 5 and Minutes 30.
            this.offset = new Duration();

            // Only the hour argument decides the sign. Zero hours is not negative, so (0, -30)
            // gives a positive 30-minute offset.
            if (offsetHours < 0)
            {
                this.offset.IsNegative = true;
            }

            // The hours are stored as a magnitude, with the sign kept apart in IsNegative.
            // Math.Abs throws OverflowException for int.MinValue, so that input fails here before
            // Hours is assigned.
            offsetHours = Math.Abs(offsetHours);

            this.offset.Hours = offsetHours;

            // The sign of the minutes is discarded. (-3, -30) and (-3, 30) therefore produce the
            // same offset, with IsNegative true, Hours 3 and Minutes 30.
            offsetMinutes = Math.Abs(offsetMinutes);

            this.offset.Minutes = offsetMinutes;
        }

        /// <summary>
        /// Creates new time zone.
        /// </summary>
        /// <param name="offset">Gets or sets the offset value for the time zone.</param>
        public TimeZone(Duration offset)
		{
            // The given Duration is stored as passed, with no sign adjustment or validation. Name
            // and both transitions stay null, so ToString writes only the Bias attribute.
            this.offset = offset;
		}

        /// <summary>
        /// Creates new time zone.
        /// </summary>
        /// <param name="offset">Gets or sets the offset value for the time zone.</param>
        /// <param name="name">Gets or sets the name of the time zone.</param>
        public TimeZone(Duration offset,  string name)
		{
            // Both values are stored as given, and a null name simply leaves DisplayName out of
            // the output.
            this.offset = offset;
			this.name = name;
		}

        /// <summary>
        /// Creates new time zone.
        /// </summary>
        /// <param name="offset">Gets or sets the offset value for the time zone.</param>
        /// <param name="standardTime">Gets or sets the attributes for Standard Time.</param>
        /// <param name="daylightTime">Gets or sets the attributes for Daylight Saving Time.</param>
        public TimeZone(Duration offset, TimeChange standardTime, TimeChange daylightTime)
		{
            // The name stays null here. Either transition may be passed as null, and ToString then
            // omits it.
            this.offset = offset;
			this.standardTime = standardTime;
			this.daylightTime = daylightTime;
		}

        /// <summary>
        /// Creates new time zone.
        /// </summary>
        /// <param name="offset">Gets or sets the offset value for the time zone.</param>
        /// <param name="name">Gets or sets the name of the time zone.</param>
        /// <param name="standardTime">Gets or sets the attributes for Standard Time.</param>
        /// <param name="daylightTime">Gets or sets the attributes for Daylight Saving Time.</param>
        public TimeZone(Duration offset, string name, TimeChange standardTime, TimeChange daylightTime)
		{
            // Every field comes from the caller, with no defaults filled in and no check that the
            // two transitions agree with each other.
            this.offset = offset;
			this.name = name;
			this.standardTime = standardTime;
			this.daylightTime = daylightTime;
		}

        /// <summary>
        /// Used when reading a response. The reader must be positioned on the element that carries
        /// the Id attribute, and it is left at the closing or empty Period element.
        /// </summary>
        internal TimeZone(XmlTextReader reader)
		{
            Parse(reader);
		}

        /// <summary>
        /// Reads the zone from a stream of XML nodes. The Id attribute is read first, before the
        /// reader moves, and then nodes are walked forward until the Period element ends. Elements
        /// it does not recognise are passed over one node at a time.
        /// </summary>
        private void Parse(XmlTextReader reader)
		{
            // GetAttribute reads from the current node only, so this must happen before the first
            // Read. If the attribute is absent the result is null, and name stays null.
            string name = reader.GetAttribute("Id");

            this.name = name;

            // Each pass first tries to consume a known child element and then checks for the end
            // condition. The reader only advances when that check fails, so parsing stops exactly
            // on the Period node.
            while (true)
            {
                // IsStartElement moves the reader to the next content node before testing it.
                // Whitespace and comments between elements are therefore skipped, and the
                // LocalName and NamespaceURI checks see real elements. The namespace must equal
                // NamespaceId.Types, so an element with the same local name in another namespace
                // is ignored.
                if (reader.IsStartElement() && reader.LocalName == "BaseOffset" && reader.NamespaceURI == NamespaceId.Types)
                {
                    string value = reader.ReadString();

                    // An empty or missing BaseOffset text leaves offset unchanged (null unless set
                    // earlier) instead of passing an empty string to Duration.Parse.
                    if (value != null && value.Length > 0)
                    {
                        this.offset = Duration.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "StandardTime" && reader.NamespaceURI == NamespaceId.Types)
                {
                    // TimeChange reads its own subtree and is given the element name it should
                    // treat as its end. If StandardTime appears more than once, the last one wins.
                    this.standardTime = new TimeChange(reader, "StandardTime");
                }
                else if (reader.IsStartElement() && reader.LocalName == "DaylightTime" && reader.NamespaceURI == NamespaceId.Types)
                {
                    this.daylightTime = new TimeChange(reader, "DaylightTime");
                }

                // The loop ends only on a Period end element or a self-closing Period in the types
                // namespace. The reader has to be inside, or on, such a Period for parsing to
                // finish.
                if (reader.LocalName == "Period" && reader.NamespaceURI == NamespaceId.Types && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // The reader moves one node forward. The next pass's IsStartElement call then
                    // skips any non-content nodes.
                    reader.Read();
                }
            }
		}

		/// <summary>
		/// Maps a StandardTimeZone value to a fixed name, base offset and, for some zones, two
		/// yearly transitions, using a chain of comparisons in which the first match wins. Each
		/// branch that has a seasonal rule builds two TimeChange objects. The daylight one has a
		/// one-hour Offset with IsNegative set, and the standard one has a zero Offset. Each
		/// transition also gets a Time and a RelativeYearlyRecurrencePattern made of a month, a
		/// weekday list and an occurrence index.
		/// </summary>
		private void Set(StandardTimeZone standardTimeZone)
		{	
			// Three one-element weekday lists are built on every call, so separate TimeZone
			// objects never share them. A branch passes the same list to both of its patterns, for
			// example last (Sunday) for a March and an October rule.
			IList<DayOfWeek> last = new List<DayOfWeek>();
			last.Add(DayOfWeek.Sunday);

			IList<DayOfWeek> beforeLast = new List<DayOfWeek>();
			beforeLast.Add(DayOfWeek.Friday);

			IList<DayOfWeek> lastSaturday = new List<DayOfWeek>();
			lastSaturday.Add(DayOfWeek.Saturday);

            // Three enum values share this branch and so share one name and one rule.
            if (standardTimeZone == StandardTimeZone.Berlin || standardTimeZone == StandardTimeZone.Paris || standardTimeZone == StandardTimeZone.Prague)
            {
                this.name = "Europe/Prague";

                // One hour with IsNegative true, following the table's convention that zones ahead
                // of UTC are negative.
                this.offset = new Duration(0, 0, 0, 1);
                this.offset.IsNegative = true;

                // Daylight starts on the Last Sunday of March with Time(2), and the Offset gives
                // the one-hour shift. The sign is set separately because the Duration constructor
                // gives a positive value.
                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);

                // Standard time returns on the Last Sunday of October with Time(3). A zero Offset
                // with no sign change marks it as the base period.
                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(3);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.WestCentralAfrica)
            {
                // No transitions are assigned here, so both stay null and ToString writes only the
                // name and Bias.
                this.name = "W. Central Africa Standard Time";

                this.offset = new Duration(0, 0, 0, 1);
                this.offset.IsNegative = true;
            }
			else if (standardTimeZone == StandardTimeZone.EasternEurope || standardTimeZone == StandardTimeZone.Athens || standardTimeZone == StandardTimeZone.Helsinki)
			{
				// The same Last Sunday patterns as the Prague branch, but with Time(3) and Time(4)
				// instead of 2 and 3.
				this.name = "Finland Standard Time";
				
				this.offset = new Duration(0, 0, 0, 2);
				this.offset.IsNegative = true;
				
				this.daylightTime = new TimeChange();
				this.daylightTime.Offset = new Duration(0,0,0,1);
				this.daylightTime.Offset.IsNegative = true;
				this.daylightTime.Time = new Time(3);
				this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);
				
				this.standardTime = new TimeChange();
				this.standardTime.Offset = new Duration(0,0,0,0);
				this.standardTime.Time = new Time(4);
				this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);				
			}
			else if (standardTimeZone == StandardTimeZone.Israel)
			{
				this.name = "Israel Standard Time";
				
				this.offset = new Duration(0, 0, 0, 2);
				this.offset.IsNegative = true;
				
				this.daylightTime = new TimeChange();
				this.daylightTime.Offset = new Duration(0,0,0,1);
				this.daylightTime.Offset.IsNegative = true;
				this.daylightTime.Time = new Time(2);
				// Uses beforeLast, which holds Friday, so the daylight rule is the Last Friday of
				// March rather than a Sunday.
				this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, beforeLast, DayOfWeekIndex.Last);
				
				this.standardTime = new TimeChange();
				this.standardTime.Offset = new Duration(0,0,0,0);
				this.standardTime.Time = new Time(2);
				// The return to standard time uses the First Sunday of October, not the Last one,
				// paired with Time(2).
				this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.First);				
			}
			else if (standardTimeZone == StandardTimeZone.Cairo)
			{
				this.name = "Egypt Standard Time";
				
				this.offset = new Duration(0, 0, 0, 2);
				this.offset.IsNegative = true;
				
				this.daylightTime = new TimeChange();
				this.daylightTime.Offset = new Duration(0,0,0,1);
				this.daylightTime.Offset.IsNegative = true;
				this.daylightTime.Time = new Time(2);
				// Both transitions use beforeLast (Friday) with DayOfWeekIndex.Last, in April and
				// August.
				this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, beforeLast, DayOfWeekIndex.Last);
				
				this.standardTime = new TimeChange();
				this.standardTime.Offset = new Duration(0,0,0,0);
				this.standardTime.Time = new Time(2);
				this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.August, beforeLast, DayOfWeekIndex.Last);				
			}
			else if (standardTimeZone == StandardTimeZone.Harare)
			{
				this.name = "South Africa Standard Time";
				
				this.offset = new Duration(0, 0, 0, 2);
				this.offset.IsNegative = true;				
			}	
			else if (standardTimeZone == StandardTimeZone.EastAfrica)
			{
				this.name = "E. Africa Standard Time";
				
				this.offset = new Duration(0, 0, 0, 3);
				this.offset.IsNegative = true;				
			}
			else if (standardTimeZone == StandardTimeZone.Moscow)
			{
				this.name = "Russian Standard Time";
				
				this.offset = new Duration(0, 0, 0, 3);
				this.offset.IsNegative = true;
				
				this.daylightTime = new TimeChange();
				this.daylightTime.Offset = new Duration(0,0,0,1);
				this.daylightTime.Offset.IsNegative = true;
				this.daylightTime.Time = new Time(2);
				this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);
				
				this.standardTime = new TimeChange();
				this.standardTime.Offset = new Duration(0,0,0,0);
				this.standardTime.Time = new Time(3);
				this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
			}
			else if (standardTimeZone == StandardTimeZone.Baghdad || standardTimeZone == StandardTimeZone.Arab)
			{
				this.name = "Arab Standard Time";
				
				this.offset = new Duration(0, 0, 0, 3);
				this.offset.IsNegative = true;				
			}
			else if (standardTimeZone == StandardTimeZone.Tehran)
			{
				this.name = "Iran Standard Time";
				
				// This Duration call passes a fifth argument (30), as do the Kabul, India,
				// Myanmar, Adelaide, Darwin, Newfoundland and Caracas entries. Nepal passes 45.
				this.offset = new Duration(0, 0, 0, 3, 30);
				this.offset.IsNegative = true;
				
				this.daylightTime = new TimeChange();
				this.daylightTime.Offset = new Duration(0,0,0,1);
				this.daylightTime.Offset.IsNegative = true;
				this.daylightTime.Time = new Time(2);
				// DayOfWeekIndex.Third picks the third Sunday of March. The standard rule later in
				// this branch uses the third Sunday of September.
				this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Third);
				
				this.standardTime = new TimeChange();
				this.standardTime.Offset = new Duration(0,0,0,0);
				this.standardTime.Time = new Time(3);
				this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.September, last, DayOfWeekIndex.Third);
			}
			else if (standardTimeZone == StandardTimeZone.Caucasus)
			{
				this.name = "Caucasus Standard Time";
				
				this.offset = new Duration(0, 0, 0, 4);
				this.offset.IsNegative = true;			
				
				this.daylightTime = new TimeChange();
				this.daylightTime.Offset = new Duration(0,0,0,1);
				this.daylightTime.Offset.IsNegative = true;
				this.daylightTime.Time = new Time(2);
				this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);
				
				this.standardTime = new TimeChange();
				this.standardTime.Offset = new Duration(0,0,0,0);
				this.standardTime.Time = new Time(3);
				this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
			}
			else if (standardTimeZone == StandardTimeZone.AbuDhabi)
			{
				this.name = "Arabian Standard Time";
				
				this.offset = new Duration(0, 0, 0, 4);
				this.offset.IsNegative = true;				
			}
            else if (standardTimeZone == StandardTimeZone.Kabul)
            {
                this.name = "Afghanistan Standard Time";

                // Negative like the other eastern entries, with the fifth argument 30 and no
                // transitions.
                this.offset = new Duration(0, 0, 0, 4, 30);
                this.offset.IsNegative = true;
            }
			else if (standardTimeZone == StandardTimeZone.Ekaterinburg)
			{
				this.name = "Ekaterinburg Standard Time";
				
				this.offset = new Duration(0, 0, 0, 5);
				this.offset.IsNegative = true;
				
				this.daylightTime = new TimeChange();
				this.daylightTime.Offset = new Duration(0,0,0,1);
				this.daylightTime.Offset.IsNegative = true;
				this.daylightTime.Time = new Time(2);
				this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);
				
				this.standardTime = new TimeChange();
				this.standardTime.Offset = new Duration(0,0,0,0);
				this.standardTime.Time = new Time(3);
				this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
			}
			else if (standardTimeZone == StandardTimeZone.Islamabad)
			{               
                this.name = "Pakistan Standard Time";
				
				this.offset = new Duration(0, 0, 0, 5);
				this.offset.IsNegative = true;
				
				this.daylightTime = new TimeChange();
				this.daylightTime.Offset = new Duration(0,0,0,1);
				this.daylightTime.Offset.IsNegative = true;
				// Time(0) is used for both transitions here. Daylight starts on the First Sunday
				// of June and ends on the Last Sunday of August.
				this.daylightTime.Time = new Time(0);
				this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.June, last, DayOfWeekIndex.First);
				
				this.standardTime = new TimeChange();
				this.standardTime.Offset = new Duration(0,0,0,0);
				this.standardTime.Time = new Time(0);
				this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.August, last, DayOfWeekIndex.Last);
			}
			else if (standardTimeZone == StandardTimeZone.Bombay || standardTimeZone == StandardTimeZone.SriLanka)
			{
				this.name = "India Standard Time";
				
				this.offset = new Duration(0, 0, 0, 5, 30);
				this.offset.IsNegative = true;			
			}
            else if (standardTimeZone == StandardTimeZone.Nepal)
            {              
                this.name = "Nepal Standard Time";

                // The only table entry whose fifth Duration argument is 45.
                this.offset = new Duration(0, 0, 0, 5, 45);
                this.offset.IsNegative = true;
            }
			else if (standardTimeZone == StandardTimeZone.Almaty || standardTimeZone == StandardTimeZone.Dhaka)
			{
				this.name = "Central Asia Standard Time";
				
				this.offset = new Duration(0, 0, 0, 6);
				this.offset.IsNegative = true;
			}
			else if (standardTimeZone == StandardTimeZone.Rangoon)
			{
				this.name = "Myanmar Standard Time";
				
				this.offset = new Duration(0, 0, 0, 6, 30);
				this.offset.IsNegative = true;				
			}
			else if (standardTimeZone == StandardTimeZone.Bangkok)
			{
				this.name = "SE Asia Standard Time";
				
				this.offset = new Duration(0, 0, 0, 7);
				this.offset.IsNegative = true;				
			}
            else if (standardTimeZone == StandardTimeZone.Krasnoyarsk)
            {               
                this.name = "North Asia Standard Time";

                this.offset = new Duration(0, 0, 0, 7);
                this.offset.IsNegative = true;

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(3);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.Irkutsk || standardTimeZone == StandardTimeZone.Perth)
            {
                // Two enum values share this branch, so both produce the same name, offset and
                // March/October rules.
                this.name = "North Asia East Standard Time";

                this.offset = new Duration(0, 0, 0, 8);
                this.offset.IsNegative = true;

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(3);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.HongKong || standardTimeZone == StandardTimeZone.Beijing || standardTimeZone == StandardTimeZone.Taipei)
			{
				this.name = "Taipei Standard Time";
				
				this.offset = new Duration(0, 0, 0, 8);
				this.offset.IsNegative = true;				
			}
            else if (standardTimeZone == StandardTimeZone.Tokyo || standardTimeZone == StandardTimeZone.Seoul)
            {             
                this.name = "Tokyo Standard Time";

                this.offset = new Duration(0, 0, 0, 9);
                this.offset.IsNegative = true;
            }
            else if (standardTimeZone == StandardTimeZone.Yakutsk)
            {               
                this.name = "Yakutsk Standard Time";

                this.offset = new Duration(0, 0, 0, 9);
                this.offset.IsNegative = true;

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(3);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.Adelaide)
            {              
                this.name = "Cen. Australia Standard Time";

                this.offset = new Duration(0, 0, 0, 9, 30);
                this.offset.IsNegative = true;

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                // The months are the reverse of the northern entries: daylight starts in October
                // (First Sunday) and standard returns in April (First Sunday).
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.First);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(3);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.Darwin)
            {              
                this.name = "AUS Central Standard Time";

                this.offset = new Duration(0, 0, 0, 9, 30);
				this.offset.IsNegative = true;				
			}
			else if (standardTimeZone == StandardTimeZone.Brisbane || standardTimeZone == StandardTimeZone.Guam)
			{
				this.name = "E. Australia Standard Time";
				
				this.offset = new Duration(0, 0, 0, 10);
				this.offset.IsNegative = true;				
			}
			else if (standardTimeZone == StandardTimeZone.Hobart || standardTimeZone == StandardTimeZone.Sydney)
			{
				this.name = "AUS Eastern Standard Time";
				
				this.offset = new Duration(0, 0, 0, 10);
				this.offset.IsNegative = true;
				
				this.daylightTime = new TimeChange();
				this.daylightTime.Offset = new Duration(0,0,0,1);
				this.daylightTime.Offset.IsNegative = true;
				this.daylightTime.Time = new Time(2);
				// Like Adelaide, the daylight and standard months are swapped relative to the
				// northern entries. Here daylight is set to April and standard to October, both on
				// the First Sunday.
				this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, last, DayOfWeekIndex.First);
				
				this.standardTime = new TimeChange();
				this.standardTime.Offset = new Duration(0,0,0,0);
				this.standardTime.Time = new Time(3);
				this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.First);
			}
            else if (standardTimeZone == StandardTimeZone.Vladivostok)
            {               
                this.name = "Vladivostok Standard Time";

                this.offset = new Duration(0, 0, 0, 10);
                this.offset.IsNegative = true;

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(3);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.Magadan)
            {
                this.name = "Magadan Standard Time";

                this.offset = new Duration(0, 0, 0, 11);
                this.offset.IsNegative = true;

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(3);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.Wellington)
            {
                this.name = "New Zealand Standard Time";

                this.offset = new Duration(0, 0, 0, 12);
                this.offset.IsNegative = true;

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                // Daylight begins on the Last Sunday of September and standard returns on the
                // First Sunday of April.
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.September, last, DayOfWeekIndex.Last);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(3);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.Fiji)
            {
                this.name = "Fiji Standard Time";

                this.offset = new Duration(0, 0, 0, 12);
                this.offset.IsNegative = true;
            }
            else if (standardTimeZone == StandardTimeZone.Tonga)
            {
                this.name = "Tonga Standard Time";

                this.offset = new Duration(0, 0, 0, 13);
                this.offset.IsNegative = true;
            }
            else if (standardTimeZone == StandardTimeZone.Azores)
            {
                this.name = "Azores Standard Time";

                // From this entry on, the western entries leave IsNegative unset, so their base
                // offsets are positive. The transition offsets keep the same signs as in the
                // eastern entries.
                this.offset = new Duration(0, 0, 0, 1);

                // This branch assigns standardTime before daylightTime. The order has no effect,
                // because each goes to its own field and ToString always writes standard first.
                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(0);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(1);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.MidAtlantic)
            {
                this.name = "Mid-Atlantic Standard Time";

                // Positive two-hour base offset, with midnight standard and Time(1) daylight
                // transitions on the Last Sundays of October and March.
                this.offset = new Duration(0, 0, 0, 2);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(0);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(1);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.BuenosAires)
            {
                this.name = "Argentina Standard Time";

                this.offset = new Duration(0, 0, 0, 3);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(0);
                // Standard returns on the third Sunday of October, and daylight starts on the
                // First Sunday of March, both with Time(0).
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Third);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(0);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.Brasilia)
            {
                this.name = "E. South America Standard Time";

                this.offset = new Duration(0, 0, 0, 3);
            }
            else if (standardTimeZone == StandardTimeZone.Greenland)
            {
                this.name = "Greenland Standard Time";

                this.offset = new Duration(0, 0, 0, 3);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(22);
                // The only entry using lastSaturday, with evening times Time(22) and Time(23) on
                // the Last Saturday of March and of October.
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, lastSaturday, DayOfWeekIndex.Last);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(23);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, lastSaturday, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.Newfoundland)
            {
                this.name = "Newfoundland Standard Time";

                this.offset = new Duration(0, 0, 0, 3, 30);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                // The only entry using the two-argument Time(0, 1), for both transitions. Daylight
                // starts on the Second Sunday of March and standard returns on the First Sunday of
                // November.
                this.daylightTime.Time = new Time(0, 1);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Second);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(0, 1);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.Santiago)
            {
                this.name = "Pacific SA Standard Time";

                this.offset = new Duration(0, 0, 0, 4);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(0);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Last);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(0);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Second);
            }
            else if (standardTimeZone == StandardTimeZone.CapeVerde)
            {
                this.name = "Cape Verde Standard Time";

                // Positive one-hour offset with no transitions, so only the name and Bias are
                // written.
                this.offset = new Duration(0, 0, 0, 1);
            }
            else if (standardTimeZone == StandardTimeZone.AtlanticCanada || standardTimeZone == StandardTimeZone.CapeVerde)
            {
                this.name = "Atlantic Standard Time";

                this.offset = new Duration(0, 0, 0, 4);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                // Second Sunday of March to First Sunday of November at Time(2). The Eastern,
                // Central, Mountain, Pacific and Alaska entries repeat this same pair with
                // different base offsets.
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Second);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(2);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.Caracas)
            {
                this.name = "Venezuela Standard Time";

                // A positive offset with the fifth argument 30 and no seasonal rule.
                this.offset = new Duration(0, 0, 0, 4, 30);
            }
            else if (standardTimeZone == StandardTimeZone.Bogota || standardTimeZone == StandardTimeZone.CentralAmerica)
            {
                this.name = "SA Pacific Standard Time";

                this.offset = new Duration(0, 0, 0, 5);
            }
            else if (standardTimeZone == StandardTimeZone.Eastern || standardTimeZone == StandardTimeZone.Indiana)
            {
                // Indiana shares this entry, so it gets Eastern's name, offset and transitions.
                this.name = "Eastern Standard Time";

                this.offset = new Duration(0, 0, 0, 5);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Second);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(2);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.MexicoCity)
            {
                // Daylight starts on the First Sunday of April and standard returns on the Last
                // Sunday of October, unlike the March/November pair used by the US entries.
                this.name = "Mexico Standard Time";

                this.offset = new Duration(0, 0, 0, 6);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.April, last, DayOfWeekIndex.First);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(2);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.October, last, DayOfWeekIndex.Last);
            }
            else if (standardTimeZone == StandardTimeZone.Saskatchewan)
            {
                this.name = "Canada Central Standard Time";

                // Six-hour positive offset with no transitions.
                this.offset = new Duration(0, 0, 0, 6);
            }
            else if (standardTimeZone == StandardTimeZone.Central || standardTimeZone == StandardTimeZone.Saskatchewan)
            {
                this.name = "Central Standard Time";

                this.offset = new Duration(0, 0, 0, 6);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Second);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(2);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.Arizona)
            {
                this.name = "US Mountain Standard Time";

                // The same seven-hour offset as the Mountain entry below, but with no transitions.
                this.offset = new Duration(0, 0, 0, 7);
            }
            else if (standardTimeZone == StandardTimeZone.Mountain)
            {
                this.name = "Mountain Standard Time";

                this.offset = new Duration(0, 0, 0, 7);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Second);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(2);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.Pacific)
            {
                this.name = "Pacific Standard Time";

                this.offset = new Duration(0, 0, 0, 8);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Second);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(2);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.Alaska)
            {
                this.name = "Alaska Standard Time";

                this.offset = new Duration(0, 0, 0, 9);

                this.daylightTime = new TimeChange();
                this.daylightTime.Offset = new Duration(0, 0, 0, 1);
                this.daylightTime.Offset.IsNegative = true;
                this.daylightTime.Time = new Time(2);
                this.daylightTime.Pattern = new RelativeYearlyRecurrencePattern(Month.March, last, DayOfWeekIndex.Second);

                this.standardTime = new TimeChange();
                this.standardTime.Offset = new Duration(0, 0, 0, 0);
                this.standardTime.Time = new Time(2);
                this.standardTime.Pattern = new RelativeYearlyRecurrencePattern(Month.November, last, DayOfWeekIndex.First);
            }
            else if (standardTimeZone == StandardTimeZone.Hawaii)
            {
                this.name = "Hawaiian Standard Time";

                // No seasonal rule, so both transitions stay null.
                this.offset = new Duration(0, 0, 0, 10);
            }
			else if (standardTimeZone == StandardTimeZone.Eniwetok)
			{
                this.name = "UTC-12";

                // The largest positive offset in the table (12), with no transitions.
                this.offset = new Duration(0, 0, 0, 12);
			}
			else
			{
                // Any value not matched above, including values added to the enum later, ends here
                // as "UTC" with a zero offset and no transitions.
                this.name = "UTC";

                this.offset = new Duration(0, 0, 0, 0);
			}
		}

        /// <summary>
        /// Returns the String representation of the time zone.
        /// </summary>
        /// <returns>String representation of time zone.</returns>
        public override string ToString()
        {
			// Builds the Location fragment by string concatenation. The pieces appear in this
			// order: DisplayName, then the Period tag with Bias, then the standard and daylight
			// transition XML, then "/>". With every field null the result is
			// "<Location><Period/></Location>".
			string xml = "";
			
			if (name != null)
			{
                // The name is passed through Util.EscapeXml because it comes from callers or the
                // server and may contain markup characters. The other pieces are inserted as
                // produced.
                xml += "<DisplayName>" + Util.EscapeXml(name) + "</DisplayName>";
			} 
			
			// The opening Location tag is wrapped around the DisplayName already built, and the
			// Period tag is opened but not closed, so the following pieces land inside it.
			xml = "<Location>" + xml + "<Period";
			
			if (offset != null)
			{
				// The offset text comes from Duration.ToString with no escaping. A null offset
				// simply leaves the Bias attribute out.
				xml += " Bias=\"" + offset.ToString() + "\"";
			}
			
			if (standardTime != null)
			{
                // TimeChange.ToXml is given the element name to use, the same name Parse matches
                // when reading, and its text is appended directly.
                xml += standardTime.ToXml("StandardTime");
			}

			if (daylightTime != null)
			{
                xml += daylightTime.ToXml("DaylightTime");
			}
			
			// This closes the Period tag that was opened earlier and then the Location element. It
			// runs whatever was added before it, so the fragment is always closed.
			xml += "/></Location>";
			
			return xml;
		}		

        /// <summary>
        /// Gets or sets the name of the time zone.
        /// </summary>
        public string Name
        {
            // Returns whatever was last stored, which may be null after the parameterless
            // constructor or a Parse call that found no Id.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the offset value for the time zone.
        /// </summary>
        public Duration Offset
        {
            get { return offset; }
            // No validation or sign handling here. The value is written to the Bias attribute
            // exactly as set.
            set { offset = value; }
        }

        /// <summary>
        /// Gets or sets the attributes for Standard Time. It must be passed when the Daylight Saving Time attribute is true. 
        /// </summary>
        public TimeChange StandardTime
        {
            get { return standardTime; }
            // Setting null removes the transition from ToString's output. Nothing here enforces
            // the pairing with DaylightTime that the summary describes.
            set { standardTime = value; }
        }

        /// <summary>
        /// Gets or sets the attributes for Daylight Saving Time. 
        /// </summary>
        public TimeChange DaylightTime
        {
            get { return daylightTime; }
            // Assigned independently of StandardTime, so a zone can end up with only one of the
            // two transitions.
            set { daylightTime = value; }
        }
    }
}
