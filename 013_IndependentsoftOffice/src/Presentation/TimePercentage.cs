/*
 * Holds the val of a p:tPct element as a double, stored as the attribute divided by 1000. The
 * default of -1 means unset and suppresses val. Any value of 0 or more is multiplied by 1000 and
 * truncated on output.
 */
using System;

namespace Independentsoft.Office.Presentation
{
    public class TimePercentage : IterateTimeInterval
    {
        private double time = -1;

        public TimePercentage()
        {

        }

        /// <summary>
        /// Stores the argument as it is, without the division that Parse applies. So new
        /// TimePercentage(50) writes val="50000".
        /// </summary>
        public TimePercentage(long value)
        {
            time = value;
        }

        internal TimePercentage(InternalXmlReader b)
        {
            Parse(b);
        }

        private void Parse(InternalXmlReader b)
        {
            String timeValue = b.XmlReader.GetAttribute("val");

            if (timeValue != null && timeValue.Length > 0)
            {
                // Parsed with the invariant culture, so '.' is the decimal separator. For example,
                // val="25000" gives 25.
                time = double.Parse(timeValue, System.Globalization.CultureInfo.InvariantCulture) / 1000;
            }

            while (!(b.XmlReader.LocalName == "tPct" && b.XmlReader.NamespaceURI == Namespace.P && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement == true)))
            {
                b.XmlReader.Read();
            }
        }

        public TimePercentage Clone()
        {
            TimePercentage timePercentage = new TimePercentage();
            timePercentage.time = time;

            return timePercentage;
        }

        internal override IterateTimeInterval CloneIterateTimeInterval()
        {
            return Clone();
        }

        public override String ToString()
        {
            String option = "";

            if (time >= 0)
            {
                option = option + " val=\"" + ((int)(time * 1000)).ToString() + "\"";
            }

            return "<p:tPct" + option + "/>";
        }

        public double Value
        {
            get { return time; }
            set { time = value; }
        }
    }
}
