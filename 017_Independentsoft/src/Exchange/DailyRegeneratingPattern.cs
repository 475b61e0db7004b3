/*
 * Models a task pattern that regenerates a given number of days after completion. It is only a
 * TaskRecurrencePattern. Parsing and output follow the daily recurrence pattern step by step, but
 * with their own outer element name and wrapper pieces. The same interval child pieces are used in
 * both.
 */
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents daily regenerating pattern. 
    /// </summary>
    public class DailyRegeneratingPattern : TaskRecurrencePattern
    {
        /// <summary>
        /// Zero means unset. ToString skips the interval unless it is above zero.
        /// </summary>
        private int interval;

        public DailyRegeneratingPattern()
        {
        }

        public DailyRegeneratingPattern(int interval)
        {
            this.interval = interval;
        }

        internal DailyRegeneratingPattern(System.Xml.XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(System.Xml.XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == ch.hgy(27597) && reader.NamespaceURI == ch.hgy(27390))
                {
                    string intervalText = reader.ReadString();

                    // Blank text leaves interval unchanged. Malformed or overflowing numbers throw
                    // from int.Parse.
                    if (intervalText != null && intervalText.Length > 0)
                    {
                        interval = int.Parse(intervalText);
                    }
                }

                // The stop condition uses ch.hgy(4616), so the reader must reach that element's
                // end tag or empty start tag, or the loop keeps reading.
                if (reader.LocalName == ch.hgy(4616) && reader.NamespaceURI == ch.hgy(27390))
                {
                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public override string ToString()
        {
            string xml = ch.hgy(5114);

            // Example: interval 7 adds ch.hgy(27505) + "7" + ch.hgy(27494) between ch.hgy(5114)
            // and ch.hgy(5072), while a non-positive interval adds nothing.
            if (interval > 0)
            {
                xml += ch.hgy(27505) + interval + ch.hgy(27494);
            }

            xml += ch.hgy(5072);

            return xml;
        }

        /// <summary>
        /// Gets or sets recurrence interval.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }
    }
}
