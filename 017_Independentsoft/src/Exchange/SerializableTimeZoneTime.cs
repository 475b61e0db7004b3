/*
 * Holds a bias, a time of day, a day order, a month, a day of week and an optional year, and
 * converts them to and from Exchange Web Services XML in the types namespace. The reader
 * constructor passes the reader to Parse, which fills the fields from child elements. ToString
 * writes the same fields back under an element name that the caller supplies. The properties read
 * and write the fields that both paths share.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class SerializableTimeZoneTime
	{
		private int offset = 0;
		private Time time = new Time();
		private DayOrder dayOrder;
		private Month month = Month.None;
		private DayOfWeek dayOfWeek = DayOfWeek.Monday;
		/// <summary>
		/// Stays null unless it is set through the six-argument constructor or the property, and
		/// ToString writes a Year element only when it is not null.
		/// </summary>
		private string year;
		
		public SerializableTimeZoneTime()
		{
		}

		/// <summary>
		/// Leaves year null, so ToString emits no Year element for this instance.
		/// </summary>
		public SerializableTimeZoneTime(int offset, Time time, DayOrder dayOrder, Month month, DayOfWeek dayOfWeek)
		{
			this.offset = offset;
			this.month = month;
			this.time = time;
			this.dayOrder = dayOrder;
			this.dayOfWeek = dayOfWeek;
		}

		public SerializableTimeZoneTime(int offset, Time time, DayOrder dayOrder, Month month, DayOfWeek dayOfWeek, string year)
		{
			this.offset = offset;
			this.dayOfWeek = dayOfWeek;
			this.time = time;
			this.year = year;
			this.dayOrder = dayOrder;
			this.month = month;
		}

		internal SerializableTimeZoneTime(XmlTextReader reader, string qualifiedName)
		{
			Parse(reader, qualifiedName);
		}

		/// <summary>
		/// Expects the reader on the start tag of qualifiedName, which is matched against
		/// LocalName, so it must be given without a prefix. Each recognised child's text replaces
		/// the field's default, and empty text keeps the default. A non-integer Bias makes
		/// Int32.Parse throw. The loop ends on that element's end tag, or at once if the element is
		/// self-closing, which leaves every default in place.
		/// </summary>
		private void Parse(XmlTextReader reader, string qualifiedName)
		{
			while(true)
			{
					if(reader.IsStartElement() && reader.LocalName == "Bias" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						// ReadString leaves the reader at this child's end tag, which does not
						// match qualifiedName, so the Read at the bottom of the loop moves on to
						// the next sibling.
						string elementValue = reader.ReadString();
						
						if(elementValue != null && elementValue.Length > 0)
						{
							offset = Int32.Parse(elementValue);
						}
					}
					else if(reader.IsStartElement() && reader.LocalName == "Time" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string elementValue = reader.ReadString();
						
						if(elementValue != null && elementValue.Length > 0)
						{
							time = new Time(elementValue);
						}
					}
					else if(reader.IsStartElement() && reader.LocalName == "DayOrder" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string elementValue = reader.ReadString();
						
						if(elementValue != null && elementValue.Length > 0)
						{
							dayOrder = EnumConverter.ParseDayOrder(elementValue);
						}
					}
					else if(reader.IsStartElement() && reader.LocalName == "Month" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string elementValue = reader.ReadString();
						
						if(elementValue != null && elementValue.Length > 0)
						{
							month = EnumConverter.ParseMonth(elementValue);
						}
					}
					else if(reader.IsStartElement() && reader.LocalName == "DayOfWeek" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string elementValue = reader.ReadString();
						
						if(elementValue != null && elementValue.Length > 0)
						{
							dayOfWeek = EnumerationUtil.ToDayOfWeek(elementValue);
						}
					}
				
				if(reader.LocalName == qualifiedName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
				
					else if(reader.IsEmptyElement)
					{
						break;
					}
				}
			
				reader.Read();
			}
		}

		/// <summary>
		/// Concatenates in a fixed order: Bias always, then Time if it is set, then DayOrder, Month
		/// and DayOfWeek, then Year if it is set. For example, ToString("StandardTime") on a
		/// default instance starts with "&lt;t:StandardTime&gt;&lt;t:Bias&gt;0&lt;/t:Bias&gt;".
		/// Only year passes through Util.EscapeXml.
		/// </summary>
		internal string ToString(string qualifiedName)
		{
			string xml = "<t:" + qualifiedName + ">";
			
			xml += "<t:Bias>" + offset + "</t:Bias>";
			
			if(time != null)
			{
				xml += time.ToString();
			}
			
			xml += "<t:DayOrder>" + EnumConverter.FormatDayOrder(dayOrder) + "</t:DayOrder>";
			xml += "<t:Month>" + EnumConverter.FormatMonth(month) + "</t:Month>";
			xml += "<t:DayOfWeek>" + EnumerationUtil.ToString(dayOfWeek) + "</t:DayOfWeek>";
			
			if(year != null)
			{
				xml += "<t:Year>" + Util.EscapeXml(year) + "</t:Year>";
			}
			
			xml += "</t:" + qualifiedName + ">";
			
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
