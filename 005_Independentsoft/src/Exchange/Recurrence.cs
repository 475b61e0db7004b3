using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a base class that defines a recurrence pattern and a recurrence range.
	/// </summary>
    public class Recurrence
    {
        private RecurrencePattern pattern;
        private RecurrenceRange range;

		/// <summary>
		/// Initializes a new instance of the Recurrence instance.
		/// </summary>
        public Recurrence()
        {
        }

		/// <summary>
		/// Initializes a new instance of the Recurrence instance by using the specified recurrence pattern.
		/// </summary>
		/// <param name="pattern">Recurrence pattern</param>
        public Recurrence(RecurrencePattern pattern)
        {
            this.pattern = pattern;
        }

		/// <summary>
		/// Initializes a new instance of the Recurrence instance by using the specified recurrence pattern and range.
		/// </summary>
		/// <param name="pattern">Recurrence pattern</param>
		/// <param name="range">Recurrence range</param>
        public Recurrence(RecurrencePattern pattern, RecurrenceRange range)
        {
            this.pattern = pattern;
            this.range = range;
        }

        internal Recurrence(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Elements that are not named here are skipped. A later pattern or range element replaces
        /// an earlier one, so only the last of each kind is kept.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while(true)
            {
				// Each pattern and range constructor reads its own subtree, so the matching branch
				// must run before the end-element check below.
				if(reader.IsStartElement() && reader.LocalName == "RelativeYearlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    pattern = new RelativeYearlyRecurrencePattern(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == "AbsoluteYearlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    pattern = new AbsoluteYearlyRecurrencePattern(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == "RelativeMonthlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    pattern = new RelativeMonthlyRecurrencePattern(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == "AbsoluteMonthlyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    pattern = new AbsoluteMonthlyRecurrencePattern(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == "WeeklyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    pattern = new WeeklyRecurrencePattern(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == "DailyRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    pattern = new DailyRecurrencePattern(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == "NoEndRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    range = new NoEndRecurrenceRange(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == "EndDateRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    range = new EndDateRecurrenceRange(reader);
                }
				else if(reader.IsStartElement() && reader.LocalName == "NumberedRecurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    range = new NumberedRecurrenceRange(reader);
                }

				// The loop exits on the Recurrence end tag, or at once when the element is empty,
				// so both pattern and range stay null for an empty element.
				if(reader.LocalName == "Recurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
                    break;
                }

                reader.Read();
            }
        }

		/// <summary>
		/// Returns a string that contains the recurrence pattern.
		/// </summary>
		/// <returns>Returns a string that contains the recurrence pattern</returns>
        public override string ToString()
        {
            // Writes the pattern before the range. Null members are left out, so an empty
            // Recurrence gives an element with no children.
            string value = "<t:Recurrence>";

            if(pattern != null)
            {
                value = value + pattern.ToString();
            }

            if(range != null)
            {
                value = value + range.ToString();
            }           

            value = value + "</t:Recurrence>";

            return value;
        }

		/// <summary>
		/// Gets or sets the recurrence pattern.
		/// </summary>
        public RecurrencePattern Pattern
        {
            get{ return pattern;}
            set{ pattern = value;}
        }

		/// <summary>
		/// Gets or sets the recurrence range.
		/// </summary>
        public RecurrenceRange Range
        {
            get{ return range;}
            set{ range = value;}
        }
	}
}
