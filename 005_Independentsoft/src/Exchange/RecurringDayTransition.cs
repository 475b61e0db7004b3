/*
 * Models a time-zone transition that repeats on a given day of a month, converting between its XML
 * form in the Exchange types namespace and an object. The internal constructor hands an
 * XmlTextReader to Read. Read fills the inherited PeriodType and PeriodId from the To element, and
 * this class's fields from the TimeOffset, Month, DayOfWeek and Occurrence elements. ToString goes
 * the other way: it writes a t:Transition fragment and leaves out each of those four values while
 * it is still unset.
 */
namespace Independentsoft.Exchange
{
    using System;
    using System.Xml;
    public class RecurringDayTransition : Transition
    {
        /// <summary>
        /// Null until set or parsed; while it is null, ToString writes no TimeOffset element.
        /// </summary>
        Duration timeOffset;
        Month month = Month.None;
        DayOfWeek dayOfWeek = DayOfWeek.None;
        /// <summary>
        /// -2 marks the occurrence as unset. ToString writes the element only for values above -2,
        /// so -1 is written but -2 or lower is dropped.
        /// </summary>
        int occurrence = -2;
        public RecurringDayTransition()
        {
        }
        /// <summary>
        /// Expects the reader to be at or inside a Transition element in the types namespace. On
        /// return the reader rests on that element's end tag, or on the self-closing Transition
        /// itself.
        /// </summary>
        internal RecurringDayTransition(XmlTextReader reader)
        {
            Read(reader);
        }
        /// <summary>
        /// Walks the reader forward until the closing Transition tag in the types namespace, or
        /// until an empty Transition element is reached. Unknown child elements are skipped.
        /// </summary>
        void Read(XmlTextReader reader)
        {
            // Each pass matches the current node against the known children, then tests the two
            // stop conditions, and only then advances. ReadString leaves the reader on a child's
            // end tag, which the Read at the bottom steps past.
            while(true)
            {
                if(reader.IsStartElement() && reader.LocalName == "To" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The Kind attribute is read before ReadString, because ReadString moves the
                    // reader past the start tag and its attributes.
                    string type = reader.GetAttribute("Kind"); 
                    if(type != null && type.Length > 0)
                    {
                        // A missing or empty Kind attribute leaves PeriodType as it was, but
                        // PeriodId is still overwritten with the element text.
                        PeriodType = Parser.ParsePeriodType(type);
                    } 
                    PeriodId = reader.ReadString();
                }
                else if(reader.IsStartElement() && reader.LocalName == "TimeOffset" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string date = reader.ReadString();
                    if(date != null && date.Length > 0)
                    {
                        // An empty TimeOffset element leaves the value null, so ToString will not
                        // write it back out.
                        TimeOffset = Duration.Parse(date);
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "Month" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string date = reader.ReadString();
                    if(date != null && date.Length > 0)
                    {
                        Month = Parser.ParseMonth(date);
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "DayOfWeek" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string date = reader.ReadString();
                    if(date != null && date.Length > 0)
                    {
                        DayOfWeek = Parser.ParseDayOfWeek(date);
                    }
                }
                else if(reader.IsStartElement() && reader.LocalName == "Occurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string count = reader.ReadString();
                    if(count != null && count.Length > 0)
                    {
                        // Uses the invariant culture so the digits parse the same under any
                        // machine locale; non-integer text makes int.Parse throw a FormatException
                        // out of the constructor.
                        occurrence = int.Parse(count, System.Globalization.CultureInfo.InvariantCulture);
                    }                
                }
                      
                if( reader.LocalName == "Transition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types"  && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // A self-closing Transition element has no end tag, so it ends the loop here.
                // Self-closing child elements are passed over by the Read below.
                if (reader.IsEmptyElement && reader.LocalName == "Transition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    break;
                }

                reader.Read();
            }             
        }
        public override string ToString()
        {
            string val = "<t:Transition>";   

            // The To element and its Kind attribute are always written, even when PeriodType and
            // PeriodId were never set.
            val = val + "<t:To Kind=\"" + Parser.ParsePeriodType(PeriodType) + "\">";
            if(PeriodId != null)
            {
                // Escaping turns characters such as < and & into entities so the id cannot break
                // the surrounding markup; the other values come from parser calls and are appended
                // unescaped.
                val += System.Security.SecurityElement.Escape(PeriodId);  
            }
            val += "</t:To>";

            if(TimeOffset != null)
            {
                val = val + "<t:TimeOffset>" + TimeOffset.ToString() + "</t:TimeOffset>";
            }

            if(Month != Month.None)
            {
                val = val + "<t:Month>" + Parser.ParseMonth(Month) + "</t:Month>";
            }

            if(DayOfWeek != DayOfWeek.None)
            {
                val = val + "<t:DayOfWeek>" + Parser.ParseDayOfWeek(DayOfWeek) + "</t:DayOfWeek>";
            }

            if(occurrence > -2)
            {
                // For example, Occurrence = 1 appends <t:Occurrence>1</t:Occurrence>, while the
                // default -2 appends nothing.
                val = val + "<t:Occurrence>" + occurrence + "</t:Occurrence>";
            }

            val = val + "</t:Transition>";   

            return val; 

        }

        public Duration TimeOffset
        {
            get
            {
                return timeOffset;
            }
            set
            {
                timeOffset = value;
            }
        }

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

        public DayOfWeek DayOfWeek
        {
            get
            {
                return dayOfWeek;
            }
            set
            {
                dayOfWeek = value;
            }
        }

        public int Occurrence
        {
            get
            {
                return occurrence;
            }
            // Assigning -2 or less makes ToString omit the occurrence again.
            set
            {
                occurrence = value;
            }
        }
    }
}
