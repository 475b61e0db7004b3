/*
 * Holds the contents of a filters element: a blank flag, a calendar type, and two ordered lists,
 * one of filter values and one of date group items. The internal constructor fills it from a
 * reader positioned on that element. Clone produces a copy with each list item cloned. ToString
 * writes it back as XML, with all filter entries before all date group items.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class FilterCriteria
	{
		/// <summary>
		/// Written as blank="1" only when true; false is expressed by leaving the attribute out.
		/// </summary>
		private bool blank;
		private IList<Filter> filters = new List<Filter>();
		private IList<DateGroupItem> dateGroupItems = new List<DateGroupItem>();
		/// <summary>
		/// None means nothing was read or set, and ToString then omits the calendarType attribute.
		/// </summary>
		private CalendarType calendarType = CalendarType.None;

		public FilterCriteria()
		{

		}

		internal FilterCriteria(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Attributes are read first, while the reader still sits on the opening filters element;
		/// after the first Read they would belong to a child node.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string element = "filters";

			string blank = reader.XmlReader.GetAttribute("blank");
			string calendarType = reader.XmlReader.GetAttribute("calendarType");
			
			// A missing or empty attribute leaves the defaults, false and None, in place.
			if (blank != null && blank.Length > 0)
			{
				this.blank = SpreadsheetEnumUtil.ParseBoolean(blank);
			}

			if (calendarType != null && calendarType.Length > 0)
			{
				this.calendarType = SpreadsheetEnumUtil.ParseCalendarType(calendarType);
			}

			// Moves forward node by node, collecting filter and dateGroupItem children in document
			// order until the filters end tag; for a self-closing filters element the exit test
			// passes on the first iteration, so no child is read.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "filter" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string val = reader.XmlReader.GetAttribute("val");

					Filter newFilter = new Filter();
					// A filter without val is still added, keeping its default Value.
					if (val != null)
					{
						newFilter.Value = val;
					}

					this.filters.Add(newFilter);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dateGroupItem" && reader.XmlReader.NamespaceURI == Util.S)
				{
					string dateTimeGrouping = reader.XmlReader.GetAttribute("dateTimeGrouping");
					string day = reader.XmlReader.GetAttribute("day");
					string hour = reader.XmlReader.GetAttribute("hour");
					string minute = reader.XmlReader.GetAttribute("minute");
					string month = reader.XmlReader.GetAttribute("month");
					string second = reader.XmlReader.GetAttribute("second");
					string year = reader.XmlReader.GetAttribute("year");

					DateGroupItem newDateGroupItem = new DateGroupItem();

					if (dateTimeGrouping != null && dateTimeGrouping.Length > 0)
					{
						newDateGroupItem.DateTimeGrouping = SpreadsheetEnumUtil.ParseDateTimeGrouping(dateTimeGrouping);
					}

					if (day != null && day.Length > 0)
					{
						// int.Parse throws FormatException on non-numeric text, which aborts the
						// whole parse rather than skipping the item.
						newDateGroupItem.Day = int.Parse(day);
					}

					if (hour != null && hour.Length > 0)
					{
						newDateGroupItem.Hour = int.Parse(hour);
					}

					if (minute != null && minute.Length > 0)
					{
						newDateGroupItem.Minute = int.Parse(minute);
					}

					if (month != null && month.Length > 0)
					{
						newDateGroupItem.Month = int.Parse(month);
					}

					if (second != null && second.Length > 0)
					{
						newDateGroupItem.Second = int.Parse(second);
					}

					if (year != null && year.Length > 0)
					{
						newDateGroupItem.Year = int.Parse(year);
					}

					this.dateGroupItems.Add(newDateGroupItem);
				}

				// Checked after the child tests and before Read, so the loop stops on the closing
				// tag without consuming anything after it.
				if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S &&
					(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// The lists are rebuilt item by item with Clone, so adding to or removing from the copy's
		/// lists leaves this instance unchanged.
		/// </summary>
		public FilterCriteria Clone()
		{
			FilterCriteria criteria = new FilterCriteria();

			foreach(Filter filter in this.filters)
			{
				criteria.filters.Add(filter.Clone());
			}

			foreach (DateGroupItem dateGroupItem in this.dateGroupItems)
			{
				criteria.dateGroupItems.Add(dateGroupItem.Clone());
			}

			criteria.blank = this.blank;
			criteria.calendarType = this.calendarType;

			return criteria;
		}

		public override string ToString()
		{
			string attributes = "";

			if (blank)
			{
				attributes += " blank=\"1\"";
			}

			if (calendarType != CalendarType.None)
			{
				attributes += " calendarType=\"" + SpreadsheetEnumUtil.ParseCalendarType(calendarType) + "\"";
			}

			// Example: blank true, calendar type None and one filter give <filters blank="1">,
			// then the filter's XML, then </filters>.
			string filterCriteriaString = "<filters" + attributes + ">";

			for (int i = 0; i < this.filters.Count; i++)
			{
				filterCriteriaString += this.filters[i].ToString();
			}

			for (int i = 0; i < this.dateGroupItems.Count; i++)
			{
				filterCriteriaString += this.dateGroupItems[i].ToString();
			}

			filterCriteriaString += "</filters>";

			return filterCriteriaString;
		}

		/// <summary>
		/// Returns the live list; items added here are the ones ToString writes.
		/// </summary>
		public IList<Filter> Filters
		{
			get { return filters; }
		}

		public IList<DateGroupItem> DateGroupItems
		{
			get { return dateGroupItems; }
		}

		public bool Blank
		{
			get
			{
				return this.blank;
			}
			set
			{
				this.blank = value;
			}
		}

		public CalendarType CalendarType
		{
			get
			{
				return this.calendarType;
			}
			set
			{
				this.calendarType = value;
			}
		}
	}
}
