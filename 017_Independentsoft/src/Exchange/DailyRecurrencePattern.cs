/*
 * Models a pattern that repeats every given number of days, usable both as a RecurrencePattern and
 * as a TaskRecurrencePattern. The internal constructor reads the interval from XML through Parse.
 * ToString writes the pattern back as text, with the interval included only when it is positive.
 */
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents daily recurrence pattern. 
    /// </summary>
    public class DailyRecurrencePattern : RecurrencePattern, TaskRecurrencePattern
    {
        /// <summary>
        /// Zero means unset. Parse leaves it at 0 for an empty element, and ToString omits it when
        /// it is not positive.
        /// </summary>
        private int interval;

        public DailyRecurrencePattern()
        {
        }

        public DailyRecurrencePattern(int interval)
        {
            this.interval = interval;
        }

        internal DailyRecurrencePattern(System.Xml.XmlTextReader reader)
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

                    // Empty text keeps the previous value. Non-numeric or out-of-range text makes
                    // int.Parse throw FormatException or OverflowException, which propagates out
                    // of Parse.
                    if (intervalText != null && intervalText.Length > 0)
                    {
                        interval = int.Parse(intervalText);
                    }
                }

                // The loop ends only on the end tag or empty form of the ch.hgy(4663) element in
                // the same namespace.
                if (reader.LocalName == ch.hgy(4663) && reader.NamespaceURI == ch.hgy(27390))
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
            string xml = ch.hgy(4647);

            // Example: interval 3 gives the opening piece + ch.hgy(27505) + "3" + ch.hgy(27494) +
            // the closing piece, while 0 or -2 gives only the opening and closing pieces.
            if (interval > 0)
            {
                xml += ch.hgy(27505) + interval + ch.hgy(27494);
            }

            xml += ch.hgy(4627);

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
