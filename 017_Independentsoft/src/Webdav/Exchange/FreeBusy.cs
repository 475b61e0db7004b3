using System;
using System.Collections;
using System.Globalization;
using de;

namespace Independentsoft.Webdav.Exchange
{
	/// <summary>
	/// Holds one user's free/busy data, decoded into local-time ranges. Only All and OutOfOffice
	/// decide whether a time is free.
	/// </summary>
	public class FreeBusy
	{
		private string user;
		private DateTime startRange;
		private DateTime endRange;
		private DateTime lastModified;
		private DateTimeRange[] all;
		private DateTimeRange[] busy;
		private DateTimeRange[] outOfOffice;
		private DateTimeRange[] tentative;

		internal FreeBusy(string href, string allMonths, string allYearMonths, string busyMonths, string busyYearMonths, string outOfOfficeMonths, string outOfOfficeYearMonths, string tentativeMonths, string tentativeYearMonths, string rangeStart, string rangeEnd, string modified)
		{
			// Range start and end are minute counts from this base. For example, "60" gives
			// 1600-01-01 01:00.
			DateTime baseDate = new DateTime(1600, 1, 1);

			// The arrays start empty, so if parsing fails below, the object still works and every
			// IsFree call returns true.
			all = new DateTimeRange[0];
			busy = new DateTimeRange[0];
			outOfOffice = new DateTimeRange[0];
			tentative = new DateTimeRange[0];

			try
			{
				// The user is the text after the last slash. With no slash, LastIndexOf gives -1
				// and the whole href is kept.
				user = href.Substring(href.LastIndexOf("/") + 1);

                startRange = baseDate.AddMinutes(Int32.Parse(rangeStart));
                endRange = baseDate.AddMinutes(Int32.Parse(rangeEnd));
                lastModified = DateTime.Parse(modified, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
				// Any parse failure stops here. The ranges stay empty and the fields not yet set
				// keep their defaults.
				return;
			}

			// A non-numeric item makes Split throw. That is not caught here, so the constructor
			// throws.
			int[] allMonthsValues = Split(allYearMonths);
			int[] busyMonthsValues = Split(busyYearMonths);
			int[] outOfOfficeMonthsValues = Split(outOfOfficeYearMonths);
			int[] tentativeMonthsValues = Split(tentativeYearMonths);

			string[] splitAllMonths = WebdavUtil.SplitLines(allMonths);
			string[] splitBusyMonths = WebdavUtil.SplitLines(busyMonths);
			string[] splitOutOfOfficeMonths = WebdavUtil.SplitLines(outOfOfficeMonths);
			string[] splitTentativeMonths = WebdavUtil.SplitLines(tentativeMonths);

			// Month strings and year-month values are paired by index, so both lists must be in
			// the same order.
			all = GetDateTimeRanges(splitAllMonths, allMonthsValues);
			busy = GetDateTimeRanges(splitBusyMonths, busyMonthsValues);
			outOfOffice = GetDateTimeRanges(splitOutOfOfficeMonths, outOfOfficeMonthsValues);
			tentative = GetDateTimeRanges(splitTentativeMonths, tentativeMonthsValues);
		}

		/// <summary>
		/// Busy and Tentative are never checked here. Only All and OutOfOffice make a time not
		/// free.
		/// </summary>
		public bool IsFree(DateTime time)
		{
			for (int i = 0; i < all.Length; i++)
			{
				if (all[i].Contains(time))
				{
					return false;
				}
			}

			for (int i = 0; i < outOfOffice.Length; i++)
			{
				if (outOfOffice[i].Contains(time))
				{
					return false;
				}
			}

			return true;
		}

		public bool IsFree(DateTimeRange range)
		{
			return IsFree(range.Start, range.End);
		}

		public bool IsFree(DateTime start, DateTime end)
		{
			return IsFreeException(start, end);
		}

		/// <summary>
		/// A span is not free if it equals a range, if either of its ends falls inside a range, or
		/// if it holds either end of a range.
		/// </summary>
		private bool IsFreeException(DateTime start, DateTime end)
		{
			DateTimeRange range = new DateTimeRange(start, end);
			
			for (int i = 0; i < all.Length; i++)
			{
				if (all[i].Start.CompareTo(start) == 0)
				{
					if (all[i].End.CompareTo(end) == 0)
					{
						return false;
					}
				}
			}

			for (int i = 0; i < all.Length; i++)
			{
				if (all[i].Contains(start))
				{
					return false;
				}

				if (all[i].Contains(end))
				{
					return false;
				}
			}

			for (int i = 0; i < all.Length; i++)
			{
				DateTime allStart = all[i].Start;
				DateTime allEnd = all[i].End;

				if (range.Contains(allStart))
				{
					return false;
				}

				if (range.Contains(allEnd))
				{
					return false;
				}
			}

			for (int i = 0; i < outOfOffice.Length; i++)
			{
				if (outOfOffice[i].Start.CompareTo(start) == 0)
				{
					if (outOfOffice[i].End.CompareTo(end) == 0)
					{
						return false;
					}
				}
			}

			for (int i = 0; i < outOfOffice.Length; i++)
			{
				if (outOfOffice[i].Contains(start))
				{
					return false;
				}

				if (outOfOffice[i].Contains(end))
				{
					return false;
				}
			}

			for (int i = 0; i < outOfOffice.Length; i++)
			{
				DateTime outOfOfficeStart = outOfOffice[i].Start;
				DateTime outOfOfficeEnd = outOfOffice[i].End;

				if (range.Contains(outOfOfficeStart))
				{
					return false;
				}

				if (range.Contains(outOfOfficeEnd))
				{
					return false;
				}
			}

			return true;
		}

		public DateTimeRange[] GetFreeRange(DateTime start, DateTime end, int interval)
		{
			return GetFreeRangeException(start, end, interval);
		}

		private DateTimeRange[] GetFreeRangeException(DateTime start, DateTime end, int interval)
		{
			// An equal start and end is allowed and gives an empty array.
			if (start.CompareTo(end) > 0)
			{
				throw new ArgumentException("Start is after end");
			}

			if (interval < 1)
			{
				throw new ArgumentException("Interval is too low");
			}

			ArrayList list = new ArrayList();

			// Slots step by interval minutes, and the last slot is clipped to end. For example,
			// 9:00–10:00 with interval 25 gives 9:00–9:25, 9:25–9:50 and 9:50–10:00.
			while (start.CompareTo(end) < 0)
			{
				DateTime rangeEnd = start;

				if (rangeEnd.AddMinutes(interval) <= end)
				{
					rangeEnd = rangeEnd.AddMinutes(interval);
				}
				else
				{
					rangeEnd = end;
				}

				DateTimeRange range = new DateTimeRange(start, rangeEnd);

				if (IsFree(range))
				{
					list.Add(range);
				}

				start = start.AddMinutes(interval);
			}

			DateTimeRange[] freeRanges = new DateTimeRange[list.Count];

			for (int i = 0; i < freeRanges.Length; i++)
			{
				freeRanges[i] = (DateTimeRange)list[i];
			}

			return freeRanges;
		}

		private DateTimeRange[] GetDateTimeRanges(string[] months, int[] yearMonths)
		{
			ArrayList list = new ArrayList();

			for (int i = 0; i < months.Length; i++)
			{
				if (months[i].Length > 0)
				{
					// A bad month drops its remaining entries and the loop goes on with the next
					// month. The bad month may have invalid base64, an invalid month number, or
					// fewer than 4 bytes left. Ranges already added from it are kept.
					try
					{
						byte[] bytes = Convert.FromBase64String(months[i]);

						// Each value packs year*16+month. For example, 32403 = 2025*16+3, which is
						// March 2025.
						int monthNumber = yearMonths[i] % 16;
						int year = (yearMonths[i] - monthNumber) / 16;
						DateTime month = new DateTime(year, monthNumber, 1);

						// Each 4-byte entry holds the start and end as 16-bit little-endian minute
						// offsets from the first of the month. For example, bytes 3C 00 become
						// "003C", which is 60 minutes.
						for (int k = 0; k < bytes.Length; k += 4)
						{
							string startHigh = bytes[k + 1].ToString("X");
							string startLow = bytes[k].ToString("X");
							string endHigh = bytes[k + 3].ToString("X");
							string endLow = bytes[k + 2].ToString("X");

							if (startHigh.Length == 1)
							{
								startHigh = "0" + startHigh;
							}

							if (startLow.Length == 1)
							{
								startLow = "0" + startLow;
							}

							if (endHigh.Length == 1)
							{
								endHigh = "0" + endHigh;
							}

							if (endLow.Length == 1)
							{
								endLow = "0" + endLow;
							}

							int startOffset = Int32.Parse(startHigh + startLow, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
							int endOffset = Int32.Parse(endHigh + endLow, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);

							DateTime rangeStart = month.AddMinutes(startOffset);
							DateTime rangeEnd = month.AddMinutes(endOffset);

							// The times have Unspecified kind, so ToLocalTime treats them as UTC.
							DateTime localRangeStart = rangeStart.ToLocalTime();
							DateTime localRangeEnd = rangeEnd.ToLocalTime();

							DateTimeRange range = new DateTimeRange(localRangeStart, localRangeEnd);

							list.Add(range);
						}
					}
					catch (Exception)
					{
					}
				}
			}

			DateTimeRange[] rangeArray = new DateTimeRange[list.Count];

			for (int i = 0; i < rangeArray.Length; i++)
			{
				rangeArray[i] = (DateTimeRange)list[i];
			}

			return rangeArray;
		}

		/// <summary>
		/// Every item must parse as an integer, otherwise this throws.
		/// </summary>
		private int[] Split(string str)
		{
			int[] ret;
			string[] split = WebdavUtil.SplitLines(str);

			ret = new int[split.Length];

			for (int i = 0; i < split.Length; i++)
			{
				ret[i] = Int32.Parse(split[i], System.Globalization.CultureInfo.InvariantCulture);
			}

			return ret;
		}

		public string User
		{
			get{return user;}
		}

		public DateTime StartRange
		{
			get{return startRange;}
		}

		public DateTime EndRange
		{
			get{return endRange;}
		}

		public DateTime LastModified
		{
			get{return lastModified;}
		}

		public DateTimeRange[] All
		{
			get{return all;}
		}

		public DateTimeRange[] Busy
		{
			get{return busy;}
		}

		public DateTimeRange[] OutOfOffice
		{
			get{return outOfOffice;}
		}

		public DateTimeRange[] Tentative
		{
			get{return tentative;}
		}
	}
}
