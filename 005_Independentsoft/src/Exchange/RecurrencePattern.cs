using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents absolute monthly recurrence.
	/// </summary>
	public class AbsoluteMonthlyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern
	{
		private int interval;
		private int dayOfMonth;

		/// <summary>
		/// Initializes a new instance of the AbsoluteMonthlyRecurrencePattern class.
		/// </summary>
		public AbsoluteMonthlyRecurrencePattern()
		{
		}

		/// <summary>
		/// Initializes a new instance of the AbsoluteMonthlyRecurrencePattern class.
		/// </summary>
		/// <param name="interval">The interval specified in the Interval element.</param>
		/// <param name="dayOfMonth">The day of the month specified in the DayOfMonth element. Valid values are 1, 2, 3, ... 31.</param>
		public AbsoluteMonthlyRecurrencePattern(int interval, int dayOfMonth)
		{
			this.interval = interval;
			this.dayOfMonth = dayOfMonth;
		}

		internal AbsoluteMonthlyRecurrencePattern(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads until the AbsoluteMonthlyRecurrence end tag, or returns on a self-closing element,
		/// leaving fields at zero when children are absent.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Interval" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value = reader.ReadString();
					// Empty text keeps the current value; non-numeric text makes int.Parse throw
					// FormatException.
					if (value != null && value.Length > 0)
					{
						interval = int.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DayOfMonth" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value2 = reader.ReadString();
					if (value2 != null && value2.Length > 0)
					{
						dayOfMonth = int.Parse(value2);
					}
				}

				if (reader.LocalName == "AbsoluteMonthlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		public override string ToString()
		{
			string someXml = "<t:AbsoluteMonthlyRecurrence>";

			// Zero or negative values are treated as unset and the Interval element is left out.
			if (interval > 0)
			{
				someXml += "<t:Interval>" + interval + "</t:Interval>";
			}

			// Only positive days are written; no upper bound of 31 is enforced here.
			if (dayOfMonth > 0)
			{
				someXml += "<t:DayOfMonth>" + dayOfMonth + "</t:DayOfMonth>";
			}

			someXml += "</t:AbsoluteMonthlyRecurrence>";

			return someXml;
		}

		/// <summary>
		/// The interval specified in the Interval element.
		/// </summary>
		public int Interval
		{
			get { return interval; }
			set { interval = value; }
		}

		/// <summary>
		/// The day of the month specified in the DayOfMonth element. Valid values are 1, 2, 3, ... 31.
		/// </summary>
		public int DayOfMonth
		{
			get { return dayOfMonth; }
			set { dayOfMonth = value; }
		}
	}

	/// <summary>
	/// Represents absolute yearly recurrence.
	/// </summary>
	public class AbsoluteYearlyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern
	{
		private int dayOfMonth;
		/// <summary>
		/// Month.None marks the month as unset so ToString can omit the Month element.
		/// </summary>
		private Month month = Month.None;

		/// <summary>
		/// Initializes a new instance of the AbsoluteYearlyRecurrencePattern class.
		/// </summary>
		public AbsoluteYearlyRecurrencePattern()
		{
		}

		/// <summary>
		/// Initializes a new instance of the AbsoluteYearlyRecurrencePattern class.
		/// </summary>
		/// <param name="month">The month specified in the Month element. Valid values are January, February, March, ... December.</param>
		/// <param name="dayOfMonth">The day of the month specified in the DayOfMonth element. Valid values are 1, 2, 3, ... 31.</param>
		public AbsoluteYearlyRecurrencePattern(Month month, int dayOfMonth)
		{
			this.month = month;
			this.dayOfMonth = dayOfMonth;
		}

		internal AbsoluteYearlyRecurrencePattern(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads until the AbsoluteYearlyRecurrence end tag, or returns on a self-closing element;
		/// children can come in any order.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "DayOfMonth" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value2 = reader.ReadString();
					// Empty text keeps the current day; non-numeric text makes int.Parse throw
					// FormatException.
					if (value2 != null && value2.Length > 0)
					{
						dayOfMonth = int.Parse(value2);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Month" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value3 = reader.ReadString();
					// An empty Month element leaves month as Month.None.
					if (value3 != null && value3.Length > 0)
					{
						month = MonthParser.Parse(value3);
					}
				}

				if (reader.LocalName == "AbsoluteYearlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		public override string ToString()
		{
			string someXml = "<t:AbsoluteYearlyRecurrence>";

			// A day of zero or below is omitted; the day is not checked against the month's
			// length, so February 31 would be written as given.
			if (dayOfMonth > 0)
			{
				someXml += "<t:DayOfMonth>" + dayOfMonth + "</t:DayOfMonth>";
			}

			// DayOfMonth is written before Month, the order in which the elements appear in the
			// request.
			if (month != Month.None)
			{
				someXml += "<t:Month>" + MonthParser.ToString(month) + "</t:Month>";
			}

			someXml += "</t:AbsoluteYearlyRecurrence>";

			return someXml;
		}

		/// <summary>
		/// The day of the month specified in the DayOfMonth element. Valid values are 1, 2, 3, ... 31.
		/// </summary>
		public int DayOfMonth
		{
			get { return dayOfMonth; }
			set { dayOfMonth = value; }
		}

		/// <summary>
		/// The month on which the recurring event falls. Valid values are January, February, March, ..., December.
		/// </summary>
		public Month Month
		{
			get { return month; }
			set { month = value; }
		}
	}
}
