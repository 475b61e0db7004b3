using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Defines a recurring pattern for a weekly task.
    /// </summary>
    public class WeeklyRegeneratingPattern : TaskRecurrencePattern
    {
        private int interval   = 0;

        /// <summary>
        /// Constructs a new default recurrence pattern.
        /// </summary>
        public WeeklyRegeneratingPattern()
        {

        }

        /// <summary>
        /// Constructs a new weekly recurrence pattern.
        /// </summary>
        /// <param name="interval">Indicates the regeneration period (in weeks) for a regenerating task.</param>
        public WeeklyRegeneratingPattern(int interval)
        {
            this.interval = interval;
        }

        internal WeeklyRegeneratingPattern(System.Xml.XmlTextReader xmlTextReader)
        {
            Parse(xmlTextReader);
        }

        /// <summary>
        /// Reads until the WeeklyRegeneration end tag, or stops at once on an empty element. A
        /// blank Interval leaves the current value, 0 by default; non-numeric text throws from
        /// Int32.Parse.
        /// </summary>
        private void Parse(System.Xml.XmlTextReader xmlTextReader)
        {
            while (true)
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == "Interval" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    string innerText = xmlTextReader.ReadString();

                    if (innerText != null && innerText.Length > 0)
                    {
                        interval = Int32.Parse(innerText);
                    }
                }

                // Checked after any ReadString so the end tag is caught before Read moves past it.
                if (xmlTextReader.LocalName == "WeeklyRegeneration" && xmlTextReader.NamespaceURI == Namespace.Types)
                {
                    if (xmlTextReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlTextReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                xmlTextReader.Read();
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string returnValue = "<Type xsi:type=\"WeeklyRegeneratingPattern\">";

            // A zero or negative interval writes no Interval element.
            if (interval > 0)
            {
                returnValue += "<Interval>" + interval + "</Interval>";
            }

            returnValue += "</Type>";

            return returnValue;
        }

        /// <summary>
        /// Gets or sets the regeneration period (in weeks) for a regenerating task.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

    }//end WeeklyRegeneratingPattern
}//end Independentsoft.Exchange
