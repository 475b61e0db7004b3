/*
 * Holds one time-change rule (a Bias attribute, an offset duration, a time of day and a recurrence
 * or absolute-date pattern) and converts it to and from Exchange Web Services XML. The internal
 * reader constructor fills the fields from the child elements of a named parent. ToXml writes the
 * non-null fields back under a caller-given element name.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class TimeChange
	{
		private string timeZone;
		private Duration offset;
		private Time time;
		private TimeChangePattern pattern;

		public TimeChange()
		{
		}
		
		public TimeChange(Duration offset)
		{
			this.offset = offset;
		}

		public TimeChange(int offsetHours) : this (offsetHours, 0)
		{
		}

		/// <summary>
		/// The sign comes from the hours alone and both parts are stored as magnitudes, so (-5, 30)
		/// gives a negative 5 h 30 min and (0, -30) gives a positive 30 min.
		/// </summary>
		public TimeChange(int offsetHours, int offsetMinutes)
		{
			offset = new Duration();

			if (offsetHours < 0)
			{
				offset.IsNegative = true;
			}

			offsetHours = Math.Abs(offsetHours);

			offset.Hours = offsetHours;

			offsetMinutes = Math.Abs(offsetMinutes);

			offset.Minutes = offsetMinutes;
		}

		internal TimeChange(XmlTextReader reader, string parentElementName)
		{
			ParseStartElement(reader, parentElementName);
		}

		private void ParseStartElement(XmlTextReader reader, string parentElementName)
		{
			// A missing Bias attribute leaves timeZone null, so ToXml then writes no attribute.
			string timeZoneAttributeValue = reader.GetAttribute("Bias");

			timeZone = timeZoneAttributeValue;

			// Moves one node per pass; a later pattern element replaces an earlier one.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Offset" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();

					// Empty or missing text leaves offset as it was, which is null for a
					// reader-built instance.
					if(text != null)
					{
						if (text.Length > 0)
						{
							offset = Duration.Parse(text);
						}
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "TimeOfDay" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();

					if(text != null)
					{
						if (text.Length > 0)
						{
							time = new Time(text);
						}
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "RelativeYearlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					pattern = new RelativeYearlyRecurrencePattern(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "AbsoluteDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					pattern = new AbsoluteDate(reader);
				}

				// Stops on the parent's end tag, or at once when the parent is an empty element
				// with no children to read.
				if (reader.LocalName == parentElementName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else
					{
						if (reader.IsEmptyElement)
						{
							return;
						}
					}
				}

				reader.Read();
			}
		}

		internal string ToXml(string ns)
		{
			string attributes = "";

			if (timeZone != null)
			{
				attributes = attributes + " Bias=\"" + Util.EscapeXml(timeZone) + "\"";
			}

			// ns is used as the local name with the t: prefix.
			string xml = "<t:" + ns + attributes + ">";

			if (offset != null)
			{
				xml = xml + "<t:Offset>" + offset.ToString() + "</t:Offset>";
			}

			// The pattern's ToString supplies its whole markup, written between Offset and Time.
			if (pattern != null)
			{
				xml += pattern.ToString();
			}

			if (time != null)
			{
				xml += "<t:Time>" + time.ToString() + "</t:Time>";
			}

			xml = xml + "</t:" + ns + ">";

			return xml;
		}

		public string TimeZone
		{
			get { return timeZone; }
			set { timeZone = value; }
		}

		public Duration Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		public Time Time
		{
			get { return time; }
			set { time = value; }
		}

		public TimeChangePattern Pattern
		{
			get { return pattern; }
			set { pattern = value; }
		}
	}
}
