using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies recurrence range.
	/// </summary>

	public class NoEndRecurrenceRange : RecurrenceRange
	{
        private DateTime startDate;

		/// <summary>
		/// Initializes a new instance of the NoEndRecurrenceRange class.
		/// </summary>

        public NoEndRecurrenceRange()
        {
        }

		/// <summary>
		/// Initializes a new instance of the NoEndRecurrenceRange class with specified arguments.
		/// </summary>
		/// <param name="startDate">The start date of the recurring task</param>

        public NoEndRecurrenceRange(DateTime startDate)
		{
			// DateTime.MinValue means "no start date" here, and ToString then omits StartDate.
			this.startDate = startDate;
		}

		internal NoEndRecurrenceRange(XmlTextReader reader)
		{	
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			// The loop reads forward until the NoEndRecurrence end tag, or an empty
			// NoEndRecurrence element, is reached.
			do 
			{		
				if (reader.IsStartElement())
				{
					if(reader.LocalName == "StartDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")	
					{
						string tmp = reader.ReadString();
						startDate = Utility.ParseDateTime(tmp);
					}
				}
				
				if(reader.LocalName == "NoEndRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if(reader.IsEmptyElement)
					{
						break;
					}
				}
				
				reader.Read();
			}while(true);
		}
		
		/// <summary>
		/// Returns the recurrence range as XML fragment.
		/// </summary>
		/// <returns>XML as string.</returns>
        public override string ToString()
		{
            string tmp = "";

			tmp += "<t:NoEndRecurrence>";

			// A default (MinValue) start date is left out of the fragment instead of being written
			// as the year 0001.
			if(startDate.CompareTo(DateTime.MinValue) > 0)
			{
                // Only the date and the UTC offset are written. A date in a UTC+2 zone renders as
                // year-month-day followed by "+02:00", with no time of day.
                tmp += "<t:StartDate>" + startDate.ToString("yyyy-MM-ddzzz", CultureInfo.InvariantCulture) + "</t:StartDate>";
			}
 
			tmp += "</t:NoEndRecurrence>";

			return tmp;
		}

		/// <summary>
        /// Gets or sets the start date of the recurring task being changed.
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
	}
}
