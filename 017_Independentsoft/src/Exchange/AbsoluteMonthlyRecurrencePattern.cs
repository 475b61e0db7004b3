/*
 * Models a recurrence on a fixed day of the month every N months, parsed from an
 * AbsoluteMonthlyRecurrence element and written back as one. Parse accepts Interval and DayOfMonth
 * in either order and stops at the closing tag or at an empty AbsoluteMonthlyRecurrence element.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class AbsoluteMonthlyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern
	{
		private int interval;
		private int dayOfMonth;

        public AbsoluteMonthlyRecurrencePattern()
        {
        }

        public AbsoluteMonthlyRecurrencePattern(int interval, int dayOfMonth)
        {
            this.interval = interval;
            this.dayOfMonth = dayOfMonth;
        }

		internal AbsoluteMonthlyRecurrencePattern(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Interval" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string str = reader.ReadString();

					if(str != null && str.Length > 0)
					{
						// Empty text keeps the previous value, and non-numeric text makes
						// int.Parse throw a FormatException.
						interval = int.Parse(str);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DayOfMonth" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string str = reader.ReadString();

					if(str != null && str.Length > 0)
					{
						dayOfMonth = int.Parse(str);
					}
				}

				if (reader.LocalName == "AbsoluteMonthlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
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
			string str = "<t:AbsoluteMonthlyRecurrence>";

			// Zero or negative values are left out, so a default-built pattern gives an empty
			// element. For interval 2 and day 15 the output is
			// <t:AbsoluteMonthlyRecurrence><t:Interval>2</t:Interval><t:DayOfMonth>15</t:DayOfMonth></t:AbsoluteMonthlyRecurrence>.
			if (interval > 0)
			{
				str = str + "<t:Interval>" + interval + "</t:Interval>";
			}

			// No upper bound is checked, so a value such as 31 is written as given.
			if (dayOfMonth > 0)
			{
				str = str + "<t:DayOfMonth>" + dayOfMonth + "</t:DayOfMonth>";
			}

			str = str + "</t:AbsoluteMonthlyRecurrence>";

			return str;
		}

		public int Interval
		{
			get{return interval;}
			set{interval = value;}
		}

		public int DayOfMonth
		{
			get{return dayOfMonth;}
			set{dayOfMonth = value;}
		}
	}
}
