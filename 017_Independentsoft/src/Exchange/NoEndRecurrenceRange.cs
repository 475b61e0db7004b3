using System;
using System.Xml;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the no end range. 
	/// </summary>
	public class NoEndRecurrenceRange : RecurrenceRange
	{
		private DateTime startDate;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public NoEndRecurrenceRange()
		{
		}

		/// <summary>
		/// Initializes a new instance of the NoEndRecurrenceRange class with the specified start date.
		/// </summary>
		/// <param name="startDate">The start date.</param>
		public NoEndRecurrenceRange(DateTime startDate)
		{
			this.startDate = startDate;
		}

		internal NoEndRecurrenceRange(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads until the closing NoEndRecurrence tag or an empty element; any child other than
		/// StartDate is stepped over by Read.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (reader.IsStartElement())
			{
				if (reader.LocalName == "StartDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value = reader.ReadString();
					startDate = Util.ParseDateTime(value);
				}

				if (reader.LocalName == "NoEndRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.IsEmptyElement)
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}

		/// <summary>
		/// Returns the recurrence range as an XML string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string value = "";

			// An unset start date equals DateTime.MinValue and is left out of the output.
			if (startDate.CompareTo(DateTime.MinValue) > 0)
			{
				// Writes the date in an invariant ISO form, for example 5 March 2024
				// becomes "2024-03-05".
				value += "<xml><StartDate>" + startDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "</StartDate></xml>";
			}

			// The NoEndRecurrence marker is always written, even when no start date is set.
			value += "<xml><NoEndRecurrence/></xml>";

			return value;
		}

		/// <summary>
		/// Gets or sets the start date.
		/// </summary>
		public DateTime StartDate
		{
			get{ return startDate; }
			set{ this.startDate = value; }
		}
	}
}
