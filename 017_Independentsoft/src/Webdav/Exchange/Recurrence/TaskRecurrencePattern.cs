/*
 * Converts a task recurrence rule between typed fields and a Base64-encoded binary blob. The
 * string constructor decodes the blob, and Parse picks a recurrence type from byte 4 (10 daily, 11
 * weekly, 12 monthly, 13 yearly) and a layout variant from byte 6. It then reads four-byte
 * integers at fixed offsets for each layout. GetPattern goes the other way, filling a fixed
 * template for each type and encoding it. Both sides share baseDate: start and end dates are
 * stored as whole minutes since it. Fields that a layout does not carry keep their initial values,
 * so a blob without an end date leaves the year-4500 default in place.
 */
namespace Independentsoft.Webdav.Exchange.Recurrence
{
	/// <summary>The pattern for a recurring task.</summary>
	public class TaskRecurrencePattern
	{
		/// <summary>
		/// Set by Parse from byte 4 or by the setter. GetPattern builds output only for the four
		/// handled types and encodes no bytes for any other value.
		/// </summary>
		private RecurrenceType recurrenceType;
		/// <summary>
		/// Kept in the caller's units, but the stored number differs by type: plain daily blobs
		/// hold it in minutes, and Parse divides yearly values by 12.
		/// </summary>
		private int interval;
		/// <summary>
		/// Written only when positive. When NoEndDate is false, a zero count also makes GetPattern
		/// choose the 0x21 end flag instead of 0x22.
		/// </summary>
		private int occurrences = 0;
		private System.DateTime patternStartDate;
		/// <summary>
		/// Default end date used when a blob carries none. As minutes since baseDate it is roughly
		/// 1.5 billion, which is inside the int range the serializer casts to.
		/// </summary>
		private System.DateTime patternEndDate = new System.DateTime(4500,12, 31);
		private bool everyWeekday = false;
		private DayOfWeek firstDayOfWeek;
		private DayOfWeekMask dayOfWeekMask;
		/// <summary>
		/// Starts true, so a new instance serializes the 0x23 end flag until this is cleared.
		/// </summary>
		private bool noEndDate = true;
		/// <summary>
		/// Epoch for every stored date. Start and end dates, and in yearly blobs the month offset,
		/// are minute counts measured from it.
		/// </summary>
		private readonly System.DateTime baseDate = new System.DateTime(1601, 1, 1);
		/// <summary>
		/// Zero means unset for these three bytes. GetPattern writes dayOfMonth only when it is
		/// non-zero, and a non-zero position switches monthly output to the 58-byte layout.
		/// </summary>
		private byte dayOfMonth = 0;
		private byte monthOfYear = 0;
		private byte position = 0;

		/// <summary>Initializes a new instance of the Independentsoft.Webdav.Exchange.Recurrence.TaskRecurrencePattern class.</summary>
		public TaskRecurrencePattern()
		{
		}

		/// <summary>Initializes a new instance of the Independentsoft.Webdav.Exchange.Recurrence.TaskRecurrencePattern class with the specified recurrence pattern in the form of a base64 encoded string.</summary>
		public TaskRecurrencePattern(string pattern)
		{
			// Fields the blob's layout does not cover keep their initializers. An invalid Base64
			// string throws FormatException from Convert, and a blob too short for the offsets
			// read throws from the array indexer or BitConverter.
			Parse(pattern);
		}

