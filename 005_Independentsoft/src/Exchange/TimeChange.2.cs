using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a TimeChange element.
	/// </summary>
	public class TimeChange
	{
		private string timeZone;
		private Duration offset;
		private Time time;
		private TimeChangePattern pattern;

		/// <summary>
		/// Creates a new TimeChange class with empty properties.
		/// </summary>
		public TimeChange()
		{
		}

		/// <summary>
		/// Creates a new TimeChange class.
		/// </summary>
		/// <param name="offset">Specifies the Offset.</param>
		public TimeChange(Duration offset)
		{
			this.offset = offset;
		}

		/// <summary>
		/// Creates a new TimeChange class.
		/// </summary>
		/// <param name="offsetHours">Specifies the Offset hours.</param>
		public TimeChange(int offsetHours)
			: this(offsetHours, 0)
		{
		}

		/// <summary>
		/// Creates a new TimeChange class.
		/// </summary>
		/// <param name="offsetHours">Specifies the Offset hours.</param>
		/// <param name="offsetMinutes">Specifies the Offset minutes.</param>
		public TimeChange(int offsetHours, int offsetMinutes)
		{
			offset = new Duration();

			// The sign comes from the hours alone and the minutes are taken as absolute, so (-5,
			// 30) gives a negative 5 hours 30 minutes.
			if (offsetHours < 0)
			{
				offset.IsNegative = true;
			}

			offsetHours = Math.Abs(offsetHours);
			offsetMinutes = Math.Abs(offsetMinutes);

			offset.Hours = offsetHours;
			offset.Minutes = offsetMinutes;
		}

		/// <summary>
		/// Expects the reader positioned on the opening element called name. It is left on that
		/// element's end tag, or on the element itself when it is empty.
		/// </summary>
		internal TimeChange(XmlTextReader reader, string name)
		{
			Parse(reader, name);
		}

		private void Parse(XmlTextReader reader, string name)
		{
			// The Bias attribute is kept in timeZone and is written back as Bias by ToXml. A
			// missing attribute gives null, and then no Bias attribute is written.
			string attribute = reader.GetAttribute("Bias");

			timeZone = attribute;

			// Scans child nodes until the closing tag of name. Unknown children are stepped over.
			// A repeated Offset or Time replaces the earlier value, and the pattern is whichever
			// of the two recurrence kinds appears last.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName.Equals("Offset") && reader.NamespaceURI.Equals(Constants.TypesNamespace))
				{
					String node = reader.ReadString();
					// An empty Offset or Time element leaves the field unset, so ToXml will omit
					// it.
					if (node != null && node.Length > 0)
					{
						offset = Duration.Parse(node);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName.Equals("Time") && reader.NamespaceURI.Equals(Constants.TypesNamespace))
				{
					String node = reader.ReadString();
					if (node != null && node.Length > 0)
					{
						time = new Time(node);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName.Equals("RelativeYearlyRecurrence") && reader.NamespaceURI.Equals(Constants.TypesNamespace))
				{
					pattern = new RelativeYearlyRecurrencePattern(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName.Equals("AbsoluteDate") && reader.NamespaceURI.Equals(Constants.TypesNamespace))
				{
					pattern = new AbsoluteDate(reader);
				}

				// Both exits are needed: a self-closing element never produces an EndElement node.
				if (reader.LocalName == name && reader.NamespaceURI.Equals(Constants.TypesNamespace) && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.LocalName == name && reader.NamespaceURI.Equals(Constants.TypesNamespace) && reader.IsEmptyElement)
				{
					break;
				}

				reader.Read();
			}
		}

		internal string ToXml(string name)
		{
			string bias = "";

			if (timeZone != null)
			{
				bias = " Bias=\"" + DataConverter.EncodeString(timeZone) + "\"";
			}

			// The element name is supplied by the caller, so the same class serves each change
			// element. Children are written in the order Offset, pattern, Time, and unset fields
			// are skipped.
			string xml = "<t:" + name + bias + ">";

			if (offset != null)
			{
				xml += "<t:Offset>" + offset.ToString() + "</t:Offset>";
			}

			if (pattern != null)
			{
				xml += pattern.ToString();
			}

			if (time != null)
			{
				xml += "<t:Time>" + time.ToString() + "</t:Time>";
			}

			xml += "</t:" + name + ">";

			return xml;
		}

		/// <summary>
		/// Gets or sets time zone.
		/// </summary>
		public string TimeZone
		{
			get
			{
				return timeZone;
			}
			set
			{
				timeZone = value;
			}
		}

		/// <summary>
		/// Gets or sets time offset.
		/// </summary>
		public Duration Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		/// <summary>
		/// Gets or sets time.
		/// </summary>
		public Time Time
		{
			get
			{
				return time;
			}
			set
			{
				time = value;
			}
		}

		/// <summary>
		/// Gets or sets recurrence pattern.
		/// </summary>
		public TimeChangePattern Pattern
		{
			get
			{
				return pattern;
			}
			set
			{
				pattern = value;
			}
		}
	}
}
