/*
 * Holds a start and end DateTime pair and converts it to and from Exchange XML. The XML
 * constructor scans child elements until the parent ends and parses StartTime and EndTime through
 * Util.ParseDateTime. ToXml writes each value in either UTC or offset form.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class TimeDuration
	{
		private DateTime startTime;
		private DateTime endTime;

		public TimeDuration()
		{
		}

		public TimeDuration(DateTime startTime, DateTime endTime)
		{
			this.startTime = startTime;
			this.endTime = endTime;
		}

		internal TimeDuration(XmlTextReader reader, string parentElementName)
		{
			ParseStartElement(reader, parentElementName);
		}

		/// <summary>
		/// Unknown children are skipped; a StartTime or EndTime that does not appear leaves that
		/// field at DateTime.MinValue.
		/// </summary>
		private void ParseStartElement(XmlTextReader reader, string parentElementName)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "StartTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();
					startTime = Util.ParseDateTime(text);
				}
				else if (reader.IsStartElement() && reader.LocalName == "EndTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string text = reader.ReadString();
					endTime = Util.ParseDateTime(text);
				}

				// Ends on the parent's end tag, or returns at once if the parent is self-closing.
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

		internal string ToXml(string ns, bool prefersUtc)
		{
			string xml = "<t:" + ns + ">";

			// DateTime.MinValue, the default for an unset field, is treated as absent, so that
			// element is left out.
			if (startTime.CompareTo(DateTime.MinValue) > 0)
			{
				// In UTC mode, a local 10:00 at +02:00 is written as 08:00:00.000Z; otherwise the
				// time is written as-is, without fractional seconds, followed by a UTC offset.
				if (prefersUtc)
				{
					xml = xml + "<t:StartTime>" + startTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture) + "</t:StartTime>";
				}
				else
				{
					xml = xml + "<t:StartTime>" + startTime.ToString("yyyy-MM-ddTHH:mm:sszzzzzz", System.Globalization.CultureInfo.InvariantCulture) + "</t:StartTime>";
				}
			}

			if (endTime.CompareTo(DateTime.MinValue) > 0)
			{
				if (prefersUtc)
				{
					xml = xml + "<t:EndTime>" + endTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture) + "</t:EndTime>";
				}
				else
				{
					xml = xml + "<t:EndTime>" + endTime.ToString("yyyy-MM-ddTHH:mm:sszzzzzz", System.Globalization.CultureInfo.InvariantCulture) + "</t:EndTime>";
				}
			}

			xml = xml + "</t:" + ns + ">";
			return xml;
		}

		public DateTime StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}

		public DateTime EndTime
		{
			get { return endTime; }
			set { endTime = value; }
		}
	}
}
