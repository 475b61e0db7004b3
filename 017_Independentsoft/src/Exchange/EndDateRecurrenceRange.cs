using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies a date range that bounds a recurring series. 
	/// </summary>
	public class EndDateRecurrenceRange : RecurrenceRange
	{
		private DateTime startDate;
		private DateTime endDate;

		/// <summary>
		/// Initializes a new instance of the EndDateRecurrenceRange class.
		/// </summary>
		public EndDateRecurrenceRange()
		{			
		}

		/// <summary>
		/// Initializes a new instance of the EndDateRecurrenceRange class.
		/// </summary>
		/// <param name="startDate">the date and time for the item to occur for the first time. </param>
		/// <param name="endDate">the date and time after which the recurring item stops recurring.</param>
		public EndDateRecurrenceRange(DateTime startDate, DateTime endDate)
		{
			this.startDate = startDate;
			this.endDate = endDate;
		}

		/// <summary>
		/// Expects the reader positioned on or before the EndDateRecurrence start tag, and leaves
		/// it on that element's end tag.
		/// </summary>
		internal EndDateRecurrenceRange(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			string dateString = null;

			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "StartDate" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// ReadString leaves the reader on the element's end tag, which the Read at the
					// bottom of the loop then steps past.
					dateString = reader.ReadString();
					startDate = Util.ParseDateTime(dateString);
				}
				else if(reader.IsStartElement() && reader.LocalName == "EndDate" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					dateString = reader.ReadString();
					endDate = Util.ParseDateTime(dateString);
				}

				// The loop stops only on this element's own end tag or, when it was written
				// self-closing, on its start tag; otherwise the reader is advanced one node at a
				// time past unrecognised children.
				if(reader.LocalName == "EndDateRecurrence" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}						
				}					
							
				reader.Read();
			}           
		}

		public override string ToString()
		{
			string xml = "<t:EndDateRecurrence>";

			// A default DateTime equals DateTime.MinValue, so an unset date is left out of the XML
			// rather than written as 0001-01-01.
			if(startDate.CompareTo(DateTime.MinValue) > 0)
			{
				// Only the date part is written, so any time of day set on StartDate is dropped;
				// the invariant culture keeps digits and separators fixed, e.g. 2024-03-05.
				xml = xml + "<t:StartDate>" + startDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "</t:StartDate>";
			}

			if(endDate.CompareTo(DateTime.MinValue) > 0)
			{
				xml = xml + "<t:EndDate>" + endDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "</t:EndDate>";	
			}

			xml += "</t:EndDateRecurrence>";

			return xml;
		}
		
		/// <summary>
		/// Gets or sets the date and time for the item to occur for the first time. 
		/// </summary>		
		public DateTime StartDate
		{
			get{return startDate;}
			set{startDate = value;}
		}

		/// <summary>
		/// Gets or sets the date and time after which the recurring item stops recurring.
		/// </summary>		
		public DateTime EndDate
		{
			get{return endDate;}
			set{endDate = value;}
		}
	}
}
