using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// This pattern serves both as a calendar recurrence and as a task recurrence, because it
    /// implements both bases.
    /// </summary>
    public class DailyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern
    {
        private int interval;

        /// <summary>
        /// Creates a new instance of the DailyRecurrencePattern class.
        /// </summary>
        public DailyRecurrencePattern()
        {
        }

        /// <summary>
        /// Creates a new instance of the DailyRecurrencePattern class.
        /// </summary>
        /// <param name="interval">The number of occurrences between meetings. This value is the number of occurrences between successive instances of the meeting. If the value of the interval is set to one, the meeting recurs once per day; if the value of the interval is set to two, the meeting recurs every other day, and so forth.</param>
        public DailyRecurrencePattern(int interval)
        {
            this.interval = interval;
        }

        internal DailyRecurrencePattern(XmlTextReader reader)
        {
            ParseResult(reader);
        }

        private void ParseResult(XmlTextReader reader)
        {
            // Reads until the closing element of the pattern, treating an empty element as the
            // end.
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "El Url" && reader.NamespaceURI == "El Url")
                    {
                        string intervalText = reader.ReadString();

                        // Empty interval text leaves the interval at its current value. Text that
                        // is not a number makes int.Parse throw a FormatException.
                        if (intervalText != null && intervalText.Length > 0)
                        {
                            interval = int.Parse(intervalText);
                        }
                    }
                }

                if (reader.LocalName == "El Url" && reader.NamespaceURI == "El Url" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Returns a string that represents the current record.
        /// </summary>
        /// <returns>A string that represents the current record.</returns>
        public override string ToString()
        {
            string xml = "<t:DailyRecurrence>";

            // An interval of zero or less leaves the Interval element out, so the output is only
            // the two empty DailyRecurrence tags.
            if (interval > 0)
            {
                // An interval of 2 gives <t:Interval>2</t:Interval>, which means every other day.
                xml += "<t:Interval>" + interval + "</t:Interval>";
            }

            xml += "</t:DailyRecurrence>";

            return xml;          
        }

        /// <summary>
        /// Gets or sets the number of occurrences between meetings. This value is the number of occurrences between successive instances of the meeting. If the value of the interval is set to one, the meeting recurs once per day; if the value of the interval is set to two, the meeting recurs every other day, and so forth.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }
    }
}
