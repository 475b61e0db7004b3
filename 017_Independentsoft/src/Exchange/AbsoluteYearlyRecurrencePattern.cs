/*
 * Models a yearly recurrence on a given month and day of month, read from an
 * AbsoluteYearlyRecurrence element and written back as one. The month stays Month.None when the
 * input has no Month element, and None also suppresses the Month element on output.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class AbsoluteYearlyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern
	{
		private int dayOfMonth;
		private Month month = Month.None;

        public AbsoluteYearlyRecurrencePattern()
        {
        }

        public AbsoluteYearlyRecurrencePattern(Month month, int dayOfMonth)
        {
            this.month = month;
            this.dayOfMonth = dayOfMonth;
        }

		internal AbsoluteYearlyRecurrencePattern(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "DayOfMonth" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string str = reader.ReadString();

					if(str != null && str.Length > 0)
					{
						// Empty text is skipped and leaves the field unchanged, while non-numeric
						// text makes int.Parse throw a FormatException.
						dayOfMonth = int.Parse(str);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Month" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string str = reader.ReadString();

					if(str != null && str.Length > 0)
					{
						// EnumUtil.ToMonth turns the text into a Month, while ToString uses
						// EnumConverter.FormatMonth for the other direction. The two must agree on
						// spelling for a round trip to keep the month.
						month = EnumUtil.ToMonth(str);
					}
				}

				if (reader.LocalName == "AbsoluteYearlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}

		public override string ToString()
		{
			string str = "<t:AbsoluteYearlyRecurrence>";

			// DayOfMonth is written before Month, the reverse of the constructor's argument order.
			if (dayOfMonth > 0)
			{
				str = str + "<t:DayOfMonth>" + dayOfMonth + "</t:DayOfMonth>";
			}

			if (month != Month.None)
			{
				str = str + "<t:Month>" + EnumConverter.FormatMonth(month) + "</t:Month>";
			}

			str = str + "</t:AbsoluteYearlyRecurrence>";

			return str;
		}

		public int DayOfMonth
		{
			get{return dayOfMonth;}
			set{dayOfMonth = value;}
		}

		public Month Month
		{
			get{return month;}
			set{month = value;}
		}
	}
}