		private void Parse(string xml)
		{
			// BitConverter.ToInt32 uses the host's byte order, so the four-byte fields below
			// decode as little-endian only on little-endian machines.
			byte[] data = System.Convert.FromBase64String(xml);

            // Byte 4 selects the type. A value other than 10 to 13 matches no branch and leaves
            // every field as it was.
            if (data[4] == 10) //day
            {
                recurrenceType = RecurrenceType.Daily;

                // Variant 0 is the 50-byte layout: end flag at 22, occurrences at 26, start at 42
                // and end at 46. Each of these sits four bytes earlier than in the other layouts.
                if (data[6] == 0)
                {
                    // Start and end are minute counts since baseDate; for example, 1,440 gives 2
                    // January 1601.
                    int startTime = System.BitConverter.ToInt32(data, 42);

                    patternStartDate = baseDate.AddMinutes(startTime);

                    int endTime = System.BitConverter.ToInt32(data, 46);

                    patternEndDate = baseDate.AddMinutes(endTime);

                    interval = System.BitConverter.ToInt32(data, 14);

                    // The stored value is divided by 1440, so 2880 becomes 2. A value that is not
                    // a multiple of 1440 is truncated, and zero or a negative value is kept as
                    // read.
                    if (interval > 0)
                    {
                        interval = interval / 1440;
                    }

                    byte by = data[22];

                    // Only 0x23 means no end date. GetPattern can also write 0x22 or 0x21, and
                    // both of those read as having an end date.
                    if (by == 0x23)
                    {
                        noEndDate = true;
                    }
                    else
                    {
                        noEndDate = false;
                    }

                    occurrences = System.BitConverter.ToInt32(data, 26);

                    return;
                }
                else if (data[6] == 1)
                {
                    // Variant 1 is the every-weekday layout. Its interval is read as stored, with
                    // no division by 1440, which matches GetPattern's weekday branch.
                    everyWeekday = true;
                    
                    interval = System.BitConverter.ToInt32(data, 14);

                    byte by = data[26];

                    if (by == 0x23)
                    {
                        noEndDate = true;
                    }
                    else
                    {
                        noEndDate = false;
                    }

                    occurrences = System.BitConverter.ToInt32(data, 30);

                    int startTime = System.BitConverter.ToInt32(data, 46);

                    patternStartDate = baseDate.AddMinutes(startTime);
                    
                    // The end date needs bytes 50 to 53, so a blob shorter than 54 bytes keeps the
                    // default end date.
                    if (data.Length >= 54)
                    {
                        int endTime = System.BitConverter.ToInt32(data, 50);

                        patternEndDate = baseDate.AddMinutes(endTime);
                    }

                    return;
                }
            }
            else if (data[4] == 11) //week
            {
                recurrenceType = RecurrenceType.Weekly;
               
                interval = System.BitConverter.ToInt32(data, 14);

                // Weekly blobs share the weekday offsets: end flag at 26 and occurrences at 30.
                byte by = data[26];

                if (by == 0x23)
                {
                    noEndDate = true;
                }
                else
                {
                    noEndDate = false;
                }

                occurrences = System.BitConverter.ToInt32(data, 30);

                // The value at offset 46 is the start date in minutes, even though it is read into
                // a DayOfWeekMask variable. The dayOfWeekMask field is read from offset 22.
                dayOfWeekMask = (DayOfWeekMask)System.BitConverter.ToInt32(data, 22);

                DayOfWeekMask mask1 = (DayOfWeekMask)System.BitConverter.ToInt32(data, 46);
              
                patternStartDate = baseDate.AddMinutes((int)mask1);

                if (data.Length >= 54)
                {
                    DayOfWeekMask mask = (DayOfWeekMask)System.BitConverter.ToInt32(data, 50);

                    patternEndDate = baseDate.AddMinutes((int)mask);
                }

                return;
            }
            else if (data[4] == 12) //month
            {
                recurrenceType = RecurrenceType.Monthly;

                // Monthly intervals are read unscaled and shared by both monthly variants.
                interval = System.BitConverter.ToInt32(data, 14);

                // Variant 0x02 holds a day-of-month byte at 22. A variant other than 0x02 or 0x03
                // leaves only the type and interval set.
                if (data[6] == 0x02)
                {                   
                    // Only the single byte at 22 is read, so the three bytes after it are ignored.
                    dayOfMonth = data[22];

                    byte by = data[26];

                    if (by == 0x23)
                    {
                        noEndDate = true;
                    }
                    else
                    {
                        noEndDate = false;
                    }

                    occurrences = System.BitConverter.ToInt32(data, 30);

                    int startTime = System.BitConverter.ToInt32(data, 46);

                    patternStartDate = baseDate.AddMinutes(startTime);

                    if (data.Length < 54)
                    {
                        return;
                    }

                    int endTime = System.BitConverter.ToInt32(data, 50);

                    patternEndDate = baseDate.AddMinutes(endTime);

                    return;
                }
                else if (data[6] == 0x03)
                {                   
                    // Variant 0x03 inserts a position byte at 26. This pushes the end flag to 30,
                    // occurrences to 34, start to 50 and end to 54, and GetPattern produces this
                    // 58-byte form when position is non-zero.
                    dayOfMonth = data[22];
                    position = data[26];

                    byte by = data[30];

                    if (by == 0x23)
                    {
                        noEndDate = true;
                    }
                    else
                    {
                        noEndDate = false;
                    }

                    occurrences = System.BitConverter.ToInt32(data, 34);

                    int startTime = System.BitConverter.ToInt32(data, 50);
                    patternStartDate = baseDate.AddMinutes(startTime);
                    // The end date is read only from a blob of exactly 58 bytes; any other length
                    // keeps the default.
                    if (data.Length != 58)
                    {
                        return;
                    }
                    int endTime = System.BitConverter.ToInt32(data, 54);
                    patternEndDate = baseDate.AddMinutes(endTime);
                    return;
                }
            }
            else if (data[4] == 13) //year
            {
                recurrenceType = RecurrenceType.Yearly;

                // Offset 10 holds the month as minutes from January 1. It is turned back into a
                // month number by adding the minutes to baseDate, which falls in a common year, so
                // a blob written in a leap year still gives the same month.
                interval = System.BitConverter.ToInt32(data, 10);

                // A negative value leaves monthOfYear unchanged. For example, 84,960 minutes is 59
                // days, which lands on 1 March 1601, so the month is 3.
                if (interval >= 0)
                {
                    System.DateTime d1 = baseDate;
                    System.DateTime d2 = d1.AddMinutes(interval);
                    monthOfYear = (byte)d2.Month;
                }

                // The same variable is reused for the real interval, which is read from offset 14.
                interval = System.BitConverter.ToInt32(data, 14);
                // Integer division by 12, so 24 gives 2 and 18 gives 1. Zero or a negative value
                // is kept as read.
                if (interval > 0)
                {
                    interval = interval / 12;
                }

                // Any variant byte other than 0x02 falls to the positioned layout below, which
                // uses the same offsets as the monthly 0x03 branch.
                if (data[6] == 0x02)
                {
                    dayOfMonth = data[22];
                    byte by = data[26];

                    if (by == 0x23)
                    {
                        noEndDate = true;
                    }
                    else
                    {
                        noEndDate = false;
                    }

                    occurrences = System.BitConverter.ToInt32(data, 30);
                    int startTime = System.BitConverter.ToInt32(data, 46);

                    patternStartDate = baseDate.AddMinutes(startTime);
                    if (data.Length < 54)
                    {
                        return;
                    }
                    int endTime = System.BitConverter.ToInt32(data, 50);

                    patternEndDate = baseDate.AddMinutes(endTime);
                    return;
                }
                else
                {
                   
                    dayOfMonth = data[22];
                    position = data[26];

                    byte by = data[30];
                    if (by == 0x23)
                    {
                        noEndDate = true;
                    }
                    else
                    {
                        noEndDate = false;
                    }

                    occurrences = System.BitConverter.ToInt32(data, 34);
                    int startTime = System.BitConverter.ToInt32(data, 50);

                    patternStartDate = baseDate.AddMinutes(startTime);
                    if (data.Length != 58)
                    {
                        return;
                    }
                    int endTime = System.BitConverter.ToInt32(data, 54);

                    patternEndDate = baseDate.AddMinutes(endTime);
                }
            }
        }
        
