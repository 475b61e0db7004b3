using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// This pattern applies to tasks only and is written as a DailyRegeneration element.
    /// </summary>
    public class DailyRegeneratingPattern : TaskRecurrencePattern
    {
        private int interval;

        /// <summary>
        /// Creates a new instance of the DailyRegeneratingPattern class.
        /// </summary>
        public DailyRegeneratingPattern()
        {
        }

        /// <summary>
        /// Creates a new instance of the DailyRegeneratingPattern class.
        /// </summary>
        /// <param name="interval">The number of days between occurrences.</param>
        public DailyRegeneratingPattern(int interval)
        {
            this.interval = interval;
        }

        internal DailyRegeneratingPattern(XmlTextReader reader)
        {
            ParseResult(reader);
        }

        private void ParseResult(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "El Url" && reader.NamespaceURI == "El Url")
                    {
                        string intervalText = reader.ReadString();

                        // Empty text keeps the interval it had before. Text that is not a number
                        // makes int.Parse throw.
                        if (intervalText != null && intervalText.Length > 0)
                        {
                            interval = int.Parse(intervalText);
                        }
                    }
                }

                // The loop stops at the end element or at an empty element, so the reader is left
                // there.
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
            string xml = "<t:DailyRegeneration>";

            // A value of zero or less is left out of the output, so the pattern is written without
            // any interval.
            if (interval > 0)
            {
                // An interval of 3 gives <t:Interval>3</t:Interval>, meaning three days between
                // occurrences.
                xml += "<t:Interval>" + interval + "</t:Interval>";
            }

            xml += "</t:DailyRegeneration>";

            return xml;          
        }

        /// <summary>
        /// Gets or sets the number of days between occurrences.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }
    }
}
