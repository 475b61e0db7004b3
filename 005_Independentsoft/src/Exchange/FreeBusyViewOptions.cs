/*
 * Collects the options for an availability request, a time window, merged interval and requested
 * view, and renders them as an XML fragment through GetXml. The DateTime constructors wrap start
 * and end into a TimeDuration. Unset values use markers that GetXml leaves out: -1 for the
 * interval, and Unknown for the view. The properties can change any value after construction.
 */
using System;

namespace Independentsoft.Exchange
{
	public class FreeBusyViewOptions
	{
		private TimeDuration timeWindow;
		/// <summary>
		/// -1 marks the interval as unset, so GetXml writes no interval element.
		/// </summary>
		private int mergedFreeBusyInterval = -1;
		private FreeBusyViewType requestedView;

		public FreeBusyViewOptions()
		{
		}

		public FreeBusyViewOptions(TimeDuration timeWindow)
		{
			this.timeWindow = timeWindow;
		}

		public FreeBusyViewOptions(TimeDuration timeWindow, int mergedFreeBusyInterval)
		{
			this.timeWindow = timeWindow;
			this.mergedFreeBusyInterval = mergedFreeBusyInterval;
		}

		public FreeBusyViewOptions(TimeDuration timeWindow, FreeBusyViewType requestedView)
		{
			this.timeWindow = timeWindow;
			this.requestedView = requestedView;
		}

		public FreeBusyViewOptions(TimeDuration timeWindow, int mergedFreeBusyInterval, FreeBusyViewType requestedView)
		{
			this.timeWindow = timeWindow;
			this.mergedFreeBusyInterval = mergedFreeBusyInterval;
			this.requestedView = requestedView;
		}

		public FreeBusyViewOptions(DateTime startTime, DateTime endTime)
		{
			this.timeWindow = new TimeDuration(startTime, endTime);
		}

		public FreeBusyViewOptions(DateTime startTime, DateTime endTime, int mergedFreeBusyInterval)
		{
			this.timeWindow = new TimeDuration(startTime, endTime);
			this.mergedFreeBusyInterval = mergedFreeBusyInterval;
		}

		public FreeBusyViewOptions(DateTime startTime, DateTime endTime, FreeBusyViewType requestedView)
		{
			this.timeWindow = new TimeDuration(startTime, endTime);
			this.requestedView = requestedView;
		}

		public FreeBusyViewOptions(DateTime startTime, DateTime endTime, int mergedFreeBusyInterval, FreeBusyViewType requestedView)
		{
			this.timeWindow = new TimeDuration(startTime, endTime);
			this.mergedFreeBusyInterval = mergedFreeBusyInterval;
			this.requestedView = requestedView;
		}

		internal string GetXml()
		{
			// TimeWindow is always written; with a null timeWindow the result starts with an empty
			// <TimeWindow></TimeWindow>.
			string optionsString = "<TimeWindow>";

			if (timeWindow != null)
			{
				// The start and end content comes from TimeDuration.GetXml.
				optionsString += timeWindow.GetXml("StartTime", false);
			}

			optionsString += "</TimeWindow>";

			// Any value of 0 or more is written. For example, 30 gives
			// <MergedFreeBusyIntervalInMinutes>30</MergedFreeBusyIntervalInMinutes>, while -1 or
			// -5 writes nothing.
			if (mergedFreeBusyInterval > -1)
			{
				optionsString += "<MergedFreeBusyIntervalInMinutes>" + mergedFreeBusyInterval + "</MergedFreeBusyIntervalInMinutes>";
			}

			if (requestedView != FreeBusyViewType.Unknown)
			{
				// EnumHelper.GetString turns the enum into the element text.
				optionsString += "<RequestedView>" + EnumHelper.GetString(requestedView) + "</RequestedView>";
			}

			// The fragment has no root element and no namespace prefixes, so the caller must embed
			// it in an enclosing element.
			return optionsString;
		}

		public TimeDuration TimeWindow
		{
			get { return timeWindow; }
			set { timeWindow = value; }
		}

		/// <summary>
		/// The setter accepts any int; a negative value leaves the element out of GetXml.
		/// </summary>
		public int MergedFreeBusyInterval
		{
			get { return mergedFreeBusyInterval; }
			set { mergedFreeBusyInterval = value; }
		}

		public FreeBusyViewType RequestedView
		{
			get { return requestedView; }
			set { requestedView = value; }
		}
	}
}
