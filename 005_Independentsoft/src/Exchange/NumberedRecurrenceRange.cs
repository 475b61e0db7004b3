/*
 * Holds a recurrence range that begins on a start date and ends after a set number of occurrences,
 * and converts it to and from XML. The XmlTextReader constructor fills both fields until the
 * closing NumberedRecurrenceRange tag. ToString builds the matching t:-prefixed fragment and
 * leaves out any value that is still unset.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class NumberedRecurrenceRange : RecurrenceRange
	{
		private DateTime startDate;
		private int occurrenceCount;

		public NumberedRecurrenceRange()
		{
		}

		public NumberedRecurrenceRange(DateTime startDate, int occurrenceCount)
		{
			this.startDate = startDate;
			this.occurrenceCount = occurrenceCount;
		}

		internal NumberedRecurrenceRange(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Moves forward one node at a time, takes StartDate and NumberOccurrences children in the
		/// types namespace, skips any other node, and stops at the wrapper's end tag or at a
		/// self-closing wrapper.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			string content = null;

			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == Enum.GetName(typeof(PropertyName), PropertyName.StartDate) && reader.NamespaceURI == Convert.nsTypes)
				{
					content = reader.ReadString();
					startDate = DateTimeConverter.Parse(content);
				}
				else if(reader.IsStartElement() && reader.LocalName == Enum.GetName(typeof(PropertyName), PropertyName.NumberOccurrences) && reader.NamespaceURI == Convert.nsTypes)
				{
					content = reader.ReadString();

					// An empty NumberOccurrences element leaves the count at 0; non-empty text
					// goes to int.Parse, which throws on text that is not a whole number.
					if(content != null && content.Length > 0)
					{
						occurrenceCount = int.Parse(content);
					}
				}

				if(reader.LocalName == Enum.GetName(typeof(RecurrenceProperty), RecurrenceProperty.NumberedRecurrenceRange) && reader.NamespaceURI == Convert.nsTypes && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}

				if(reader.LocalName == Enum.GetName(typeof(RecurrenceProperty), RecurrenceProperty.NumberedRecurrenceRange) && reader.NamespaceURI == Convert.nsTypes && reader.IsEmptyElement == true)
				{
					break;
				}

				reader.Read();
			}
		}

		public override string ToString()
		{           
			string xml = "<t:" + Enum.GetName(typeof(RecurrenceProperty), RecurrenceProperty.NumberedRecurrenceRange) + ">";
			
			// An unset start date equals default(DateTime), which is MinValue, so it is left out;
			// the "yyyy-MM-ddzzz" format writes only the date and a UTC offset such as "+02:00",
			// dropping the time of day.
			if(startDate.CompareTo(DateTime.MinValue) > 0)
			{
				xml = xml + "<t:" + Enum.GetName(typeof(PropertyName), PropertyName.StartDate) + ">" + startDate.ToString("yyyy-MM-ddzzz", CultureInfo.InvariantCulture) + "</t:" + Enum.GetName(typeof(PropertyName), PropertyName.StartDate) + ">";
			}

			// A count of 10 produces <t:NumberOccurrences>10</t:NumberOccurrences>; zero or a
			// negative count writes nothing.
			if(occurrenceCount > 0)
			{
				xml = xml + "<t:" + Enum.GetName(typeof(PropertyName), PropertyName.NumberOccurrences) + ">" + occurrenceCount + "</t:" + Enum.GetName(typeof(PropertyName), PropertyName.NumberOccurrences) + ">";
			}

			xml = xml + "</t:" + Enum.GetName(typeof(RecurrenceProperty), RecurrenceProperty.NumberedRecurrenceRange) + ">";

			return xml;
		}

		/// <summary>
		/// Gets or sets the start date of the recurrence series.
		/// </summary>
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

		/// <summary>
		/// Gets or sets how many occurrences the recurrence series spans.
		/// </summary>
		public int OccurrenceCount
		{
			get
			{ 
				return occurrenceCount;
			}
			set
			{ 
				occurrenceCount = value; 
			}
		}
	}
}
