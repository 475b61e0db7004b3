/*
 * Holds a time zone as a bias in minutes plus a standard-time rule and a daylight-time rule, and
 * moves it between three forms: values given directly, a built-in table keyed by StandardTimeZone,
 * and the SerializableTimeZone XML element. The XML constructor hands the reader to Parse. Parse
 * walks forward node by node until the zone element closes, reading Bias itself and delegating
 * each StandardTime or DaylightTime child to SerializableTimeZoneTime. The enum constructor runs
 * Set, which fills all three fields from a long chain of branches, and ToXml writes the same three
 * parts back out in a fixed order. The three fields are shared by every path and can be replaced
 * afterwards through the public properties.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Follows the Exchange and Windows bias convention, where UTC equals local time plus the bias,
    /// so zones east of UTC carry negative values. For example, Tokyo's -540 gives UTC+9. While
    /// daylight time is in force, the daylight rule's Offset is added to the bias, so Berlin's -60
    /// plus -60 gives -120, which is UTC+2.
    /// </summary>
    public class SerializableTimeZone
    {
        /// <summary>
        /// Bias in minutes, written to the Bias element. It stays 0 until a constructor, Parse or
        /// Set changes it. Parse leaves it untouched when the Bias element is missing or has no
        /// text.
        /// </summary>
        private int       offset       = 0;

        /// <summary>
        /// Rule for the switch back to standard time. It is null after the parameterless
        /// constructor, or when parsed XML has no StandardTime child, and ToXml then leaves the
        /// element out.
        /// </summary>
        private SerializableTimeZoneTime standard;

        /// <summary>
        /// Rule for the switch into daylight time. Its null handling matches the standard rule: it
        /// is null unless set, and it is omitted from ToXml when null.
        /// </summary>
        private SerializableTimeZoneTime daylight;

        /// <summary>
        /// Leaves the bias at 0 and both rules null, so ToXml alone would produce only a Bias
        /// element of 0 until the properties are assigned.
        /// </summary>
        public SerializableTimeZone()
        { 
        }

        /// <summary>
        /// Builds the zone from the table in Set. Both rules always end up non-null here, because
        /// enum values without a branch of their own reach the final else, which also creates both
        /// rules.
        /// </summary>
        public SerializableTimeZone(StandardTimeZone standardTimeZone)
        {
            Set(standardTimeZone);
        }

        /// <summary>
        /// Stores the three values exactly as given, without any checks, so either rule may be null
        /// and ToXml then omits its element. The rule objects are stored without copying, so later
        /// changes the caller makes to them appear in this zone's XML.
        /// </summary>
        public SerializableTimeZone(int offset, SerializableTimeZoneTime standardTime, SerializableTimeZoneTime daylightTime)
        {
            this.offset = offset;
            this.standard = standardTime;
            this.daylight = daylightTime;
        }

        /// <summary>
        /// Used for responses. Parse reads forward from the reader's current node up to the end of
        /// the SerializableTimeZone element, and stops at once if that element is self-closing.
        /// </summary>
        internal SerializableTimeZone(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass runs in three steps. First it tests the current node for a Bias, StandardTime
        /// or DaylightTime start element in the types namespace; matching on local name plus
        /// namespace means any prefix works. Then it checks whether the node ends the zone, and
        /// only after that does it advance one node. Children may come in any order, and when one
        /// appears twice the later value replaces the earlier. Unrecognised elements are simply
        /// stepped over. Example: for a zone containing Bias -60, the first branch sets offset to
        /// -60, and the loop returns when the reader reaches the closing zone tag.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if(reader.IsStartElement() && reader.LocalName == "Bias" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
                {
                    // ReadString collects the element's text content. For Bias this is a whole
                    // number of minutes, such as 300 or -345.
                    String value = reader.ReadString();

                    // Empty text keeps the previous offset, which is 0 unless it was set earlier.
                    // Int32.Parse throws a FormatException for text that is not an integer and an
                    // OverflowException beyond the int range, and either exception ends the whole
                    // parse.
                    if(value != null && value.Length > 0)
                    {
                        offset = Int32.Parse(value);
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "StandardTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
                {
                    // The child's contents are parsed by SerializableTimeZoneTime, which is given
                    // the element name. Whatever node that leaves the reader on is then examined
                    // by the end test below before the next Read.
                    standard = new SerializableTimeZoneTime(reader, "StandardTime");
                }
                else if(reader.IsStartElement() && reader.LocalName == "DaylightTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" )
                {
                    // Same delegation as for StandardTime. A second DaylightTime child would
                    // replace the rule built from the first one.
                    daylight = new SerializableTimeZoneTime(reader, "DaylightTime");
                }

                // The end test runs after the branches above, so that the node left behind by
                // ReadString or by a child parser is examined before the reader moves on. Reaching
                // the closing SerializableTimeZone tag ends the loop. A self-closing
                // SerializableTimeZone also ends it; that element has no children, so all three
                // fields keep their current values.
                if(reader.LocalName == "SerializableTimeZone" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if(reader.NodeType == XmlNodeType.EndElement)
                    {
                        return;
                    }
                    else if(reader.IsEmptyElement)
                    {
                        return;
                    }
                }
                
                // Every pass that did not return moves the reader forward by exactly one node
                // here.
                reader.Read();
            }
        }

        /// <summary>
        /// Maps each StandardTimeZone value to a fixed bias and a pair of yearly rules, replacing
        /// both rule fields with new objects on each call. Every branch has the same shape. The
        /// daylight rule carries Offset -60 where clocks change and 0 where they do not, and the
        /// standard rule always carries Offset 0. Each rule names an occurrence (DayOrder), a
        /// weekday and a month, plus a transition Time, so a date such as the last Sunday of March
        /// needs no year.
        /// </summary>
        private void Set(StandardTimeZone standardTimeZone)
        {
            // Bias -60 is UTC+1. Daylight time adds -60 to reach -120 (UTC+2) from Time(3) on the
            // last Sunday of March, and standard time returns at Time(4) on the last Sunday of
            // October.
            if(standardTimeZone == StandardTimeZone.WestCentralAfrica)
            {
                offset = -60;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(3);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(4);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Berlin || standardTimeZone == StandardTimeZone.Paris || standardTimeZone == StandardTimeZone.Prague)
            {
                offset = -60;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.EasternEurope || standardTimeZone == StandardTimeZone.Athens || standardTimeZone == StandardTimeZone.Helsinki)
            {
                offset = -120;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(3);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(4);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Israel)
            {
                offset = -120;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(2);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Cairo)
            {
                offset = -120;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Friday;
                daylight.Month = Month.April;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(2);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Friday;
                standard.Month = Month.August;
            }          
            else if(standardTimeZone == StandardTimeZone.Harare)
            {
                offset = -120;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.EastAfrica)
            {
                offset = -180;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Moscow)
            {
                offset = -180;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Baghdad || standardTimeZone == StandardTimeZone.Arab)
            {
                offset = -180;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Tehran)
            {
                offset = -210;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Third;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Third;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.September;
            }
            else if(standardTimeZone == StandardTimeZone.Caucasus)
            {
                offset = -240;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.AbuDhabi)
            {
                offset = -240;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Kabul)
            {
                offset = -270;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Ekaterinburg)
            {
                offset = -300;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Islamabad)
            {
                offset = -300;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.June;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.August;
            }
            else if(standardTimeZone == StandardTimeZone.Bombay || standardTimeZone == StandardTimeZone.SriLanka)
            {
                offset = -330;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Nepal)
            {
                offset = -345;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Almaty || standardTimeZone == StandardTimeZone.Dhaka)
            {
                offset = -360;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Rangoon)
            {
                offset = -390;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Bangkok)
            {
                offset = -420;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Krasnoyarsk)
            {
                offset = -420;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Irkutsk || standardTimeZone == StandardTimeZone.Perth)
            {
                offset = -480;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.HongKong || standardTimeZone == StandardTimeZone.Beijing || standardTimeZone == StandardTimeZone.Taipei)
            {
                offset = -480;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Tokyo || standardTimeZone == StandardTimeZone.Seoul)
            {
                offset = -540;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Yakutsk)
            {
                offset = -540;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Adelaide)
            {
                offset = -570;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.October;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.April;
            }
            else if(standardTimeZone == StandardTimeZone.Darwin)
            {
                offset = -570;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Brisbane || standardTimeZone == StandardTimeZone.Guam)
            {
                offset = -600;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Hobart || standardTimeZone == StandardTimeZone.Sydney)
            {
                offset = -600;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.October;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.April;
            }
            else if(standardTimeZone == StandardTimeZone.Vladivostok)
            {
                offset = -600;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Magadan)
            {
                offset = -660;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Wellington)
            {
                offset = -720;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.September;
                    
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(3);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.April;
            }
            else if(standardTimeZone == StandardTimeZone.Fiji)
            {
                offset = -720;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Tonga)
            {
                offset = -780;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Azores)
            {
                offset = 60;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(1);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.MidAtlantic)
            {
                offset = 120;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(1);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.BuenosAires)
            {
                offset = 120;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.Third;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Brasilia)
            {
                offset = 180;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Greenland)
            {
                offset = 180;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(22);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Saturday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(23);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Saturday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Newfoundland)
            {
                offset = 210;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(0,1);
                daylight.DayOrder = DayOrder.Second;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0,1);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.November;
            }
            else if(standardTimeZone == StandardTimeZone.Santiago)
            {
                offset = 240;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.Last;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.Second;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.CapeVerde)
            {
                offset = 60;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.AtlanticCanada || standardTimeZone == StandardTimeZone.CapeVerde)
            {
                offset = 240;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Second;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(2);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.November;
            }
            else if(standardTimeZone == StandardTimeZone.Caracas)
            {
                offset = 270;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Bogota || standardTimeZone == StandardTimeZone.CentralAmerica)
            {
                offset = 300;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Eastern || standardTimeZone == StandardTimeZone.Indiana)
            {
                offset = 300;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Second;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(2);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.November;
            }
            else if(standardTimeZone == StandardTimeZone.MexicoCity)
            {
                offset = 360;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.April;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(2);
                standard.DayOrder = DayOrder.Last;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.October;
            }
            else if(standardTimeZone == StandardTimeZone.Saskatchewan)
            {
                offset = 360;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Central || standardTimeZone == StandardTimeZone.Saskatchewan)
            {
                offset = 360;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Second;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(2);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.November;
            }
            else if(standardTimeZone == StandardTimeZone.Arizona)
            {
                offset = 420;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Mountain)
            {
                offset = 420;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Second;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(2);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.November;
            }
            else if(standardTimeZone == StandardTimeZone.Pacific)
            {
                offset = 480;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Second;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(2);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.November;
            }
            else if(standardTimeZone == StandardTimeZone.Alaska)
            {
                offset = 540;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = -60;
                daylight.Time = new Time(2);
                daylight.DayOrder = DayOrder.Second;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.March;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(2);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.November;
            }
            else if(standardTimeZone == StandardTimeZone.Hawaii)
            {
                offset = 600;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else if(standardTimeZone == StandardTimeZone.Eniwetok)
            {
                offset = 720;

                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;

                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
            else
            {
                offset = 0;
                
                daylight = new SerializableTimeZoneTime();
                daylight.Offset = 0;
                daylight.Time = new Time(0);
                daylight.DayOrder = DayOrder.First;
                daylight.DayOfWeek = DayOfWeek.Sunday;
                daylight.Month = Month.January;
                
                standard = new SerializableTimeZoneTime();
                standard.Offset = 0;
                standard.Time = new Time(0);
                standard.DayOrder = DayOrder.First;
                standard.DayOfWeek = DayOfWeek.Sunday;
                standard.Month = Month.January;
            }
        }

        /// <summary>
        /// Builds the element by string concatenation in the order Bias, StandardTime,
        /// DaylightTime. The t prefix is not declared here, so the text is well-formed only inside
        /// a request that binds t to the types namespace. Example: bias 300 with both rules set
        /// gives the opening tag, a Bias element containing 300, each rule's own XML, and then the
        /// closing tag.
        /// </summary>
        internal String ToXml()
        {
            String xml = "<t:SerializableTimeZone>";

            // The bias is always written, including 0 after the parameterless constructor.
            xml += "<t:Bias>" + offset + "</t:Bias>";
            
            // A null rule is skipped entirely rather than written as an empty element.
            if(standard != null)
            {
                xml += standard.ToXml("StandardTime");
            }
            
            if(daylight != null)
            {
                xml += daylight.ToXml("DaylightTime");
            }
            
            xml += "</t:SerializableTimeZone>";           

            return xml;
        }

        /// <summary>
        /// Bias in minutes. Assignment has no range check, so the value is written to XML exactly
        /// as given.
        /// </summary>
        public int Offset
        {
            get{return offset;}
            set{offset = value;}
        }

        /// <summary>
        /// The setter accepts null, which removes StandardTime from ToXml output.
        /// </summary>
        public SerializableTimeZoneTime StandardTime
        {
            get{return standard;}
            set{standard = value;}
        }

        /// <summary>
        /// The setter accepts null, which removes DaylightTime from ToXml output.
        /// </summary>
        public SerializableTimeZoneTime DaylightTime
        {
            get{return daylight;}
            set{daylight = value;}
        }
    }
}
