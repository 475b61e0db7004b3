using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Defines a recurring pattern for a task that recurs yearly.
    /// </summary>
    public class YearlyRegeneratingPattern : TaskRecurrencePattern
    {
        private int    interval                     = 0;

        /// <summary>
        /// Constructs a new default recurrence pattern.
        /// </summary>
        public YearlyRegeneratingPattern()
        {

        }

        /// <summary>
        /// Constructs a new yearly recurrence pattern.
        /// </summary>
        /// <param name="interval">Indicates the regeneration period (in years) for a regenerating task.</param>
        public YearlyRegeneratingPattern(int interval)
        {
            this.interval = interval;
        }

        internal YearlyRegeneratingPattern(System.Xml.XmlTextReader xmlTextReader)
        {
            Parse(xmlTextReader);
        }

        /// <summary>
        /// Reads until the YearlyRegeneration end tag, or stops on an empty element. A blank
        /// Interval keeps the current value; non-numeric text throws from Int32.Parse.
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

                // Checked after ReadString so the end tag reached that way ends the loop.
                if (xmlTextReader.LocalName == "YearlyRegeneration" && xmlTextReader.NamespaceURI == Namespace.Types)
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
            string returnValue = "<Type xsi:type=\"YearlyRegeneratingPattern\">";

            // A zero or negative interval writes no Interval element, so a default pattern gives
            // an empty Type element.
            if (interval > 0)
            {
                returnValue += "<Interval>" + interval + "</Interval>";
            }

            returnValue += "</Type>";
    
            return returnValue;
        }

        /// <summary>
        /// Gets or sets the regeneration period (in years) for a regenerating task.
        /// </summary>
        public int Interval
        {
            get { return interval; }
            set { interval = value; }
        }

    }//end YearlyRegeneratingPattern
}//end Independentsoft.Exchange
