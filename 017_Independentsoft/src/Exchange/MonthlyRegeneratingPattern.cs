/*
 * Reads and writes a monthly regenerating task recurrence, which carries only an interval. Parse
 * scans forward to the closing or self-closing MonthlyRegeneratingPattern element and records the
 * Interval child. ToString writes the t:-prefixed XML form back.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class MonthlyRegeneratingPattern : TaskRecurrencePattern
	{
        /// <summary>
        /// Stays 0 if Interval is missing or empty, and the setter accepts any value without
        /// checking.
        /// </summary>
        private int interval;

        public MonthlyRegeneratingPattern()
        {
        }

        public MonthlyRegeneratingPattern(int interval)
        {
            this.interval = interval;
        }

        internal MonthlyRegeneratingPattern(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Interval" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        string intervalString = reader.ReadString();
                        if (intervalString != null && intervalString.Length > 0)
                        {
                            // Throws FormatException or OverflowException for text that is not a
                            // valid int.
                            interval = int.Parse(intervalString);
                        }
                    }
                }

                // Breaks on the pattern's own end tag or on a self-closing pattern element. Any
                // other node is stepped past by the Read below.
                if (reader.LocalName == "MonthlyRegeneratingPattern" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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
            string xml = "";

            xml = "<t:MonthlyRegeneratingPattern>";

            // Only positive intervals are written. For example, 3 gives
            // <t:MonthlyRegeneratingPattern><t:Interval>3</t:Interval></t:MonthlyRegeneratingPattern>,
            // while 0 or a negative value gives an empty pattern element.
            if (interval > 0)
            {
                xml += "<t:Interval>" + interval + "</t:Interval>";
            }

            xml += "</t:MonthlyRegeneratingPattern>";

            return xml;
        }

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
