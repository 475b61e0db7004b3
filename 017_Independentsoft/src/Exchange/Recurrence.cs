/*
 * Pairs one recurrence pattern with one recurrence range, either set by callers or read from XML,
 * and writes them back out as text. Parse chooses the concrete pattern or range type from the
 * start element's local name and hands the reader to that type's constructor. ToString then joins
 * the two parts between a fixed opening and closing string.
 */
namespace Independentsoft.Exchange
{
    public class Recurrence
    {
        private RecurrencePattern pattern;
        private RecurrenceRange range;

        public Recurrence()
        {
        }

        public Recurrence(RecurrencePattern pattern)
        {
            this.pattern = pattern;
        }

        public Recurrence(RecurrencePattern pattern, RecurrenceRange range)
        {
            this.pattern = pattern;
            this.range = range;
        }

        /// <summary>
        /// The reader must be at or inside the recurrence element; parsing returns on that
        /// element's closing or empty tag.
        /// </summary>
        internal Recurrence(System.Xml.XmlTextReader e)
        {
            Parse(e);
        }

        private void Parse(System.Xml.XmlTextReader e)
        {
            while (true)
            {
                // All six pattern branches write the same field, so if several pattern elements
                // appear, the last one wins; the three range branches below behave the same way
                // for range.
                if (e.IsStartElement() && e.LocalName == ch.hgy(85115) && e.NamespaceURI == ch.hgy(27390))
                {
                    this.pattern = new RelativeYearlyRecurrencePattern(e);
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(27408) && e.NamespaceURI == ch.hgy(27390))
                {
                    this.pattern = new AbsoluteYearlyRecurrencePattern(e);
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85084) && e.NamespaceURI == ch.hgy(27390))
                {
                    this.pattern = new RelativeMonthlyRecurrencePattern(e);
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(27577) && e.NamespaceURI == ch.hgy(27390))
                {
                    this.pattern = new AbsoluteMonthlyRecurrencePattern(e);
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(85046) && e.NamespaceURI == ch.hgy(27390))
                {
                    this.pattern = new WeeklyRecurrencePattern(e);
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(4663) && e.NamespaceURI == ch.hgy(27390))
                {
                    this.pattern = new DailyRecurrencePattern(e);
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(41520) && e.NamespaceURI == ch.hgy(27390))
                {
                    this.range = new NoEndRecurrenceRange(e);
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(10946) && e.NamespaceURI == ch.hgy(27390))
                {
                    this.range = new EndDateRecurrenceRange(e);
                }
                else if (e.IsStartElement() && e.LocalName == ch.hgy(41804) && e.NamespaceURI == ch.hgy(27390))
                {
                    this.range = new NumberedRecurrenceRange(e);
                }

                // An empty recurrence element returns here on the first pass, leaving both pattern
                // and range null.
                if (e.LocalName == ch.hgy(25996) && e.NamespaceURI == ch.hgy(27390))
                {
                    if (e.NodeType == System.Xml.XmlNodeType.EndElement || (e.IsEmptyElement))
                    {
                        return;
                    }
                }

                e.Read();
            }
        }

        public override string ToString()
        {
            // A null pattern or range is left out, so new Recurrence() yields only the opening and
            // closing strings.
            string result = ch.hgy(85031);

            if (pattern != null)
            {
                result += pattern.ToString();
            }

            if (range != null)
            {
                result += range.ToString();
            }

            result += ch.hgy(85014);

            return result;
        }

        /// <summary>
        /// No validation is done: any RecurrencePattern subtype, or null, may be assigned and is
        /// written by ToString as it is.
        /// </summary>
        public RecurrencePattern Pattern
        {
            get
            {
                return pattern;
            }
            set
            {
                pattern = value;
            }
        }

        public RecurrenceRange Range
        {
            get
            {
                return range;
            }
            set
            {
                range = value;
            }
        }
    }
}
