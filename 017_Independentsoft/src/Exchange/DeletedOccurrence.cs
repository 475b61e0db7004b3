/*
 * Holds the start time of one deleted occurrence, parsed from its XML element and written back out
 * as XML by ToString.
 */
using System;
using System.Text;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class DeletedOccurrence
	{		
		private DateTime startTime;
	
		public DeletedOccurrence()
		{
		}

		internal DeletedOccurrence(XmlTextReader reader)
		{
			Parse(reader);
		}		

		private void Parse(XmlTextReader reader)
		{
			string text = null;

			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "StartTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					text = reader.ReadString();
					startTime = Util.ParseDateTime(text);
				}

				if (reader.LocalName == "DeletedOccurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public override string ToString()
		{
			StringBuilder s = new StringBuilder("<DeletedOccurrence>");

			// An unset start time stays DateTime.MinValue, so the StartTime child is written only
			// when a value was parsed; otherwise the output is an empty DeletedOccurrence element.
			if (startTime.CompareTo(DateTime.MinValue) > 0)
			{
				// Converts to UTC and writes a Z-suffixed timestamp with milliseconds, using the
				// invariant culture so separators do not depend on the machine's locale.
				s.Append("<StartTime>" + startTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture) + "</StartTime>");
			}

			s.Append("</DeletedOccurrence>");

			return s.ToString();
		}

		public DateTime StartTime
		{
			get{ return startTime; }
		}
	}
}
