/*
 * Holds an Exchange Web Services time zone as three pieces of state: a base bias and two
 * transition rules, one for entering daylight time and one for going back to standard time. An
 * instance is filled in one of three ways. It can come from a StandardTimeZone preset through
 * SetStandardTimeZone, from explicit constructor arguments, or from the internal XmlTextReader
 * constructor, which walks a TimeZone element and hands each StandardTime or DaylightTime child to
 * SerializableTimeZoneTime. ToXml turns the same three fields back into a t:TimeZone string. The
 * Offset, StandardTime and DaylightTime properties read or replace those fields at any point
 * before that. No value is validated, so any combination, including null rules, is stored and
 * written out as given.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Every member reads or writes the three fields directly, with no cached or derived state. A
	/// change made through a property setter therefore shows up in the next ToXml call.
	/// </summary>
	public class SerializableTimeZone
	{
		/// <summary>
		/// Bias in minutes, in the EWS convention where UTC equals local time plus bias. Zones east
		/// of UTC are therefore negative in the presets: -60 is one hour ahead of UTC and 300 is
		/// five hours behind. The public property exposing it is named Offset, not Bias.
		/// </summary>
		private int bias;
        /// <summary>
        /// Rule for returning to standard time. In the EWS convention its Offset is added to bias
        /// while standard time applies, and every preset sets it to 0, so the zone sits at plain
        /// bias in that period.
        /// </summary>
        private SerializableTimeZoneTime standardTime;
		/// <summary>
		/// Rule for entering daylight time. Presets with daylight saving give it Offset -60, so
		/// Western Europe moves from bias -60 to -60 + -60 = -120 in summer. Presets without
		/// daylight saving give it Offset 0 and the same date as standardTime, so the effective
		/// bias never changes.
		/// </summary>
		private SerializableTimeZoneTime daylightTime;

		/// <summary>
		/// Leaves bias at 0 and both rules null. Until the properties fill the rules in, ToXml
		/// writes only a Bias element inside TimeZone.
		/// </summary>
		public SerializableTimeZone()
        {
		}

        /// <summary>
        /// Builds the zone from the fixed table in SetStandardTimeZone. An enum value that no
        /// branch names falls through to zero bias with two identical January rules.
        /// </summary>
        public SerializableTimeZone(StandardTimeZone standardTimeZone)
        {
            SetStandardTimeZone(standardTimeZone);
        }

        /// <summary>
        /// Stores the arguments as given, with no checks. offset becomes the Bias value, and either
        /// rule may be null, in which case ToXml leaves that element out.
        /// </summary>
        public SerializableTimeZone(int offset, SerializableTimeZoneTime standardTime, SerializableTimeZoneTime daylightTime)
        {
            this.bias = offset;
            this.standardTime = standardTime;
            this.daylightTime = daylightTime;
        }

        /// <summary>
        /// The reader should be at or before a TimeZone element in the EWS types namespace. Reading
        /// stops on its end tag or on an empty TimeZone element, and the reader is left on that
        /// node rather than moved past it.
        /// </summary>
        internal SerializableTimeZone(XmlTextReader xmlReader)
        {
            ReadXml(xmlReader);
        }

        /// <summary>
        /// Scans node by node and updates whichever field matches the current start element in the
        /// EWS types namespace. Elements with other names or namespaces are just stepped over by
        /// the Read at the bottom of the loop. A child that appears twice overwrites the earlier
        /// value. A child that is missing leaves its field as it was, which is 0 or null for an
        /// object just created by the reader constructor.
        /// </summary>
        private void ReadXml(XmlTextReader xmlReader)
        {
            while (true)
            {
                // IsStartElement first calls MoveToContent, so whitespace and comments before an
                // element are skipped before LocalName and NamespaceURI are compared.
                if (xmlReader.IsStartElement() && xmlReader.LocalName == "Bias" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // ReadString gathers the element's text and leaves the reader on the Bias end
                    // tag. The TimeZone checks and the Read below then start from that end tag.
                    string valueString = xmlReader.ReadString();

                    // An empty Bias element gives an empty string and leaves bias unchanged. Text
                    // that is not a whole number, such as "60.5", makes Int32.Parse throw, which
                    // ends the whole read with an exception.
                    if (valueString != null)
                    {
                        if (valueString.Length > 0)
                        {
                            // Parses with the current culture's number format, so "-60" becomes
                            // -60 and "330" becomes 330.
                            bias = Int32.Parse(valueString);
                        }
                    }
                }
                else if (xmlReader.IsStartElement() && xmlReader.LocalName == "StandardTime" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Passes the reader, positioned on the StandardTime start tag, to
                    // SerializableTimeZoneTime together with the element name. This loop carries
                    // on from wherever that constructor leaves the reader.
                    standardTime = new SerializableTimeZoneTime(xmlReader, "StandardTime");
                }
                else if (xmlReader.IsStartElement() && xmlReader.LocalName == "DaylightTime" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same hand-off for the daylight rule. Every branch is tested on each pass, so
                    // StandardTime and DaylightTime may come in either order in the input.
                    daylightTime = new SerializableTimeZoneTime(xmlReader, "DaylightTime");
                }
                
                // Stops on the closing TimeZone tag without consuming it, so the caller still sees
                // the reader on that end element.
                if (xmlReader.LocalName == "TimeZone"  && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && xmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // An empty <t:TimeZone/> has no end tag, so the end-element test above can never
                // match it. This test ends the read instead, leaving all three fields untouched.
                if (xmlReader.LocalName == "TimeZone" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && xmlReader.IsEmptyElement)
                {
                    break;
                }

                // Advances one node at a time. Unknown nested elements are walked through node by
                // node rather than skipped as a whole subtree.
                xmlReader.Read();
            }
        }

		/// <summary>
		/// Maps a preset to fixed values through an if-else chain tested from top to bottom, and
		/// the first branch that names the enum value wins. Every branch assigns all three fields
		/// and creates new rule objects, replacing any earlier state. Branches take two shapes.
		/// Zones with daylight saving use a daylight Offset of -60 and two different transition
		/// dates. Zones without it use Offset 0 and the same first-Sunday-of-January rule twice.
		/// All values are constants in code, not looked up from the operating system.
		/// </summary>
		private void SetStandardTimeZone(StandardTimeZone standardTimeZone)
        {
            // The three presets share one rule set. Bias is -60, daylight starts on the last
            // Sunday of March at Time(2), and standard time returns on the last Sunday of October
            // at Time(3). The summer bias is -60 + -60 = -120.
            if (standardTimeZone == StandardTimeZone.WesternEurope || standardTimeZone == StandardTimeZone.CentralEurope || standardTimeZone == StandardTimeZone.Romance)
            {
                bias = -60;

                // A rule's date is built from three fields: DayOrder picks which occurrence,
                // DayOfWeek the weekday and Month the month. Here that reads as the last Sunday of
                // March.
                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                // Standard rule with Offset 0, which puts the zone back on plain bias from October
                // until the next March.
                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.WestCentralAfrica)
            {
                // Same bias and dates as the European branch above, but both transitions are one
                // step later, at Time(3) and Time(4).
                bias = -60;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(3);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(4);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October; ;
            }
            else if (standardTimeZone == StandardTimeZone.EasternEurope || standardTimeZone == StandardTimeZone.Athens || standardTimeZone == StandardTimeZone.Helsinki)
            {
                // A bias of -120 plus daylight Offset -60 gives -180 in summer. The dates follow
                // the European last-Sunday pattern at Time(3) and Time(4).
                bias = -120;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(3);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(4);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Israel)
            {
                // Daylight starts on the last Sunday of March, but standard time returns on the
                // first Sunday of October rather than the last, with both transitions at Time(2).
                bias = -120;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(2);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Cairo)
            {
                // Keyed to Friday instead of Sunday. Daylight runs from the last Friday of April
                // to the last Friday of August, and the bias goes from -120 to -180 in summer.
                bias = -120;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Friday;
                daylightTime.Month = Month.April;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(2);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Friday;
                standardTime.Month = Month.August;
            }
            else if (standardTimeZone == StandardTimeZone.Harare)
            {
                // First of the no-daylight presets. Both rules are identical with Offset 0, so the
                // zone stays at bias -120 all year, and the January date only gives the rule
                // fields values.
                bias = -120;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.EastAfrica)
            {
                // No daylight saving, so bias -180 applies all year.
                bias = -180;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Moscow)
            {
                // Bias -180 becomes -240 in summer, on the European last-Sunday pattern with
                // transitions at Time(2) and Time(3).
                bias = -180;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Baghdad || standardTimeZone == StandardTimeZone.Arab)
            {
                // Two presets share bias -180 with no daylight shift.
                bias = -180;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Tehran)
            {
                // The only preset that uses DayOrder.Third for both rules, running from the third
                // Sunday of March to the third Sunday of September. The half-hour bias -210
                // becomes -270 in summer.
                bias = -210;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Third;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Third;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.September;
            }
            else if (standardTimeZone == StandardTimeZone.Caucasus)
            {
                // Bias -240 becomes -300 in summer, with transitions on the last Sundays of March
                // and October.
                bias = -240;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.AbuDhabi)
            {
                // Same bias as the branch above, -240, but with no daylight shift, so it needs its
                // own branch.
                bias = -240;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Kabul)
            {
                // A half-hour bias of -270, which is 4 h 30 min ahead of UTC, with no daylight
                // shift.
                bias = -270;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Ekaterinburg)
            {
                // Bias -300 becomes -360 in summer, on the last-Sunday March/October pattern.
                bias = -300;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Islamabad)
            {
                // Daylight runs from the first Sunday of June to the last Sunday of August, and
                // the bias goes from -300 to -360.
                bias = -300;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.June;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.August;
            }
            else if (standardTimeZone == StandardTimeZone.Bombay || standardTimeZone == StandardTimeZone.SriLanka)
            {
                // Two presets share the half-hour bias -330 with no daylight shift.
                bias = -330;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Nepal)
            {
                // A quarter-hour bias of -345, which is 5 h 45 min ahead of UTC; values like this
                // are why bias is counted in minutes and not hours. There is no daylight shift.
                bias = -345;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Almaty || standardTimeZone == StandardTimeZone.Dhaka)
            {
                // Two presets share bias -360 with no daylight shift.
                bias = -360;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Rangoon)
            {
                // A half-hour bias of -390 with no daylight shift.
                bias = -390;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Bangkok)
            {
                // Bias -420 with no daylight shift. The next branch has the same bias but adds
                // daylight saving, which is why the two are kept apart.
                bias = -420;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Krasnoyarsk)
            {
                // Bias -420 becomes -480 in summer, on the last-Sunday March/October pattern.
                bias = -420;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Irkutsk || standardTimeZone == StandardTimeZone.Perth)
            {
                // Two presets share bias -480 and a daylight shift to -540, running from the last
                // Sunday of March to the last Sunday of October.
                bias = -480;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.HongKong || standardTimeZone == StandardTimeZone.Beijing || standardTimeZone == StandardTimeZone.Taipei)
            {
                // Three presets share bias -480 with no daylight shift.
                bias = -480;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Tokyo || standardTimeZone == StandardTimeZone.Seoul)
            {
                // Two presets share bias -540 with no daylight shift.
                bias = -540;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Yakutsk)
            {
                // Bias -540 becomes -600 in summer, on the last-Sunday March/October pattern.
                bias = -540;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Adelaide)
            {
                // In southern-hemisphere presets the daylight rule falls in a later month than the
                // standard rule in the same calendar year, so daylight time wraps across the new
                // year. Code that compares the two dates must allow for that.
                bias = -570;

                // A bias of -570 is 9 h 30 min ahead of UTC. The daylight rule starting on the
                // first Sunday of October takes it to -630.
                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.October;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.April;
            }
            else if (standardTimeZone == StandardTimeZone.Darwin)
            {
                // Same -570 bias as the branch above, but with no daylight shift.
                bias = -570;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Brisbane || standardTimeZone == StandardTimeZone.Guam)
            {
                // Two presets share bias -600 with no daylight shift.
                bias = -600;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Hobart || standardTimeZone == StandardTimeZone.Sydney)
            {
                // Follows the Adelaide pattern: daylight from the first Sunday of October and
                // standard time from the first Sunday of April. Bias -600 becomes -660 in summer.
                bias = -600;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.October;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.April;
            }
            else if (standardTimeZone == StandardTimeZone.Vladivostok)
            {
                // Same bias as the two branches above, -600, but on the northern last-Sunday
                // pattern with a summer bias of -660.
                bias = -600;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Magadan)
            {
                // Bias -660 becomes -720 in summer, on the last-Sunday March/October pattern.
                bias = -660;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Wellington)
            {
                // Daylight runs from the last Sunday of September to the first Sunday of April, so
                // it spans the new year. Bias -720 becomes -780.
                bias = -720;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.September;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(3);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.April;
            }
            else if (standardTimeZone == StandardTimeZone.Fiji)
            {
                // Bias -720 with no daylight shift.
                bias = -720;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Tonga)
            {
                // Bias -780, the most negative in the table (13 hours ahead of UTC), with no
                // daylight shift.
                bias = -780;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Azores)
            {
                // Biases from here on are positive, meaning zones behind UTC; 60 is one hour
                // behind. Daylight Offset -60 brings it to 0 in summer, with transitions at
                // Time(1) and Time(0).
                bias = 60;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(1);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.MidAtlantic)
            {
                // Bias 120 drops to 60 in summer, on the last-Sunday March/October pattern.
                bias = 120;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(1);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.BuenosAires)
            {
                // Daylight starts on the first Sunday of March and standard time returns on the
                // third Sunday of October, both at Time(0). Bias 120 becomes 60 while daylight
                // applies.
                bias = 120;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.Third;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Brasilia)
            {
                // Bias 180 with no daylight shift.
                bias = 180;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Greenland)
            {
                // Transitions fall late on Saturdays, at Time(22) on the last Saturday of March
                // and Time(23) on the last Saturday of October. Bias 180 becomes 120 in summer.
                bias = 180;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(22);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Saturday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(23);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Saturday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Newfoundland)
            {
                // Bias 210 is 3 h 30 min behind UTC. Both rules use the two-argument Time(0, 1),
                // with daylight from the second Sunday of March to the first Sunday of November.
                bias = 210;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(0,1);
                daylightTime.DayOrder = DayOrder.Second;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0, 1);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.November;
            }
            else if (standardTimeZone == StandardTimeZone.Santiago)
            {
                // Daylight starts on the last Sunday of March and standard time returns on the
                // second Sunday of October, both at Time(0). Bias 240 becomes 180 while daylight
                // applies.
                bias = 240;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.Last;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.Second;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.CapeVerde)
            {
                // Bias 60 with no daylight shift.
                bias = 60;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.AtlanticCanada || standardTimeZone == StandardTimeZone.CapeVerde)
            {
                // Bias 240 becomes 180 in summer, from the second Sunday of March to the first
                // Sunday of November, both at Time(2).
                bias = 240;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Second;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(2);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.November;
            }
            else if (standardTimeZone == StandardTimeZone.Caracas)
            {
                // A half-hour bias of 270, which is 4 h 30 min behind UTC, with no daylight shift.
                bias = 270;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Bogota || standardTimeZone == StandardTimeZone.CentralAmerica)
            {
                // Two presets share bias 300 with no daylight shift.
                bias = 300;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Eastern || standardTimeZone == StandardTimeZone.Indiana)
            {
                // Bias 300 becomes 240 in summer, from the second Sunday of March to the first
                // Sunday of November at Time(2).
                bias = 300;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Second;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(2);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.November;
            }
            else if (standardTimeZone == StandardTimeZone.MexicoCity)
            {
                // Daylight runs from the first Sunday of April to the last Sunday of October at
                // Time(2). Bias 360 becomes 300.
                bias = 360;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.April;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(2);
                standardTime.DayOrder = DayOrder.Last;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.October;
            }
            else if (standardTimeZone == StandardTimeZone.Saskatchewan)
            {
                // Bias 360 with no daylight shift.
                bias = 360;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Central || standardTimeZone == StandardTimeZone.Saskatchewan)
            {
                // Bias 360 becomes 300 in summer, using the same second-Sunday-of-March to
                // first-Sunday-of-November rules as the Eastern branch.
                bias = 360;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Second;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(2);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.November;
            }
            else if (standardTimeZone == StandardTimeZone.Arizona)
            {
                // Bias 420 with no daylight shift.
                bias = 420;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Mountain)
            {
                // Bias 420 becomes 360 in summer, with the same rules as Eastern and Central.
                bias = 420;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Second;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(2);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.November;
            }
            else if (standardTimeZone == StandardTimeZone.Pacific)
            {
                // Bias 480 becomes 420 in summer, with the same rules as Eastern and Central.
                bias = 480;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Second;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(2);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.November;
            }
            else if (standardTimeZone == StandardTimeZone.Alaska)
            {
                // Bias 540 becomes 480 in summer, with the same rules as Eastern and Central.
                bias = 540;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = -60;
                daylightTime.Time = new Time(2);
                daylightTime.DayOrder = DayOrder.Second;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.March;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(2);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.November;
            }
            else if (standardTimeZone == StandardTimeZone.Hawaii)
            {
                // Bias 600 with no daylight shift.
                bias = 600;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else if (standardTimeZone == StandardTimeZone.Eniwetok)
            {
                // Bias 720, the largest positive value in the table (12 hours behind UTC), with no
                // daylight shift.
                bias = 720;

                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }
            else
            {
                // Any value no branch names, including an integer cast to StandardTimeZone outside
                // its defined members, lands here. It gets bias 0 and no daylight shift rather
                // than an error.
                bias = 0;

                // Same placeholder rule as the other no-daylight presets: Offset 0 on the first
                // Sunday of January at Time(0).
                daylightTime = new SerializableTimeZoneTime();
                daylightTime.Offset = 0;
                daylightTime.Time = new Time(0);
                daylightTime.DayOrder = DayOrder.First;
                daylightTime.DayOfWeek = DayOfWeek.Sunday;
                daylightTime.Month = Month.January;

                // Identical to the daylight rule above, so the two transitions cancel out and bias
                // 0 holds all year.
                standardTime = new SerializableTimeZoneTime();
                standardTime.Offset = 0;
                standardTime.Time = new Time(0);
                standardTime.DayOrder = DayOrder.First;
                standardTime.DayOfWeek = DayOfWeek.Sunday;
                standardTime.Month = Month.January;
            }	
		}
        
        /// <summary>
        /// Concatenates the pieces in the fixed order Bias, StandardTime, DaylightTime. The t:
        /// prefix is written but never declared here, so the result is namespace-well-formed XML
        /// only when placed inside an element that binds t.
        /// </summary>
        internal string ToXml()
        {
            string retval = "<t:TimeZone>";

            // Always written, even when bias is 0, so a default-constructed object still yields a
            // Bias element.
            retval += "<t:Bias>" + bias + "</t:Bias>";

            // A null rule is skipped, so the output can hold Bias alone.
            // SerializableTimeZoneTime.ToString gets the same element name that ReadXml passes
            // when reading it back.
            if(standardTime != null)
                retval += standardTime.ToString("StandardTime");

            // Always written after StandardTime. ReadXml accepts either order, but the output
            // order is fixed.
            if (daylightTime != null)
                retval += daylightTime.ToString("DaylightTime");
            
            retval += "</t:TimeZone>";

		    return retval;
        }
				
		/// <summary>
		/// Public name for the bias field. There is no range check, so any int is stored and
		/// written as Bias, including values past 1440 minutes.
		/// </summary>
		public int Offset
		{
			get
            {
                return bias;
            }
			set
			{
				bias = value;
            }
		}

        /// <summary>
        /// Replaces the object ToXml will serialise as StandardTime. Setting null removes that
        /// element from the output.
        /// </summary>
        public SerializableTimeZoneTime StandardTime
        {
            get
            {
                return standardTime;
            }
            set
            {
                standardTime = value;
            }
        }

        /// <summary>
        /// Replaces the object ToXml will serialise as DaylightTime. Setting null removes that
        /// element, leaving only Bias and any standard rule.
        /// </summary>
        public SerializableTimeZoneTime DaylightTime
        {
            get
            {
                return daylightTime;
            }
            set
            {
                daylightTime = value;
            }
        }
	}
}
