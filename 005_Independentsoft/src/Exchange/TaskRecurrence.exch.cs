/*
 * Holds a task's recurrence as a pattern object plus an optional range object, and rebuilds both
 * from the task's TaskRecurrence XML element. An internal constructor hands an XmlTextReader to
 * Parse. Parse walks the nodes and picks a concrete pattern or range class by element name,
 * letting each class read its own element. Public constructors and properties let callers build or
 * replace either part directly, and ToString joins both parts between fixed markers.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the task indicates recurrence that is applied to a task.
	/// </summary>
    public class TaskRecurrence
    {
        /// <summary>
        /// Set by Parse to one of ten pattern classes, five "Recurrence" and five "Regeneration"
        /// kinds. It stays null when no pattern element is read.
        /// </summary>
        TaskRecurrencePattern pattern;
        /// <summary>
        /// Set by Parse to one of three range classes: no end, end date or numbered. It stays null
        /// if none appears.
        /// </summary>
        RecurrenceRange range;

		/// <summary>
		/// Instantiate a new task recurrence.
		/// </summary>
        public TaskRecurrence()
        {

        }

		/// <summary>
		/// Instantiate a new task recurrence with specified pattern.
		/// </summary>
		/// <param name="pattern">Task recurrence pattern.</param>
        public TaskRecurrence(TaskRecurrencePattern pattern)
        {
            // The range is left null, and ToString then simply omits it.
            this.pattern = pattern;
        }

		/// <summary>
		/// Instantiate a new task recurrence with specified pattern and range.
		/// </summary>
		/// <param name="pattern">Task recurrence pattern.</param>
		/// <param name="range">Recurrence range.</param>
        public TaskRecurrence(TaskRecurrencePattern pattern, RecurrenceRange range)
        {
            this.pattern = pattern;
            this.range = range;
        }

		/// <summary>
		/// Returns a string that represents the current item recurrence.
		/// </summary>
		/// <returns>String.</returns>
		public override string ToString()
		{
			// Null parts are skipped. With both parts null the result is
			// "<<TaskRecurrence>><</TaskRecurrence>>"; with only a pattern, its text sits between
			// the two markers.
			System.String str = "<<TaskRecurrence>>";
			if(Pattern != null)
			{
				str = str + Pattern.ToString();
			}

			if(Range != null)
			{
				str = str + Range.ToString();
			}
			str = str + "<</TaskRecurrence>>";

			return str;
		}

        internal TaskRecurrence(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                // Each iteration tests the current node against the known element names, and only
                // in the namespace held in Soap.TYPE_NAMESPACE. A matching pattern element is
                // handed to the matching class's constructor with the same reader. If more than
                // one pattern element appears, the last one wins.
                if (reader.IsStartElement() && reader.LocalName == "RelativeYearlyRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new RelativeYearlyRecurrencePattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "AbsoluteYearlyRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new AbsoluteYearlyRecurrencePattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "YearlyRegeneration" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new YearlyRegeneratingPattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "RelativeMonthlyRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new RelativeMonthlyRecurrencePattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "AbsoluteMonthlyRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new AbsoluteMonthlyRecurrencePattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MonthlyRegeneration" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new MonthlyRegeneratingPattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "WeeklyRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new WeeklyRecurrencePattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "WeeklyRegeneration" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new WeeklyRegeneratingPattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DailyRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new DailyRecurrencePattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DailyRegeneration" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    pattern = new DailyRegeneratingPattern(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "NoEndRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    // Range elements are handled like patterns, overwriting any earlier range.
                    range = new NoEndRecurrenceRange(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "EndDateRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    range = new EndDateRecurrenceRange(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "NumberedRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    range = new NumberedRecurrenceRange(reader);
                }

                // The end check runs on whatever node the reader is on after any constructor call
                // above. The TaskRecurrence end tag stops the loop.
                if (reader.LocalName == "TaskRecurrence" && reader.NamespaceURI == Soap.TYPE_NAMESPACE)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // A self-closing TaskRecurrence element has no end tag. Returning here avoids
                    // scanning past it, and both pattern and range remain null.
                    if (reader.IsEmptyElement)
                    {
                        return;
                    }
                }

                // Advances one node, including past wherever a pattern or range constructor left
                // the reader.
                reader.Read();
            }
        }
		
		/// <summary>
		/// Returns task recurrence pattern. 
		/// </summary>
        public TaskRecurrencePattern Pattern
        {
            get { return pattern; }
            // No validation is done, so null is accepted and ToString then leaves the pattern out.
            set { pattern = value;}
        }

		/// <summary>
		/// Returns recurrence range.
		/// </summary>
		public RecurrenceRange Range
        {
            get { return range; }
            set { range = value; }
        }
		
    }
}
