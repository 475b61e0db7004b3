/*
 * Converts one time-zone transition point (bias in minutes, time of day, which occurrence of a
 * weekday, month, weekday and an optional year) to and from Exchange Web Services XML. The XML
 * constructor hands the reader to ParseXml, which walks forward collecting known child elements
 * until the closing tag named by qname. ToXml does the reverse, building a "t:"-prefixed element
 * under the same caller-chosen name, so one class serves whichever wrapper element the caller
 * names.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class SerializableTimeZoneTime
    {
        /// <summary>
        /// Serialized as the Bias element; stays 0 when the XML omits Bias or leaves it empty.
        /// </summary>
        private int       offset    = 0;
		private DayOrder  dayOrder;
		private string    year;
        /// <summary>
        /// Non-null by default, so ToXml emits time markup unless a caller sets Time to null.
        /// </summary>
        private Time      time      = new Time();
        private Month     month     = Month.None;
		private DayOfWeek dayOfWeek = DayOfWeek.Monday;

		public SerializableTimeZoneTime()
		{

		}

        public SerializableTimeZoneTime(int offset, Time time, DayOrder dayOrder, Month month, DayOfWeek dayOfWeek)
        {
            this.offset    = offset;
			this.time      = time;
			this.dayOrder  = dayOrder;
            this.month     = month;
			this.dayOfWeek = dayOfWeek;
		}

        public SerializableTimeZoneTime(int offset, Time time, DayOrder dayOrder, Month month, DayOfWeek dayOfWeek, string year)
        {
            this.offset    = offset;
            this.month     = month;
            this.year      = year;
			this.dayOfWeek = dayOfWeek;
			this.time      = time;
			this.dayOrder  = dayOrder;
        }

        /// <summary>
        /// The reader should sit on the qname element or before its children, because parsing
        /// starts from the current node and stops only at the end (or empty form) of qname.
        /// </summary>
        internal SerializableTimeZoneTime(XmlTextReader reader, string qname)
        {
            ParseXml(reader, qname);
        }

		private void ParseXml(XmlTextReader reader, string qname)
		{
			// A child whose name matches none of the branches is stepped over by the Read at the
			// end of each pass, so unknown elements such as Year are skipped rather than rejected.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Bias" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
                    // ReadString consumes the element's text and leaves the reader on the child's
                    // end tag; empty content leaves the current field value untouched.
                    string attributeValue = reader.ReadString();
					if (attributeValue != null && attributeValue.Length > 0)
					{
                        // int.Parse throws on non-numeric text such as "-60x", aborting the whole
                        // parse.
                        offset = int.Parse(attributeValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Time" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string attributeValue = reader.ReadString();
					
					if (attributeValue != null && attributeValue.Length > 0)
					{
						time = new Time(attributeValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DayOrder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string attributeValue = reader.ReadString();

					if (attributeValue != null && attributeValue.Length > 0)
					{
						dayOrder = EnumUtil.GetDayOrder(attributeValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Month" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string attributeValue = reader.ReadString();

					if (attributeValue != null && attributeValue.Length > 0)
					{
						month = EnumUtil.GetMonth(attributeValue);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DayOfWeek" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string attributeValue = reader.ReadString();

					if (attributeValue != null && attributeValue.Length > 0)
					{
						dayOfWeek = EnumUtil.GetDayOfWeek(attributeValue);
					}
				}
                
				// Only the end tag of the wrapper element stops the loop; end tags of children
				// like Bias have a different LocalName and fall through to Read.
				if (reader.LocalName == qname && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.LocalName == qname && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.IsEmptyElement)
				{
					break;
				}
                
                reader.Read();
			}            
		}

        internal string ToXml(string qname)
        {
            // Builds markup by concatenation; for example offset 60 with qname "StandardTime"
            // starts as "<t:StandardTime><t:Bias>60</t:Bias>".
            string xml = "<t:" + qname + ">";
            
            xml += "<t:Bias>" + offset + "</t:Bias>";
                    
			if (time != null)
			{
				// Whatever Time.ToString returns is appended as-is, with no escaping, unlike Year
				// below.
				xml += time.ToString();
			}
                
			xml += "<t:DayOrder>" + EnumUtil.ParseDayOrder(dayOrder) + "</t:DayOrder>";

			xml += "<t:Month>" + EnumUtil.ParseMonth(month) + "</t:Month>";
            
			xml += "<t:DayOfWeek>" + EnumUtil.ParseDayOfWeek(dayOfWeek) + "</t:DayOfWeek>";
                    
			// Year is optional: a null year writes no element, while the enum fields are always
			// written.
			if (year != null)
			{
				xml += "<t:Year>" + StringUtil.EncodeXmlStringSpecialChars(year) + "</t:Year>";
			}

            xml += "</t:" + qname + ">";

            return xml;
        }

        public int Offset
        {
            get{return offset;}
            set{offset = value;}
        }

		public Time Time
		{
			get{return time;}
			set{time = value;}
		}

		public DayOrder DayOrder
		{
			get{return dayOrder;}
			set{dayOrder = value;}
		}

		public Month Month
		{
			get{return month;}
			set{month = value;}
		}

		public DayOfWeek DayOfWeek
		{
			get{return dayOfWeek;}
			set{dayOfWeek = value;}
		}

		public string Year
		{
			get{return year;}
			set{year = value;}
		}
	}
}
