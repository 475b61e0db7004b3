/*
 * Holds an optional start and end time for a rule date-range condition, read from EWS XML and
 * written back as a Range fragment. The reader constructor scans until the end of the enclosing
 * Value element and converts StartDateTime and EndDateTime text through Util.ParseDateTime. ToXml
 * emits only the bounds that have been set.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	public class RulePredicateDateRange
	{
		private DateTime startDate;
		private DateTime endDate;

		public RulePredicateDateRange()
		{
		}

		internal RulePredicateDateRange(XmlTextReader reader)
		{
				while (true)
				{
					if (reader.IsStartElement())
					{
						if (reader.LocalName == "StartDateTime" && reader.NamespaceURI == "EWS:")
						{
							string value = reader.ReadString();
							startDate = Util.ParseDateTime(value);
						}
						else if (reader.LocalName == "EndDateTime" && reader.NamespaceURI == "EWS:")
						{
							string value = reader.ReadString();
							endDate = Util.ParseDateTime(value);
						}
					}

					if (reader.LocalName == "Value" && reader.NamespaceURI == "EWS:" && reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.LocalName == "Value" && reader.NamespaceURI == "EWS:" && reader.IsEmptyElement)
					{
						break;
					}

					reader.Read();
				}
		}

		internal string ToXml()
		{
			// The xsi prefix is not declared in this string, so the fragment is only
			// namespace-valid inside XML that declares it.
			string xml = "<Range xsi:type=\"DateRange\">";

			// DateTime.MinValue, the default of an unassigned field, marks an unset bound, so its
			// tag is left out.
			if (startDate.CompareTo(DateTime.MinValue) > 0)
			{
				// The value is converted to UTC before the literal Z is appended, and
				// ToUniversalTime treats a DateTime of Unspecified kind as local time.
				xml += "<StartDateTime>" + startDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</StartDateTime>";
			}

			if (endDate.CompareTo(DateTime.MinValue) > 0)
			{
				xml += "<EndDateTime>" + endDate.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</EndDateTime>";
			}

			xml += "</Range>";
			
			return xml;

		}


		public DateTime StartDate
		{
			get
			{
				return startDate;
			}
			set
			{
				startDate = value;
			}
		}

		public DateTime EndDate
		{
			get
			{
				return endDate;
			}
			set
			{
				endDate = value;
			}
		}


	}	
}
