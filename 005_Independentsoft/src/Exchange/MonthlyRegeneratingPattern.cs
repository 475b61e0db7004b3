using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Defines the recurrence information for a  monthly regenerating task.
	/// </summary>
	public class MonthlyRegeneratingPattern : TaskRecurrencePattern
	{
		private int interval;

		/// <summary>
		/// Initializes a new instance of the MonthlyRegeneratingPattern class.
		/// </summary>
        public MonthlyRegeneratingPattern()
        {
        }

		/// <summary>
		/// Initializes a new instance of the MonthlyRegeneratingPattern class.
		/// </summary>
		/// <param name="interval">The interval, in months, between each regeneration of the task.</param> 
        public MonthlyRegeneratingPattern(int interval)
        {
			this.interval = interval;
        }

        internal MonthlyRegeneratingPattern(XmlTextReader reader)
        {
			// Loops until the reader stands on the closing MonthlyRegeneration tag in the types
			// namespace; a start tag of the same name does not end the loop, so the reader first
			// moves past the opening element.
			while (reader.IsStartElement() || reader.LocalName != "MonthlyRegeneration" || reader.NamespaceURI != "http://schemas.microsoft.com/exchange/services/2006/types")
            {
				if(reader.IsStartElement() && reader.LocalName == "Interval" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
					string str = reader.ReadString();

					if(str != null && str.Length > 0)
					{
						// Int32.Parse throws on a non-numeric or out-of-range value; an empty
						// Interval element leaves the interval at 0.
						interval = Int32.Parse(str);
					}
				}

				if (reader.LocalName == "MonthlyRegeneration" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					// A self-closing MonthlyRegeneration has no end tag, so without this break the
					// loop would read past it into the following content.
					if (reader.IsEmptyElement)
					{
						break;
					}
                }

                reader.Read();
            }
        }

		/// <summary>
		/// Returns a string that represents this object.
		/// </summary>
		/// <returns>A string that represents this object.</returns>		
        public override string ToString()
        {
            string str = "<t:MonthlyRegeneration>";

			// An interval of 0 or below writes no Interval element, so a pattern read from an
			// empty element writes back the same empty form.
			if (interval > 0)
			{
				str += "<t:Interval>" + interval + "</t:Interval>";
			}

			str += "</t:MonthlyRegeneration>";
            return str;
        }

		/// <summary>
		/// The interval, in months, between each regeneration of the task.
		/// </summary>
		public int Interval
		{
			get
			{
				return interval;
			}
			set
			{
				interval = value;
			}
		}
    }
}
