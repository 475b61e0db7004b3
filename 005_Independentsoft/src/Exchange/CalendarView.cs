/*
 * Describes a time window and an optional result limit for a calendar query, and renders them as a
 * single XML element through ToXml. Times left at DateTime.MinValue count as unset and are left
 * out. Set times are converted to UTC and formatted with the invariant culture. The result limit
 * is inherited from View.
 */
using System;
using System.Globalization;

namespace Independentsoft.Exchange
{
	public class CalendarView : View
	{
		/// <summary>
		/// MinValue means unset, and ToXml omits the attribute for it.
		/// </summary>
		private DateTime startTime = DateTime.MinValue;
		private DateTime endTime = DateTime.MinValue;

		#region public

		public CalendarView()
		{
		}

		public CalendarView(DateTime startTime, DateTime endTime)
		{
			this.startTime = startTime;
			this.endTime = endTime;
		}

		public CalendarView(DateTime startTime, DateTime endTime, int maxEntriesReturned)
		{
			this.startTime = startTime;
			this.endTime = endTime;
			this.maxEntriesReturned = maxEntriesReturned;
		}

		public DateTime StartTime
		{
			get
			{
				return this.startTime;
			}
			set
			{
				this.startTime = value;
			}
		}

		public DateTime EndTime
		{
			get
			{
				return this.endTime;
			}
			set
			{
				this.endTime = value;
			}
		}
		#endregion

		internal override string ToXml(string localName)
		{
			string xml = Res.ecv(23111) + localName;

			// Zero or negative means no limit, and nothing is written.
			if (maxEntriesReturned > 0)
			{
				xml += Res.ecv(25578) + maxEntriesReturned + Res.ecv(23123);
			}

			if (startTime.CompareTo(DateTime.MinValue) > 0)
			{
				// ToUniversalTime shifts Local and Unspecified times to UTC, so 09:00 local at
				// UTC+2 becomes 07:00.
				xml = xml + Res.ecv(25584) + startTime.ToUniversalTime().ToString(Res.ecv(16632), CultureInfo.InvariantCulture) + Res.ecv(23123);
			}
			if (endTime.CompareTo(DateTime.MinValue) > 0)
			{
				xml = xml + Res.ecv(25549) + endTime.ToUniversalTime().ToString(Res.ecv(16632), CultureInfo.InvariantCulture) + Res.ecv(23123);
			}

			// The caller supplies the element name, so the same view can render under different
			// parent elements.
			xml += Res.ecv(30914);

			return xml;
		}
	}
}
