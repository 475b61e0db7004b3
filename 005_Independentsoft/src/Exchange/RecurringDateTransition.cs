using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a recurring transition based upon a annualized occurrence.
	/// </summary>
	public class RecurringDateTransition : Transition
	{
		private Duration offset;
		/// <summary>
		/// Month.None and -1 mean the value is unset, and ToString leaves out those elements.
		/// </summary>
		private Month month = Month.None;
		private int day = -1;

		/// <summary>
		/// Initializes a new instance of the RecurringDateTransition class.
		/// </summary>
        public RecurringDateTransition()
        {
        }

        internal RecurringDateTransition(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {         
            while(true)
            {
				// The Type attribute must be read before ReadString, because ReadString moves the
				// reader off the start element and its attributes.
				if(reader.IsStartElement() && reader.LocalName == "Transition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string type = reader.GetAttribute("Type");
                    
					// A missing or empty Type attribute leaves the type inherited from Transition
					// unchanged.
					if(type != null && type.Length > 0)
					{
						this.type = EnumUtil.ParseTransitionType(type);
					}

					this.targetState = reader.ReadString();             
				}
				else if(reader.IsStartElement())
				{
					if(reader.LocalName == "Offset" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string itemAsText = reader.ReadString();

						if(itemAsText != null && itemAsText.Length > 0)
						{
							offset = Duration.Parse(itemAsText);
						}
					}
					else if(reader.LocalName == "Month" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string itemAsText = reader.ReadString();

						if(itemAsText != null && itemAsText.Length > 0)
						{
							month = EnumUtil.ParseMonth(itemAsText);
						}
					}
					else if(reader.LocalName == "Day" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						string itemAsText = reader.ReadString();

						if(itemAsText != null && itemAsText.Length > 0)
						{
							// Parsing with the invariant culture keeps server digits from
							// depending on the local culture. Text that is not an integer throws
							// FormatException.
							day = int.Parse(itemAsText, CultureInfo.InvariantCulture);
						}
					}
				}

                // The loop ends on the RecurringDay element, not on Transition, so the reader must
                // be positioned inside a RecurringDay.
                if(reader.LocalName == "RecurringDay" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Returns a string that contains the recurring transition.
        /// </summary>
        /// <returns>string that contains the recurring transition</returns>
        public override string ToString()
        {
            string value = "<t:RecurringDay>";

            // Type is always written, even if it was never set.
            value = value + "<t:Transition Type=\"" + EnumUtil.ToString(this.type) + "\">";

            if(this.targetState != null)
            {
                value = value + Util.EncodeXml(this.targetState);
            }

            value = value + "</t:Transition>";

            if(offset != null)
            {
                value = value + "<t:Offset>" + offset.ToString() + "</t:Offset>";
            }

            if(month != Month.None)
            {
                value = value + "<t:Month>" + EnumUtil.ToString(month) + "</t:Month>";
            }

            // Zero counts as set, and only negative values are left out. The day is written under
            // the Day element name.
            if(day > -1)
            {
                value = value + "<t:Day>" + day.ToString(CultureInfo.InvariantCulture) + "</t:Day>";
            }

            value = value + "</t:RecurringDay>";

            return value;
        }
        
		/// <summary>
		/// Gets or sets a the time that is added to the time of the day.
		/// </summary>
		public Duration TimeOffset
		{
			get{ return offset;}
			set{ offset = value;}
		}

		/// <summary>
		/// Gets or sets a a month of the year.
		/// </summary>
		public Month Month
		{
			get{ return month;}
			set{ month = value;}
		}

		/// <summary>
		/// Gets or sets a the day number.
		/// </summary>
		public int Day
		{
			get{ return day;}
			set{ day = value;}
		}
	}
}