        /// <summary>Gets the recurrence pattern in the form of a base 64 encode string.</summary>
        public string GetPattern()
        {
            // If the recurrence type matches none of the branches, this stays empty and the result
            // encodes no bytes.
            byte[] data = new byte[0];

            if (recurrenceType == RecurrenceType.Daily)
            {
                if (!everyWeekday)
                {
                    // Parse reads this 50-byte array through its daily variant-0 branch, so the
                    // offsets written below match that branch.
                    data = new byte[50] {
                        0x04, 0x30, 0x04, 0x30, 0x0A, 0x20, 0x00, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                    if (interval > 0)
                    {
                        // Multiplied by 1440 to match Parse's division, so an interval of 2 is
                        // written as 2880.
                        byte[] bytes = System.BitConverter.GetBytes(interval * 1440);
                        data[14] = bytes[0];
                        data[15] = bytes[1];
                        data[16] = bytes[2];
                        data[17] = bytes[3];
                    }

                    // The end flag follows a fixed priority. NoEndDate wins with 0x23; otherwise a
                    // positive Occurrences gives 0x22, and otherwise the flag is 0x21. Parse only
                    // tells 0x23 apart from the rest.
                    if (noEndDate)
                    {
                        data[22] = 0x23;
                    }
                    else if (occurrences > 0)
                    {
                        data[22] = 0x22;
                    }
                    else
                    {
                        data[22] = 0x21;
                    }

                    data[23] = 0x20;

                    if (occurrences > 0)
                    {
                        byte[] bytes = System.BitConverter.GetBytes(occurrences);
                        data[26] = bytes[0];
                        data[27] = bytes[1];
                        data[28] = bytes[2];
                        data[29] = bytes[3];
                    }

                    // Minutes since baseDate, truncated toward zero by the int cast. Seconds are
                    // dropped, and a date left at DateTime's default gives a negative count.
                    System.TimeSpan ts1 = patternStartDate.Subtract(baseDate);
                    int startTime = (int)ts1.TotalMinutes;
                    byte[] bytes1 = System.BitConverter.GetBytes(startTime);

                    System.TimeSpan ts2 = patternEndDate.Subtract(baseDate);
                    int endTime = (int)ts2.TotalMinutes;
                    byte[] bytes2 = System.BitConverter.GetBytes(endTime);
                    data[42] = bytes1[0];
                    data[43] = bytes1[1];
                    data[44] = bytes1[2];
                    data[45] = bytes1[3];

                    data[46] = bytes2[0];
                    data[47] = bytes2[1];
                    data[48] = bytes2[2];
                    data[49] = bytes2[3];
                }
                else
                {
                    // The every-weekday form uses the 54-byte layout, whose offsets sit four bytes
                    // later than the plain daily one. Its interval is written unscaled.
                    data = new byte[54] {
                        0x04, 0x30, 0x04, 0x30, 0x0A, 0x20, 0x01, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x3E, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x00, 0x00 };

                    if (interval > 0)
                    {
                        byte[] bytes = System.BitConverter.GetBytes(interval);
                        data[14] = bytes[0];
                        data[15] = bytes[1];
                        data[16] = bytes[2];
                        data[17] = bytes[3];
                    }

                    // Same flag priority as the plain daily branch, placed at 26 to match this
                    // layout.
                    if (noEndDate)
                    {
                        data[26] = 0x23;
                    }
                    else if (occurrences > 0)
                    {
                        data[26] = 0x22;
                    }
                    else
                    {
                        data[26] = 0x21;
                    }

                    data[27] = 0x20;

                    if (occurrences > 0)
                    {
                        byte[] bytes = System.BitConverter.GetBytes(occurrences);
                        data[30] = bytes[0];
                        data[31] = bytes[1];
                        data[32] = bytes[2];
                        data[33] = bytes[3];
                    }

                    System.TimeSpan ts1 = patternStartDate.Subtract(baseDate);
                    int startTime = (int)ts1.TotalMinutes;
                    byte[] bytes1 = System.BitConverter.GetBytes(startTime);

                    System.TimeSpan ts2 = patternEndDate.Subtract(baseDate);
                    int endTime = (int)ts2.TotalMinutes;
                    byte[] bytes2 = System.BitConverter.GetBytes(endTime);

                    data[46] = bytes1[0];
                    data[47] = bytes1[1];
                    data[48] = bytes1[2];
                    data[49] = bytes1[3];

                    data[50] = bytes2[0];
                    data[51] = bytes2[1];
                    data[52] = bytes2[2];
                    data[53] = bytes2[3];
                }
            }
            else if (recurrenceType == RecurrenceType.Weekly)
            {
                // Weekly template. A non-zero dayOfWeekMask replaces the default day at offset 22,
                // and firstDayOfWeek is written at offset 34.
                data = new byte[54] {
                    0x04, 0x30, 0x04, 0x30, 0x0B, 0x20, 0x02, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00 };

                // Weekly intervals are written as held, with no scaling.
                if (interval > 0)
                {
                    byte[] bytes = System.BitConverter.GetBytes(interval);
                    data[14] = bytes[0];
                    data[15] = bytes[1];
                    data[16] = bytes[2];
                    data[17] = bytes[3];
                }

                if (noEndDate)
                {
                    data[26] = 0x23;
                }
                else if (occurrences > 0)
                {
                    data[26] = 0x22;
                }
                else
                {
                    data[26] = 0x21;
                }

                data[27] = 0x20;

                if (occurrences > 0)
                {
                    byte[] bytes = System.BitConverter.GetBytes(occurrences);
                    data[30] = bytes[0];
                    data[31] = bytes[1];
                    data[32] = bytes[2];
                    data[33] = bytes[3];
                }

                if ((int)dayOfWeekMask > 0)
                {
                    byte[] mask = System.BitConverter.GetBytes((int)dayOfWeekMask);
                    data[22] = mask[0];
                    data[23] = mask[1];
                    data[24] = mask[2];
                    data[25] = mask[3];
                }

                // Cast to a single byte, so only the enum's low eight bits are kept.
                data[34] = (byte)firstDayOfWeek;

                // Same minute encoding as the daily branches, placed at 46 and 50 for the 54-byte
                // layout.
                byte[] startTime = System.BitConverter.GetBytes((int)patternStartDate.Subtract(baseDate).TotalMinutes);
                data[46] = startTime[0];
                data[47] = startTime[1];
                data[48] = startTime[2];
                data[49] = startTime[3];

                byte[] endTime = System.BitConverter.GetBytes((int)patternEndDate.Subtract(baseDate).TotalMinutes);
                data[50] = endTime[0];
                data[51] = endTime[1];
                data[52] = endTime[2];
                data[53] = endTime[3];
            }
            else if(recurrenceType == RecurrenceType.Monthly)
            {
                // Monthly template with variant 0x02. A rule with a position is moved to the
                // variant 0x03 layout after the fields are written.
                data = new byte[54] {
                    0x04, 0x30, 0x04, 0x30, 0x0C, 0x20, 0x02, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00 };

                // A zero DayOfMonth leaves byte 22 at zero.
                if (dayOfMonth > 0)
                {
                    data[22] = dayOfMonth;
                }

                if (interval > 0)
                {
                    byte[] bytes = System.BitConverter.GetBytes(interval);
                    data[14] = bytes[0];
                    data[15] = bytes[1];
                    data[16] = bytes[2];
                    data[17] = bytes[3];
                }

                if (noEndDate)
                {
                    data[26] = 0x23;
                }
                else if (occurrences > 0)
                {
                    data[26] = 0x22;
                }
                else
                {
                    data[26] = 0x21;
                }

                data[27] = 0x20;

                if (occurrences > 0)
                {
                    byte[] bytes = System.BitConverter.GetBytes(occurrences);
                    data[30] = bytes[0];
                    data[31] = bytes[1];
                    data[32] = bytes[2];
                    data[33] = bytes[3];
                }

                // The epoch is built inline here, but it is the same date as baseDate, so Parse's
                // reading still lines up.
                byte[] startTime = System.BitConverter.GetBytes((int)patternStartDate.Subtract(new System.DateTime(1601, 1, 1)).TotalMinutes);
                data[46] = startTime[0];
                data[47] = startTime[1];
                data[48] = startTime[2];
                data[49] = startTime[3];

                byte[] endTime = System.BitConverter.GetBytes((int)patternEndDate.Subtract(new System.DateTime(1601, 1, 1)).TotalMinutes);
                data[50] = endTime[0];
                data[51] = endTime[1];
                data[52] = endTime[2];
                data[53] = endTime[3];

                // Bytes 0 to 25 copy unchanged and bytes 26 to 53 shift to 30 to 57, leaving 26 to
                // 29 free. Position goes in 26 and the variant byte becomes 0x03, so end flag,
                // occurrences, start and end land at 30, 34, 50 and 54, as Parse's 0x03 branch
                // expects.
                if (position > 0)
                {
                    byte[] data2 = new byte[58];
                    System.Array.Copy(data, 0, data2, 0, 26);
                    System.Array.Copy(data, 26, data2, 30, 28);
                    data2[6] = 0x03;
                    data2[26] = position;
                    data = data2;
                }
            }
            else if (recurrenceType == RecurrenceType.Yearly)
            {
                data = new byte[54] {
                    0x04, 0x30, 0x04, 0x30, 0x0D, 0x20, 0x02, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                    0x00, 0x00, 0x00, 0x00 };

                // monthOfYear must be 1 to 12, or the DateTime constructor throws
                // ArgumentOutOfRangeException. The offset uses the current year, so March is 59
                // days (84,960 minutes) in a common year and 60 days in a leap year.
                if (monthOfYear > 0)
                {
                    System.DateTime d1 = new System.DateTime(System.DateTime.Today.Year, 1, 1);
                    System.DateTime d2 = new System.DateTime(System.DateTime.Today.Year, (int)monthOfYear, 1);
                    System.TimeSpan ts = d2.Subtract(d1);
                    int minutes = (int)ts.TotalMinutes;
                    byte[] bytes1 = System.BitConverter.GetBytes(minutes);
                    data[10] = bytes1[0];
                    data[11] = bytes1[1];
                    data[12] = bytes1[2];
                    data[13] = bytes1[3];
                }

                // Day of month shares offset 22 with the monthly layout.
                if (dayOfMonth > 0)
                {
                    data[22] = dayOfMonth;
                }

                if (interval > 0)
                {
                    byte[] bytes = System.BitConverter.GetBytes(interval);
                    data[14] = bytes[0];
                    data[15] = bytes[1];
                    data[16] = bytes[2];
                    data[17] = bytes[3];
                }

                if (noEndDate)
                {
                    data[26] = 0x23;
                }
                else if (occurrences > 0)
                {
                    data[26] = 0x22;
                }
                else
                {
                    data[26] = 0x21;
                }

                data[27] = 0x20;

                // Occurrences go at 30 as in the monthly 0x02 layout, which Parse's yearly 0x02
                // branch reads.
                if (occurrences > 0)
                {
                    byte[] bytes = System.BitConverter.GetBytes(occurrences);
                    data[30] = bytes[0];
                    data[31] = bytes[1];
                    data[32] = bytes[2];
                    data[33] = bytes[3];
                }

                byte[] startTime = System.BitConverter.GetBytes((int)patternStartDate.Subtract(new System.DateTime(1601,1,1)).TotalMinutes);
                data[46] = startTime[0];
                data[47] = startTime[1];
                data[48] = startTime[2];
                data[49] = startTime[3];

                byte[] endTime = System.BitConverter.GetBytes((int)patternEndDate.Subtract(new System.DateTime(1601, 1, 1)).TotalMinutes);
                data[50] = endTime[0];
                data[51] = endTime[1];
                data[52] = endTime[2];
                data[53] = endTime[3];
            }

            // The Base64 text produced here is the form the string constructor accepts.
            return System.Convert.ToBase64String(data, 0, data.Length);

        }
        /// <summary>Gets or sets the recurrence type for the recurrence pattern.</summary>
        public RecurrenceType RecurrenceType
        {
            get
            {
                return recurrenceType;
            }
            set
            {
                // Selects which template GetPattern builds. A value outside the four handled types
                // produces an empty encoding.
                recurrenceType = value;
            }
        }
        /// <summary>Gets or sets the interval in days, weeks or months at which the event recurs.</summary>
        public int Interval
        {
            get
            {
                return interval;
            }
            set
            {
                // No range check is made. GetPattern writes only positive intervals, so zero or a
                // negative value leaves the template's zero bytes.
                interval = value;
            }
            
        }
     
        /// <summary>Gets or sets the number of occurrences for the pattern.</summary>
        public int Occurrences
        {
            get
            {
                return occurrences;
            }
            set
            {
                occurrences = value;
            }
        }
        /// <summary>Gets or sets the date on which the recurrence pattern starts. Note that this date is independent of the time zone. The date is local to the time zone in which the event occurs.</summary>
        public System.DateTime PatternStartDate
        {
            get
            {
                return patternStartDate;
            }
            set
            {
                // Serialized as whole minutes since 1601-01-01. A date later than roughly year
                // 5680 exceeds the int range of that count.
                patternStartDate = value;
            }
        }
        /// <summary>Gets or sets the date on which the recurring task ends. This value is independent of the time zone. The date is local to the time zone in which the event occurs.</summary>
        public System.DateTime PatternEndDate
        {
            get
            {
                return patternEndDate;
            }
            set
            {
                // Written in every layout, but Parse reads it back only from blobs long enough to
                // hold it.
                patternEndDate = value;
            }
        }
        /// <summary>Gets or sets value indicating the day that is used in calculations for weeks. For example, Sunday is the first day of the week in the United States.</summary>
        public DayOfWeek FirstDayOfWeek
        {
            get
            {
                return firstDayOfWeek;
            }
            set
            {
                // Written as one byte at offset 34, and only for the weekly type.
                firstDayOfWeek = value;
            }
        }
        /// <summary>Gets or sets value indicating whether the event occurs every weekday. True, if the event occurs every weekday.</summary>
        public bool EveryWeekday
        {
            get
            {
                return everyWeekday;
            }
            set
            {
                // Checked only for the daily type, where true chooses the 54-byte weekday layout
                // over the 50-byte one.
                everyWeekday = value;
            }
        }
        /// <summary>Gets or sets value indicating whether the event has no end date. True, if the event has no end date.</summary>
        public bool NoEndDate
        {
            get
            {
                return noEndDate;
            }
            set
            {
                // Takes priority over Occurrences when the end flag is chosen. When true, the flag
                // is 0x23 even if a count is also written.
                noEndDate = value;
            }
        }
        /// <summary>Gets or sets the numerical day of the month that the event occurs on. This property is set for an event that recurs monthly, or for an event that recurs yearly.</summary>
        public byte DayOfMonth
        {
            get
            {
                return dayOfMonth;
            }
            set
            {
                // Used by the monthly and yearly layouts at offset 22, and only when non-zero.
                dayOfMonth = value;
            }
        }
        /// <summary>Gets or sets the month that the event occurs on. This property is set for an event that recurs yearly.</summary>
        public byte MonthOfYear
        {
            get
            {
                return monthOfYear;
            }
            set
            {
                // Used only for yearly output. A non-zero value outside 1 to 12 makes GetPattern
                // throw.
                monthOfYear = value;
            }
        }
        /// <summary>Gets or sets a list of the days of the week for an event that occurs on specific days of the week.</summary>
        public DayOfWeekMask DayOfWeekMask
        {
            get
            {
                return dayOfWeekMask;
            }
            set
            {
                // Serialized only for the weekly type, as a four-byte integer at offset 22.
                dayOfWeekMask = value;
            }
        }
        /// <summary>Gets or sets a value indicating which occurrence in a month the event falls on.</summary>
        public byte Position
        {
            get
            {
                return position;
            }
            set
            {
                // For monthly output, any non-zero value switches GetPattern to the 58-byte layout
                // with this byte at offset 26.
                position = value;
            }
        }
    }
}
