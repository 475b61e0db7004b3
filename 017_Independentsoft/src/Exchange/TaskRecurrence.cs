/*
 * Models a task's recurrence as an optional pattern plus an optional range, set through the
 * constructors and properties or read from XML. Parse walks the reader forward and picks the
 * concrete pattern or range type from each recognised element name in the office namespace.
 * ToString writes both back inside a recurrence element in that same namespace.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	public class TaskRecurrence
	{
		TaskRecurrencePattern pattern;
		RecurrenceRange range; 

		public TaskRecurrence()
		{
		}  

		public TaskRecurrence(TaskRecurrencePattern pattern)
		{ 
			this.pattern = pattern; 
		}

		public TaskRecurrence(TaskRecurrencePattern pattern, RecurrenceRange range)
		{ 
			this.pattern = pattern;
			this.range = range; 
		}

		internal TaskRecurrence(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads nodes until the closing recurrence tag and leaves the reader on that end tag.
		/// Unrecognised elements are skipped. If several pattern elements or several range elements
		/// appear, the last one parsed replaces the earlier ones.
		/// </summary>
		void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "relativeYearlyRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new RelativeYearlyRecurrencePattern(reader);
					}
					else if (reader.LocalName == "absoluteYearlyRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new AbsoluteYearlyRecurrencePattern(reader);
					}
					else if (reader.LocalName == "regeneratingYearlyRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new YearlyRegeneratingPattern(reader);
					}
					else if (reader.LocalName == "relativeMonthlyRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new RelativeMonthlyRecurrencePattern(reader);
					}
					else if (reader.LocalName == "absoluteMonthlyRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new AbsoluteMonthlyRecurrencePattern(reader);
					}
					else if (reader.LocalName == "regeneratingMonthlyRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new MonthlyRegeneratingPattern(reader);
					}
					else if (reader.LocalName == "weekRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new WeeklyRecurrencePattern(reader);
					}
					else if (reader.LocalName == "regeneratingWeekRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new WeeklyRegeneratingPattern(reader);
					}
					else if (reader.LocalName == "dayRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new DailyRecurrencePattern(reader);
					}
					else if (reader.LocalName == "regeneratingDayRecurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						pattern = new DailyRegeneratingPattern(reader);
					}
					else if (reader.LocalName == "noEnd" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						range = new NoEndRecurrenceRange(reader);
					}
					else if (reader.LocalName == "endDate" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						range = new EndDateRecurrenceRange(reader);
					}
					else if (reader.LocalName == "numbered" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
					{
						range = new NumberedRecurrenceRange(reader);
					}
				}

				// This test runs on the opening recurrence tag as well as the closing one. The
				// opening tag falls through to the empty-element check, so a self-closing
				// recurrence returns at once with pattern and range left null.
				if (reader.LocalName == "recurrence" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (reader.IsEmptyElement)
					{
						return;
					}
				}

				// The pattern and range constructors receive this same reader, so this Read
				// continues from wherever they leave it.
				reader.Read();
			}
		}

		/// <summary>
		/// The strings are joined without escaping, so the pattern and the range must each render
		/// their own well-formed XML. Pattern is written before range. A null part is simply left
		/// out: an empty instance yields only the opening and closing recurrence tags.
		/// </summary>
		public override string ToString()
		{
			string xml = "<recurrence xmlns=\"urn:schemas-microsoft-com:office:office\">";

			if (pattern != null)
			{
				xml += pattern.ToString(); 
			}

			if (range != null)
			{ 
				xml += range.ToString();
			}

			xml += "</recurrence>";

			return xml;
		}

		/// <summary>
		/// An optional TaskRecurrencePattern object to specify a recurring pattern for a task.
		/// </summary>
		public TaskRecurrencePattern Pattern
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

		/// <summary>
		/// An optional RecurrenceRange object to specify a time interval for a task's recurring pattern. 
		/// </summary>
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
