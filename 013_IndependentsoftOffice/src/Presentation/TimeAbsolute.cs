/*
 * Holds an absolute iteration interval as a long, read from and written to the val attribute of a
 * p:tAbs element. The value -2 means unset and is written with no val, -1 stands for the keyword
 * indefinite, and values of 0 or more are written as digits.
 */
using System;

namespace Independentsoft.Office.Presentation
{
    public class TimeAbsolute : IterateTimeInterval
    {
        private long time = -2;

        public TimeAbsolute()
        {

        }

        public TimeAbsolute(long value)
        {
            time = value;
        }

        internal TimeAbsolute(InternalXmlReader b)
        {
            Parse(b);
        }

        private void Parse(InternalXmlReader b)
        {
            String timeValue = b.XmlReader.GetAttribute("val");

            if (timeValue != null && timeValue.Length > 0)
            {
                if (timeValue == "indefinite")
                {
                    time = -1;
                }
                else
                {
                    // Any other text goes to long.Parse, which throws on non-numeric input.
                    time = long.Parse(timeValue);
                }
            }

            // The attribute is read before this loop because the reader starts on the tAbs start
            // tag. The loop then skips any content up to the closing or self-closing tAbs.
            while (!(b.XmlReader.LocalName == "tAbs" && b.XmlReader.NamespaceURI == Namespace.P && (b.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || b.XmlReader.IsEmptyElement == true)))
            {
                b.XmlReader.Read();
            }
        }

        public TimeAbsolute Clone()
        {
            TimeAbsolute timeAbsolute = new TimeAbsolute();
            timeAbsolute.time = time;

            return timeAbsolute;
        }

        internal override IterateTimeInterval CloneIterateTimeInterval()
        {
            return Clone();
        }

        public override String ToString()
        {
            String option = "";

            // Values below -2 fail both inner checks, so they also produce no val.
            if (time != -2)
            {
                if (time == -1)
                {
                    option += " val=\"indefinite\"";
                }
                else if (time > -1)
                {
                    option = option + " val=\"" + time.ToString() + "\"";
                }
            }

            return "<p:tAbs" + option + "/>";
        }

        public long Value
        {
            get { return time; }
            set { time = value; }
        }
    }
}
